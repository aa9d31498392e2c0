/*
 * Evaluates a text formula over Complex values, optionally written as "name=expression", and
 * returns a Complex that carries that name and the formula. Setting Formula resets the per-run
 * state; Eval then calls GetTokens, which strips whitespace, splits off the lvalue, cuts the text
 * at operator and bracket characters, classifies each piece and resolves numbers and names to
 * values between two empty sentinel tokens. Eval walks the tokens with an operand stack and an
 * operator stack, hands each bracketed group as text to a fresh parser, and applies pending
 * functions and prefix operators as soon as an operand arrives. Names resolve through three static
 * value lists shared by every instance. Errors are collected as text in ErrorText and reported
 * through HasError and ResultCode instead of being thrown to the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace ComplexParser
{
	public class CParser
	{
		/// <summary>
		/// Any of these characters ends the current name or number and becomes a token of its own;
		/// the three bracket kinds are treated alike.
		/// </summary>
		private static string operatorAndBracketChars = "{}[]()^~|*/+-=";
		/// <summary>
		/// The order sets binary precedence in pairs ("-" and "+" bind loosest, then "*" and "/",
		/// then "|") and must stay parallel to operations; unaryOperators must stay parallel to
		/// unaryOperations.
		/// </summary>
		private static string[] operators = { "-", "+", "*", "/", "|" }; // Operatoren, die 2 Argumente haben
		private static string[] unaryOperators = { "-", "+", "~" }; // Operatoren, die 1 Argument haben
		/// <summary>
		/// A listed name becomes a Function token only when '(' follows it; GetOperandsFromFormula
		/// leaves these names out of its operand list.
		/// </summary>
		private static string[] functionNames = { "Pow", "Sin", "Cos", "Tan", "Sqr", "Sqrt", 
																							"Re", "Im", "Abs", "Angle", "Ln",
																							"ASin", "ACos", "ATan"
																						};
		/// <summary>
		/// Indexed by the position of the operator string in operators, so "|" maps to the
		/// parallel-connection operator of Complex.
		/// </summary>
		private Func<Complex, Complex, Complex>[] operations = {
																															(a1, a2) => a1 - a2,
																															(a1, a2) => a1 + a2,
																															(a1, a2) => a1 * a2,
																															(a1, a2) => a1 / a2,
																															(a1, a2) => a1 | a2
																														};
		/// <summary>
		/// Indexed by position in unaryOperators: '-' negates, '+' returns the operand unchanged,
		/// '~' conjugates.
		/// </summary>
		Func<Complex, Complex>[] unaryOperations = {	x => -x,
																										x => x,
																										x => ~x
																									};
		private string initialFormula;
		private bool debugMode;
		private StringBuilder errorMessages = new StringBuilder();
		private string formula;
		private List<Token> tokens = new List<Token>();
		/// <summary>
		/// Set by GetTokens when the formula contains '='; Eval then names the result after
		/// lvalueName.
		/// </summary>
		private bool hasLvalue;
		/// <summary>
		/// True when the whole right-hand side parsed as one complex literal; copied to the
		/// result's IsConstant.
		/// </summary>
		private bool isConstant = false;
		/// <summary>
		/// Cleared by the Formula setter before each run; a bracket group is evaluated by another
		/// instance with its own pair of stacks.
		/// </summary>
		public Stack<Complex> operandStack = new Stack<Complex>();
		public Stack<string> operatorStack = new Stack<string>();

		private string lvalueName = String.Empty;

		public CParser()
		{
			this.DebugMode = false;
			// variables is static, so this replaces the list for every instance, and names stored
			// in the earlier list are no longer found.
			variables = new ValueList();
		}

		public CParser(bool subExpression)
		{
			// A subexpression parser leaves the static lists untouched, so names inside brackets
			// resolve against the same lists as the outer formula.
			if (subExpression)
			{
				if (debugMode)
					DebugMode = true;
			}
			else
				variables = new ValueList();
		}

		public CParser(ValueList constList, ValueList elList, ValueList varList)
		{
			// The three lists are static, so this sets them for every instance, not only this one.
			this.DebugMode = false;
			constants = constList;
			variables = varList;
			elements = elList;
		}

		public bool DebugMode
		{
			get { return debugMode; }
			set { debugMode = value; }
		}

		public string Formula
		{
			set
			{
				// Must be set before each Eval: it clears tokens, both stacks and the collected
				// messages, while initialFormula keeps the text unchanged for the error report
				// after GetTokens rewrites formula.
				this.formula = value;
				initialFormula = formula;
				operandStack.Clear();
				operatorStack.Clear();
				tokens.Clear();
				errorMessages.Clear();
				HasError = false;
				hasLvalue = false;
				ResultCode = ParserResult.Undefined;
			}
		}

		private bool IsOperator(string token)
		{
			// True for "-", "+", "*", "/", "|" and "~".
			return Array.IndexOf(operators, token) > -1 || Array.IndexOf(unaryOperators, token) > -1;
		}

		private bool IsUnaryPrefixOperator(string token)
		{
			if (token == "+" || token == "-")
				return true;
			else
				return false;
		}

		private bool IsUnaryPostfixOperator(string token)
		{
			if (token == "~")
				return true;
			else
				return false;
		}

		/// <summary>
		/// Decides the kind of a name or operator token from its neighbours; index counts from the
		/// leading sentinel, so 1 is the first real token and Count - 2 the last.
		/// </summary>
		private TokenType GetTokenType(int index)
		{
			var token = tokens[index].Text;
			// Stripping leading and trailing 'j' lets "3j" or "j2" count as numbers; the token's
			// own text is not changed.
			token = token.TrimStart(new char[] { 'j' });
			token = token.TrimEnd(new char[] { 'j' });
			if (Helper.IsValidNumber(token))
				return TokenType.Value;
			if (Helper.IsValidName(token))
			{
				// tokens[index + 1] always exists because the list ends with a sentinel token.
				if (Array.IndexOf(functionNames, token) > -1 && tokens[index + 1].Text == "(")
					return TokenType.Function;
				else
					return TokenType.Variable;
			}
			else if (IsOperator(token))
			{
				// An operator in first position is taken as a prefix, and so is '+' or '-' right
				// after a binary operator, as in "a*-b". In last position only '~' is accepted; any
				// other stays Undefined and fails as an invalid value in the second pass.
				if (index == 1)
					return TokenType.UnaryPreFixOperator;
				else if (index == tokens.Count - 2)
				{
					if (IsUnaryPostfixOperator(token))
						return TokenType.UnaryPostFixOperator;
					else
						return TokenType.Undefined;
				}
				else if (IsUnaryPostfixOperator(token))
					return TokenType.UnaryPostFixOperator;
				else if (IsUnaryPrefixOperator(token) && tokens[index - 1].Type == TokenType.BinaryOperator)
					return TokenType.UnaryPreFixOperator;
				else
					return TokenType.BinaryOperator;
			}
			else
				return TokenType.Value;
		}

		public bool HasError { get; set; }

		public ParserResult ResultCode { get; set; }

		public string ErrorText
		{
			get
			{
				// Holds the original formula followed by one line per error found in this run.
				return errorMessages.ToString();
			}
			set
			{
				// Setting replaces every collected message with the single given line.
				errorMessages.Clear();
				errorMessages.AppendLine(value);
			}
		}

		public List<Token> Tokens
		{
			get { return tokens; }
		}

		private void GetTokens()
		{
			// Removing all whitespace makes "a + b" and "a+b" tokenize the same way.
			formula = Regex.Replace(formula, @"\s+", "");
			tokens.Clear();
			// The leading sentinel lets later checks read tokens[i - 1] without a bounds test.
			tokens.Add(new Token("", TokenType.Undefined));
			// Only the first '=' separates the lvalue from the expression.
			var index = formula.IndexOf('=');
			hasLvalue = index > -1;
			if (hasLvalue)
			{
				// Everything before '=' must pass Helper.IsValidName or the run ends with
				// ResultCode Error.
				lvalueName = formula.Substring(0, index);
				if (!Helper.IsValidName(lvalueName))
				{
					ResultCode = ParserResult.Error;
					errorMessages.AppendLine("LValue is not a valid name! Names must start with A-Z, a-i, k-z");
					return;
				}
				formula = formula.Substring(index + 1);
				if (formula.Length == 0)
				{
					ResultCode = ParserResult.Error;
					errorMessages.AppendLine("Missing formula (formula string is empty)!");
					return;
				}
			}

			Complex z;
			// A right side that is one complex literal, such as "3+4j" or "5;30" (magnitude and
			// degrees), becomes a single Value token and skips splitting.
			if (Complex.TryParse(formula, out z))
			{
				var token = new Token("", TokenType.Value);
				token.Value = z;
				tokens.Add(token);
				tokens.Add(new Token("", TokenType.Undefined));
				isConstant = true;
				return;
			}

			var sb = new StringBuilder();
			foreach (var c in formula)
			{
				if (operatorAndBracketChars.IndexOf(c) >= 0)
				{
					if (sb.Length > 0)
					{
						// Text between operator characters is first marked Variable; GetTokenType
						// sets its real kind in the next loop.
						tokens.Add(new Token(sb.ToString(), TokenType.Variable));
						sb.Length = 0;
					}
					switch (c)
					{
						case '(':
						case '[':
						case '{':
							tokens.Add(new Token(c.ToString(), TokenType.BracketOpen));
							break;
						case ')':
						case ']':
						case '}':
							tokens.Add(new Token(c.ToString(), TokenType.BracketClose));
							break;
						default:
							tokens.Add(new Token(c.ToString(), TokenType.Operator));
							break;
					}
				}
				else
					sb.Append(c);
			}
			if (sb.Length > 0)
				tokens.Add(new Token(sb.ToString(), TokenType.Variable));

			tokens.Add(new Token("", TokenType.Undefined));

			// First pass: classification runs left to right, so the kind of tokens[i - 1] is
			// already final when GetTokenType looks for a preceding binary operator.
			for (int i = 1; i < tokens.Count - 1; i++)
			{
				var token = tokens[i];
				switch (token.Type)
				{
					case TokenType.Operator:
					case TokenType.Variable:
						var type = GetTokenType(i);
						token.Type = type;
						// Auf double-Minus prüfen folgt in der nächsten Schleife
						break;
					case TokenType.BracketOpen:
						// '(' right after a number or name is rejected, so "2(a)" is an error;
						// function names have already become Function tokens, so "Sin(" passes.
						if (tokens[i - 1].Type == TokenType.Value || tokens[i - 1].Type == TokenType.Variable)
						{
							token.Type = TokenType.Error;
							errorMessages.AppendFormat("\"{0}\" Function or operator expected!\n", tokens[i - 1].Text);
							HasError = true;
						}
						break;
				}
			}

			// Second pass: Value and Undefined tokens must parse as a complex literal, and
			// Variable tokens are looked up by name.
			for (int i = 1; i < tokens.Count - 1; i++)
			{
				var token = tokens[i];
				switch (token.Type)
				{
					case TokenType.Undefined:
					case TokenType.Value:
						Complex z1;
						if (Complex.TryParse(tokens[i].Text, out z1))
							token.Value = z1;
						else
						{
							token.Type = TokenType.Undefined;
							errorMessages.AppendFormat("\"{0}\" is not a valid identifier and not a numeric value!\n", token.Text);
							HasError = true;
						}
						break;
					case TokenType.Variable:
						var name = tokens[i].Text;
						token.Value = GetValueFromLists(name);
						if (token.Value == null)
						{
							errorMessages.AppendFormat("Undefined variable \"{0}\" !\n", name);
							HasError = true;
							// A zero placeholder keeps the token usable; HasError already stops
							// Eval before the stacks are used.
							token.Value = new Complex(0, 0);
						}
						break;
				}
			}
		}

		/// <summary>
		/// Searches constants, then elements, then variables, and returns the first hit, so a
		/// constant hides a variable of the same name; null when no list has the name or all three
		/// lists are null.
		/// </summary>
		public static Complex GetValueFromLists(string name)
		{
			Complex c;
			if (constants != null)
			{
				c = constants.GetElement(name);
				if (c != null)
					return c;
			}
			if (elements != null)
			{
				c = elements.GetElement(name);
				if (c != null)
					return c;
			}
			if (variables != null)
			{
				c = variables.GetElement(name);
				if (c != null)
					return c;
			}

			return null;
		}

		public Complex Eval()
		{
			HasError = false;
			isConstant = false;
			// The formula text is written first so that any error lines follow it.
			errorMessages.AppendLine(initialFormula);
			ResultCode = ParserResult.Undefined;
			GetTokens();
			// Even on error this result is returned, with Re and Im at zero but carrying formula
			// and name; callers must check ResultCode.
			var result = new Complex(0, 0);
			result.Formula = formula;
			if (hasLvalue)
				result.Name = lvalueName;

			if (HasError)
				return result;

			try
			{
				// Count the prefix operators and functions already pushed onto operatorStack that
				// still wait for their operand.
				int unaryPreFixOperatorCount = 0;
				int functionCount = 0;
				for (int tokenIndex = 1; tokenIndex < tokens.Count - 1; tokenIndex++)
				{
					var token = tokens[tokenIndex].Text;
					var value = tokens[tokenIndex].Value;
					var type = tokens[tokenIndex].Type;
					switch (type)
					{
						case TokenType.BracketOpen:
							// GetSubExpression moves tokenIndex to the matching close bracket, so
							// the loop continues after it; the group's text is evaluated by a new
							// parser and pushed as one operand.
							var subFormula = GetSubExpression(ref tokenIndex);
							ParserResult resultCode;
							var r = EvalSubExpression(subFormula, false, out resultCode);
							operandStack.Push(r);
							if (resultCode != ParserResult.Ok)
								throw new ParserException("Error in sub expression");
							break;
						case TokenType.BracketClose:
							// A close bracket seen here has no opener, because matched ones are
							// consumed by GetSubExpression.
							throw new ParserException("Mis-matched parentheses in expression");
						case TokenType.BinaryOperator:
							var opId = Array.IndexOf(operators, token);
							// While the operator on top ranks as high as the incoming one or higher
							// (index / 2), it is applied, as long as two operands remain, so one rank
							// goes left to right: "a-b+c" is (a-b)+c. In "a+b*c-d", both '*' and '+'
							// are applied when '-' arrives.
							while (operatorStack.Count > 0 && operandStack.Count > 1 && Array.IndexOf(operators, operatorStack.Peek()) >= opId - opId % 2)
							{
								var opStr = operatorStack.Pop();
								var topId = Array.IndexOf(operators, opStr);
								var arg2 = operandStack.Pop();
								var arg1 = operandStack.Pop();
								var retVal = operations[topId](arg1, arg2);
								operandStack.Push(retVal);
							}
							operatorStack.Push(token);
							break;
						case TokenType.UnaryPreFixOperator:
							operatorStack.Push(token);
							unaryPreFixOperatorCount++;
							break;
						case TokenType.Function:
							operatorStack.Push(token);
							functionCount++;
							break;
						case TokenType.UnaryPostFixOperator:
							// Applies at once to the last operand, so "a~" conjugates a, and
							// "(a+b)~" conjugates the whole group.
							var unaryId = Array.IndexOf(unaryOperators, token);
							var a = operandStack.Pop();
							a = unaryOperations[unaryId](a);
							operandStack.Push(a);
							break;
						case TokenType.Variable:
						case TokenType.Value:
							operandStack.Push(value);
							break;
						default:
							throw new ParserException(string.Format("Invalid token \"{0}\" !", token));
					}
					// Once an operand is on the stack, pending functions and then pending prefix
					// operators are applied to it: in "-Sin(x)" the group x is pushed, Sin is
					// popped and applied, then '-' negates the result.
					switch (type)
					{
						case TokenType.Variable:
						case TokenType.Value:
						case TokenType.BracketOpen:
							while (functionCount > 0 && operandStack.Count > 0)
							{
								if (operatorStack.Count > 0)
								{
									var arg1 = operandStack.Pop();
									arg1 = Complex.EvalFunction(operatorStack.Pop(), arg1);
									operandStack.Push(arg1);
									functionCount--;
								}
								else break;
							}
							// Example "2*-3": '-' follows a binary operator, so it is a prefix;
							// when 3 arrives it is negated, leaving 2 and -3 with "*" still
							// pending.
							while (unaryPreFixOperatorCount > 0 && operandStack.Count > 0 && operatorStack.Count > 0)
							{
								var opStr = operatorStack.Pop();
								var opId = Array.IndexOf(unaryOperators, opStr);
								var a = operandStack.Pop();
								a = unaryOperations[opId](a);
								operandStack.Push(a);
								unaryPreFixOperatorCount--;
							}
							break;
					}
				}
				// Applies the remaining binary operators from the top down; for "a+b*c" the stacks
				// hold a, b, c and "+", "*", giving b*c first, then a+(b*c).
				while (operatorStack.Count > 0 && operandStack.Count > 1)
				{
					var opStr = operatorStack.Pop();
					var arg2 = operandStack.Pop();
					var arg1 = operandStack.Pop();
					var opId = Array.IndexOf(operators, opStr);
					var retVal = operations[opId](arg1, arg2);
					operandStack.Push(retVal);
				}
				Complex res;
				// An empty operand stack means the formula held no operand to return.
				if (operandStack.Count > 0)
					res = operandStack.Pop();
				else
					throw new ParserException(string.Format("Operandstack is empty! Formula was \"{0}\" !", formula));
				ResultCode = ParserResult.Ok;
				// Copies the parts into the prepared result so it keeps its name and formula.
				result.Re = res.Re;
				result.Im = res.Im;
				result.IsConstant = isConstant;
				return result;
			}
			catch (Exception ex)
			{
				// Every exception, including sub-expression failures and unknown functions, ends
				// here as one message line and ResultCode Error.
				HasError = true;
				errorMessages.AppendLine(ex.Message);
				ResultCode = ParserResult.Error;
				return result;
			}
		}

		/// <summary>
		/// Called with index on an open bracket; counts depth over all three bracket kinds and
		/// joins the texts of the tokens inside, so "(", "a", "+", "(", "b", ")", ")" gives
		/// "a+(b)".
		/// </summary>
		private string GetSubExpression(ref int index)
		{
			var sb = new StringBuilder();
			var matchingBracket = 1;
			// expression[i] is (
			index++;
			while (index < tokens.Count && matchingBracket > 0)
			{
				var t = tokens[index].Text;
				if (tokens[index].Type == TokenType.BracketOpen)
					matchingBracket++;
				if (tokens[index].Type == TokenType.BracketClose)
					matchingBracket--;
				if (matchingBracket > 0)
					sb.Append(t);
				index++;
			}
			// expression[i] is )
			index--;
			// Reaching the end of the list with depth still above zero means the group was never
			// closed.
			if (matchingBracket > 0)
				throw new ParserException("SubExpression: Mis-matched parentheses in expression");

			return sb.ToString();
		}

		/// <summary>
		/// A new CParser(true) keeps the static value lists; the inner parser's error text is not
		/// copied, only its result code comes back.
		/// </summary>
		private Complex EvalSubExpression(string expression, bool debugMode, out ParserResult resultCode)
		{
			var parser = new CParser(true);
			parser.Formula = expression;
			var result = parser.Eval();
			resultCode = parser.ResultCode;
			return result;
		}

		/// <summary>
		/// Splits like GetTokens and returns, in order and with repeats, the valid names that are
		/// not function names; with no names, Split returns one empty string.
		/// </summary>
		public static string[] GetOperandsFromFormula(string formula)
		{
			var sb = new StringBuilder();
			var sb1 = new StringBuilder();
			foreach (var c in formula)
			{
				if (Char.IsWhiteSpace(c))
					continue;
				if (operatorAndBracketChars.IndexOf(c) >= 0)
				{
					if (sb.Length > 0)
					{
						var s = sb.ToString();
						if (Helper.IsValidName(s) && Array.IndexOf(functionNames, s) < 0)
							sb1.AppendFormat("{0};", s);
						sb.Length = 0;
					}
				}
				else
					sb.Append(c);
			}
			if (sb.Length > 0 && Helper.IsValidName(sb.ToString()))
				sb1.AppendFormat("{0};", sb.ToString());

			return sb1.ToString().TrimEnd(new char[] { ';' }).Split(';');
		}

		/// <summary>
		/// Static, so shared by every parser instance, including those created for bracket groups.
		/// </summary>
		static ValueList constants = null;
		static ValueList elements = null;
		static ValueList variables = null;
		public static ValueList Variables
		{
			get { return variables; }
			set { variables = value; }
		}
		public static ValueList Elements
		{
			get { return elements; }
			set { elements = value; }
		}
		public static ValueList Constants
		{
			get { return constants; }
			set { constants = value; }
		}

	}
}
