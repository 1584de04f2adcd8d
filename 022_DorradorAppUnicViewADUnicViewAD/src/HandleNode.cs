/*
 * Computes the small square grab handles on a rectangle's four corners and four edge midpoints,
 * finds which handle a point falls on, and picks the resize cursor for each handle.
 * GetNodeInCoordinate builds every candidate square through GetNodeRectangle. GetNodeRectangle
 * places each square with CreateNode, so hit-testing uses exactly the squares that
 * GetNodeRectangle returns.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Dorrador.App.UnicView.AD.UnicViewAD
{
    public static class HandleNode
    {
        /// <summary>
        /// Side length in pixels of each handle square; with 7, integer division gives 3, so a
        /// square spans 3 pixels on either side of its centre pixel.
        /// </summary>
        private const int NodeSize = 7;

        /// <summary>
        /// Example: centre (10,10) gives Rectangle(7,7,7,7), which covers x and y from 7 to 13 with
        /// 10 in the middle.
        /// </summary>
        public static Rectangle CreateNode(int xCenter, int yCenter)
        {
            return new Rectangle(xCenter - NodeSize / 2, yCenter - NodeSize / 2, NodeSize, NodeSize);
        }

        /// <summary>
        /// Width and Height are halved with integer division, so on an odd size a midpoint handle
        /// leans one pixel toward the left or top: width 9 at X=0 puts the centre at 4.
        /// </summary>
        public static Rectangle GetNodeRectangle(Rectangle rectangle, RectangleHandles.NodePositions nodePosition)
        {
            switch (nodePosition)
            {
                case RectangleHandles.NodePositions.LeftUp:
                    return CreateNode(rectangle.X, rectangle.Y);

                case RectangleHandles.NodePositions.LeftMiddle:
                    return CreateNode(rectangle.X, rectangle.Y + rectangle.Height / 2);

                case RectangleHandles.NodePositions.LeftBottom:
                    return CreateNode(rectangle.X, rectangle.Y + rectangle.Height);

                case RectangleHandles.NodePositions.BottomMiddle:
                    return CreateNode(rectangle.X + rectangle.Width / 2, rectangle.Y + rectangle.Height);

                case RectangleHandles.NodePositions.RightUp:
                    return CreateNode(rectangle.X + rectangle.Width, rectangle.Y);

                case RectangleHandles.NodePositions.RightBottom:
                    return CreateNode(rectangle.X + rectangle.Width, rectangle.Y + rectangle.Height);

                case RectangleHandles.NodePositions.RightMiddle:
                    return CreateNode(rectangle.X + rectangle.Width, rectangle.Y + rectangle.Height / 2);

                case RectangleHandles.NodePositions.UpMiddle:
                    return CreateNode(rectangle.X + rectangle.Width / 2, rectangle.Y);
            }

            // Reached for None or any value not listed; an empty rectangle contains no point, so
            // hit-testing never matches it.
            return new Rectangle();
        }

        /// <summary>
        /// Returns the first position, in the enum's declared order, whose square contains the
        /// point. On a small rectangle the squares overlap and the earlier position wins. Returns
        /// None when no square is hit.
        /// </summary>
        public static RectangleHandles.NodePositions GetNodeInCoordinate(Rectangle rectangle, Point coordinatePoint)
        {
            foreach (RectangleHandles.NodePositions pos in Enum.GetValues(typeof(RectangleHandles.NodePositions)))
            {
                if (GetNodeRectangle(rectangle, pos).Contains(coordinatePoint))
                    return pos;
            }
            return RectangleHandles.NodePositions.None;
        }

        /// <summary>
        /// Corners get the diagonal cursor matching their diagonal and edge midpoints get a
        /// horizontal or vertical one; None and unknown values fall back to the default cursor.
        /// </summary>
        public static Cursor GetCursor(RectangleHandles.NodePositions p)
        {
            switch (p)
            {
                case RectangleHandles.NodePositions.LeftUp:
                    return Cursors.SizeNWSE;
                case RectangleHandles.NodePositions.LeftMiddle:
                    return Cursors.SizeWE;
                case RectangleHandles.NodePositions.LeftBottom:
                    return Cursors.SizeNESW;
                case RectangleHandles.NodePositions.BottomMiddle:
                    return Cursors.SizeNS;
                case RectangleHandles.NodePositions.RightUp:
                    return Cursors.SizeNESW;
                case RectangleHandles.NodePositions.RightBottom:
                    return Cursors.SizeNWSE;
                case RectangleHandles.NodePositions.RightMiddle:
                    return Cursors.SizeWE;
                case RectangleHandles.NodePositions.UpMiddle:
                    return Cursors.SizeNS;
            }
            return Cursors.Default;
        }
    }
}
