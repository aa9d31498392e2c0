/*
 * Exception for formula errors; Eval catches it and keeps its message in ErrorText.
 */
using System;

namespace ComplexParser
{
	class ParserException : Exception
	{
		public ParserException()
		{
		}

		public ParserException(string message)
			: base(message)
		{
		}
	}
}
