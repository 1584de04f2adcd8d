/*
 * Hosts up to four child forms in nested split containers and saves or restores where the
 * splitters sit and which sides are shown. AddForm puts a form into the left, right, top or bottom
 * slot and writes its caption into that slot's read-only text box. The Toggle methods collapse a
 * side and record it in DockSettings. Save turns the splitter positions into fractions of the
 * container size and serializes DockSettings, and Load reads such a file and applies it.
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
    public partial class MdiContainerForDocking
        : Form
    {
        /// <summary>
        /// Path kept by Save(path) or Load(path) for the parameterless overloads, which return
        /// false while it is null, empty or whitespace.
        /// </summary>
        private string _serializationFilePath;


        /// <summary>
        /// Load replaces this only after a successful read; Save and the Toggle methods write into
        /// its parts.
        /// </summary>
        public DockSettings DockSettings { get; set; }

        /// <summary>
        /// The form now in each slot, or null; AddForm removes it before adding a replacement.
        /// </summary>
        public Form LeftForm { get; set; }
        public Form RightForm { get; set; }
        public Form TopForm { get; set; }
        public Form BottomForm { get; set; }



        public enum DockLocations
        {
            Left,
            Right,
            Top,
            Bottom
        }

        /// <summary>
        /// TopLevel is cleared because a top-level form cannot be added to another control's
        /// Controls. Moving the new form to child index 0 makes WinForms dock it last, so the
        /// Top-docked caption box keeps its strip and a Fill form takes the rest. A null form or an
        /// undefined location returns without showing anything.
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
                        splitContainerLeft.Panel1.Controls.Remove(LeftForm);
                    }

                    // PadLeft(2) only pads captions shorter than two characters, e.g. "A" becomes
                    // " A".
                    txtLeftFormText.Text = form.Text.PadLeft(2);

                    splitContainerLeft.Panel1.Controls.Add(form);
                    splitContainerLeft.Panel1.Controls.SetChildIndex(form, 0);
                    LeftForm = form;

                    break;

                case DockLocations.Right:
                    if (RightForm != null)
                    {
                        splitContainerRight.Panel2.Controls.Remove(RightForm);
                    }

                    txtRightFormText.Text = form.Text.PadLeft(2);

                    splitContainerRight.Panel2.Controls.Add(form);
                    splitContainerRight.Panel2.Controls.SetChildIndex(form, 0);
                    RightForm = form;

                    break;

                case DockLocations.Top:
                    if (TopForm != null)
                    {
                        splitContainerCenter.Panel1.Controls.Remove(TopForm);
                    }

                    txtTopFormText.Text = form.Text.PadLeft(2);

                    splitContainerCenter.Panel1.Controls.Add(form);
                    splitContainerCenter.Panel1.Controls.SetChildIndex(form, 0);
                    TopForm = form;

                    break;

                case DockLocations.Bottom:
                    if (BottomForm != null)
                    {
                        splitContainerCenter.Panel2.Controls.Remove(BottomForm);
                    }

                    txtBottomFormText.Text = form.Text.PadLeft(2);

                    splitContainerCenter.Panel2.Controls.Add(form);
                    splitContainerCenter.Panel2.Controls.SetChildIndex(form, 0);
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

            form.Show();
        }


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

        public bool Save()
        {
            if (string.IsNullOrWhiteSpace(_serializationFilePath))
            {
                return false;
            }

            Serializer serializer = new Serializer();

            // Fractions let the layout scale with the window: with the designer sizes, left is
            // 214/949 ≈ 0.225, right is measured from the far edge as (731 - 511)/731 ≈ 0.301, and
            // top is 422/531 ≈ 0.795.
            DockSettings.Left.Proportion = ((decimal)splitContainerLeft.SplitterDistance) / ((decimal)splitContainerLeft.Width);
            DockSettings.Right.Proportion = ((decimal)(splitContainerRight.Width - splitContainerRight.SplitterDistance)) / ((decimal)splitContainerRight.Width);
            DockSettings.Top.Proportion = ((decimal)splitContainerCenter.SplitterDistance) / ((decimal)splitContainerCenter.Height);

            // A failed write is traced and returns false, but the fractions above are already
            // stored in DockSettings.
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
        /// Returns false and keeps the current settings when no path is set, the file is missing,
        /// or deserialization throws, yields null or yields another type (that cast's exception is
        /// caught too).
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

            DockSettings dockSettings;
            try
            {
                dockSettings = (DockSettings)serializer.DeserializeObject(fileName);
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

            // Fractions become pixel distances against the current size and are truncated: 0.225
            // of 949 gives 213, and the right side's 1 - 0.301 of 731 gives 510.
            splitContainerLeft.SplitterDistance = (int)(splitContainerLeft.Width * DockSettings.Left.Proportion);
            splitContainerRight.SplitterDistance = (int)(splitContainerRight.Width * (1 - DockSettings.Right.Proportion));
            splitContainerCenter.SplitterDistance = (int)(splitContainerCenter.Height * DockSettings.Top.Proportion);

            splitContainerLeft.Panel1Collapsed = !DockSettings.Left.Visible;
            splitContainerRight.Panel2Collapsed = !DockSettings.Right.Visible;
            splitContainerCenter.Panel1Collapsed = !DockSettings.Top.Visible;
            splitContainerCenter.Panel2Collapsed = !DockSettings.Bottom.Visible;

            return true;
        }



        public void SaveDefault()
        {

        }

        public void LoadDefault()
        {

        }

        public void SaveCurrent()
        {

        }

        public void LoadCurrent()
        {

        }


        /// <summary>
        /// InitializeComponent runs first because it creates the split containers every other
        /// method uses; clearing TopLevel lets this form itself be placed inside another form.
        /// </summary>
        public MdiContainerForDocking()
        {
            InitializeComponent();

            DockSettings = new DockSettings();

            TopLevel = false;
        }
    }
}
