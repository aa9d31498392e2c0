/*
 * Tests the ComplexParser library on its own. The constructor builds element and variable lists
 * with R1 = 100, Z2 = 3+j4 and Y1 = 1/R1, and the tests evaluate formulas over them. The other
 * tests exercise Complex arithmetic, parsing and formatting, EComplex, ValueList and Helper
 * directly. Complex.RealValues is static state that some tests switch on and off.
 */
using System;
using ComplexParser;
using Xunit;

namespace KirchhoffGauss.Tests
{
	public class ComplexParserTests
	{
		readonly ValueList elements = new ValueList();
		readonly ValueList variables = new ValueList();
		readonly CParser parser;

		public ComplexParserTests()
		{
			// RealValues is static and other tests turn it on, so it is cleared here before any
			// value is formatted.
			Complex.RealValues = false;
			elements.AddElement("R1", 100, 0);
			elements.AddElement("Z2", 3, 4);
			var y = new Complex(0, 0, "Y1") { Formula = "1/R1" };
			variables.AddElement(y);
			parser = new CParser(null, elements, variables);
			// Y1 gets its value only after a parser over the lists exists, because its formula
			// 1/R1 reads R1; after this call Y1 = 0.01.
			y.EvalFormula(parser);
		}

		Complex Eval(string formula)
		{
			parser.Formula = formula;
			return parser.Eval();
		}

		/// <summary>
		/// Compares both parts to 9 decimal places, which absorbs rounding in chained operations.
		/// </summary>
		static void Near(double re, double im, Complex z)
		{
			Assert.Equal(re, z.Re, 9);
			Assert.Equal(im, z.Im, 9);
		}

		[Fact]
		public void ParserEvaluatesFormulasOverTheValueLists()
		{
			// Y1 = 0.01, Re(Z2) = 3 and Abs(Z2) = 5, so 2·0.01·8·7 = 1.12 and the sum is 101.12.
			// Square brackets group like parentheses, and the last term is zero.
			Near(101.12, 0, Eval("R1 + 2*Y1*[Re(Z2)+Abs(Z2)]*7 - 1/Y1*0"));
			// Precedence: R1/R1/R1*R1 is 1, so 100-100+1-100-100 = -199.
			Near(-199, 0, Eval("R1-R1+R1/R1/R1*R1-R1-R1"));
			Assert.Equal(ParserResult.Ok, parser.ResultCode);
			// Postfix ~ conjugates 3+j4 to 3-j4; next, | gives the parallel value
			// 100·100/(100+100) = 50.
			Near(3, -4, Eval("Z2~"));
			Near(50, 0, Eval("R1|R1"));
			Near(-103, -4, Eval("-(R1+Z2)"));
			// Unary minus is accepted right after an operator: 2*-R1 = -200.
			Near(-200, 0, Eval("2*-R1"));
			// An assignment names the result after its left side, and Sqrt(100)·2j = j20.
			var u = Eval("U = Sqrt(R1) * 2j");
			Assert.Equal("U", u.Name);
			Near(0, 20, u);
			// Ln(-1) yields the principal value jπ.
			Near(0, Math.PI, Eval("Ln(-1)"));
			Near(Math.PI / 2, 0, Eval("Angle(j)"));
			Near(1, 0, Eval("ATan(Tan(1))"));
		}

		[Fact]
		public void ParserReportsErrors()
		{
			// Each pair holds a faulty formula and a fragment of its message, and the error text
			// starts with the formula itself. The case "R1 2" shows that spaces are dropped before
			// the name is read, which turns it into R12.
			foreach (var c in new[] {
				new[] { "R9+1", "Undefined variable \"R9\" !" },
				new[] { "(1+R1", "Mis-matched parentheses" },
				new[] { "(R1+)*2", "Error in sub expression" },
				new[] { "R1+1)", "Mis-matched parentheses in expression" },
				new[] { "Foo(2)", "\"Foo\" Function or operator expected!" },
				new[] { "R1 2", "Undefined variable \"R12\"" },
				new[] { "1x = 2", "LValue is not a valid name!" },
				new[] { "U =", "Missing formula" },
				new[] { "R1*", "\"*\" is not a valid identifier" } })
			{
				Eval(c[0]);
				Assert.NotEqual(ParserResult.Ok, parser.ResultCode);
				Assert.StartsWith(c[0], parser.ErrorText);
				Assert.Contains(c[1], parser.ErrorText);
			}
		}

		[Fact]
		public void ConstantsHideElementsOfTheSameName()
		{
			var constants = new ValueList();
			constants.AddElement("R1", 1, 0);
			// GetValueFromLists is static, so constructing a parser is enough to set the lists it
			// searches. The constant R1 = 1 wins over element R1 = 100, and an unknown name gives
			// null.
			new CParser(constants, elements, variables);
			Near(1, 0, CParser.GetValueFromLists("R1"));
			Assert.Null(CParser.GetValueFromLists("R9"));
			// Operands come back in order and with repeats, the assigned name first and function
			// names left out.
			Assert.Equal(new[] { "U", "R1", "Z2", "R1" }, CParser.GetOperandsFromFormula("U = Sqrt(R1) + Z2*R1"));
		}

		[Fact]
		public void ComplexArithmeticAndFunctions()
		{
			var a = new Complex(3, 4);
			var b = new Complex(1, -2);
			// (3+j4)(1-j2) = 3-j6+j4+8 = 11-j2.
			Near(11, -2, a * b);
			Near(3, 4, (a * b) / b);
			Near(4, 2, a + b);
			Near(2, 6, a - b);
			Near(6, 8, 2 * a);
			Near(0, 0, a - new Complex(3, 4 - 1e-13));
			Near(0, 2, Complex.Sqrt(new Complex(-4, 0)));
			// (3+j4)² = 9-16+j24 = -7+j24.
			Near(-7, 24, Complex.Pow(a, 2));
			Near(Math.Log(5), Math.Atan2(4, 3), Complex.Ln(a));
			Near(0.5, 0, Complex.Sin(Complex.ASin(new Complex(0.5, 0))));
			Near(0.5, 0, Complex.Cos(Complex.ACos(new Complex(0.5, 0))));
			Assert.Equal(5, a.Abs);
			// The phase atan2(4,3) ≈ 53.13° comes back as 53.1.
			Assert.Equal(53.1, a.PhaseInDeg, 9);
			// Inverse changes a in place: 1/(3+j4) = (3-j4)/25 = 0.12-j0.16.
			a.Inverse();
			Near(0.12, -0.16, a);
			// Multiplies the magnitude 0.2 by 5 to give 1 and rotates by π, so 0.6-j0.8 becomes
			// -0.6+j0.8.
			a.ResizeAndRotate(5, Math.PI);
			Near(-0.6, 0.8, a);
			// An unknown function name makes EvalFunction throw.
			Assert.ThrowsAny<Exception>(() => Complex.EvalFunction("Log", a));
		}

		[Fact]
		public void TryParseReadsRectangularAndPolarText()
		{
			Complex z;
			// Spaces are allowed, i or j may stand before or after the number, "1+2+3j" sums its
			// terms to 3+j3, and a lone j means 1.
			Assert.True(Complex.TryParse(" 3 + 4i", out z));
			Near(3, 4, z);
			Assert.True(Complex.TryParse("1e-3-j2", out z));
			Near(0.001, -2, z);
			Assert.True(Complex.TryParse("1+2+3j", out z));
			Near(3, 3, z);
			Assert.True(Complex.TryParse("j", out z));
			Near(0, 1, z);
			Assert.True(Complex.TryParse("3-j", out z));
			Near(3, -1, z);
			// Magnitude;degrees is the polar form, so 10;90 gives j10. A non-numeric angle, a unit
			// prefix or a name is refused.
			Assert.True(Complex.TryParse("10;90", out z));
			Near(0, 10, z);
			Assert.False(Complex.TryParse("10;x", out z));
			Assert.False(Complex.TryParse("1k", out z));
			Assert.False(Complex.TryParse("R1+2", out z));
		}

		[Fact]
		public void ToStringFollowsTheFlagsAndTheUnitOfTheName()
		{
			var flags = FormatFlags.Name | FormatFlags.ReIm | FormatFlags.Prefix | FormatFlags.Unit;
			// With Prefix, 4700 is shown as 4.7 k, and for this R name only the real part appears
			// although Im is 3.
			Assert.Equal("R1 = 4.7 kΩ", new Complex(4700, 3, "R1").ToString(flags));
			Assert.Equal("I2 = (-1 - j 2) mA ", new Complex(-0.001, -0.002, "I2").ToString(flags));
			// MinWidth drops the spaces, and Polar appends |100+j100| ≈ 141 at 45°. The next call
			// passes an empty unit and ";" as the separator.
			Assert.Equal("Z1=(100+j100)Ω=141Ω/45.0°", new Complex(100, 100, "Z1").ToString(FormatFlags.Name | FormatFlags.ReIm | FormatFlags.Polar | FormatFlags.Unit | FormatFlags.MinWidth));
			Assert.Equal("z2;2-j1;2.24/-26.6°", new Complex(2, -1, "z2").ToString(FormatFlags.Name | FormatFlags.ReIm | FormatFlags.Polar | FormatFlags.MinWidth, "", ";"));
			// With no arguments an unnamed value shows as z, without a unit.
			Assert.Equal("z=1+j1", new Complex(1, 1).ToString());
			// With RealValues on, only the real part is shown, even when Polar is requested.
			Complex.RealValues = true;
			Assert.Equal("1 Ω", new Complex(1, 1, "Z1").ToString(FormatFlags.Polar | FormatFlags.Unit));
			Complex.RealValues = false;
			// The unit follows the first letter of the name, for example S1 gives VA and a1 gives
			// °; a lowercase z gives none.
			Assert.Equal(new[] { "Ω", "S", "H", "F", "V", "A", "VA", "W", "VAr", "°", "" },
				Array.ConvertAll(new[] { "Zin", "G1", "L1", "C1", "V1", "I1", "S1", "P1", "Q1", "a1", "z" }, Complex.GetUnitFromName));
		}

		[Fact]
		public void EComplexCarriesUnitCommentAndFormula()
		{
			var c = new EComplex(0.0047, 0, "C1") { Comment = "input", Formula = "C0*2" };
			Assert.Equal("F", c.Unit);
			// FullEComplex writes the name, the formula, the prefixed value and then the comment
			// after #.
			Assert.Equal("C1 = C0*2 = 4.7 mF # input", c.ToString(FormatFlags.FullEComplex));
			// Unit follows Name, so renaming to L1 turns F into H.
			c.Name = "L1";
			Assert.Equal("H", c.Unit);
			// The copy keeps the comment, and an EComplex built from a Complex keeps its Formula.
			// Neither copy counts as a comment line.
			var copy = new EComplex(c);
			Assert.True(copy.HasComment);
			Assert.Equal("C0*2", new EComplex(new Complex(1, 0, "R1") { Formula = "C0*2" }).Formula);
			Assert.False(copy.IsComment);
		}

		[Fact]
		public void ValueListAddsLooksUpMovesAndRemoves()
		{
			var list = new ValueList();
			// AddElement returns the new entry, or null when the name is already taken or not
			// valid.
			Assert.NotNull(list.AddElement("A"));
			Assert.NotNull(list.AddElement("B", new Complex(1, 1) { Formula = "A*2" }));
			Assert.NotNull(list.AddElement(new Complex(2, 0, "C") { Formula = "B+A" }));
			Assert.Null(list.AddElement("A", 1, 1));
			Assert.Null(list.AddElement("2x"));
			// VariablesDependFrom joins with ";" the names whose formula mentions the given name:
			// B through A*2 and C through B+A.
			Assert.Equal("B;C", list.VariablesDependFrom("A"));
			Assert.Equal("", list.VariablesDependFrom("C"));

			Assert.True(list.SetValue("A", new Complex(5, 6)));
			Assert.False(list.SetValue("X", new Complex(5, 6)));
			Near(5, 6, list["A"]);
			Assert.Null(list.GetElement("X"));

			// Moving the first entry up or the last one down changes nothing. After that,
			// MoveDown(0) gives B, A, C and Move(2,0) puts C first.
			list.MoveUp(0);
			list.MoveDown(2);
			Assert.Equal(new[] { "A", "B", "C" }, list.GetNames());
			list.MoveDown(0);
			list.Move(2, 0);
			Assert.Equal(new[] { "C", "B", "A" }, list.GetNames());
			// MoveUp(2) swaps A and B.
			list.MoveUp(2);
			Assert.Equal(new[] { "C", "A", "B" }, list.GetNames());

			// The new comment entry is named after its index 3, and the leading blanks and # are
			// stripped from its text.
			list.AddComment("  # a note");
			var comment = (EComplex)list.GetLastElement();
			Assert.Equal("#Comment03", comment.Name);
			Assert.Equal("a note", comment.Comment);
			Assert.True(comment.IsComment);
			// Three entries remain: C, B and the comment.
			list.RemoveAt(list.IndexOf("A"));
			Assert.False(list.ContainsName("A"));
			Assert.Equal(3, list.Count);
		}

		[Fact]
		public void HelperChecksNamesNumbersAndPrefixes()
		{
			// A trailing prime is allowed, while a leading digit or a leading j is refused; j also
			// writes the imaginary unit in formulas.
			Assert.True(Helper.IsValidName("R1'"));
			Assert.False(Helper.IsValidName("j1"));
			Assert.False(Helper.IsValidName("1R"));
			// Comma or point decimals, exponents and a leading point all count as numbers; 1E123
			// and prefixed text do not.
			Assert.True(Helper.IsValidNumber("1,5") && Helper.IsValidNumber("-4.7E-12") && Helper.IsValidNumber(".5"));
			Assert.False(Helper.IsValidNumber("1E123") || Helper.IsValidNumber("1k"));

			int exponent;
			// 4.7E-8 is 47·10⁻⁹, which gives n with exponent -9. 1000 gets no prefix, and -2E6
			// gets M from its magnitude.
			Assert.Equal("n", Helper.GetPrefix(4.7E-8, out exponent));
			Assert.Equal(-9, exponent);
			Assert.Equal("", Helper.GetPrefix(1000, out exponent));
			Assert.Equal("M", Helper.GetPrefix(-2E6, out exponent));
			// The prefix letter before the unit scales the value, so 4.7 with k gives 4700. An
			// unknown letter leaves the value as it is, and text that is not a number gives NaN.
			Assert.Equal(4700, Helper.GetValue("4.7", "kΩ"), 9);
			Assert.Equal(2, Helper.GetValue(2, "xΩ"));
			Assert.True(double.IsNaN(Helper.GetValue("a", "k")));
			Assert.Equal("4.7 kΩ", Helper.Format(4700, "Ω"));

			Assert.True(Helper.IsValidExUnit("kΩ", 'R') && Helper.IsValidExUnit("m", 'L') && Helper.IsValidExUnit("Ω", 'Z') && Helper.IsValidExUnit("x", 'Q'));
			// The unit must fit the element letter, so kV is refused for R and V is refused for I.
			Assert.False(Helper.IsValidExUnit("kV", 'R') || Helper.IsValidExUnit("V", 'I'));

			// 0.0047 F splits into mantissa 4.7 and unit mF, and 5E12 Ω is expressed in GΩ.
			var v = Helper.GetFormatedValue(0.0047, "F");
			Assert.Equal(4.7, v.Mantissa, 9);
			Assert.Equal("mF", v.Unit);
			Assert.Equal("GΩ", Helper.GetFormatedValue(5E12, "Ω").Unit);
			// Splits a formula into names, operators and numbers.
			Assert.Equal(new[] { "U", "=", "R", "*", "I", "-", "2" }, Helper.SplitFormula("U=R*I-2"));
		}
	}
}
