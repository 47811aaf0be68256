/*
 * Logical OR and AND between the implementing operand and a right-hand operand.
 */
namespace ExpressionParser
{
    public interface ILogicalOperations
    {
        IOperand OR(IOperand rhs);
        IOperand AND(IOperand rhs);
    }
}
