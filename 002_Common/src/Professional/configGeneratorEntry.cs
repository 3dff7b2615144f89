/*
 * Holds one generator entry's settings; Reset restores the initial empty values, and isValid
 * requires a name and an event.
 */
namespace Professional
{
    public class configGeneratorEntry 
    {
        public string name = "";
        public string evnt = "";
        public string restart = "";
        public string couplerEntry = "";
        /// <summary>
        /// Starts at -1, which Reset also restores.
        /// </summary>
        public int actionIndex = -1;
        public bool isTemplate = false;

        public void Reset()
        {
            restart = "";
            name = "";
            evnt = "";
            couplerEntry = "";
            actionIndex = -1;
            isTemplate = false;
        }

        public bool isValid()
        {
            // Restart, coupler entry, action index and the template flag don't affect validity.
            return (name.Length != 0 && evnt.Length != 0);
        }
    }
}
