// Replaces Small Basic's runtime library (Microsoft.SmallBasic.Library), which no registry serves:
// the value that every variable of a Small Basic program holds.
using System.Globalization;

namespace Microsoft.SmallBasic.Library
{
    /// <summary>
    /// A value held as text. Text that parses as a number counts as that number; a value never
    /// assigned is empty text.
    /// </summary>
    public struct Primitive
    {
        readonly string text;

        Primitive(string text)
        {
            this.text = text;
        }

        public static implicit operator Primitive(string value) => new Primitive(value);

        public static implicit operator Primitive(int value) => FromNumber(value);

        public static implicit operator Primitive(bool value) => new Primitive(value ? "True" : "False");

        internal static Primitive FromNumber(double value) => new Primitive(value.ToString(CultureInfo.InvariantCulture));

        internal static bool TryNumber(string text, out double value) =>
            double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value);

        /// <summary>The value as a number: 0 where it is not one.</summary>
        internal double Number
        {
            get
            {
                TryNumber(text, out double value);
                return value;
            }
        }

        public static bool ConvertToBoolean(Primitive value) => value.ToString() == "True";

        public static Primitive operator +(Primitive left, Primitive right) =>
            TryNumber(left.text, out double a) && TryNumber(right.text, out double b)
                ? FromNumber(a + b)
                : new Primitive(left.ToString() + right.ToString());

        public static Primitive operator -(Primitive left, Primitive right) => FromNumber(left.Number - right.Number);

        public static Primitive operator *(Primitive left, Primitive right) => FromNumber(left.Number * right.Number);

        public static bool operator <(Primitive left, Primitive right) => left.Number < right.Number;

        public static bool operator >(Primitive left, Primitive right) => left.Number > right.Number;

        public static bool operator <=(Primitive left, Primitive right) => left.Number <= right.Number;

        public static bool operator >=(Primitive left, Primitive right) => left.Number >= right.Number;

        public static bool operator ==(Primitive left, Primitive right) =>
            TryNumber(left.text, out double a) && TryNumber(right.text, out double b)
                ? a == b
                : left.ToString() == right.ToString();

        public static bool operator !=(Primitive left, Primitive right) => !(left == right);

        public override bool Equals(object obj) => obj is Primitive other && this == other;

        public override int GetHashCode() =>
            TryNumber(text, out double number) ? number.GetHashCode() : ToString().GetHashCode();

        public override string ToString() => text ?? "";
    }
}
