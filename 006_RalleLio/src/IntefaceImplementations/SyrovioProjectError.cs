/*
 * Holds one project error reported by the compile step: the kind of error, the id of the object it
 * concerns, and a help id. The class only stores these values; it never checks ObjectId or HelpId
 * against the formats described on the fields.
 */
using System;
using System.Resources;
using RalleLio.Devices;
using RenteLor;

namespace RalleLio.IntefaceImplementations
{
    /// <summary>
    /// Instances are created with the parameterless constructor and filled through the setters.
    /// Until then both strings are null and Error holds the enum's zero value.
    /// </summary>
    class SyrovioProjectError : ISyrovioProjectError
    {
        /// <summary>
        /// Instanz der Enumeration SyrovioProjectError.
        /// </summary>
        private SolrodorProjectError _error;

        /// <summary>
        /// Eindeutige Identifizierung des DAS, in dem der Fehler aufgetreten ist.
        /// 
        /// Die Identifizierung muss jeweils als String
        /// in Hexadezimaler Schreibweise vorliegen (nur Großbuchstaben und Ziffern verwenden!),
        /// eine "0x" wird weder am Anfang noch am Ende vorangestellt,
        /// zwischen Domain und ItemNo wird ein Punkt gesetzt.
        ///
        /// Also erwartet wird "0000000C.00000002", um nicht gleich beim Einlesen vom Stereotyp
        /// abzuweichen. Sollte hier nur eine Identifizierung über die ItemNo allein gewünscht
        /// werden, ist die Domain auf 0 zu setzen.
        /// </summary>
        private string _objectId;


        /// <summary>
        /// Hilfe Nummer im Format "0000.1111"
        /// </summary>
        private string _helpId;


        /// <summary>
        /// Eigenschaft
        /// Liefert/Empfängt die Instanz der Enumeration SyrovioProjectError.
        /// </summary>
        public SolrodorProjectError Error
        {
            get { return this._error; }
            set { this._error = value; }
        }

        /// <summary>
        /// Eigenschaft
        /// Liefert/Empfängt die ObjectId.
        /// Eindeutige Identifizierung des DAS, in dem der Fehler aufgetreten ist.
        /// 
        /// Die Identifizierung muss jeweils als String
        /// in Hexadezimaler Schreibweise vorliegen (nur Großbuchstaben und Ziffern verwenden!),
        /// JKeine "0x" wird weder am Anfang noch am Ende vorangestellt,
        /// zwischen Domain und ItemNo wird ein Punkt gesetzt.
        ///
        /// Also erwartet wird "0000000C.00000002", um nicht gleich beim Einlesen vom Stereotyp
        /// abzuweichen. Sollte hier nur eine Identifizierung über die ItemNo allein gewünscht
        /// werden, ist die Domain auf 0 zu setzen.
        /// </summary>
        public string ObjectId
        {
            // Stores any string, including null.
            get { return this._objectId; }
            set { this._objectId = value; }
        }

        /// <summary>
        /// Eigenschaft
        /// Liefert/Empfängt die HelpId.
        /// Hilfeidentifizierung im Format "0000.1111"
        /// </summary>
        public string HelpId
        {
            // Stores any string, including null.
            get { return this._helpId; }
            set { this._helpId = value; }
        }
    }
}
