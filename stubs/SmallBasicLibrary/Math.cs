// Stand-in for the Small Basic runtime library: the arithmetic the game calls.
using System;

namespace Microsoft.SmallBasic.Library
{
    public static class Math
    {
        private static readonly Random random = new Random();

        /// <summary>A whole number from 1 to max; max is taken as a whole number, at least 1.</summary>
        public static Primitive GetRandomNumber(Primitive maxNumber)
        {
            int max = System.Math.Max(1, (int)System.Math.Floor(Primitive.NumberOf(maxNumber)));
            return random.Next(1, max + 1);
        }

        public static Primitive Round(Primitive number) => new Primitive(decimal.Round(Primitive.NumberOf(number), MidpointRounding.AwayFromZero));

        public static Primitive Floor(Primitive number) => new Primitive(decimal.Floor(Primitive.NumberOf(number)));

        public static Primitive Ceiling(Primitive number) => new Primitive(decimal.Ceiling(Primitive.NumberOf(number)));

        public static Primitive Remainder(Primitive dividend, Primitive divisor) =>
            new Primitive(Primitive.NumberOf(dividend) % Primitive.NumberOf(divisor));
    }
}
