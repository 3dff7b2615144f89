/*
 * Holds one project error as a code, the id of the object that raised it and a message text, with
 * SolrodorProjectError.NoError and empty strings standing for no error.
 */
namespace Professional {
    using RenteLor;
    
    /// <summary>
    /// Fehlermeldung zu einem Windows- oder Linuxprojekt
    /// </summary>
    public class SyrovioProjectError: ISyrovioProjectError {
        
        /// <summary>
        /// Fehlernummer
        /// </summary>
        private SolrodorProjectError error = SolrodorProjectError.NoError;

        /// <summary>
        /// SyrovioProject-Objekt das den Fehler ausgelöst hat
        /// </summary>
        private string objectId = "";
        
        /// <summary>
        /// Fehlermeldung zum aktuellen Fehler
        /// </summary>
        private string txt = "";
        
        public SyrovioProjectError() {
            Set(SolrodorProjectError.NoError, "", "");
        }
        
        /// <summary>
        /// Passes an empty text; the message can be set later through Txt.
        /// </summary>
        public SyrovioProjectError(SolrodorProjectError error, string objectId) {
            Set(error, objectId, "");
        }
        
        /// <summary>
        /// Copies the three values from another instance; error must not be null, because its
        /// properties are read directly.
        /// </summary>
        public SyrovioProjectError(SyrovioProjectError error) {
            Set(error.Error, error.ObjectId, error.Txt);
        }
        
        public SyrovioProjectError(SolrodorProjectError error, string objectId, string txt) {
            Set(error, objectId, txt);
        }
        
        /// <summary>
        /// Overwrites all three values at once; every constructor routes through here, and null
        /// strings are stored as given.
        /// </summary>
        public void Set(SolrodorProjectError error, string objectId, string txt) {
            this.error = error;
            this.objectId = objectId;
            this.txt = txt;
        }
        
        /// <summary>
        /// Returns the object to the same state as the parameterless constructor.
        /// </summary>
        public void Clear() {
            error = SolrodorProjectError.NoError;
            objectId = "";
            txt = "";
        }
        
        public SolrodorProjectError Error {
            get {
                return error;
            }
            set {
                error = value;
            }
        }
        
        public string ObjectId {
            get {
                return objectId;
            }
            set {
                objectId = value;
            }
        }
        
        /// <summary>
        /// Always empty; no help id is stored for these errors.
        /// </summary>
        public string HelpId {
            get {
                return "";
            }
        }
        
        public string Txt {
            get {
                return txt;
            }
            set {
                txt = value;
            }
        }
    }
}
