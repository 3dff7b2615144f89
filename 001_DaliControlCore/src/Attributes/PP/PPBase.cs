/*
 * Holds the state shared by property-page items: a parent link, an id, enabled and visibility
 * flags that all start true, and a free Tag object.
 */
namespace DaliControl.Core.Attributes.PP
{
    public class PPBase
    {
        public PPBase()
        {
            Enabled = true;
            Visible = true;
            PrevVisible = true;
        }

        public PPBase Parent { get; set; }

        public string Id { get; set; }

        public bool Enabled { get; set; }

        public bool Visible { get; set; }
        
        public bool PrevVisible { get; set; }

        public object Tag { get; set; }

        /// <summary>
        /// Each new instance takes the next counter value, starting at 0.
        /// </summary>
        public int uniqueId = nextUniqueId++;
        static int nextUniqueId = 0;

    }
}
