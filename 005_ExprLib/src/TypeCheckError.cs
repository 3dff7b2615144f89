/*
 * Thrown by the type check when an operator cannot take its operand's type. It is a kind of
 * ParseError, as it too means that the expression text is wrong.
 */
namespace ExprLib
{
    public class TypeCheckError : ParseError
    {
        private string msg;

        public TypeCheckError(string msg)
            : base(msg, 0, 0)
        {
            this.msg = msg;
        }

        public override string Message
        {
            get { return "Type error: " + msg; }
        }
    }
}
