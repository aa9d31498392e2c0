namespace ComplexParser
{
    /// <summary>
    /// The result, returned by the Evaluate-method  of the CParser
    /// </summary>
    public enum ParserResult
    {
        /// <summary>
        /// Being first, Undefined is the default value of a ParserResult.
        /// </summary>
        Undefined, // should not happen
        Error, // evaluation was not succesful
        Ok, // succesful run
        Ok_Update // succesful run including motification in the variables list      
    }

    /// <summary>
    /// the type of a parsed token defined in the source
    /// </summary>
    public enum TokenType
    {
        /// <summary>
        /// Being first, Undefined is the default value of a TokenType.
        /// </summary>
        Undefined,
        Error,
        LValue,
        Operator,
        BinaryOperator,
        UnaryPreFixOperator,
        UnaryPostFixOperator,
        BracketOpen,
        BracketClose,
        Function,
        Variable,
        Value
    }
}
