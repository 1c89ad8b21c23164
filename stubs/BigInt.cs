// Stand-in for the BigInt library, which no package registry serves: the members that
// RestServices calls, handing the arithmetic on to System.Numerics.BigInteger.
using System;
using System.Globalization;

namespace BigInt
{
    public class BigInteger
    {
        private readonly System.Numerics.BigInteger value;

        /// <summary>
        /// Reads a non-negative number in radix 10 or 16; a malformed number throws FormatException.
        /// </summary>
        public BigInteger(string value, int radix)
        {
            if (string.IsNullOrEmpty(value))
                throw new FormatException("empty number");
            if (radix == 16)
                this.value = System.Numerics.BigInteger.Parse("0" + value, NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture);
            else if (radix == 10)
                this.value = System.Numerics.BigInteger.Parse(value, NumberStyles.None, CultureInfo.InvariantCulture);
            else
                throw new ArgumentOutOfRangeException("radix");
        }

        /// <summary>
        /// Upper-case hex digits without leading zeros.
        /// </summary>
        public string ToHexString()
        {
            string hex = value.ToString("X", CultureInfo.InvariantCulture).TrimStart('0');
            return hex.Length == 0 ? "0" : hex;
        }

        public override string ToString()
        {
            return value.ToString(CultureInfo.InvariantCulture);
        }
    }
}
