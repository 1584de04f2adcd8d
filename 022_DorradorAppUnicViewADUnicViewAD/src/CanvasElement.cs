/*
 * Paints one element of a screen layout on a zoomable canvas and holds the data needed to save and
 * restore it. The element keeps its unzoomed Area and an ILcmElement, and every paint method
 * scales that area through GetArea with the zoom carried by CanvasPaintEventArgs. PaintCreating
 * draws an element still being drawn, and PaintCreated draws a placed one, optionally with an icon
 * or bitmap-font preview taken from the resource managers and allocation reports in the event
 * args. Both finish with PaintHandles when IsSelected is set. Serialization writes and reads each
 * public property by name through reflection.
 */
using System;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.Serialization;
using System.Reflection;
using System.Drawing.Drawing2D;
using System.Globalization;
using Dorrador.App.UnicView.AD.UnicViewAD.ProjectIconResources;
using Dorrador.App.UnicView.AD.UnicViewAD.ProjectFontResources;
using Dorrador.App.UnicView.AD.UnicViewAD.Misc;
using Dorrador.Lib.AdCompiler;
using Dorrador.Lib.AdCompiler.Controls;
using Dorrador.Lib.AdCompiler.DisplayVariables;
using Dorrador.Lib.HelperClasses;
using Dorrador.Lib.Forms;
using Dorrador.Lib.ImageManipulation;

namespace Dorrador.App.UnicView.AD.UnicViewAD
{
    /// <summary>
    /// Marked serializable, and it also implements ISerializable, so the reflection-based
    /// GetObjectData and the serialization constructor below decide what is stored.
    /// </summary>
    [Serializable]
    public class CanvasElement : IPaintableObject, ISerializable
    {
        /// <summary>
        /// The painted caption uses CanvasPaintEventArgs.OrderIndex, not this property.
        /// </summary>
        public int OrderIndex { get; set; }
        public int UniqueId { get; set; }
        /// <summary>
        /// Unzoomed coordinates; callers that draw must go through GetArea to get the scaled
        /// rectangle.
        /// </summary>
        public Area Area { get; set; }
        public Size Resolution { get; set; }
        public string FriendlyName { get; set; }
        public string FriendlyType { get; set; }
        public bool IsSelected { get; set; }
        public Dorrador.Lib.AdCompiler.ILcmElement LcmElement { get; set; }

        /// <summary>
        /// Read from application settings once, when the type is first initialized.
        /// </summary>
        public static readonly Size MinimumSize = Properties.Settings.Default.MinimumCanvasElementSize;

        /// <summary>
        /// Hatched overlay for an element that is still being created, with a caption in its
        /// top-left corner.
        /// </summary>
        public virtual void PaintCreating(object sender, CanvasPaintEventArgs e)
        {
            // Controls and display variables get their own settings colors, and any other element
            // type falls back to red.
            Color colorFill = LcmElement is Control ? Properties.Settings.Default.ColorFillCreatingControl
                : LcmElement is DisplayVariable ? Properties.Settings.Default.ColorFillCreatingDisplayVariable
                    : Color.Red;
            Color colorCaptionBack = Properties.Settings.Default.ColorFillCaption;
            Color colorCaptionFont = Properties.Settings.Default.ColorStrokeCaption;

            HatchBrush hatchBrushCreating = new HatchBrush(HatchStyle.WideUpwardDiagonal, Color.FromArgb(127, colorFill), Color.Transparent);
            SolidBrush solidBrushCaptionBack = new SolidBrush(colorCaptionBack);
            SolidBrush solidBrushCaptionFont = new SolidBrush(colorCaptionFont);

            string type = this.FriendlyType;
            string name = this.LcmElement.Name;
            int order = e.OrderIndex;
            // Each enabled part is added in a fixed order, type then name then order. For example,
            // with ShowType and ShowOrder on, type "T" and order 3, the caption is "T", a newline,
            // then "3". With all flags off it is empty.
            string caption =
                 (e.ShowType ? type + Environment.NewLine : "") +
                 (e.ShowName ? name + Environment.NewLine : "") +
                 (e.ShowOrder ? order.ToString(CultureInfo.InvariantCulture) : "");
            Font font = BaseForm.OverridingFont;
            Rectangle rect = this.GetArea(e.ZoomFactor).ToRectangle();
            SizeF captionSize = e.Graphics.MeasureString(caption, BaseForm.OverridingFont);
            // The measured size is truncated, not rounded: 41.7 by 13.2 becomes 41 by 13.
            Size captionSizeSafe = new Size((int)captionSize.Width, (int)captionSize.Height);

            // Hatch first, then caption background, then text, so the caption stays readable on
            // top of the hatch.
            e.Graphics.FillRectangle(hatchBrushCreating, rect);
            e.Graphics.FillRectangle(solidBrushCaptionBack, new Rectangle(rect.X, rect.Y, captionSizeSafe.Width, captionSizeSafe.Height));
            e.Graphics.DrawString(caption, font, solidBrushCaptionFont, rect.X, rect.Y);

            // Handles are drawn last so nothing covers them.
            if (this.IsSelected)
            {
                this.PaintHandles(e);
            }
        }

        public virtual void PaintCreated(object sender, CanvasPaintEventArgs e)
        {
            // The element is drawn only if it is an instance of at least one type in TypesToShow.
            // An empty array hides every element.
            if (e.TypesToShow.All(x => !x.IsInstanceOfType(this.LcmElement))) { return; }

            // Controls flagged as SoftwareControl are shown in IndianRed instead of the settings
            // color.
            Color colorFill = this.LcmElement is Control control
                ? control.SoftwareControl ? Color.IndianRed : Properties.Settings.Default.ColorFillExistingControl
                : this.LcmElement is DisplayVariable ? Properties.Settings.Default.ColorFillExistingDisplayVariable
                    : Color.Red;
            Color colorCaptionBack = Properties.Settings.Default.ColorFillCaption;
            Color colorCaptionFont = Properties.Settings.Default.ColorStrokeCaption;

            HatchBrush hatchBrushCreated = new HatchBrush(HatchStyle.WideUpwardDiagonal, Color.FromArgb(127, colorFill), Color.Transparent);
            SolidBrush solidBrushDrawFill = new SolidBrush(Color.FromArgb(127, colorFill));
            SolidBrush solidBrushCaptionBack = new SolidBrush(colorCaptionBack);
            SolidBrush solidBrushCaptionFont = new SolidBrush(colorCaptionFont);

            string type = this.FriendlyType;
            string name = this.LcmElement.Name;
            int order = e.OrderIndex;
            string caption =
                 (e.ShowType ? type + Environment.NewLine : "") +
                 (e.ShowName ? name + Environment.NewLine : "") +
                 (e.ShowOrder ? order.ToString(CultureInfo.InvariantCulture) : "");
            Font font = BaseForm.OverridingFont;
            Rectangle rect = this.GetArea(e.ZoomFactor).ToRectangle();
            SizeF captionSize = e.Graphics.MeasureString(caption, BaseForm.OverridingFont);
            Size captionSizeSafe = new Size((int)captionSize.Width, (int)captionSize.Height);

            bool drawImage = false;
            Bitmap image = null;
            // Icon preview. It takes the first property marked DefaultPreviewPropertyAttribute as
            // an image index, then needs a public int LibId to find the icon allocation report and
            // icon library. Any missing link leaves drawImage false.
            if (e.ShowPreview)
            {
                DisplayVariable displayVariable = this.LcmElement as DisplayVariable;
                if (displayVariable is object)
                {
                    PropertyInfo[] propertyInfos = displayVariable.GetType().GetProperties();
                    PropertyInfo propertyInfoDefaultPreview = null;
                    foreach (PropertyInfo p in propertyInfos)
                    {
                        if (p.GetCustomAttributes(typeof(DefaultPreviewPropertyAttribute), true).Length > 0)
                        {
                            propertyInfoDefaultPreview = p;
                            break;
                        }
                    }

                    if (propertyInfoDefaultPreview != null)
                    {
                        PropertyInfo propertyInfoLibId = displayVariable.GetType().GetProperty("LibId", typeof(int));
                        if (propertyInfoLibId != null)
                        {
                            int libId = (int)propertyInfoLibId.GetValue(displayVariable, null);
                            // The preview property is cast to int, so it must hold an int.
                            int index = (int)propertyInfoDefaultPreview.GetValue(displayVariable, null);
                            IconResourceAllocationReport iconResourceAllocationReport = e.IconResourceAllocationReports.FirstOrDefault(x => x.Id == libId);
                            if (iconResourceAllocationReport != null)
                            {
                                string fileName = iconResourceAllocationReport.FileName;
                                IconLibrary iconLibrary = e.ProjectIconResourcesManager.GetIconLibrary(fileName);
                                if (iconLibrary != null)
                                {
                                    // Every key whose index matches is loaded, and the previous
                                    // bitmap is disposed first, so the last match found wins.
                                    foreach (string key in iconLibrary.ImageNamesDictionary.Keys)
                                    {
                                        if (iconLibrary.GetIndexByKey(key) == index)
                                        {
                                            image?.Dispose();
                                            string imageName = iconLibrary.GetImageNameByKey(key);
                                            string path = Path.Combine(iconLibrary.FolderProjectRoot, GlobalApplicationVariables.FolderIcons, iconLibrary.LibraryName, imageName);
                                            // GetUnlockedImage always returns a new bitmap; the 1x1 seed is only its receiver.
                                            using (var seed = new Bitmap(1, 1))
                                            {
                                                image = seed.GetUnlockedImage(path);
                                            }

                                            PropertyInfo propertyInfoTransparency = displayVariable.GetType().GetProperty("Transparency");
                                            if (propertyInfoTransparency != null)
                                            {
                                                if ((Dorrador.Lib.AdCompiler.DisplayVariables.DisplayVariable.TransparencyModes)propertyInfoTransparency.GetValue(displayVariable, null) == Dorrador.Lib.AdCompiler.DisplayVariables.DisplayVariable.TransparencyModes.ByTransparentColor)
                                                {
                                                    // The top-left pixel is taken as the transparent
                                                    // color. An image whose corner is part of the
                                                    // picture loses that color everywhere.
                                                    Color transparentColor = image.GetPixel(0, 0);
                                                    image.MakeTransparent(transparentColor);
                                                }
                                            }

                                            drawImage = true;
                                        }
                                    }
                                }
                            }

                        }
                    }

                }
            }

            // Text preview. It uses the same LibId to look up a font allocation report and draws
            // InitialValue with the library's character bitmaps at the element's top-left corner,
            // scaled by the zoom.
            if (e.ShowPreview)
            {
                DisplayVariable displayVariable = this.LcmElement as DisplayVariable;
                if (displayVariable is object)
                {
                    PropertyInfo propertyInfoLibId = displayVariable.GetType().GetProperty("LibId", typeof(int));
                    if (propertyInfoLibId != null)
                    {
                        int libId = (int)propertyInfoLibId.GetValue(displayVariable, null);
                        FontResourceAllocationReport fontResourceAllocationReport = e.FontResourceAllocationReports.FirstOrDefault(x => x.Id == libId);
                        if (fontResourceAllocationReport != null)
                        {
                            string fileName = fontResourceAllocationReport.FileName;
                            FontLibrary fontLibrary = e.ProjectFontResourcesManager.GetFontLibrary(fileName);
                            if (fontLibrary != null)
                            {
                                CharBitmapStringDrawing charBitmapStringDrawing = new CharBitmapStringDrawing
                                {
                                    CharBitmapsCollection = fontLibrary.CharBitmapsCollection,
                                };

                                // Black unless the element has an int FontColor, which is read as
                                // an RGB565 value.
                                Color textColor = Color.Black;
                                PropertyInfo propertyInfoFontColor = displayVariable.GetType().GetProperty("FontColor", typeof(int));
                                if (propertyInfoFontColor != null)
                                {
                                    textColor = new ColorRgb565((int)propertyInfoFontColor.GetValue(displayVariable, null)).ToColor();
                                }
                                PropertyInfo propertyInfoInitialValue = displayVariable.GetType().GetProperty("InitialValue");
                                if (propertyInfoInitialValue != null)
                                {
                                    if (propertyInfoInitialValue.PropertyType == typeof(string))
                                    {
                                        // Drawing failures are swallowed so that a bad preview
                                        // value does not stop the rest of the canvas from
                                        // painting.
                                        try
                                        {
                                            string textToDraw = propertyInfoInitialValue.GetValue(displayVariable, null) as string;
                                            charBitmapStringDrawing.DrawString(textToDraw, textColor, new Point(rect.X, rect.Y), e.Graphics, e.ZoomFactor);
                                        }
                                        catch (Exception) { }
                                    }
                                    // Ints are formatted with "N0", which uses the current
                                    // culture's group separator; 12345 becomes "12,345" in en-US.
                                    if (propertyInfoInitialValue.PropertyType == typeof(int))
                                    {
                                        try
                                        {
                                            int valueToDraw = (int)propertyInfoInitialValue.GetValue(displayVariable, null);
                                            charBitmapStringDrawing.DrawString(string.Format("{0:N0}", valueToDraw), textColor, new Point(rect.X, rect.Y), e.Graphics, e.ZoomFactor);
                                        }
                                        catch (Exception) { }
                                    }

                                }
                            }
                        }
                    }

                }
            }

            // The text preview is already drawn at this point, so the half-transparent fill or the
            // hatch below covers it.
            if (drawImage)
            {
                // The image's unscaled size is compared with the zoomed element rectangle.
                Rectangle outerRect = new Rectangle(rect.X, rect.Y, image.Width, image.Height);
                // If the image covers the element (for example, an image of 120 by 60 over a
                // rectangle of 100 by 50), the image is drawn and then hatched. Otherwise (an
                // image of 80 by 40), the solid fill goes down first and the image is drawn over
                // it.
                if (outerRect.Contains(rect))
                {
                    Pen standardColorPen = new Pen(Color.FromArgb(Properties.Settings.Default.ColorStrokeHandles.ToArgb() ^ 0xfffffff));
                    e.Graphics.DrawImage(image, rect.X, rect.Y, (float)(image.Width * e.ZoomFactor.X), (float)(image.Height * e.ZoomFactor.Y));
                    e.Graphics.FillRectangle(hatchBrushCreated, rect);
                }
                else
                {
                    e.Graphics.FillRectangle(solidBrushDrawFill, rect);
                    e.Graphics.DrawImage(image, rect.X, rect.Y, (float)(image.Width * e.ZoomFactor.X), (float)(image.Height * e.ZoomFactor.Y));
                }
            }
            else
            {
                e.Graphics.FillRectangle(solidBrushDrawFill, rect);
            }
            // The preview bitmap is only needed for this paint, so it is released here.
            image?.Dispose();
            // The caption is painted after the fill and image so it stays on top.
            e.Graphics.FillRectangle(solidBrushCaptionBack, new Rectangle(rect.X, rect.Y, captionSizeSafe.Width, captionSizeSafe.Height));
            e.Graphics.DrawString(caption, font, solidBrushCaptionFont, rect.X, rect.Y);

            if (this.IsSelected)
            {
                this.PaintHandles(e);
            }

        }

        /// <summary>
        /// Selection outline plus one node for each RectangleHandles.NodePositions value. The
        /// colors come from the handle settings, each XORed with a constant.
        /// </summary>
        public virtual void PaintHandles(CanvasPaintEventArgs e)
        {
            Color colorFill = Properties.Settings.Default.ColorFillHandles;
            Color colorStroke = Properties.Settings.Default.ColorStrokeHandles;
            Pen penHandlesNegative = new Pen(Color.FromArgb(colorStroke.ToArgb() ^ 0xfffffff));
            SolidBrush brushHandlesNegative = new SolidBrush(Color.FromArgb(colorFill.ToArgb() ^ 0xfffffff));

            Rectangle rect = this.GetArea(e.ZoomFactor).ToRectangle();

            e.Graphics.DrawRectangle(penHandlesNegative, rect);

            // HandleNode.GetNodeRectangle places each node relative to the zoomed rectangle. Each
            // node is filled and then outlined.
            foreach (RectangleHandles.NodePositions nodePosition in Enum.GetValues(typeof(RectangleHandles.NodePositions)))
            {
                e.Graphics.FillRectangle(brushHandlesNegative, HandleNode.GetNodeRectangle(rect, nodePosition));
                e.Graphics.DrawRectangle(penHandlesNegative, HandleNode.GetNodeRectangle(rect, nodePosition));
            }
        }

        /// <summary>
        /// Same outline and nodes as PaintHandles, but it uses the handle settings colors
        /// unchanged.
        /// </summary>
        public virtual void PaintReferenceHandles(CanvasPaintEventArgs e)
        {
            Color colorFill = Properties.Settings.Default.ColorFillHandles;
            Color colorStroke = Properties.Settings.Default.ColorStrokeHandles;
            Pen penHandles = new Pen(colorStroke);
            SolidBrush brushHandles = new SolidBrush(colorFill);

            Rectangle rect = this.GetArea(e.ZoomFactor).ToRectangle();

            e.Graphics.DrawRectangle(penHandles, rect);

            foreach (RectangleHandles.NodePositions nodePosition in Enum.GetValues(typeof(RectangleHandles.NodePositions)))
            {
                e.Graphics.FillRectangle(brushHandles, HandleNode.GetNodeRectangle(rect, nodePosition));
                e.Graphics.DrawRectangle(penHandles, HandleNode.GetNodeRectangle(rect, nodePosition));
            }
        }

        /// <summary>
        /// A null zoom is treated as a factor of one, which lets unscaled callers pass null. The
        /// result is whatever Area.MultiplyArea returns for the stored area.
        /// </summary>
        public Area GetArea(ZoomFactor zoomFactor)
        {
            if (zoomFactor == null) { zoomFactor = new ZoomFactor(decimal.One); }
            return this.Area.MultiplyArea(zoomFactor);
        }

        /// <summary>
        /// FriendlyType comes from a public "Type" property on the element if it has one. It is ""
        /// when there is none and null when that property is not a string.
        /// </summary>
        public CanvasElement(int uniqueId, int picId, Area area, Size resolution, ILcmElement lcmElement)
        {
            this.UniqueId = uniqueId;
            this.Area = Area.CopyByValue(area);
            this.Resolution = resolution;
            PropertyInfo propertyInfo = lcmElement.GetType().GetProperty("Type");
            this.FriendlyType = propertyInfo is null ? "" : propertyInfo.GetValue(lcmElement, null) as string;
            this.LcmElement = lcmElement;
            // The wrapped element's Area is set from CopyByValue of this element's Area. picId is
            // stored only on the wrapped element.
            this.LcmElement.Area = Area.CopyByValue(this.Area);
            this.LcmElement.PicId = picId;
        }

        #region Serialization

        /// <summary>
        /// Restores each public property of the runtime type by its name. A missing entry, a type
        /// mismatch or a property without a setter is skipped, and that property keeps its default.
        /// </summary>
        public CanvasElement(SerializationInfo info, StreamingContext context)
        {
            PropertyInfo[] propertyInfos = this.GetType().GetProperties();
            foreach (PropertyInfo p in propertyInfos)
            {
                try
                {
                    p.SetValue(this, info.GetValue(p.Name, p.PropertyType), null);
                }
                catch (Exception) { }
            }
        }

        /// <summary>
        /// Writes each readable public property under its own name, matching the constructor above.
        /// A getter that throws is left out of the stream.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            PropertyInfo[] propertyInfos = this.GetType().GetProperties();

            foreach (PropertyInfo p in propertyInfos)
            {
                try
                {
                    info.AddValue(p.Name, p.GetValue(this, null));
                }
                catch (Exception) { }
            }
        }
        #endregion

    }
}
