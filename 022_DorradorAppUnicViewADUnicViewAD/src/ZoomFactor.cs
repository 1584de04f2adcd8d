/*
 * Holds horizontal and vertical scale factors; the setters replace zero or negative values with 1,
 * while both constructors store values as given.
 */
namespace Dorrador.App.UnicView.AD.UnicViewAD
{
    public class ZoomFactor
    {
        public decimal X
        {
            get { return _x; }
            set { _x = CheckInput(value); }
        }

        public decimal Y
        {
            get { return _y; }
            set { _y = CheckInput(value); }
        }

        private decimal _x;
        private decimal _y;

        public ZoomFactor GetInverse()
        {
            // Example: factors 2 and 0.5 give 0.5 and 2; a stored 0 makes the division throw
            // DivideByZeroException.
            return new ZoomFactor(1 / _x, 1 / _y);
        }

        private decimal CheckInput(decimal input)
        {
            return input > 0 ? input : 1;
        }

        public ZoomFactor(decimal x, decimal y)
        {
            _x = x;
            _y = y;
        }

        public ZoomFactor(decimal xy)
        {
            _x = xy;
            _y = xy;
        }
    }
}
