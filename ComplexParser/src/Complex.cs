/*
 * Mutable complex number with an optional name and formula text, used by the parser as operand and
 * result. The arithmetic operators return new instances and set any part whose magnitude is at or
 * below the static MinValue to zero, while Inverse, Conjugate, ChangeSign and ResizeAndRotate
 * change the instance in place. Trigonometric, logarithmic and power functions are built on these
 * operators, and EvalFunction maps the parser's function names to them. TryParse reads Cartesian
 * or polar text, and ToString formats a value with a unit chosen from the first letter of its
 * name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace ComplexParser
{
	public class Complex
	{
		protected double re;
		protected double im;
		/// <summary>
		/// Threshold used by +, -, * and /: 0.1 + 0.2 - 0.3 leaves about 5.6e-17, which becomes 0.
		/// </summary>
		protected static double minAbsValue = 1e-12;

		public Complex()
		{
		}

		public Complex(double re, double im)
		{
			this.re = re;
			this.im = im;
		}

		public Complex(double re, double im, string name)
		{
			this.re = re;
			this.im = im;
			this.name = name;
		}

		/// <summary>
		/// Copies name as well as both parts, but not formula or IsConstant.
		/// </summary>
		public Complex(Complex z)
		{
			this.re = z.re;
			this.im = z.im;
			this.name = z.name;
		}

		public double Re
		{
			get { return re; }
			set { re = value; }
		}

		public double Im
		{
			get { return im; }
			set { im = value; }
		}

		public virtual string Name
		{
			get { return name; }
			set { name = value; }
		}

		public string Formula
		{
			get { return formula; }
			set { formula = value; }
		}

		public double Abs
		{
			get
			{
				return Math.Sqrt(re * re + im * im);
			}
		}

		public double Phase
		{
			get { return Math.Atan2(im, re); }
		}

		public double PhaseInDeg
		{
			// Rounds to one decimal: a phase of 0.5 rad gives 28.6479°, times 10 rounds to 286, so
			// 28.6.
			get { return 0.1 * Math.Round(180.0 / Math.PI * 10 * Phase); }
		}

		public static double MinValue
		{
			get { return minAbsValue; }
			set { minAbsValue = value; }
		}

		public bool IsConstant { get; set; }
		protected string name = "z";
		protected string formula = "";

		/// <summary>
		/// Names starting with one of these characters are shown as real values by ToString.
		/// </summary>
		public static string RealValueStartCharacters = "RXGBLCPQVrgpcstaxy";

		// Define, whether to manage complex or real values
		// false: always manage complex values
		// true: manage real values; in this case the value of imaginary part is ignored/ dropped
		public static bool RealValues = false;

		#region Operators and Funktions

		public static Complex operator -(Complex c)
		{
			return new Complex(-c.re, -c.im);
		}

		public static Complex operator ~(Complex c) // konjugiert komplex
		{
			// Used by the parser for the postfix '~'.
			return new Complex(c.re, -c.im);
		}

		public static Complex operator +(Complex c1, Complex c2)
		{
			var re = c1.re + c2.re;
			var im = c1.im + c2.im;

			re = Math.Abs(re) > minAbsValue ? re : 0;
			im = Math.Abs(im) > minAbsValue ? im : 0;

			return new Complex(re, im);
		}

		public static Complex operator -(Complex c1, Complex c2)
		{
			var re = c1.re - c2.re;
			var im = c1.im - c2.im;

			re = Math.Abs(re) > minAbsValue ? re : 0;
			im = Math.Abs(im) > minAbsValue ? im : 0;

			return new Complex(re, im);
		}

		public static Complex operator *(Complex c1, Complex c2)
		{
			var re = c1.re * c2.re - c1.im * c2.im;
			var im = c1.re * c2.im + c1.im * c2.re;

			re = Math.Abs(re) > minAbsValue ? re : 0;
			im = Math.Abs(im) > minAbsValue ? im : 0;

			return new Complex(re, im);
		}

		public static Complex operator *(double d ,Complex c)
		{
			var re = d * c.Re;
			var im = d * c.Im;

			re = Math.Abs(re) > minAbsValue ? re : 0;
			im = Math.Abs(im) > minAbsValue ? im : 0;

			return new Complex(re, im);
		}

		public static Complex operator /(Complex c1, Complex c2)
		{
			// Multiplies by the conjugate of c2 and divides by |c2|²: (1+j)/(1-j) has |c2|² = 2,
			// re = (1 - 1)/2 = 0, im = (1 + 1)/2 = 1, so j.
			var quad_abs_c2 = c2.re * c2.re + c2.im * c2.im;
			var re = (c1.re * c2.re + c1.im * c2.im) / quad_abs_c2;
			var im = (-c1.re * c2.im + c1.im * c2.re) / quad_abs_c2;

			re = Math.Abs(re) > minAbsValue ? re : 0;
			im = Math.Abs(im) > minAbsValue ? im : 0;

			return new Complex(re, im);
		}

		// Parallelschaltung von Impedanzen, das Ergebnis ist wieder eine Impedanz
		public static Complex operator |(Complex z1, Complex z2)
		{
			// Computes 1/(1/z1 + 1/z2) on copies, since Inverse works in place; 2 | 2 gives 1/(0.5
			// + 0.5) = 1.
			var z1Inverse = new Complex(z1);
			z1Inverse.Inverse();
			var z2Inverse = new Complex(z2);
			z2Inverse.Inverse();
			var zg = z1Inverse + z2Inverse;
			zg.Inverse();
			return zg;
		}

		/// <summary>
		/// Polar form: |z|^p at angle p·phase; j squared gives cos π = -1 with im about 1.2e-16,
		/// since this path applies no MinValue snapping.
		/// </summary>
		public static Complex Pow(Complex z, double p)
		{
			var phi = 2.0 * Math.PI;

			var phiPow = z.Phase * p;
			var absPow = Math.Pow(z.Abs, p);

			while (phiPow >= phi)
			{
				// IEEERemainder brings the angle into [-π, π], which ends the loop.
				phiPow = System.Math.IEEERemainder(phiPow, phi);
			}

			return new Complex(absPow * Math.Cos(phiPow), absPow * Math.Sin(phiPow));
		}

		public static Complex Sqrt(Complex z)
		{
			// Principal root: square root of the magnitude at half the Atan2 phase.
			var abs = Math.Sqrt(z.Abs);
			var phi = z.Phase / 2.0;

			return new Complex(abs * Math.Cos(phi), abs * Math.Sin(phi));
		}

		public static Complex Sin(Complex z)
		{
			var re = Math.Sin(z.Re) * Math.Cosh(z.Im);
			var im = Math.Cos(z.Re) * Math.Sinh(z.Im);

			return new Complex(re, im);
		}

		public static Complex Cos(Complex z)
		{
			var re = Math.Cos(z.Re) * Math.Cosh(z.Im);
			var im = Math.Sin(z.Re) * Math.Sinh(z.Im);

			return new Complex(re, -im);
		}

		public static Complex Tan(Complex z)
		{
			// Uses tan(x+jy) = (sin 2x + j sinh 2y) / (cos 2x + cosh 2y).
			var div = Math.Cos(2.0 * z.Re) + Math.Cosh(2.0 * z.Im);

			var re = Math.Sin(2.0 * z.Re) / div;
			var im = Math.Sinh(2.0 * z.Im) / div;

			return new Complex(re, im);
		}

		public static Complex Real(Complex z)
		{
			return new Complex(z.Re, 0);
		}

		public static Complex Ln(Complex z)
		{
			// Principal logarithm: ln|z| plus j times the Atan2 phase.
			return new Complex(Math.Log(z.Abs), z.Phase);
		}

		public static Complex ASin(Complex z)
		{
			var _1 = new Complex(1d, 0d);
			var iJ = new Complex(0, 1);

			var iZ = iJ * z;
			var sqr = Sqrt(_1 - z * z);

			// Computes -j·ln(jz + sqrt(1 - z²)).
			return -iJ * Ln(iZ + sqr);
		}

		public static Complex ACos(Complex z)
		{
			var _1 = new Complex(1d, 0d);
			var iJ = new Complex(0, 1);

			// Computes -j·ln(z + sqrt(z² - 1)).
			var sqr = Sqrt(z * z - _1);

			return -iJ * Ln(z + sqr);
		}

		public static Complex ATan(Complex z)
		{
			var _1 = new Complex(1, 0);
			var iJ = new Complex(0, 1);
			var jHalb = new Complex(0, 0.5);

			var _1_iz = _1 + iJ * z;
			var _1_miz = _1 - iJ * z;

			// Computes -j/2 · ln((1 + jz)/(1 - jz)).
			return -jHalb * Ln(_1_iz / _1_miz);
		}

		public static Complex Imag(Complex z)
		{
			return new Complex(z.Im, 0);
		}


		public void Conjugate()
		{
			im = -im;
		}

		public void Inverse()
		{
			// In place: 1/z = conj(z)/|z|².
			var quadAbs = re * re + im * im;

			re /= quadAbs;
			im = -im / quadAbs;
		}

		public void ChangeSign()
		{
			re = -re;
			im = -im;
		}

		public void ResizeAndRotate(double f, double phi)
		{
			// Multiplies the magnitude by f and adds phi radians to the phase.
			var phi1 = Phase + phi;
			var abs = Abs;

			re = f * abs * Math.Cos(phi1);
			im = f * abs * Math.Sin(phi1);
		}

		public bool EvalFormula(CParser parser)
		{
			// Re-evaluates the stored formula with the given parser; on success only Re and Im are
			// overwritten, otherwise the value is left as it was and false is returned.
			parser.Formula = formula;
			var zNeu = parser.Eval();

			if (parser.ResultCode == ParserResult.Ok)
			{
				re = zNeu.Re;
				im = zNeu.Im;

				return true;
			}
			else
				return false;
		}

		#endregion Operators and Funktions

		#region Output

		public override string ToString()
		{
			// With the default name "z" and value 3+4j this gives "z=3+j4".
			return ToString(FormatFlags.ReIm | FormatFlags.Name | FormatFlags.MinWidth, "", "");
		}

		public string ToString(FormatFlags flags)
		{
			return ToString(flags, "", "");
		}

		public virtual string ToString(FormatFlags flags, string format, string sep)
		{
			string format2;
			string format3;
			int exponent;
			string reImString;
			string polarString;

			string prefix = "";
			string unit = "";
			string seperator = "/";

			unit = GetUnitFromName(name);
			// The Unit flag is dropped when the name gives no unit.
			if (unit.Length == 0)
				flags &= ~FormatFlags.Unit;

			bool imIsNegative = im < 0;

			var reTmp = re;
			var imTmp = Math.Abs(im);
			var absTmp = Abs;

			// For display only, a part smaller than a millionth of the other is shown as zero.
			if (Math.Abs(reTmp) < 1e-6 * imTmp)
				reTmp = 0;
			if (imTmp < 1e-6 * Math.Abs(reTmp))
				imTmp = 0;

			if ((flags & FormatFlags.Prefix) == FormatFlags.Prefix)
			{
				prefix = Helper.GetPrefix(Abs, out exponent);
				// All three magnitudes are scaled by the power of ten that goes with the prefix
				// from Helper.GetPrefix.
				reTmp = reTmp * Math.Pow(10, -exponent);
				imTmp = imTmp * Math.Pow(10, -exponent);
				absTmp = absTmp * Math.Pow(10, -exponent);
			}

			if (format.Length > 0)
				format2 = format;
			else
				format2 = (flags & FormatFlags.MinWidth) == FormatFlags.MinWidth ? "g3" : "g4";

			// Real display prints only the real part, drops Polar and forces ReIm.
			if ((name.Length > 0 && RealValueStartCharacters.IndexOf(name[0]) > -1) || RealValues || flags.HasFlag(FormatFlags.Real))
			{
				format3 = "{0:" + format2 + "} {1}";
				reImString = string.Format(format3, reTmp, prefix + unit);
				polarString = reImString;

				flags &= ~FormatFlags.Polar;
				flags |= FormatFlags.ReIm;
			}
			else
			{
				if ((prefix + unit).Length < 1)
					format3 = "{0:" + format2 + "} + j {1:" + format2 + "} {2} ";
				else
					format3 = "({0:" + format2 + "} + j {1:" + format2 + "}) {2} ";

				// imTmp holds the absolute value, so a negative imaginary part is shown by turning
				// '+' into '-' in the format.
				if (imIsNegative)
					format3 = format3.Replace('+', '-');
				reImString = string.Format(format3, reTmp, imTmp, prefix + unit);

				format3 =  "{0:" + format2 + "} {1} {2} {3:f1}°";
				polarString = string.Format(format3, absTmp, prefix + unit, seperator, PhaseInDeg);
			}

			var sb = new StringBuilder();

			// ";" stays as it is, a space or tab becomes that character followed by "= ", and
			// anything else becomes " = ".
			if (sep != ";")
			{
				if (sep == " " || sep == "\t")
					sep += "= ";
				else
					sep = " = ";
			}

			if (flags.HasFlag(FormatFlags.Name))
				sb.Append(name + sep);
			if (flags.HasFlag(FormatFlags.Formula))
				sb.Append(formula + sep);
			if (flags.HasFlag(FormatFlags.ReIm))
				sb.Append(reImString);
			if (flags.HasFlag(FormatFlags.ReIm) && flags.HasFlag(FormatFlags.Polar))
				sb.Append(sep);
			if (flags.HasFlag(FormatFlags.Polar))
				sb.Append(polarString);

			var ret = sb.ToString();

			// MinWidth removes every space, so "3 + j 4" becomes "3+j4".
			if (flags.HasFlag(FormatFlags.MinWidth))
				ret = Regex.Replace(ret, " ", "");

			return ret;
		}

		#endregion Output

		#region Parse-Funktions

		/// <summary>
		/// Accepts "magnitude;degrees" or a sum of real and imaginary terms; 'i' is read as 'j',
		/// and 'e' is upper-cased for exponents.
		/// </summary>
		public static bool TryParse(string text, out Complex z)
		{
			double re = 0;
			double im = 0;
			double abs = 0;
			double phi = 0;
			string absText = "0"; 

			var ret = true;

			text = Regex.Replace(text, @"\s+", "");
			text = text.Replace('i', 'j');
			text = text.Replace('e', 'E');

			var index = text.IndexOf(';');
			if (index > -1)
			{
				// Polar input: "2;90" gives re of about 1.2e-16 and im 2, with no snapping to
				// zero.
				absText = text.Substring(0, index);
				var phiText = text.Substring(index + 1);
				ret = Double.TryParse(absText, out abs);
				ret &= Double.TryParse(phiText, out phi);
				if (ret)
				{
					re = abs * Math.Cos(phi * Math.PI / 180.0);
					im = abs * Math.Sin(phi * Math.PI / 180.0);
				}
				z = new Complex(re, im);
				return ret;
			}

			var strings = new List<string>();
			var start = 0;
			// Cuts before each '+' or '-' not preceded by 'E', so "1E-3+2j" gives "1E-3" and
			// "+2j"; starting at 1 keeps a leading sign in the first term.
			for (int i = 1 ; i < text.Length; i++)
			{
				if ("+-".IndexOf(text[i]) > -1 && text[i-1] != 'E')
				{
					strings.Add(text.Substring(start, i - start));
					start = i;
				}
			}
			strings.Add(text.Substring(start));
			
			for (int i = 0; i < strings.Count; i++)
			{
				double val = 0;
				index = strings[i].IndexOf('j');
				if (index > -1)
				{
					// A bare or signed "j" means ±1·j; otherwise 'j' is removed and the rest
					// must be a number, e.g. "-4j" gives -4.
					if (strings[i].TrimStart('+', '-').Length > 1)
						strings[i] = strings[i].Remove(index, 1);
					else
						strings[i] = strings[i].Replace("j", "1");
					// ret collects failures across all terms; z is still built from the parts that
					// did parse, and empty text yields one empty term, which fails.
					ret &= Double.TryParse(strings[i], out val);
					if (ret)
						im += val;
				}
				else
				{
					ret &= Double.TryParse(strings[i], out val);
					if (ret)
						re += val;
				}
			}
			z = new Complex(re, im);
			return ret;
		}

		#endregion Parse-Funktions

		public static Complex EvalFunction(string name, Complex z)
		{
			// Names are matched case-sensitively; an unknown name throws ParserException, which
			// Eval catches.
			switch (name)
			{
				case "Sqr":
					return Complex.Pow(z, 2.0);
				case "Sqrt":
					return Complex.Sqrt(z);
				case "Sin":
					return Complex.Sin(z);
				case "Cos":
					return Complex.Cos(z);
				case "Tan":
					return Complex.Tan(z);
				case "Re":
					return Complex.Real(z);
				case "Im":
					return Complex.Imag(z);
				case "Abs":
					return new Complex(z.Abs, 0);
				case "Angle":
					// Angle is in radians, unlike PhaseInDeg.
					return new Complex(Math.Atan2(z.Im, z.Re), 0);
				case "Ln":
					return Complex.Ln(z);
				case "ASin":
					return Complex.ASin(z);
				case "ACos":
					return Complex.ACos(z);
				case "ATan":
					return Complex.ATan(z);
				default:
					throw new ParserException("Unknown function name");
			}
		}

		public static string GetUnitFromName(string name)
		{
			// Only the first character decides the unit, case-sensitively: "R1" gives Ω and "I2"
			// gives A.
			if (name == null || name.Length < 1)
				return "";
			string unit;
			switch (name[0])
			{
				case 'R':
				case 'X':
				case 'Z':
				case 'r':
					unit = "Ω";
					break;
				case 'B':
				case 'G':
				case 'Y':
				case 'g':
					unit = "S";
					break;
				case 'L':
					unit = "H";
					break;
				case 'C':
					unit = "F";
					break;
				case 'U':
				case 'V':
					unit = "V";
					break;
				case 'I':
					unit = "A";
					break;
				case 'S':
					unit = "VA";
					break;
				case 'P':
					unit = "W";
					break;
				case 'Q':
					unit = "VAr";
					break;
				case 'a':
					unit = "°";
					break;
				default:
					unit = "";
					break;
			};

			return unit;
		}
	}
}
