/*
 * Static helpers that check names and numbers, convert between plain doubles and SI-prefixed text,
 * and split formulas into operands and operators. GetPrefix and GetValue work as inverses: a
 * prefix letter's position in "pnµm kMGT", times 3 minus 12, is its power of ten. Format builds on
 * GetPrefix, while GetFormatedValue applies its own thresholds.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;

namespace ComplexParser
{
    public static class Helper
    {
        public const double Eps = 1e-12;

        public static bool IsValidName(string name)
        {
            // Only the start is anchored, so a valid leading character is enough. Any letter is
            // allowed first except lowercase j.
            string regex = @"^[a-ik-zA-Z][A-Za-z0-9_'""]*";
            return (Regex.IsMatch(name, regex));
        }

        public static bool IsValidNumber(string s)
        {
            // Anchored at both ends. Accepts an optional sign with '.' or ',' as the decimal mark,
            // or an unsigned form such as ".5", plus an exponent of one or two digits.
            string regex = @"(^([-+]?\d+[\.,]?\d*|\d*\.?\d+)([Ee][-+]?\d{1,2})?$)";
            return (Regex.IsMatch(s, regex));
        }

        public static string GetPrefix(double d, out int exponent)
        {
            double d1 = Math.Abs(d);
            // Magnitudes below Eps count as zero and get no prefix. Example: 4.7e-8 falls under
            // 1E-6, giving "n" and -9.
            if (d1 < Helper.Eps) { exponent = 0; return ""; }
            if (d1 < 1E-9) { exponent = -12; return "p"; }
            if (d1 < 1E-6) { exponent = -9; return "n"; }
            if (d1 < 1E-3) { exponent = -6; return "µ"; }
            if (d1 < 1) { exponent = -3; return "m"; }
            // The upper checks use strict >, so exactly 1000 stays unprefixed with exponent 0.
            if (d1 > 1E12) { exponent = 12; return "T"; }
            if (d1 > 1E9) { exponent = 9; return "G"; }
            if (d1 > 1E6) { exponent = 6; return "M"; }
            if (d1 > 1E3) { exponent = 3; return "k"; }
            exponent = 0;
            return "";
        }

        public static double GetValue(string strMantissa, string exUnit)
        {
            double d;
            // Unparsable text yields NaN rather than throwing.
            if (!double.TryParse(strMantissa, out d))
                return double.NaN;
            return GetValue(d, exUnit);
        }

        public static double GetValue(double d, string exUnit)
        {
            if (exUnit.Length == 0)
                return d;
            // Only the first character is inspected. Example: "kΩ" finds 'k' at 5, and 5*3-12 = 3;
            // a space maps to 0; unknown letters leave d unscaled.
            int idx = (@"pnµm kMGT").IndexOf(exUnit[0]);
            if (idx < 0)
                return d;
            idx = idx * 3 - 12;
            return d * Math.Pow(10, idx);
        }

        public static string Format(double d, string unit)
        {
            int exponent;
            string prefix = GetPrefix(Math.Abs(d), out exponent);
            d = d / Math.Pow(10, exponent);
            // Example: 4700 with "Ω" gives prefix "k" and 4.7, printed as "4.7 kΩ" using the
            // current culture.
            return string.Format("{0:f1} {1}", d, prefix + unit);
        }

        public static bool IsValidExUnit(string exUnit, char type)
        {
            exUnit = exUnit.Trim();
            if (exUnit.Length == 0)
                return true;
            // ex and the type letters line up by position: U→V, I→A, C→F, R/X/Z→Ω, G/B/Y→S.
            // Unknown types accept anything.
            string ex = @"VVAHFΩΩΩSSS";
            int index = (@"UVILCRXZGBY").IndexOf(type);
            if (index < 0)
                return true;
            if (exUnit.Length == 1)
            {
                if ((@"pnµmkMGT").IndexOf(exUnit[0]) > -1)
                    return true;
                return ex[index] == exUnit[0];
            }
            // With two or more characters, only the first two are checked: a prefix, then the base
            // unit.
            return (@"pnµmkMGT").IndexOf(exUnit[0]) > -1 && (ex[index] == exUnit[1]);
        }

        public static FormatedValue GetFormatedValue(double d, string unit)
        {
            double d1 = Math.Abs(d);
            double mantissa;
            string strPrefix;
            // There is no T range, so 5e12 becomes 5000 "G". Zero lands in the first branch with
            // prefix "p".
            if (d1 < 1E-9) { mantissa = d * Math.Pow(10,12); strPrefix = "p"; }
            else if (d1 < 1E-6) {mantissa = d * Math.Pow(10,9); strPrefix = "n"; }
            else if (d1 < 1E-3) { mantissa = d * Math.Pow(10, 6); strPrefix = "µ"; }
            else if (d1 < 1) { mantissa = d * Math.Pow(10,3); strPrefix = "m"; }
            else if (d1 > 1E9) { mantissa = d * Math.Pow(10, -9); strPrefix = "G"; }
            else if (d1 > 1E6) { mantissa = d * Math.Pow(10, -6); strPrefix = "M"; }
            else if (d1 > 1E3) { mantissa = d * Math.Pow(10, -3); strPrefix = "k"; }
            else { mantissa = d; strPrefix = ""; }
            return new FormatedValue(mantissa, strPrefix + unit);
        }

        public static string[] SplitFormula(string formula)
        {
            var sb = new System.Text.StringBuilder();
            var list = new System.Collections.Generic.List<string>();
            // Each operator becomes its own element, and the text between operators is collected
            // as one operand. Example: "a*b+c" gives a,*,b,+,c. Adjacent operators produce no
            // empty entries.
            for (int i = 0; i < formula.Length; i++)
            {
                char ch = formula[i];
                if ((@"*/+-=").IndexOf(ch) >= 0)
                {
                    if (sb.Length > 0)
                    {
                        list.Add(sb.ToString());
                        sb.Length = 0;
                    }

                    list.Add(ch.ToString());
                }
                else
                    sb.Append(ch);
            }
            if (sb.Length > 0)
                list.Add(sb.ToString());
            return list.ToArray();
        }

    }
}
