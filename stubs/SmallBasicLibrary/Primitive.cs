// Stand-in for the Small Basic runtime library: its one value type, written from the game's calls.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Microsoft.SmallBasic.Library
{
    /// <summary>
    /// A text, a number or an array. Text that reads as a number is a number; anything else
    /// counts as 0 in arithmetic. Values never change: every operation makes a new one.
    /// </summary>
    public sealed class Primitive
    {
        private static readonly Primitive Empty = new Primitive("");

        private readonly string text;
        private readonly decimal? number;
        private readonly Dictionary<string, Primitive> items;

        private Primitive(string text)
        {
            this.text = text ?? "";
            if (decimal.TryParse(this.text, NumberStyles.Float, CultureInfo.InvariantCulture, out decimal parsed))
            {
                number = parsed;
            }
        }

        internal Primitive(decimal number)
        {
            this.number = number;
            text = number.ToString("0.############################", CultureInfo.InvariantCulture);
        }

        private Primitive(Dictionary<string, Primitive> items)
        {
            this.items = items;
            // An array's text is empty in this stub; in Small Basic an array's text lists its
            // entries as index=value pairs, each ending in a semicolon.
            text = "";
        }

        public static implicit operator Primitive(string value) => new Primitive(value);

        public static implicit operator Primitive(int value) => new Primitive(value);

        public static implicit operator Primitive(double value) => new Primitive((decimal)value);

        public override string ToString() => text;

        /// <summary>
        /// Small Basic's Primitive is a struct; here it is a class and may be null, and these
        /// helpers read null as 0 and as empty text.
        /// </summary>
        internal static decimal NumberOf(Primitive p) => p?.number ?? 0;

        private static bool IsNumber(Primitive p) => p?.number != null;

        private static string TextOf(Primitive p) => p?.text ?? "";

        private static Primitive Truth(bool value) => value ? "True" : "False";

        public static Primitive operator +(Primitive a, Primitive b) =>
            IsNumber(a) && IsNumber(b) ? new Primitive(NumberOf(a) + NumberOf(b)) : new Primitive(TextOf(a) + TextOf(b));

        public static Primitive operator -(Primitive a, Primitive b) => new Primitive(NumberOf(a) - NumberOf(b));

        public static Primitive operator *(Primitive a, Primitive b) => new Primitive(NumberOf(a) * NumberOf(b));

        public static Primitive operator /(Primitive a, Primitive b) => new Primitive(NumberOf(a) / NumberOf(b));

        public static Primitive operator -(Primitive a) => new Primitive(-NumberOf(a));

        public static Primitive operator <(Primitive a, Primitive b) => Truth(NumberOf(a) < NumberOf(b));

        public static Primitive operator >(Primitive a, Primitive b) => Truth(NumberOf(a) > NumberOf(b));

        public static Primitive operator <=(Primitive a, Primitive b) => Truth(NumberOf(a) <= NumberOf(b));

        public static Primitive operator >=(Primitive a, Primitive b) => Truth(NumberOf(a) >= NumberOf(b));

        public static Primitive operator ==(Primitive a, Primitive b) => Truth(AreEqual(a, b));

        public static Primitive operator !=(Primitive a, Primitive b) => Truth(!AreEqual(a, b));

        private static bool AreEqual(Primitive a, Primitive b) =>
            IsNumber(a) && IsNumber(b) ? NumberOf(a) == NumberOf(b) : TextOf(a) == TextOf(b);

        public static Primitive op_And(Primitive a, Primitive b) => Truth(ConvertToBoolean(a) && ConvertToBoolean(b));

        public static bool ConvertToBoolean(Primitive p) => string.Equals(TextOf(p), "True", StringComparison.OrdinalIgnoreCase);

        /// <summary>Returns a copy of the array with the entry at index set to value.</summary>
        public static Primitive SetArrayValue(Primitive value, Primitive array, Primitive index)
        {
            var items = array?.items == null
                ? new Dictionary<string, Primitive>()
                : new Dictionary<string, Primitive>(array.items);
            items[TextOf(index)] = value;
            return new Primitive(items);
        }

        public static Primitive GetArrayValue(Primitive array, Primitive index) =>
            array?.items != null && array.items.TryGetValue(TextOf(index), out Primitive value) ? value : Empty;
    }
}
