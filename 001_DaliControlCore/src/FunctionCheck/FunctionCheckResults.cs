/*
 * Pairs a check's error flags with its message. Default is one shared instance that reports no
 * error and an empty message.
 */
namespace DaliControl.Core.FunctionCheck
{
    public class FunctionCheckResults
    {
        public static readonly FunctionCheckResults Default = new FunctionCheckResults
        {
            Result = FunctionCheckError.NoError,
            Message = string.Empty
        };

        public FunctionCheckError Result { get; set; }

        public string Message { get; set; }
    }
}
