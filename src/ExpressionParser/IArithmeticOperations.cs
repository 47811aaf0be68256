/*
 * Arithmetic contract: the implementing operand is the left side, the argument the right, and each
 * result is an IOperand.
 */
namespace ExpressionParser
{
    public interface IArithmeticOperations
    {
        IOperand Plus(IOperand rhs);
        IOperand Minus(IOperand rhs);
        IOperand Multiply(IOperand rhs);
        IOperand Divide(IOperand rhs);
        IOperand Modulo(IOperand rhs);
    }
}
