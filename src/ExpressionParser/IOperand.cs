namespace ExpressionParser
{
    /// <summary>
    /// An operand that the operator and operation interfaces take and return.
    /// </summary>
    public interface IOperand
    {
    }
}
