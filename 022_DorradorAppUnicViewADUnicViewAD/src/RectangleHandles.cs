using System.Drawing;
using System.Windows.Forms;

namespace Dorrador.App.UnicView.AD.UnicViewAD
{
    /// <summary>
    /// The stretch handles around a selected element. Each node is a set of the edges it drags;
    /// finding the node under a point and its cursor is HandleNode's work.
    /// </summary>
    public static class RectangleHandles
    {
        public enum NodePositions : byte
        {
            None = 0,
            Top = 1,
            Left = 2,
            Bottom = 4,
            Right = 8,
            UpMiddle = Top,
            LeftMiddle = Left,
            BottomMiddle = Bottom,
            RightMiddle = Right,
            LeftUp = Left | Top,
            LeftBottom = Left | Bottom,
            RightUp = Right | Top,
            RightBottom = Right | Bottom
        }

        /// <summary>
        /// The node of the (unzoomed) rectangle under the (unzoomed) point, or None.
        /// </summary>
        public static NodePositions GetNodeSelectable(Rectangle rectangle, Point point)
        {
            return HandleNode.GetNodeInCoordinate(rectangle, point);
        }

        /// <summary>
        /// The cursor for a zoomed rectangle and an unzoomed point: the point is zoomed first.
        /// </summary>
        public static Cursor CursorChangeRequested(Rectangle zoomedRectangle, Point point, ZoomFactor zoomFactor)
        {
            var zoomed = ResolutionResizer.MultiplyPair(point.X, point.Y, zoomFactor);
            return HandleNode.GetCursor(HandleNode.GetNodeInCoordinate(zoomedRectangle, new Point(zoomed[0], zoomed[1])));
        }
    }
}
