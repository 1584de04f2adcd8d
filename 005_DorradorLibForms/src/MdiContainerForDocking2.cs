/*
 * Hosts up to four child forms in nested split containers, but stores each side's size as a pixel
 * length instead of a fraction. The constructor binds four panel fields that AddForm and Save use
 * in place of the containers. Save measures the left, right and bottom panels and serializes
 * DockSettings2. Load caps each stored length at the current container length and places the
 * splitter, counting right and bottom back from the far edge. SaveDefault and LoadDefault act on
 * DefaultSerializationFilePath and keep the remembered path; SaveCurrent and LoadCurrent reuse
 * that path.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;

using Dorrador.Lib.HelperClasses;
using Dorrador.Lib.HelperClasses.Serialization;

namespace Dorrador.Lib.Forms
{
    public partial class MdiContainerForDocking2
        : Form
    {
        /// <summary>
        /// Set by Save(path) or Load(path); the parameterless Save and Load return false while it
        /// is null, empty or whitespace.
        /// </summary>
        private string _serializationFilePath;

        /// <summary>
        /// Panel behind each slot, bound once in the constructor.
        /// </summary>
        private SplitterPanel _leftPanel;
        private SplitterPanel _rightPanel;
        private SplitterPanel _topPanel;
        private SplitterPanel _bottomPanel;



        public DockSettings2 DockSettings { get; set; }

        public Form LeftForm { get; set; }
        public Form RightForm { get; set; }
        public Form TopForm { get; set; }
        public Form BottomForm { get; set; }



        /// <summary>
        /// Middle shares Top's underlying value, so AddForm with Middle takes the Top case.
        /// </summary>
        public enum DockLocations
        {
            Left,
            Right,
            Top,
            Bottom,
            // The top slot of the centre is the middle of the window.
            Middle = Top
        }

        #region panel length helpers



        /// <summary>
        /// Length along the axis the splitter moves on: Height for a Horizontal container (panels
        /// stacked), Width for Vertical. Load uses it as the upper bound for a splitter distance.
        /// </summary>
        private int GetSplitContainerLength(SplitContainer splitContainer)
        {

            int length = 0;

            switch (splitContainer.Orientation)
            {
                case Orientation.Horizontal:
                    length = splitContainer.Height;
                    break;
                case Orientation.Vertical:
                    length = splitContainer.Width;
                    break;
            }

            return length;

        }

        /// <summary>
        /// Makes the same axis choice for one panel, read from its parent; the panel must sit
        /// directly in a SplitContainer or the cast fails.
        /// </summary>
        private int GetSplitterPanelLength(SplitterPanel splitterPanel)
        {

            int length = 0;

            switch (((SplitContainer)splitterPanel.Parent).Orientation)
            {
                case Orientation.Horizontal:
                    length = splitterPanel.Height;
                    break;
                case Orientation.Vertical:
                    length = splitterPanel.Width;
                    break;
            }

            return length;

        }


        /// <summary>
        /// Save adds this bar width to the far-side panels so that Load can subtract a single
        /// number from the container length.
        /// </summary>
        private int GetSplitterPanelSplitterWidth(SplitterPanel splitterPanel)
        {
            return ((SplitContainer)splitterPanel.Parent).SplitterWidth;
        }


        #endregion




        /// <summary>
        /// Each toggle collapses or restores one panel and mirrors the choice into DockSettings so
        /// the next Save keeps it.
        /// </summary>
        public void ToggleCollapseLeftPanel(bool visible)
        {
            splitContainerLeft.Panel1Collapsed = !visible;
            DockSettings.Left.Visible = visible;
        }

        public void ToggleCollapseRightPanel(bool visible)
        {
            splitContainerRight.Panel2Collapsed = !visible;
            DockSettings.Right.Visible = visible;
        }

        public void ToggleCollapseTopPanel(bool visible)
        {
            splitContainerCenter.Panel1Collapsed = !visible;
            DockSettings.Top.Visible = visible;
        }

        public void ToggleCollapseBottomPanel(bool visible)
        {
            splitContainerCenter.Panel2Collapsed = !visible;
            DockSettings.Bottom.Visible = visible;
        }


        public bool Save(string serializationFilePath)
        {
            _serializationFilePath = serializationFilePath;

            return Save();
        }

        /// <summary>
        /// Returns false when no path is set or serialization throws; the exception message is
        /// traced.
        /// </summary>
        public bool Save()
        {
            if (string.IsNullOrWhiteSpace(_serializationFilePath))
            {
                return false;
            }

            Serializer serializer = new Serializer();

            // Left is stored as its bare width because SplitterDistance counts from the near edge.
            // Right and bottom include the bar, because Load turns them into a distance from the
            // far edge. For example, a 216-pixel Panel2 and a 4-pixel bar store 220, and in a
            // 731-long container Load sets SplitterDistance to 511. Top is not measured; it gets
            // what the bottom leaves.
            DockSettings.Left.PreferredLength = GetSplitterPanelLength(_leftPanel);
            DockSettings.Right.PreferredLength = GetSplitterPanelLength(_rightPanel) + GetSplitterPanelSplitterWidth(_rightPanel);
            DockSettings.Bottom.PreferredLength = GetSplitterPanelLength(_bottomPanel) + GetSplitterPanelSplitterWidth(_bottomPanel);

            try
            {
                serializer.SerializeObject(_serializationFilePath, DockSettings);
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.Message);

                return false;
            }

            return true;
        }


        public bool Load(string serializationFilePath)
        {
            _serializationFilePath = serializationFilePath;

            return Load();
        }

        /// <summary>
        /// Returns false and keeps the current settings and splitters when no path is set, the file
        /// is missing, or deserialization throws, yields null or yields another type (that cast's
        /// exception is caught too).
        /// </summary>
        public bool Load()
        {
            if (string.IsNullOrWhiteSpace(_serializationFilePath))
            {
                return false;
            }

            Serializer serializer = new Serializer();

            string fileName = _serializationFilePath;

            if (!File.Exists(fileName))
            {
                return false;
            }

            DockSettings2 dockSettings;
            try
            {
                dockSettings = (DockSettings2)serializer.DeserializeObject(fileName);
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.Message);
                dockSettings = null;
            }

            if (dockSettings == null)
            {
                return false;
            }

            DockSettings = dockSettings;


            #region left panel

            // Get the length of the splitter panel.
            int lengthLeftSplitContainer = GetSplitContainerLength(splitContainerLeft);

            // Because the panel might not be fully resized to the screen, 
            //  we have to assign a value that won't throw an error.
            int splitterDistanceLeft = DockSettings.Left.PreferredLength > lengthLeftSplitContainer ? lengthLeftSplitContainer : DockSettings.Left.PreferredLength;

            // These Debug.WriteLine calls are compiled only into DEBUG builds.
            Debug.WriteLine($"Left: {splitterDistanceLeft}");

            // Capped example: a stored 300 in a container 250 long gives a distance of 250.
            splitContainerLeft.SplitterDistance = splitterDistanceLeft;

            #endregion left panel

            #region right panel

            // Get the length of the splitter panel.
            int lengthRightSplitContainer = GetSplitContainerLength(splitContainerRight);

            // Because the panel might not be fully resized to the screen, 
            //  we have to assign a value that won't throw an error.
            int splitterDistanceRight = DockSettings.Right.PreferredLength > lengthRightSplitContainer ? lengthRightSplitContainer : DockSettings.Right.PreferredLength;

            Debug.WriteLine($"Right: {lengthRightSplitContainer - splitterDistanceRight}");

            // A stored length above the container length is capped first, so for a container of
            // 731 a stored 900 gives a distance of 0 and leaves the right side the whole width.
            splitContainerRight.SplitterDistance = lengthRightSplitContainer - splitterDistanceRight;

            #endregion right panel

            #region bottom panel

            // Get the length of the splitter panel.
            int lengthBottomSplitContainer = GetSplitContainerLength(splitContainerCenter);

            // Because the panel might not be fully resized to the screen, 
            //  we have to assign a value that won't throw an error.
            int splitterDistanceBottom = DockSettings.Bottom.PreferredLength > lengthBottomSplitContainer ? lengthBottomSplitContainer : DockSettings.Bottom.PreferredLength;

            Debug.WriteLine($"splitterDistanceTop: {lengthBottomSplitContainer - splitterDistanceBottom}");

            // The centre container is Horizontal, so heights are used: a height of 531 and a
            // stored bottom of 109 put the splitter at 422, with the top panel above it.
            splitContainerCenter.SplitterDistance = lengthBottomSplitContainer - splitterDistanceBottom;

            #endregion bottom panel


            // Visibility comes from the file for all four sides, including Top, which only the
            // Toggle methods set.
            splitContainerLeft.Panel1Collapsed = !DockSettings.Left.Visible;
            splitContainerRight.Panel2Collapsed = !DockSettings.Right.Visible;
            splitContainerCenter.Panel1Collapsed = !DockSettings.Top.Visible;
            splitContainerCenter.Panel2Collapsed = !DockSettings.Bottom.Visible;

            return true;
        }



        /// <summary>
        /// File of the default layout, used by SaveDefault and LoadDefault; the host sets it.
        /// </summary>
        public string DefaultSerializationFilePath { get; set; }

        /// <summary>
        /// SaveDefault and LoadDefault keep the current file set by Save(path) or Load(path).
        /// </summary>
        public void SaveDefault()
        {
            // Save(path) overwrites the remembered path, so it is kept and restored; a blank
            // default path makes Save return false, a result this method drops.
            var currentFilePath = _serializationFilePath;
            Save(DefaultSerializationFilePath);
            _serializationFilePath = currentFilePath;
        }

        public void LoadDefault()
        {
            // On any failure, Load leaves DockSettings and the splitters as they were, and the
            // remembered path is restored either way.
            var currentFilePath = _serializationFilePath;
            Load(DefaultSerializationFilePath);
            _serializationFilePath = currentFilePath;
        }

        /// <summary>
        /// Reuses the remembered path; if none is set, Save returns false and the result is
        /// dropped.
        /// </summary>
        public void SaveCurrent()
        {
            Save();
        }

        public void LoadCurrent()
        {
            Load();
        }


        /// <summary>
        /// TopLevel is cleared because a top-level form cannot join another control's Controls.
        /// Index 0 makes the form dock after the Top-docked caption box, so a Fill form takes the
        /// space below it. Each slot's previous form is removed first. A null form or an undefined
        /// location returns without showing anything.
        /// </summary>
        public void AddForm(Form form,
                            DockLocations dockLocation,
                            bool forceDockStyleFill = true,
                            bool forceBorderStyleNone = true)
        {
            if (form == null)
            {
                return;
            }

            if (form.TopLevel)
            {
                form.TopLevel = false;
            }

            switch (dockLocation)
            {
                case DockLocations.Left:
                    if (LeftForm != null)
                    {
                        _leftPanel.Controls.Remove(LeftForm);
                    }

                    // PadLeft(2) only pads captions shorter than two characters, e.g. "A" becomes
                    // " A".
                    txtLeftFormText.Text = form.Text.PadLeft(2);

                    _leftPanel.Controls.Add(form);
                    _leftPanel.Controls.SetChildIndex(form, 0);
                    LeftForm = form;

                    break;

                case DockLocations.Right:
                    if (RightForm != null)
                    {
                        _rightPanel.Controls.Remove(RightForm);
                    }

                    txtRightFormText.Text = form.Text.PadLeft(2);

                    _rightPanel.Controls.Add(form);
                    _rightPanel.Controls.SetChildIndex(form, 0);
                    RightForm = form;

                    break;

                case DockLocations.Top:
                    if (TopForm != null)
                    {
                        _topPanel.Controls.Remove(TopForm);
                    }

                    txtTopFormText.Text = form.Text.PadLeft(2);

                    _topPanel.Controls.Add(form);
                    _topPanel.Controls.SetChildIndex(form, 0);
                    TopForm = form;

                    break;

                case DockLocations.Bottom:
                    if (BottomForm != null)
                    {
                        _bottomPanel.Controls.Remove(BottomForm);
                    }

                    txtBottomFormText.Text = form.Text.PadLeft(2);

                    _bottomPanel.Controls.Add(form);
                    _bottomPanel.Controls.SetChildIndex(form, 0);
                    BottomForm = form;

                    break;

                default:
                    return;
            }

            if (forceDockStyleFill)
            {
                form.Dock = DockStyle.Fill;
            }

            if (forceBorderStyleNone)
            {
                form.FormBorderStyle = FormBorderStyle.None;
            }

            // Shown only after its dock and border are set, so it first appears fitted to the
            // panel.
            form.Show();
        }


        /// <summary>
        /// The panel fields are read after InitializeComponent, because the containers exist only
        /// then. A fresh DockSettings2 gives the Toggle methods an object before any Load, and
        /// clearing TopLevel lets this form be embedded in another.
        /// </summary>
        public MdiContainerForDocking2()
        {
            InitializeComponent();

            DockSettings = new DockSettings2();

            _leftPanel = splitContainerLeft.Panel1;
            _rightPanel = splitContainerRight.Panel2;
            _topPanel = splitContainerCenter.Panel1;
            _bottomPanel = splitContainerCenter.Panel2;


            TopLevel = false;
        }
    }
}
