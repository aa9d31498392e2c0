/*
 * Declares combinable bit flags for choosing which parts of a value get formatted, and a holder
 * pairing a scaled number with its prefixed unit text.
 */
using System;

namespace ComplexParser
{
    [Flags]
    public enum FormatFlags
    {
        Real = 1,
        ReIm = 2,
        Polar = 4,
        Prefix = 8,
        Unit = 16,
        Name = 32,
        Formula = 64,
        Comment = 128,
        FullComplex = ReIm | Polar | Prefix | Name | Unit | Formula,
        /// <summary>
        /// FullComplex plus Comment; Real and MinWidth are in neither.
        /// </summary>
        FullEComplex = ReIm | Polar | Prefix | Name | Unit | Formula | Comment,
        MinWidth = 256
    }

    public class FormatedValue
    {
        public double Mantissa;
        public string Unit;

        public FormatedValue(double m, string u)
        {
            Mantissa = m;
            Unit = u;
        }
    }
}
