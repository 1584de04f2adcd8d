/*
 * Shows an editable line chart whose Polyline mirrors the Points collection. Pressing the mouse
 * starts drawing, and moving it rewrites the Y of each whole-X point the cursor passes. Releasing
 * the mouse stops drawing. Any change to Points rebuilds the polyline.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Controls;

namespace UnicViewADCommonCommandsPlugin.UserControls
{
    public partial class LineChartBoard : UserControl
    {
        /// <summary>
        /// Each instance starts with its own collection unless Points is assigned.
        /// </summary>
        public static readonly DependencyProperty PointsProperty =
            DependencyProperty.Register(nameof(Points), typeof(ObservableCollection<Point>), typeof(LineChartBoard), new PropertyMetadata(new ObservableCollection<Point>()));

        public ObservableCollection<Point> Points
        {
            get => (ObservableCollection<Point>) GetValue(PointsProperty);
            set => SetValue(PointsProperty, value);
        }

        private bool _isDrawing;
        private bool _isLoaded;

        public LineChartBoard()
        {
            // SetCurrentValue gives each instance its own collection while still letting a bound
            // or assigned Points value take over.
            SetCurrentValue(PointsProperty, new ObservableCollection<Point>());
            InitializeComponent();
            // Subscribes and seeds on the first Loaded, after any bound Points value is applied.
            Loaded += (sender, args) =>
            {
                // Loaded can fire again when the control is reattached; this flag keeps the
                // handler and the seed points from being added twice.
                if (_isLoaded)
                    return;
                _isLoaded = true;
                // Only the collection present at first load is watched; each change copies all of
                // its points into a new PointCollection for the Polyline.
                Points.CollectionChanged += (o, eventArgs) =>
                {
                    var points = new PointCollection();
                    foreach (var point in Points)
                        points.Add(point);

                    Polyline.Points = points;
                };
                // Seeds 100 points at X 0 to 99 with Y 70, and each Add triggers a redraw.
                for (int i = 0; i < 100; i++)
                    Points.Add(new Point(i,70));
            };
        }

        private Point _currentPosition;
        private Point _lastMousePosition;

        private void UIElement_OnMouseDown(object sender, MouseButtonEventArgs e)
        {
            _lastMousePosition = GetRoundedPosition(e,sender as IInputElement);
            _currentPosition = _lastMousePosition;
            _isDrawing = true;
        }

        private Point GetRoundedPosition(MouseEventArgs e, IInputElement relativeTo)
        {
            var halfPixel = e.GetPosition(relativeTo);
            // Banker's rounding turns 2.5 into 2 and 3.5 into 4, keeping positions on whole
            // numbers so the X comparisons below can be exact.
            var x = Math.Round(halfPixel.X, MidpointRounding.ToEven);
            var y = Math.Round(halfPixel.Y, MidpointRounding.ToEven);
            return new Point(x, y);
        }

        private void UIElement_OnMouseMove(object sender, MouseEventArgs e)
        {
            if (!_isDrawing)
                return;
            var currentMousePosition = GetRoundedPosition(e, sender as IInputElement);
            double actualDiffX = currentMousePosition.X - _lastMousePosition.X;
            double actualDiffY = currentMousePosition.Y - _lastMousePosition.Y;
            var signX = Math.Sign(actualDiffX);
            // Example: last position (10,70) and mouse at (13,64) give signX 1 and stepY -2, so
            // the loop sets X 10, 11 and 12 to Y 68, 66 and 64, then stops at X 13.
            var stepY = actualDiffY / Math.Abs(actualDiffX);
            // _currentPosition.X is whole and moves by one on each pass, so it reaches the mouse X
            // exactly; with no horizontal movement the loop does nothing.
            while (Math.Abs(_currentPosition.X - currentMousePosition.X) > 0)
            {
                var index = Points.ToList().FindIndex(point => point.X == _currentPosition.X);

                _currentPosition.Y += stepY;
                if (index >= 0)
                {
                    Points.RemoveAt(index);
                    Points.Insert(index, _currentPosition);
                }
                
                _currentPosition.X += signX;
            }
            _lastMousePosition = _currentPosition;

        }

        private void UIElement_OnMouseUp(object sender, MouseButtonEventArgs e)
        {
            _isDrawing = false;
        }
    }
}
