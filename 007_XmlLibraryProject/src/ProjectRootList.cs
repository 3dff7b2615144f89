/*
 * Typed list that holds ProjectRoot elements; it registers one element description allowing
 * exactly one item and casts what the base returns to ProjectRoot.
 */
using XmlLib;

namespace XmlLibraryProject
{
    public class ProjectRootList : CustomListBase
    {
        #region Declaration
        private readonly CustomListElementInfos _listElementInfo;
        #endregion Declaration
        #region Constructors
        public ProjectRootList(string sPrefix, string sElementName, string sNamespaceURI, string sDefaultValue,
                                   XmlElementUsage elementUsage, ElementBase parent, int minOccurs, int maxOccurs)
            : base(parent, minOccurs, maxOccurs)
        {
            // The 1..1 bound in the description means one ProjectRoot per list; the list's own
            // bounds come from the caller's minOccurs and maxOccurs.
            _listElementInfo = new CustomListElementInfos(ClassNameEnumeration.ProjectRoot, sPrefix, sElementName, sNamespaceURI, typeof(ProjectRoot),
                                                    sDefaultValue, elementUsage, 1, 1);
            AddElementInfo(_listElementInfo);
        }
        #endregion Constructors
        public ProjectRoot First
        {
            get { return (ProjectRoot)_list[0]; }
        }

        public ProjectRoot this[int i]
        {
            get { return (ProjectRoot)_list[i]; }
        }
        /// <summary>
        /// AddNewProjectRoot uses AddNewObject and NewProjectRoot uses NewObject; both look up the
        /// element by the name given to the constructor.
        /// </summary>
        public ProjectRoot AddNewProjectRoot()
        {
            return (ProjectRoot)AddNewObject(_listElementInfo.ElementName);
        }

        public ProjectRoot NewProjectRoot()
        {
            return (ProjectRoot)NewObject(_listElementInfo.ElementName);
        }
    }
}
