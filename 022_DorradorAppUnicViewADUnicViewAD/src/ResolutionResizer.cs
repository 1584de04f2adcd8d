/*
 * Rescales canvas geometry, either from one screen resolution to another or by a zoom factor, and
 * rounds every scaled value to whole pixels. ResizeCanvasElement scales the element's own Area and
 * records the new resolution. It then uses reflection to find each public property of the
 * LcmElement whose declared type is exactly Area or Coordinates, and writes back a copy scaled by
 * the Size-based MultiplyArea or MultiplyCoordinates. The ZoomFactor overloads are separate from
 * that path and scale each axis by its own factor.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Drawing;
using Dorrador.App.UnicView.AD.UnicViewAD;
using Dorrador.Lib.AdCompiler;
using Dorrador.Lib.HelperClasses;

namespace Dorrador.App.UnicView.AD.UnicViewAD
{
    public static class ResolutionResizer
    {
        public static void ResizeCanvasElement(CanvasElement canvasElement, Size targetRes, Size sourceRes)
        {
            canvasElement.Area = Area.CopyByValue(MultiplyArea(canvasElement.Area, targetRes, sourceRes));
            canvasElement.Resolution = targetRes;

            var lcmElement = canvasElement.LcmElement;

            // Only properties whose type equals Area exactly are matched, so a property declared
            // with a derived type stays unscaled. ToList evaluates every new value before ForEach
            // writes any of them back.
            lcmElement.GetType().GetProperties().Where(p => p.PropertyType == typeof(Area)).Select(
                p => new
                {
                    Property = p,
                    OldValue = Area.CopyByValue((Area)p.GetValue(canvasElement.LcmElement)),
                    NewValue = Area.CopyByValue(MultiplyArea((Area)p.GetValue(canvasElement.LcmElement), targetRes, sourceRes))
                }
            ).ToList().ForEach(propertyWithNewValue =>
                {
                    propertyWithNewValue.Property.SetValue(lcmElement, propertyWithNewValue.NewValue);
                }
            );

            lcmElement.GetType().GetProperties().Where(p => p.PropertyType == typeof(Coordinates)).Select(
                p => new
                {
                    Property = p,
                    OldValue = Coordinates.CopyByValue((Coordinates)p.GetValue(canvasElement.LcmElement)),
                    NewValue = Coordinates.CopyByValue(MultiplyCoordinates((Coordinates)p.GetValue(canvasElement.LcmElement), targetRes, sourceRes))
                }
            ).ToList().ForEach(propertyWithNewValue =>
                {
                    propertyWithNewValue.Property.SetValue(lcmElement, propertyWithNewValue.NewValue);
                }
            );
        }

        public static int[] MultiplyPair(int x, int y, ZoomFactor zoomFactor)
        {
            return new int[]
            {
                (int)Math.Round(x * zoomFactor.X),
                (int)Math.Round(y * zoomFactor.Y)
            };
        }

        public static int[] MultiplyTwoPairs(int x1, int y1, int x2, int y2, ZoomFactor zoomFactor)
        {
            return new int[] 
            { 
                (int)Math.Round(x1 * zoomFactor.X), 
                (int)Math.Round(y1 * zoomFactor.Y),
                (int)Math.Round(x2 * zoomFactor.X),
                (int)Math.Round(y2 * zoomFactor.Y)
            };
        }

        /// <summary>
        /// Turns the inclusive end corner into a width and height (end - start + 1), scales origin
        /// and size, then converts back to an inclusive end. For example, (10,10)-(19,19) at zoom 2
        /// gives origin 20 and size 20, so the end is 39; scaling the end corner directly would
        /// give 38.
        /// </summary>
        public static Area MultiplyArea(this Area area, ZoomFactor zoomFactor)
        {
            var rect = new Rectangle(area.StartCoordinates.X, area.StartCoordinates.Y, area.EndCoordinates.X - area.StartCoordinates.X + 1, area.EndCoordinates.Y - area.StartCoordinates.Y + 1);

            rect.X = (int)Math.Round(rect.X * zoomFactor.X);
            rect.Y = (int)Math.Round(rect.Y * zoomFactor.Y);
            rect.Width = (int)Math.Round(rect.Width * zoomFactor.X);
            rect.Height = (int)Math.Round(rect.Height * zoomFactor.Y);
            return new Area(rect.X, rect.Y, rect.X + rect.Width - 1, rect.Y + rect.Height - 1);
        }

        /// <summary>
        /// Each corner coordinate becomes round(value * target / source), divided in decimal.
        /// Decimal Math.Round sends midpoints to the even neighbour, so with target 3 and source 2
        /// the x values 3 and 5 map to 4 (from 4.5) and 8 (from 7.5). The product is formed in int
        /// before the cast, and a zero source dimension throws DivideByZeroException.
        /// </summary>
        public static Area MultiplyArea(Area area, Size targetSize, Size sourceSize)
        {
            return new Area((int)Math.Round((decimal)(area.StartCoordinates.X * targetSize.Width) / sourceSize.Width), (int)Math.Round((decimal)(area.StartCoordinates.Y * targetSize.Height) / sourceSize.Height),
                            (int)Math.Round((decimal)(area.EndCoordinates.X * targetSize.Width) / sourceSize.Width), (int)Math.Round((decimal)(area.EndCoordinates.Y * targetSize.Height) / sourceSize.Height));
        }

        public static Coordinates MultiplyCoordinates(Coordinates coordinates, Size targetSize, Size sourceSize)
        {
            return new Coordinates((int)Math.Round((decimal)(coordinates.X * targetSize.Width) / sourceSize.Width), (int)Math.Round((decimal)(coordinates.Y * targetSize.Height) / sourceSize.Height));
        }
    }
}
