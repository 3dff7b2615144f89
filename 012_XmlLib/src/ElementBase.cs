/*
 * Maps one XML element onto an object tree and back. Each ElementBase carries a name with optional
 * prefix and namespace, an AttributeList, an optional typed text value, a comment, and child lists
 * of type ListBase that decide which child names they accept and create the child objects. Reading
 * goes either through a DOM element (Load(XmlElement), then LoadTypedElements) or through a
 * streaming XmlTextReader (Load, then recursive LoadElement). Both create children through the
 * accepting list, set their parent and hand them the same IdDictionary, so one dictionary is
 * shared across the tree. Saving walks the same tree to an XmlDocument or an XmlTextWriter, and
 * Delete detaches a subtree.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using System.Xml;
using Log;

namespace XmlLib
{
	public class Utils
	{
		/// <summary>
		/// Builds the chain of element names from the given element up to the root, innermost
		/// first; for item under list under root the result is "item &gt; list &gt; root", and a
		/// null element gives an empty string.
		/// </summary>
		public static string GetParentsInfo(ElementBase element)
		{
			ElementBase parent = element;
			string s = "";
			
			while (parent != null)
			{
				if (s != "")
					s = s + " > ";
				s = s + parent.ElementName;
				parent = parent.Parent;
			}
			return s;
		}
	}
	
	public abstract class ElementBase
	{
		private static Log.Logger _log = new Log.Logger("ElementBase");
		
		/// <summary>
		/// Padding source for ToString indentation; ToString takes its first _iLevel characters.
		/// </summary>
		private const string _sSpace = "                                                                                                         ";

		// eindeutiger Name des XML Elements
		private string              _sElementName = "ElementBase";
		protected AttributeList     _attributeList;
		protected List<ListBase>    _alElementList;
		private int                 _iLevel;
		private ElementBase         _ebParent;
		protected XmlElementUsage   _xmlElementUsage = XmlElementUsage.xuRequired;
		/// <summary>
		/// Typed holder for the element's own text; both load paths write text into it through
		/// StringValue.
		/// </summary>
		protected XmlAttribBase     _value;
		private string              _sComment = "";
		private string              _sDefaultValue;
		private string              _sPrefix = "";
		private string              _sNamespaceURI = "";
		/// <summary>
		/// Initialized to true; the XmlTextWriter save then writes a line break before each start
		/// tag and before the end tag of elements that have child lists.
		/// </summary>
		private bool				_bInsertNewLine = true;
		
		/// <summary>
		/// Shared across a tree: every child created while loading receives its parent's instance.
		/// </summary>
		private Dictionary<string, ElementBase> _idDictionary;
	
		public AttributeList  GenericAttributes
		{
			get { return _attributeList; }
			set { _attributeList = value; }
		}
		
		public List<ListBase>	ElementList
		{
			get { return _alElementList; }
		}
	    
		public string	ElementName
		{
			get { return _sElementName; }
		}

		public ElementBase	Parent
		{
			get { return _ebParent;}
		}

		internal void	SetParent(ElementBase parent)
		{
			_ebParent = parent;
		}

	    public XmlElementUsage XmlElementUsage
	    {
	        get { return _xmlElementUsage;}
	    }

		public XmlAttribBase	ElementValue
		{
			get { return _value; }
			set { _value = value; }
		}
		
		public string CommentString
		{	
			get { return _sComment; }
			set { _sComment = value; }
		}
		
	    public string DefaultValue
	    {
	        get { return _sDefaultValue; }
	    }

        public Dictionary<string, ElementBase>	IdDictionary
        {	
			get { return _idDictionary; }
			set { _idDictionary = value; }
		}

	    public string Prefix
	    {
	        get { return _sPrefix; }
	    }

        public string Namespace
        {
            get { return _sNamespaceURI; }
        }

        protected ElementBase(string sElementName)
	    {
	        _sElementName = sElementName;
	    }

        protected ElementBase(string sPrefix, string sElementName, string sNamespaceURI)
        {
            _sElementName = sElementName;
            _sPrefix = sPrefix;
            _sNamespaceURI = sNamespaceURI;
        }

		/// <summary>
		/// Copies usage and default value from the list's element description, which the name-only
		/// constructors leave at xuRequired and null.
		/// </summary>
		protected ElementBase(ListElementInfos elementInfos)
		{
            _sPrefix = elementInfos.Prefix;
            _sNamespaceURI = elementInfos.NamespaceURI;
			_sElementName = elementInfos.ElementName;
			_xmlElementUsage = elementInfos.XmlElementUsage;
            _sDefaultValue = elementInfos.DefaultValue;
		}

		// Attribute zuweisen
		public void SetAttributeByName(string sAttibuteName, string sValue)
        {
		    // Matches by Name only, ignoring the prefix; the first match is set through
		    // StringValue, and no match throws with the parent chain.
		    foreach (XmlAttribBase attib in GenericAttributes.ListOfAttributes)
            {
                if (attib.Name == sAttibuteName)
                {
                    attib.StringValue = sValue;
                    return;
                }
            }

            string parent = Utils.GetParentsInfo(this);
            throw new XmlLibException("Attribute " + sAttibuteName + " not found " + parent);
        }

		protected bool GetAttribute(XmlAttributeCollection attributes, XmlAttribBase attribute)
        {
            string attribName;

            // A non-null prefix builds the qualified name prefix:Name, which is how the DOM
            // attribute collection indexes prefixed attributes.
            if (attribute.Prefix != null)
                attribName = attribute.Prefix + ":" + attribute.Name;
            else
                attribName = attribute.Name;

            XmlAttribute myAttrib = attributes[attribName];
            // Returns true only when the attribute is present; a missing optional attribute
            // returns false and keeps its current value, unlike AttributeList.GetAttribute, which
            // assigns the default.
            if (myAttrib != null)
            {
                attribute.StringValue = myAttrib.Value;
                return true;
            }
            else if (false == attribute.IsOptional) // not optional:
            {
                string parent = Utils.GetParentsInfo(this);
                throw new XmlLibException("missing attribute " + attribute.Name + "  " + parent);
            }

            return false;
        }
        
		protected void SetAttribute(XmlDocument doc, XmlAttributeCollection attributes, XmlAttribBase attrib)
		{
		    XmlAttribute anAttrib = null;
		    // Prefixed attributes are created with their namespace URI; a null string value is
		    // written as an empty attribute, so the attribute is always appended.
		    if (attrib.Prefix != null)
		        anAttrib = doc.CreateAttribute(attrib.Prefix, attrib.Name, attrib.NamespaceURI);
		    else
		        anAttrib = doc.CreateAttribute(attrib.Name);

		    if (attrib.StringValue != null)
            {
				anAttrib.Value = attrib.StringValue;
            }
            else
                anAttrib.Value = "";

			attributes.Append(anAttrib);
		}
		
		public override string ToString()
		{
			// Builds a one-line debug description: indentation, name, non-empty value with its
			// type, comment, runtime type and every attribute, printing null values as the word
			// null.
			StringBuilder sb = new StringBuilder(1000);
			sb.Append(_sSpace.Substring(0,_iLevel));
			sb.AppendFormat("Element {0} ", ElementName);
			
			if (_value != null)
			{
				if (string.IsNullOrEmpty(_value.StringValue) == false)
				{
					sb.AppendFormat(" Value == \"{0}\" type:{1}", _value.StringValue, _value.XmlType.ToString());
				}
			}
			
			if (string.IsNullOrEmpty(CommentString) == false) 
				sb.AppendFormat(" Comment: \"{0}\"", CommentString, GetType().ToString());

			sb.AppendFormat("Type: \"{0}\" ", GetType());
			
			sb.Append("Attr: ");
			if (GenericAttributes != null)
			{
			   if (GenericAttributes.ListOfAttributes != null)
			   {
      				foreach (XmlAttribBase attr in GenericAttributes.ListOfAttributes)
      				{
      					sb.AppendFormat(" {0} == \"{1}\";", attr.Name, attr.StringValue == null ? "null" : attr.StringValue );
      				}
               }
			}
			return sb.ToString();
		}
		
		// load xml element:
		public void Load(XmlElement element)
		{
			// load all attributes:
			if (GenericAttributes != null)
			{
			   if (GenericAttributes.ListOfAttributes != null)
			   {
			       // Counts declared attributes actually present, so any undeclared attribute on
			       // the element leaves the counts unequal. Example: three attributes on the
			       // element, two declared and present, give found 2 against Count 3, so both
			       // lists are logged and loading throws. Namespace declarations are in Attributes
			       // too and must be declared. Without an attribute list this check is skipped.
			       int found = 0;
      				foreach (XmlAttribBase attr in GenericAttributes.ListOfAttributes)
      				{
      					if (GetAttribute(element.Attributes, attr))
                            found++;
                    }

			       if (element.Attributes.Count != found)
			       {
                       foreach (XmlAttribute attr in element.Attributes)
                            _log.LogByLine(TraceLevel.Error,
                                "Attribute {0} found", attr.Name);
                       foreach (XmlAttribBase attr in GenericAttributes.ListOfAttributes)
                            _log.LogByLine(TraceLevel.Error,
                                "Attribute {0} expected", attr.Name);
                       string parentInfo = Utils.GetParentsInfo(this);
                       throw new XmlLibException(element.Name + " has too much attributes " + found.ToString() + " found " + element.Attributes.Count.ToString(), parentInfo);
			        }
               }
            }

            // With child lists the element is read as structured content; without them, its
            // children may only be text and comments.
            if (_alElementList != null)
                LoadTypedElements(element);
            else
                // simple, string-type element
            {
                int found = element.ChildNodes.Count;
                
                // Text goes to the element value and comments to CommentString, the last one of
                // each kind winning; any other node type, such as CDATA or preserved whitespace,
                // throws.
                foreach (XmlNode node in element.ChildNodes)
                {
                    switch (node.NodeType)
                    {
                        case XmlNodeType.Text:
                            _value.StringValue = node.Value;
                            found--;
                            break;
                        case XmlNodeType.Comment:
                            CommentString = node.Value;
                            found--;
                            break;
                        default:
                            throw new XmlLibException("unexpected node type " + node.NodeType.ToString() + "  " + Utils.GetParentsInfo(this));
                    }
                }
                if (found != 0)
                {
                    StringBuilder sb = new StringBuilder();
                    foreach (XmlNode node in element.ChildNodes)
                    {
                        sb.Append(node.Name + " ");
                    }
                    _log.LogByLine(TraceLevel.Error, "Parents {0}{1}children{2}",
                        Utils.GetParentsInfo(this), Environment.NewLine, sb.ToString());
                    throw new XmlLibException("unexpected elements "    
                        + Utils.GetParentsInfo(this) + Environment.NewLine +
                        sb.ToString());
                }
            }
		}

	    public void Load(XmlTextReader xmlText)
	    {
	        // Significant handling makes the reader drop insignificant whitespace, so single Read
	        // calls move between meaningful nodes.
	        xmlText.WhitespaceHandling = WhitespaceHandling.Significant;
	        
	        GetNextNonWhitespace(xmlText);
	        
	        // Skips the XML declaration and whitespace before the root; a comment or processing
	        // instruction there reaches LoadElement and throws, since it expects an Element.
	        while (xmlText.NodeType == XmlNodeType.XmlDeclaration ||
	               xmlText.NodeType == XmlNodeType.Whitespace
	               )
	        {
	            GetNextNonWhitespace(xmlText);
	        }
            LoadElement(xmlText);
	    }

	    /// <summary>
	    /// A single Read; whitespace skipping depends on the WhitespaceHandling set in
	    /// Load(XmlTextReader).
	    /// </summary>
	    private void GetNextNonWhitespace(XmlTextReader xmlText)
	    {
            xmlText.Read();
	    }
	    
	    internal static string TraceElement(XmlTextReader xmlText)
	    {
	        StringBuilder info = new StringBuilder();
	        info.AppendFormat("{0} name: >{1}< value: >{2}<",
	            xmlText.NodeType.ToString(), xmlText.Name, xmlText.Value);
	        info.AppendFormat(" IsEmptyElement: {0} HasValue: {1} AttributeCount: {2}",
	            xmlText.IsEmptyElement, xmlText.HasValue, xmlText.AttributeCount);
	        return info.ToString();       
	    }

	    internal static string GetNodeInfo(XmlTextReader xmlText)
	    {
	        string s = "";
	        // Line and position are appended only when the reader keeps line information.
	        if (xmlText.HasLineInfo())
	            s = " Line: " + xmlText.LineNumber.ToString() + " Pos: " + xmlText.LinePosition.ToString();
	        return TraceElement(xmlText) + s;
	    }

        private void LoadElement(XmlTextReader xmlText)
	    {
	        // Expects the reader on this element's start tag. It returns with the reader on the
	        // matching end tag, or for an empty element on the start tag or its last attribute, so
	        // the caller's next Read moves past this element.
	        if (xmlText.NodeType != XmlNodeType.Element)
	            throw new XmlLibException("unexpected node " + GetNodeInfo(xmlText));

	        // Read before SetAttributes moves the reader onto attribute nodes, where
	        // IsEmptyElement no longer describes the element.
	        bool isEmptyElement = xmlText.IsEmptyElement;

	        // Without a prefix the full name must equal ElementName; with one it must equal
	        // prefix:ElementName. The namespace URI is not compared.
	        if (string.IsNullOrEmpty(Prefix)) // kein prefix:
	        {
	            if (xmlText.Name != ElementName)
	                throw new XmlLibException("unexpected node " + GetNodeInfo(xmlText) + Utils.GetParentsInfo(this));
            }
	        else if (xmlText.Name != Prefix + ":" + ElementName)
	            throw new XmlLibException("unexpected node " + GetNodeInfo(xmlText) + Utils.GetParentsInfo(this));

	        // An element with attributes but no declared list throws; otherwise every attribute
	        // must match a declared one.
	        if (xmlText.AttributeCount != 0)
	        {
                if (GenericAttributes == null)
                {
                    string s = "no attribute expected " + Environment.NewLine + GetNodeInfo(xmlText) +
                        Environment.NewLine + Utils.GetParentsInfo(this);
                    _log.LogByLine(System.Diagnostics.TraceLevel.Error, s);
                    throw new XmlLibException(s);
                }
	            GenericAttributes.SetAttributes(xmlText);
	        }
	        
	        if (isEmptyElement)
	            return;

            // Worked path for <a><b x="1"/>t</a>: after a's attributes, Read reaches b, which is
            // created and read to its end; the next Read gives the text for a's value, and the
            // following Read reaches </a>, which returns.
            GetNextNonWhitespace(xmlText);

	        while (true)
	        {
	            switch (xmlText.NodeType)
	            {
	                // A later comment replaces an earlier one.
	                case XmlNodeType.Comment:
	                    CommentString = xmlText.Value;
	                    break;

	                case XmlNodeType.Text:
	                    // Text is stored through StringValue, which parses it into the typed
	                    // value.
	                    ElementValue.StringValue = xmlText.Value;
	                    break;

	                // The end tag closes this element only if its name matches the way the start
	                // tag was checked; prefixed end tags compare local name and prefix separately.
	                case XmlNodeType.EndElement:
                        // validate name 
                        if (string.IsNullOrEmpty(Prefix))
                        {
                            if (xmlText.Name != ElementName)
                                throw new XmlLibException("unexpected node " + GetNodeInfo(xmlText) + Utils.GetParentsInfo(this));
                        }
                        else if (xmlText.LocalName == ElementName && xmlText.Prefix == Prefix)
                        {
                        }
                        else
                            throw new XmlLibException("unexpected node " + GetNodeInfo(xmlText) + Utils.GetParentsInfo(this));
	                    return;

	                case XmlNodeType.Element:
	                    // The child is chosen by local name and then checks its own full name,
	                    // prefix included, in LoadElement.
	                    ElementBase element = AddNewObject(xmlText.LocalName);
	                    element.LoadElement(xmlText);
	                    break;
	                    
                    // Other node types, such as CDATA, processing instructions or significant
                    // whitespace, throw.
                    default:
                        throw new XmlLibException("unexpected node " + GetNodeInfo(xmlText) + Utils.GetParentsInfo(this));
	            }

	            GetNextNonWhitespace(xmlText);
	        }
	    }
		
        /// <summary>
        /// Creates the child in the first list whose CheckName accepts the name, adds it, shares
        /// this element's IdDictionary and sets this element as its parent; the caller loads the
        /// child's content afterwards. No lists, or no accepting list, throws.
        /// </summary>
        public ElementBase	AddNewObject(string sElementName)
        {
        	if (_alElementList == null)
			{
				string info = Utils.GetParentsInfo(this);
				throw new XmlLibException("no objects to add " + info);
       		}

            foreach (ListBase list in _alElementList)
            {
                if (list.CheckName(sElementName))
                {
                    ElementBase newElement = list.CreateObject(sElementName);
                    newElement.IdDictionary = IdDictionary;
                    list.Add(newElement);
                    newElement.SetParent(this);
                    return newElement;
                }
            }
            string info2 = Utils.GetParentsInfo(this);
            throw new XmlLibException("element " + sElementName + " not found", info2);
		}

        public void Delete()
        {
            // The root has no parent list to be removed from, so deleting it throws.
            if (_ebParent == null)
                throw new XmlLibException("delete root element is not supported");

            // first delete all children elements:
            if (_alElementList != null)
            {
                // Children are cleared through each list's DeleteAllChildren before this element
                // leaves its parent.
                foreach (ListBase list in _alElementList)
                {
                    list.DeleteAllChildren();
                }
            }

            // then take parent and delete:
            ListBase parentList = _ebParent.ElementList.Find(delegate(ListBase listBase)
                                                             {return listBase.CheckName(ElementName); }
                                                             );
            // The parent list is the first one whose CheckName accepts this element's name, the
            // same rule AddNewObject uses when creating it.
            parentList.ElementList.Remove(this);
            // most important to delete the content of this old ID:
            if (_attributeList != null)
            {
                // Clears the value of the first XmlAttribId attribute, then drops this element's
                // reference to the shared IdDictionary.
                XmlAttribId idAttrib = _attributeList.ListOfAttributes.Find(delegate(XmlAttribBase attrib)
                                                                          {return attrib is XmlAttribId; }
                                                                          ) as XmlAttribId;
                if (idAttrib != null)
                    idAttrib.Value = null;
            }
            IdDictionary = null;
        }

        /// <summary>
        /// Reads structured content from the DOM. Comments and text are subtracted from the child
        /// count up front, and only elements accepted by a list raise the found count, so the two
        /// match only when every non-comment, non-text child is an accepted element. Example:
        /// &lt;a&gt;&lt;!--c--&gt;&lt;b/&gt;&lt;b/&gt;&lt;/a&gt; with a list accepting b gives 3
        /// minus 1 = 2 expected and 2 found, so it returns; adding a text child keeps 2 expected,
        /// and the text goes to the element value, which throws when there is no value holder.
        /// </summary>
        private void LoadTypedElements(XmlElement element)
		{
            // anzahl elemente ( ohne comment )
            int elementCount = element.ChildNodes.Count;
		    int elementFoundCount = 0;
		    
		    bool alreadyAnnotation = false;

		    foreach (XmlNode node in element.ChildNodes)
		    {
		        if (node.NodeType == XmlNodeType.Comment || node.NodeType == XmlNodeType.Text)
		            --elementCount;
		    }
		    
		    // Each list walks all child nodes, so text and comments are handled once per list, and
		    // an element is created in every list whose CheckName accepts its local name.
		    foreach (ListBase alist in _alElementList)
		    {
		        foreach (XmlNode node in element.ChildNodes)
		        {
		            switch (node.NodeType)
		            {
                        case XmlNodeType.Element:
				            // find the right list
				            if (alist.CheckName(node.LocalName))
				            {
				                ++elementFoundCount;
					            ElementBase newElement = alist.CreateObject(node.LocalName);
					            // The child shares the dictionary and gets its parent before its
					            // own Load runs.
					            newElement.IdDictionary = IdDictionary;
					            alist.Add(newElement);
					            newElement.SetParent(this);
					            newElement.Load((XmlElement)node);
				            }
				            break;
				        
				        case XmlNodeType.Text:
				            // Text requires an element value holder; the value is assigned again
				            // on each list pass.
				            if (_value == null)
				            {
				                string parentInfo = Utils.GetParentsInfo(this);
				                throw new XmlLibException("unexpected element value in " + element.Name, parentInfo);
                            }
				            _value.StringValue = node.Value;
				            break;
				            
				        case XmlNodeType.Comment:
				            // Only the first comment is kept, even though each pass revisits it.
				            if (alreadyAnnotation == false)
				            {
				                alreadyAnnotation = true;
					            _sComment = node.Value;
					        }
					        break;

					    default:
					        string parentInfo2 = Utils.GetParentsInfo(this);
					        _log.LogByLine(TraceLevel.Error,
					            "{0}{1}{2}",
					            node.NodeType.ToString(), Environment.NewLine, parentInfo2);
					        throw new XmlLibException("unexpected xml element " + node.NodeType.ToString(), parentInfo2);
				    }
				}
		    }

		    if (elementFoundCount == elementCount)
		        return;
		    
            // Diagnostics list the existing child nodes, the names each list expects, the children
            // actually created and the parent chain, then the method throws.
            StringBuilder sb = new StringBuilder();
		    for (int i = 0; i < element.ChildNodes.Count; i++)
		    {
		        sb.Append("Existing " + element.ChildNodes[i].NodeType.ToString() + "  " + element.ChildNodes[i].Name + Environment.NewLine);
            }
            foreach (ListBase alist in _alElementList)
            {
                foreach(ListElementInfos elements in alist.ListElementInfosList)
                    sb.Append("Expecting " + elements.ElementName + Environment.NewLine);
            }
            foreach (ListBase alist in _alElementList)
            {
                for (int i = 0; i < alist.Count; i++)
                {
                    ElementBase child = alist.ElementList[i];
                    sb.Append("found " + child.ElementName + Environment.NewLine);
                }
            }

            string parentInfo3 = Utils.GetParentsInfo(this);
            sb.Append(parentInfo3);
            _log.LogByLine(TraceLevel.Error, sb.ToString());
            throw new XmlLibException("unexpected element in " + element.Name, parentInfo3);
        }

        /// <summary>
        /// True when any child list holds at least one element.
        /// </summary>
        private bool HasChildren()
        {
            if (_alElementList == null) return false;			// keine childs
            
            foreach (ListBase list in _alElementList)
            {
                // child's?
                if (list.Count != 0) return true;				// childs!
            }
            return false;										// keine childs
        }

        // export?	
		private bool ExportElement()
		{
		    // Returns true for every element, so both Save paths always write the element.
		    return true;
		}

		/// <summary>
		/// Builds DOM nodes for this element and its subtree. A null parent marks the root: the XML
		/// declaration is appended to the document before the element. Inside the element the
		/// comment comes first, then the text value, then the attributes, and finally each child
		/// list in order.
		/// </summary>
		public void Save(XmlDocument doc, XmlNode parent)
		{
			if (ExportElement())
			{
				XmlElement element = null;

				// A non-empty prefix creates the element in its namespace.
				if (Prefix != "")
				    element = doc.CreateElement(_sPrefix, ElementName.ToString(), _sNamespaceURI);
				else
	                element = doc.CreateElement(ElementName.ToString());
	           
	            if (parent == null)
	            {
	                XmlDeclaration decl = doc.CreateXmlDeclaration("1.0", "UTF-8", null);
	                doc.AppendChild(decl);
	                doc.AppendChild(element);
	            }
	            else
				    parent.AppendChild(element);

				// comment?
				if (CommentString != "")
				{
					XmlComment comment = doc.CreateComment(_sComment);
					element.AppendChild(comment);
				}

				// hat wert?
				if ((_value != null) && (!_value.ValueIsEmpty))
				{
					// Text is written only when it is set, is not an optional value equal to its
					// default, and is not empty.
					if( (!_value.IsThisAttributeOptionalAndValueEqualsDefault())
					    &&  (_value.StringValue != ""))
					{
						element.AppendChild(doc.CreateTextNode(_value.StringValue));					
					}
				}

				// Attribute ausgeben
				if (GenericAttributes != null && GenericAttributes.ListOfAttributes != null) 
                {
                    // Optional attributes still at their default are left out unless ForceExport
                    // is set.
                    foreach (XmlAttribBase attr in GenericAttributes.ListOfAttributes)
                    {
                        if (attr.IsThisAttributeOptionalAndValueEqualsDefault() == false)
                            SetAttribute(doc, element.Attributes, attr);
                    }
				}

				// childs?
				if (_alElementList != null)
                {
				    foreach (ListBase list in _alElementList)
				    {
                        SaveElements(doc, element, list.ElementList);
                    }
				}
			}
		}

        public void Save(XmlTextWriter xmlText)
        {
            // The public entry writes as root; children are then written with bRoot false.
            Save(xmlText, true);
        }
        private void Save(XmlTextWriter xmlText, bool bRoot)
        {
			if (!ExportElement())
                return;
                
            // Only the root writes the XML declaration, emitted as an xml processing instruction.
            if (bRoot)
                xmlText.WriteProcessingInstruction("xml", "version=\"1.0\" encoding=\"UTF-8\"");
			
			if (_bInsertNewLine)
				xmlText.WriteWhitespace(Environment.NewLine);
				
		    if (_sPrefix != "")
		        xmlText.WriteStartElement(_sPrefix, ElementName.ToString(), _sNamespaceURI);
		    else
			    xmlText.WriteStartElement(ElementName.ToString());

        	// Attribute ausgeben
			if (GenericAttributes != null && GenericAttributes.ListOfAttributes != null) 
            {
                // Attributes must be written directly after WriteStartElement, before the comment,
                // text or children, because the writer accepts attributes only while the start tag
                // is still open.
                foreach (XmlAttribBase attr in GenericAttributes.ListOfAttributes)
                {
                    string parent = Utils.GetParentsInfo(this);
                    if (attr.IsThisAttributeOptionalAndValueEqualsDefault() == false)
                    {
                        string s = attr.StringValue;
                        // A non-null prefix uses the namespace-aware overload, so the writer can
                        // emit the prefix and its namespace.
                        if (attr.Prefix != null)
                        {
                            xmlText.WriteStartAttribute(attr.Prefix, attr.Name, attr.NamespaceURI);
                            xmlText.WriteString(attr.StringValue);
                            xmlText.WriteEndAttribute();
                        }
                        else
                        {
                            xmlText.WriteStartAttribute(attr.Name);
                            xmlText.WriteString(attr.StringValue);
                            xmlText.WriteEndAttribute();
                        }
                    }
                }
			}

			// comment?
			if (CommentString != "")
			{
				xmlText.WriteComment(_sComment);
			}

			// hat wert?
			if ((_value != null) && (!_value.ValueIsEmpty))
			{
				if( (!_value.IsThisAttributeOptionalAndValueEqualsDefault())
				    &&  (_value.StringValue != ""))
				{
					xmlText.WriteString(_value.StringValue);					
				}
			}

			// childs?
			if (_alElementList != null)
			{
			    foreach (ListBase list in _alElementList)
			    {
			        SaveElements(xmlText, list.ElementList);
			    }

				// The closing line break is written only for elements with child lists, so leaf
				// elements keep their text and end tag on one line.
				if (_bInsertNewLine)				
					xmlText.WriteWhitespace(Environment.NewLine);
			
            }

            // Writes a short empty-element tag when nothing was written inside.
            xmlText.WriteEndElement();

        }
	
        private void SaveElements(XmlTextWriter xmlText, List<ElementBase> list)
        {
			foreach (ElementBase elementBase in list)
			{
			    // Children are never root, so they write no declaration.
			    elementBase.Save(xmlText, false);
			}
	    }

		private void SaveElements(System.Xml.XmlDocument doc, XmlElement element, List<ElementBase> list)
        {
			foreach (ElementBase elementBase in list)
			{
			    elementBase.Save(doc, element);
			}
	    }
	}
}
