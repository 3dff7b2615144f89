/*
 * Exception raised by the library that can carry the schema path where the XML diverged from the
 * allowed children. The path comes from the two-argument constructor or is set later through Path.
 */
namespace XmlLib
{
    /// <summary>
    /// Exception object. Currently, this is only a minor wrapper around the base 
    /// exception object but it will come in handy if we need to communicate upwards 
    /// how far up the tree the exception has been handled.
    /// </summary>
    public class XmlLibException : System.Exception
	{
	    /// <summary>
	    /// Exception constructor, here for backwards compatibility
	    /// </summary>
        /// <param name="sMessage">
        /// The exception message
        /// </param>
	    public XmlLibException(string sMessage) : base(sMessage) {}
	    
	    /// <summary>
	    /// Exception constructor, calls the parents constructor and then sets the new path attribute
        /// Location in schema where xml deverged from allowable childern.
	    /// </summary>
        /// <param name="sMessage">
        /// The exception message
        /// </param>
        /// <param name="sPath">
        /// The message path
        /// </param>
	    public XmlLibException(string sMessage, string sPath) : base(sMessage) 
	    {
	        // With the one-argument constructor this field stays null, so code reading Path must
	        // handle null.
	        _sPath = sPath;
	    }

        /// <summary>
        /// Getter for the path attribute.  Location in schema where xml deverged from allowable childern.
        /// </summary>
        /// <value>
        /// The path.
        /// </value>
	    public string Path
	    {
	        get { return _sPath; }
	        // Because the setter is public, code that catches the exception can set or replace the
	        // path before rethrowing it.
	        set { _sPath = value; }
	    }

        /// <summary>
        /// The path attribute.Location in schema where xml diverged from allowable childern.
        /// </summary>
        private string _sPath;
	}
}
