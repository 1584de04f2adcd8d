/*
 * Draws text onto a Graphics one character at a time from pre-rendered glyph bitmaps, trimming
 * each glyph to its inked width and scaling it by an optional zoom factor. DrawString asks
 * FindMinimumCharacterWidth for each glyph's width, draws the trimmed copy and advances a pen
 * position.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using Dorrador.Lib.Font;

namespace Dorrador.App.UnicView.AD.UnicViewAD.Misc
{
	public class CharBitmapStringDrawing
	{
		public CharBitmapsCollection CharBitmapsCollection { get; set; }

		public void DrawString(string text, Color color, Point coordinates, Graphics graphics,
			ZoomFactor zoomFactor = null)
		{
			if (CharBitmapsCollection == null) return;

			if (zoomFactor == null) zoomFactor = new ZoomFactor(1, 1);
			if (text == null) text = "";

			ImageAttributes attrib = new ImageAttributes();
			// Black glyph pixels are remapped to lime, which the color key set in the loop makes
			// transparent, and white pixels are remapped to the requested color.
			ColorMap colorMapForeground = new ColorMap() {OldColor = Color.Black, NewColor = Color.Lime};
			ColorMap colorMapBackground = new ColorMap() {OldColor = Color.White, NewColor = color};
			ColorMap[] colorMap = new ColorMap[] {colorMapForeground, colorMapBackground};

			// The pen starts one pixel right of the given X, but a carriage return resets X to the
			// unshifted coordinate.
			Point penPosition = new Point(coordinates.X+1, coordinates.Y);
			foreach (char character in text)
			{
				attrib.SetColorKey(Color.Lime, Color.Lime, ColorAdjustType.Bitmap);
				attrib.SetRemapTable(colorMap, ColorAdjustType.Bitmap);
				
				try
				{
					// This first clone is only measured and disposed; the second copy is cut to
					// the measured width in 24-bit RGB.
					Bitmap charBitmap = (Bitmap) CharBitmapsCollection.CharBitmaps[character].Clone();
					int bitmapWidth = charBitmap.Width;
					int bitmapHeight = charBitmap.Height;
					int minimumCharacterWidth = FindMinimumCharacterWidth(charBitmap, bitmapWidth, bitmapHeight, character);
					Rectangle characterRectangle = new Rectangle(0, 0, minimumCharacterWidth, bitmapHeight);
					charBitmap.Dispose();
					charBitmap = CharBitmapsCollection.CharBitmaps[character].Clone(characterRectangle, PixelFormat.Format24bppRgb);
				
					// The source height is the collection's minimum rectangle height, not the
					// glyph bitmap's height.
					graphics.DrawImage(charBitmap, new Rectangle(penPosition, new Size((int)(minimumCharacterWidth * zoomFactor.X), (int)(CharBitmapsCollection.MinimumRectangle.Height * zoomFactor.Y))), 0,0,minimumCharacterWidth, CharBitmapsCollection.MinimumRectangle.Height,GraphicsUnit.Pixel, attrib);
					charBitmap.Dispose();
					// A newline moves down one scaled bitmap height without changing X, so a
					// following '\r' is what returns to the left edge.
					if (character == '\n') penPosition.Y += (int)(bitmapHeight * zoomFactor.Y);
					else if (character == '\r') penPosition.X = coordinates.X;
					else penPosition.X += (int) (minimumCharacterWidth * zoomFactor.X);
				}
				catch (Exception)
				{
					// On any failure for a character, entry 0 is drawn at the minimum rectangle
					// size and the pen advances by the unscaled minimum width.
					graphics.DrawImage(CharBitmapsCollection.CharBitmaps[0], new Rectangle(penPosition, new Size((int)(CharBitmapsCollection.MinimumRectangle.Width * zoomFactor.X), (int)(CharBitmapsCollection.MinimumRectangle.Height * zoomFactor.Y))), 0,0,CharBitmapsCollection.MinimumRectangle.Width, CharBitmapsCollection.MinimumRectangle.Height,GraphicsUnit.Pixel, attrib);
					penPosition.X += CharBitmapsCollection.MinimumRectangle.Width;
				}
			}
			attrib.Dispose();
		}

		/// <summary>
		/// Scans columns right to left and returns one past the rightmost column that has a pixel
		/// with nonzero red. For example, an 8-pixel bitmap whose last lit column is 4 gives 5, and
		/// a blank bitmap keeps its full width.
		/// </summary>
		private int FindMinimumCharacterWidth(Bitmap charBitmap, int width, int height, int character)
		{
			bool pixelFound = false;
			int minimumCharacterWidth = width;
			for (int x = width - 1; x >= 0; x--)
			{
				for (int y = height - 1; y >= 0; y--)
				{
					Color currentPixel = charBitmap.GetPixel(x, y);
					if (currentPixel.R > 0)
					{
						pixelFound = true;
						minimumCharacterWidth = x+1;
						break;
					}
				}

				if (pixelFound) break;
			}

			// A space always gets a quarter of the minimum rectangle width, so a width of 12 gives
			// 3.
			if (character == 32) minimumCharacterWidth = CharBitmapsCollection.MinimumRectangle.Width/4;

			return minimumCharacterWidth;
		}
	}
}
