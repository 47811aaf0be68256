/*
 * Binary operator contract: apply the operator to a left and right operand, giving an operand.
 */
namespace ExpressionParser
{
    public interface IOperator
    {
        IOperand Eval(IOperand lhs, IOperand rhs);
    }
}
