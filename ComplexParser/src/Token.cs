/*
 * One piece of a tokenized formula: its text, its kind, and, after GetTokens, its complex value
 * for names and numbers.
 */
using System;

namespace ComplexParser
{
	public class Token
	{
		public string Text { get; set; }
		public TokenType Type { get; set; }
		public Complex Value { get; set; }

		public Token(string text, TokenType type)
		{
			Text = text;
			Type = type;
		}
	}
}
