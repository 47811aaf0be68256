/*
 * Bit-flag expression kinds that can be combined, and a two-valued token kind.
 */
using System;

namespace ExpressionParser
{
    [FlagsAttribute]
    public enum ExpressionType
    {
        ET_ARITHMETIC = 1,
        ET_COMPARISON = 2,
        ET_LOGICAL = 4
    }

    public enum TokenType
    {
        TT_OPERATOR,
        TT_OPERAND
    }
}
