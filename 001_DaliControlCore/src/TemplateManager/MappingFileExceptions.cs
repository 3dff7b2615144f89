using System;

namespace DaliControl.Core.TemplateManager
{
    /// <summary>
    /// Der Fehler für Prüfsummen von Funktionszuordnungsdateien.
    /// </summary>
    public class MappingFileChecksumErrorException : Exception
    {
        ///// <summary>
        ///// Konstruktor
        ///// </summary>
        ///// <param name="msg">Die Fehlermeldung.</param>
        public MappingFileChecksumErrorException(string msg) : base(msg)
        {
        }
    }

    /// <summary>
    /// Der Fehler für den Ladefehlern an Funktionzuordnungsdateien.
    /// </summary>
    public class MappingFileLoadErrorException : Exception
    {
        ///// <summary>
        ///// Konstruktor.
        ///// </summary>
        ///// <param name="msg">Die Fehlermeldung.</param>
        ///// <param name="inner">Die innere Ausnahme.</param>
        public MappingFileLoadErrorException(string msg, Exception inner) : base(msg, inner)
        {
        }
    }
}
