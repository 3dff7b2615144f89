/*
 * Answers of the environment's dialogs, and how a command property is written to a command log.
 */
namespace DaliControl.Core.CommandInfrastructure
{
    public enum YesNoResult { Yes, No }

    public enum HelpMessageResult { Ok, Cancel }

    public enum ConfirmModifiedResult { Save, DontSave, Cancel }

    public enum ConfirmModifiedReason { New, Open, Close }

    /// <summary>
    /// All writes the whole object, Id only its Id (the object is looked up again when read).
    /// </summary>
    public enum SaveMethod { All, Id }
}
