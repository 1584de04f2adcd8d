using System.Diagnostics.CodeAnalysis;
using Dorrador.Lib.HelperClasses;
using Dorrador.Lib.ImageManipulation;

namespace Dorrador.Lib.ControlLibrary1.UiTypeEditors;
using Forms;
using System.Windows.Forms;
using System.Drawing;
using System;
using System.CodeDom.Compiler;

[GeneratedCode("Dorrador.TransferGeneratedFile", "")]
public class AreaUiEditorWindow : SizeableToolForm
{
    #region Constant and Static fields

    private const int PictureBoxZoomWidth = 128;
    private const int PictureBoxZoomHeight = 128;
    private const int DashLength = 3;

    private static readonly Pen Pen1ForCrossHair;
    private static readonly Pen Pen2ForCrossHair;
    private static readonly Pen Pen1ForSelectionBox;
    internal static readonly Pen Pen2ForSelectionBox;
    internal static readonly Brush Brush1ForSelectionBox;

    #endregion

    #region 'Normal' Fields

    private readonly int _fullWidth;
    private readonly int _fullHeight;
    private readonly int _halfWidth;
    private readonly int _halfHeight;
    private readonly int _quarterWidth;
    private readonly int _quarterHeight;
    private int _selectedCoordinatesIndex;
    private Panel panelSelectionCoordinates1;
    private System.ComponentModel.IContainer components;
    private SelectablePictureBox pictureBox;
    private CustomPanel customPanel1;
    private Label labelCoordinates1;
    private FlowLayoutPanel flowLayoutPanel2;
    private Label labelPicture;
    private PictureBox pictureBoxZoom1;
    private FlowLayoutPanel flowLayoutPanel3;
    private Label labelCoordinatesCaption1;
    private Label labelCoordinatesCaption2;
    private Label labelCoordinates2;
    private PictureBox pictureBoxZoom2;
    private Panel panelSelectionCoordinates2;

    #endregion

    #region Properties

    /// <summary>
    ///     Area start point (with reference to top left of the screen)
    /// </summary>
    public Coordinates SelectedCoordinates1 { get; set; }

    /// <summary>
    ///     Area end point (with reference to top left of the screen)
    /// </summary>
    public Coordinates SelectedCoordinates2 { get; set; }

    public int SelectedCoordinatesIndex
    {
        get => _selectedCoordinatesIndex;
        set
        {
            if (value < 1 || value > 2)
            {
                return;
            }

            _selectedCoordinatesIndex = value;
            panelSelectionCoordinates1.BackColor = value == 1 ? Color.Black : Color.Transparent;
            panelSelectionCoordinates2.BackColor = value == 2 ? Color.Black : Color.Transparent;
        }
    }

    #endregion

    #region Constructors

    public AreaUiEditorWindow(Image backGroundImage, Size resolution)
    {
        InitializeComponent();
        ShowDialogControls(DialogControls.Ok, DialogControls.Cancel);
        pictureBox.Image = backGroundImage;
        pictureBox.Size = resolution;
        pictureBox.Paint += PictureBoxOnPaint;
        pictureBoxZoom1.Size = new Size(PictureBoxZoomWidth, PictureBoxZoomHeight);
        pictureBoxZoom1.Paint += ZoomBox1OnPaint;
        pictureBoxZoom1.Click += SelectPictureBox;
        pictureBoxZoom2.Size = new Size(PictureBoxZoomWidth, PictureBoxZoomHeight);
        pictureBoxZoom2.Paint += ZoomBox2OnPaint;
        pictureBoxZoom2.Click += SelectPictureBox;
        _fullWidth = PictureBoxZoomWidth;
        _fullHeight = PictureBoxZoomHeight;
        _halfWidth = PictureBoxZoomWidth / 2;
        _halfHeight = PictureBoxZoomHeight / 2;
        _quarterWidth = PictureBoxZoomWidth / 4;
        _quarterHeight = PictureBoxZoomHeight / 4;
        SelectedCoordinatesIndex = 1;
        Shown += (sender, args) =>
        {
            PaintCrosshair(1);
            PaintCrosshair(2);
        };
    }

    #endregion

    #region Events

    [SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Event name from designer")]
    private void pictureBox_MouseDown(object sender, MouseEventArgs e)
    {
        UpdateFromMouse(e);
    }

    [SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Event name from designer")]
    private void pictureBox_MouseMove(object sender, MouseEventArgs e)
    {
        UpdateFromMouse(e);
    }

    private void UpdateFromMouse(MouseEventArgs e)
    {
        if (MouseButtons != MouseButtons.Left) { return; }
        UpdateSelectedCoordinates(SelectedCoordinatesIndex, e);
        PaintCrosshair(SelectedCoordinatesIndex);
    }

    [SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Event name from designer")]
    private void pictureBox_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
    {
        UpdateFromKeyboard(e);
        PaintCrosshair(SelectedCoordinatesIndex);
    }

    private void UpdateFromKeyboard(PreviewKeyDownEventArgs e)
    {
        int x;
        int y;
        switch (SelectedCoordinatesIndex)
        {
            case 1:
                x = SelectedCoordinates1.X;
                y = SelectedCoordinates1.Y;
                break;
            case 2:
                x = SelectedCoordinates2.X;
                y = SelectedCoordinates2.Y;
                break;
            default:
                throw new ArgumentException("Índice fora do intervalo esperado [1,2]");
        }
        switch (e.KeyCode)
        {
            case Keys.Up:
                y -= 1;
                break;
            case Keys.Down:
                y += 1;
                break;
            case Keys.Left:
                x -= 1;
                break;
            case Keys.Right:
                x += 1;
                break;
            default:
                return;
        }

        UpdateSelectedCoordinates(SelectedCoordinatesIndex, x, y);
    }

    private void PictureBoxOnPaint(object sender, PaintEventArgs paintEventArgs)
    {
        OnPaint(paintEventArgs);

        //Draw a small cross on selected positions
        Rectangle vertical1 = new(SelectedCoordinates1.X - 1, SelectedCoordinates1.Y - 10, 2, 20);
        Rectangle horizontal1 = new(SelectedCoordinates1.X - 10, SelectedCoordinates1.Y - 1, 20, 2);
        Rectangle verticalFill1 = new(SelectedCoordinates1.X, SelectedCoordinates1.Y - 9, 1, 19);
        Rectangle horizontalFill1 = new(SelectedCoordinates1.X - 9, SelectedCoordinates1.Y, 19, 1);

        Rectangle vertical2 = new(SelectedCoordinates2.X - 1, SelectedCoordinates2.Y - 10, 2, 20);
        Rectangle horizontal2 = new(SelectedCoordinates2.X - 10, SelectedCoordinates2.Y - 1, 20, 2);
        Rectangle verticalFill2 = new(SelectedCoordinates2.X, SelectedCoordinates2.Y - 9, 1, 19);
        Rectangle horizontalFill2 = new(SelectedCoordinates2.X - 9, SelectedCoordinates2.Y, 19, 1);

        paintEventArgs.Graphics.DrawRectangles(Pens.Black, new[] { vertical1, horizontal1 });
        paintEventArgs.Graphics.FillRectangles(SelectedCoordinatesIndex == 1 ? Brushes.DodgerBlue : Brushes.White, new[] { verticalFill1, horizontalFill1 });
        paintEventArgs.Graphics.DrawRectangles(Pens.Black, new[] { vertical2, horizontal2 });
        paintEventArgs.Graphics.FillRectangles(SelectedCoordinatesIndex == 2 ? Brushes.DodgerBlue : Brushes.White, new[] { verticalFill2, horizontalFill2 });

        var selectionRectangle = Coordinates.GetRectangle(SelectedCoordinates1, SelectedCoordinates2);
        paintEventArgs.Graphics.DrawRectangle(Pen1ForSelectionBox, selectionRectangle);
        paintEventArgs.Graphics.DrawRectangle(Pen2ForSelectionBox, selectionRectangle);
        paintEventArgs.Graphics.FillRectangle(Brush1ForSelectionBox, selectionRectangle);
    }

    private void ZoomBox1OnPaint(object sender, PaintEventArgs paintEventArgs)
    {
        Graphics g = paintEventArgs.Graphics;
        g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
        int zoomX = SelectedCoordinates1.X - (_quarterWidth / 2);
        int zoomY = SelectedCoordinates1.Y - (_quarterHeight / 2);
        using var image1 = new Bitmap(pictureBox.Image, pictureBox.Size);
        g.DrawImage(image1, new Rectangle(0, 0, PictureBoxZoomWidth, PictureBoxZoomHeight), new Rectangle(zoomX, zoomY, _quarterWidth, _quarterHeight), GraphicsUnit.Pixel);
        g.DrawLine(Pen1ForCrossHair, 0, _halfHeight, _halfWidth - 1, _halfHeight);
        g.DrawLine(Pen2ForCrossHair, 0, _halfHeight, _halfWidth - 1, _halfHeight);
        g.DrawLine(Pen1ForCrossHair, _fullWidth, _halfHeight, _halfWidth + 1, _halfHeight);
        g.DrawLine(Pen2ForCrossHair, _fullWidth, _halfHeight, _halfWidth + 1, _halfHeight);
        g.DrawLine(Pen1ForCrossHair, _halfWidth, 0, _halfWidth, _halfHeight - 1);
        g.DrawLine(Pen2ForCrossHair, _halfWidth, 0, _halfWidth, _halfHeight - 1);
        g.DrawLine(Pen1ForCrossHair, _halfWidth, _fullHeight, _halfWidth, _halfHeight + 1);
        g.DrawLine(Pen2ForCrossHair, _halfWidth, _fullHeight, _halfWidth, _halfHeight + 1);
    }

    private void ZoomBox2OnPaint(object sender, PaintEventArgs paintEventArgs)
    {
        Graphics g = paintEventArgs.Graphics;
        g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
        int zoomX = SelectedCoordinates2.X - (_quarterWidth / 2);
        int zoomY = SelectedCoordinates2.Y - (_quarterHeight / 2);
        using var image1 = new Bitmap(pictureBox.Image, pictureBox.Size);
        g.DrawImage(image1, new Rectangle(0, 0, PictureBoxZoomWidth, PictureBoxZoomHeight), new Rectangle(zoomX, zoomY, _quarterWidth, _quarterHeight), GraphicsUnit.Pixel);
        g.DrawLine(Pen1ForCrossHair, 0, _halfHeight, _halfWidth - 1, _halfHeight);
        g.DrawLine(Pen2ForCrossHair, 0, _halfHeight, _halfWidth - 1, _halfHeight);
        g.DrawLine(Pen1ForCrossHair, _fullWidth, _halfHeight, _halfWidth + 1, _halfHeight);
        g.DrawLine(Pen2ForCrossHair, _fullWidth, _halfHeight, _halfWidth + 1, _halfHeight);
        g.DrawLine(Pen1ForCrossHair, _halfWidth, 0, _halfWidth, _halfHeight - 1);
        g.DrawLine(Pen2ForCrossHair, _halfWidth, 0, _halfWidth, _halfHeight - 1);
        g.DrawLine(Pen1ForCrossHair, _halfWidth, _fullHeight, _halfWidth, _halfHeight + 1);
        g.DrawLine(Pen2ForCrossHair, _halfWidth, _fullHeight, _halfWidth, _halfHeight + 1);
    }

    private void SelectPictureBox(object sender, EventArgs e)
    {
        if (sender == pictureBoxZoom1) { SelectedCoordinatesIndex = 1; }
        if (sender == pictureBoxZoom2) { SelectedCoordinatesIndex = 2; }
        PaintCrosshair(SelectedCoordinatesIndex);
    }

    #endregion

    #region Methods

    private void UpdateSelectedCoordinates(int coordinatesIndex, MouseEventArgs e)
    {
        int newX = e.Location.X;
        int newY = e.Location.Y;
        UpdateSelectedCoordinates(coordinatesIndex, newX, newY);
    }

    private void UpdateSelectedCoordinates(int coordinatesIndex, int newX, int newY)
    {
        int x = newX;
        int y = newY;
        if (x < 0) { x = 0; }
        if (x > pictureBox.Size.Width - 1) { x = pictureBox.Size.Width - 1; }
        if (y < 0) { y = 0; }
        if (y > pictureBox.Size.Height - 1) { y = pictureBox.Size.Height - 1; }
        switch (coordinatesIndex)
        {
            case 1:
                SelectedCoordinates1 = new Coordinates(x, y);
                break;
            case 2:
                SelectedCoordinates2 = new Coordinates(x, y);
                break;
            default:
                throw new ArgumentException("Índice fora do intervalo esperado [1,2]");
        }
    }

    private void PaintCrosshair(int coordinatesIndex)
    {
        switch (coordinatesIndex)
        {
            case 1:
                labelCoordinates1.Text = $"{{{SelectedCoordinates1.X},{SelectedCoordinates1.Y}}}";
                pictureBoxZoom1.Invalidate();
                break;
            case 2:
                labelCoordinates2.Text = $"{{{SelectedCoordinates2.X},{SelectedCoordinates2.Y}}}";
                pictureBoxZoom2.Invalidate();
                break;
            default:
                throw new ArgumentException("Índice fora do intervalo esperado [1,2]");
        }
        pictureBox.Invalidate();
    }

    /// <inheritdoc />
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        customPanel1 = new CustomPanel();
        flowLayoutPanel2 = new FlowLayoutPanel();
        labelPicture = new Label();
        flowLayoutPanel3 = new FlowLayoutPanel();
        labelCoordinatesCaption1 = new Label();
        labelCoordinates1 = new Label();
        labelCoordinatesCaption2 = new Label();
        labelCoordinates2 = new Label();
        panelSelectionCoordinates2 = new Panel();
        panelSelectionCoordinates1 = new Panel();
        pictureBox = new SelectablePictureBox();
        pictureBoxZoom1 = new PictureBox();
        pictureBoxZoom2 = new PictureBox();
        customPanel1.SuspendLayout();
        flowLayoutPanel2.SuspendLayout();
        flowLayoutPanel3.SuspendLayout();
        panelSelectionCoordinates2.SuspendLayout();
        panelSelectionCoordinates1.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)pictureBox).BeginInit();
        ((System.ComponentModel.ISupportInitialize)pictureBoxZoom1).BeginInit();
        ((System.ComponentModel.ISupportInitialize)pictureBoxZoom2).BeginInit();
        SuspendLayout();
        // 
        // customPanel1
        // 
        customPanel1.AutoScroll = true;
        customPanel1.Controls.Add(flowLayoutPanel2);
        customPanel1.Controls.Add(flowLayoutPanel3);
        customPanel1.Dock = DockStyle.Fill;
        customPanel1.Location = new Point(0, 0);
        customPanel1.Name = "customPanel1";
        customPanel1.Size = new Size(980, 532);
        customPanel1.TabIndex = 2;
        // 
        // flowLayoutPanel2
        // 
        flowLayoutPanel2.AutoScroll = true;
        flowLayoutPanel2.Controls.Add(labelPicture);
        flowLayoutPanel2.Controls.Add(pictureBox);
        flowLayoutPanel2.Dock = DockStyle.Fill;
        flowLayoutPanel2.FlowDirection = FlowDirection.TopDown;
        flowLayoutPanel2.Location = new Point(0, 0);
        flowLayoutPanel2.Name = "flowLayoutPanel2";
        flowLayoutPanel2.Padding = new Padding(3);
        flowLayoutPanel2.Size = new Size(834, 532);
        flowLayoutPanel2.TabIndex = 3;
        // 
        // labelPicture
        // 
        labelPicture.AutoSize = true;
        labelPicture.Location = new Point(6, 6);
        labelPicture.Margin = new Padding(3);
        labelPicture.Name = "labelPicture";
        labelPicture.Size = new Size(41, 13);
        labelPicture.TabIndex = 4;
        labelPicture.Text = "Screen";
        // 
        // flowLayoutPanel3
        // 
        flowLayoutPanel3.AutoSize = true;
        flowLayoutPanel3.Controls.Add(labelCoordinatesCaption1);
        flowLayoutPanel3.Controls.Add(labelCoordinates1);
        flowLayoutPanel3.Controls.Add(panelSelectionCoordinates1);
        flowLayoutPanel3.Controls.Add(labelCoordinatesCaption2);
        flowLayoutPanel3.Controls.Add(labelCoordinates2);
        flowLayoutPanel3.Controls.Add(panelSelectionCoordinates2);
        flowLayoutPanel3.Dock = DockStyle.Right;
        flowLayoutPanel3.Location = new Point(834, 0);
        flowLayoutPanel3.Name = "flowLayoutPanel3";
        flowLayoutPanel3.Padding = new Padding(3);
        flowLayoutPanel3.Size = new Size(146, 532);
        flowLayoutPanel3.TabIndex = 4;
        // 
        // labelCoordinatesCaption1
        // 
        labelCoordinatesCaption1.AutoSize = true;
        labelCoordinatesCaption1.Location = new Point(6, 6);
        labelCoordinatesCaption1.Margin = new Padding(3);
        labelCoordinatesCaption1.Name = "labelCoordinatesCaption1";
        labelCoordinatesCaption1.Size = new Size(72, 13);
        labelCoordinatesCaption1.TabIndex = 4;
        labelCoordinatesCaption1.Text = "Coordinates 1";
        // 
        // labelCoordinates1
        // 
        labelCoordinates1.AutoSize = true;
        flowLayoutPanel3.SetFlowBreak(labelCoordinates1, true);
        labelCoordinates1.Location = new Point(84, 6);
        labelCoordinates1.Margin = new Padding(3);
        labelCoordinates1.Name = "labelCoordinates1";
        labelCoordinates1.Size = new Size(33, 13);
        labelCoordinates1.TabIndex = 2;
        labelCoordinates1.Text = "{0, 0}";
        // 
        // labelCoordinatesCaption2
        // 
        labelCoordinatesCaption2.AutoSize = true;
        labelCoordinatesCaption2.Location = new Point(6, 165);
        labelCoordinatesCaption2.Margin = new Padding(3);
        labelCoordinatesCaption2.Name = "labelCoordinatesCaption2";
        labelCoordinatesCaption2.Size = new Size(72, 13);
        labelCoordinatesCaption2.TabIndex = 7;
        labelCoordinatesCaption2.Text = "Coordinates 2";
        // 
        // labelCoordinates2
        // 
        labelCoordinates2.AutoSize = true;
        flowLayoutPanel3.SetFlowBreak(labelCoordinates2, true);
        labelCoordinates2.Location = new Point(84, 165);
        labelCoordinates2.Margin = new Padding(3);
        labelCoordinates2.Name = "labelCoordinates2";
        labelCoordinates2.Size = new Size(33, 13);
        labelCoordinates2.TabIndex = 5;
        labelCoordinates2.Text = "{0, 0}";
        // 
        // panelSelectionCoordinates2
        // 
        panelSelectionCoordinates2.AutoSize = true;
        panelSelectionCoordinates2.AutoSizeMode = AutoSizeMode.GrowAndShrink;
        panelSelectionCoordinates2.Controls.Add(pictureBoxZoom2);
        panelSelectionCoordinates2.Location = new Point(6, 184);
        panelSelectionCoordinates2.Name = "panelSelectionCoordinates2";
        panelSelectionCoordinates2.Size = new Size(134, 134);
        panelSelectionCoordinates2.TabIndex = 8;
        // 
        // panelSelectionCoordinates1
        // 
        panelSelectionCoordinates1.AutoSize = true;
        panelSelectionCoordinates1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
        panelSelectionCoordinates1.Controls.Add(pictureBoxZoom1);
        panelSelectionCoordinates1.Location = new Point(6, 25);
        panelSelectionCoordinates1.Name = "panelSelectionCoordinates1";
        panelSelectionCoordinates1.Size = new Size(134, 134);
        panelSelectionCoordinates1.TabIndex = 9;
        // 
        // pictureBox
        // 
        pictureBox.BorderStyle = BorderStyle.FixedSingle;
        pictureBox.Location = new Point(6, 25);
        pictureBox.Name = "pictureBox";
        pictureBox.Size = new Size(800, 480);
        pictureBox.SizeMode = PictureBoxSizeMode.StretchImage;
        pictureBox.TabIndex = 1;
        pictureBox.TabStop = false;
        pictureBox.MouseDown += pictureBox_MouseDown;
        pictureBox.MouseMove += pictureBox_MouseMove;
        pictureBox.PreviewKeyDown += pictureBox_PreviewKeyDown;
        // 
        // pictureBoxZoom1
        // 
        pictureBoxZoom1.BorderStyle = BorderStyle.FixedSingle;
        pictureBoxZoom1.Location = new Point(3, 3);
        pictureBoxZoom1.Name = "pictureBoxZoom1";
        pictureBoxZoom1.Size = new Size(128, 128);
        pictureBoxZoom1.SizeMode = PictureBoxSizeMode.StretchImage;
        pictureBoxZoom1.TabIndex = 3;
        pictureBoxZoom1.TabStop = false;
        // 
        // pictureBoxZoom2
        // 
        pictureBoxZoom2.BorderStyle = BorderStyle.FixedSingle;
        pictureBoxZoom2.Location = new Point(3, 3);
        pictureBoxZoom2.Name = "pictureBoxZoom2";
        pictureBoxZoom2.Size = new Size(128, 128);
        pictureBoxZoom2.SizeMode = PictureBoxSizeMode.StretchImage;
        pictureBoxZoom2.TabIndex = 6;
        pictureBoxZoom2.TabStop = false;
        // 
        // AreaUiEditorWindow
        // 
        AutoScaleDimensions = new SizeF(6F, 13F);
        AutoScaleMode = AutoScaleMode.Font;
        ClientSize = new Size(980, 561);
        Controls.Add(customPanel1);
        Name = "AreaUiEditorWindow";
        Text = "Area Selector";
        Controls.SetChildIndex(customPanel1, 0);
        customPanel1.ResumeLayout(false);
        customPanel1.PerformLayout();
        flowLayoutPanel2.ResumeLayout(false);
        flowLayoutPanel2.PerformLayout();
        flowLayoutPanel3.ResumeLayout(false);
        flowLayoutPanel3.PerformLayout();
        panelSelectionCoordinates2.ResumeLayout(false);
        panelSelectionCoordinates1.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)pictureBox).EndInit();
        ((System.ComponentModel.ISupportInitialize)pictureBoxZoom1).EndInit();
        ((System.ComponentModel.ISupportInitialize)pictureBoxZoom2).EndInit();
        ResumeLayout(false);
        PerformLayout();
    }

    static AreaUiEditorWindow()
    {
        Pen1ForCrossHair = new Pen(Brushes.Black)
        {
            DashStyle = System.Drawing.Drawing2D.DashStyle.Dash,
            DashPattern = new[] { (float)DashLength, (float)DashLength },
            DashOffset = DashLength,
        };
        Pen2ForCrossHair = new Pen(Brushes.White)
        {
            DashStyle = System.Drawing.Drawing2D.DashStyle.Dash,
            DashPattern = new[] { (float)DashLength, (float)DashLength },
            DashOffset = 0
        };
        Pen1ForSelectionBox = new Pen(Color.Black)
        {
            DashStyle = System.Drawing.Drawing2D.DashStyle.Custom,
            DashPattern = new[] { 4f, 4.000f },
        };
        Pen2ForSelectionBox = new Pen(Color.Azure)
        {
            DashStyle = System.Drawing.Drawing2D.DashStyle.Custom,
            DashPattern = new[] { 2f, 2.000f },
        };
        Brush1ForSelectionBox = new SolidBrush(Color.FromArgb(0x1e, Color.Blue));
    }

    #endregion
}
