/*
 * Captures the screen area under a form into a bitmap, saves it as BMP or JPEG and shows a taskbar
 * notification. The file name is the project name plus a timestamp, and the format comes from a
 * user setting. The area is the form's frame bounds trimmed by its border width. Save failures are
 * only traced.
 */
namespace Dorrador.App.UnicView.AD.UnicViewAD.ScreenShots
{
  using System;
  using System.Diagnostics;
  using System.IO;
  using System.Drawing;
  using System.Drawing.Imaging;
  using System.Windows.Forms;

  public class ScreenShotTools
  {
    /// <summary>
    /// Builds an underscore-separated day, month, year, hour, minute and second suffix; hh is a
    /// 12-hour field.
    /// </summary>
    private const string DateSufixFormat = "_{0:dd_MM_yyyy_hh_mm_ss}";

    public static void TakeScreenShot(string currentProjectName, Form windowToTakeScreenShotFrom, string destinationFolder)
    {
      // A blank or whitespace project name falls back to the product name.
      if(string.IsNullOrWhiteSpace(currentProjectName))
        currentProjectName = Application.ProductName;

      // These defaults stay when the setting, lower-cased, is neither "bmp" nor "jpeg"; for
      // example, "png" still saves a BMP.
      ImageFormat imageFormat = ImageFormat.Bmp;
      string extension        = "bmp";

      string imageFormatString = Properties.Settings.Default.ScreenShotFormat.ToLowerInvariant();
      switch (imageFormatString)
      {
        case "bmp":
          imageFormat = ImageFormat.Bmp;
          extension = "bmp";
          break;
        case "jpeg":
          imageFormat = ImageFormat.Jpeg;
          extension = "jpg";
          break;
      }

      string dateSufix = string.Format(DateSufixFormat, DateTime.Now);
      // The suffix contains no dot, so ChangeExtension appends the extension instead of replacing
      // part of the name.
      string filePath = Path.ChangeExtension(Path.Combine(destinationFolder, currentProjectName + dateSufix), extension);

      Rectangle frameSize          = windowToTakeScreenShotFrom.Bounds;
      Rectangle clientSize         = windowToTakeScreenShotFrom.ClientRectangle;
      // The frame-minus-client width is both side borders together; for example, a frame 1024 wide
      // with a client area 1008 wide gives 16, and half of it (8) counts as one border.
      var borderAndTitleBarOffsets = frameSize.Width - clientSize.Width;

      int screenShotLeft;
      int screenShotTop;
      int screenShotWidth;
      int screenShotHeight;
      // When maximized, half the offset is trimmed from every side. Otherwise the top edge is kept
      // so the title bar is included, and only the bottom border is cut from the height.
      if (windowToTakeScreenShotFrom.WindowState == FormWindowState.Maximized)
      {
        screenShotLeft   = frameSize.Left + borderAndTitleBarOffsets / 2;
        screenShotTop    = frameSize.Top + borderAndTitleBarOffsets / 2;
        screenShotWidth  = frameSize.Width - borderAndTitleBarOffsets;
        screenShotHeight = frameSize.Height - borderAndTitleBarOffsets;
      }
      else
      {
        screenShotLeft   = frameSize.Left + borderAndTitleBarOffsets / 2;
        screenShotTop    = frameSize.Top;
        screenShotWidth  = frameSize.Width - borderAndTitleBarOffsets;
        screenShotHeight = frameSize.Height - borderAndTitleBarOffsets / 2;
      }

      using (Bitmap bmpScreenCapture = new Bitmap(screenShotWidth, screenShotHeight))
      {
        using (Graphics bmpGraphicsHandle = Graphics.FromImage(bmpScreenCapture))
        {
          // Copies whatever is drawn on screen at those coordinates, including any window lying on
          // top of the form.
          bmpGraphicsHandle.CopyFromScreen(screenShotLeft, screenShotTop, 0, 0, new Size(screenShotWidth, screenShotHeight));
        }

        try
        {
          // When the save fails, for example because the folder is missing, the catch below traces
          // the error and no notification is shown.
          bmpScreenCapture.Save(filePath, imageFormat);
          TaskBarNotification.ShowInfo($"Screenshot saved!{Environment.NewLine}{filePath}", "");
        }
        catch (Exception ex)
        {
          Trace.WriteLine(ex);
        }
      }
    }
  }
}
