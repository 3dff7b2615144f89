/*
 * One row of FormErrorList: what went wrong, a second text about it (an element name or a hint)
 * and the help page that explains it.
 */
namespace DaliControl.Forms
{
    public class ErrorListEntry
    {
        public string _errorDescription;
        public string _helpDecription;
        public string _helpId;
    }
}
