/*
 * Holds the content of a shape choice: one list that can contain Point, Rectangle, Polygon,
 * Circle, Ellipse or Line elements. Each kind is registered as its own element info that maps the
 * XML name to a concrete type. The indexer returns entries as CustomElementBase, so callers test
 * or cast to the concrete type. Each AddNew method passes its info's ElementName to the base and
 * casts the result to the type registered for that name.
 */
using XmlLib;

namespace XmlLibraryProject
{
	/// <summary>
	/// Class ShapeChoiceTypeList. Used to contain objects.
	/// </summary>
	public class ShapeChoiceTypeList: 
		ListBase
	{
		/// <summary>
		/// There is one info for each permitted element name, and all of them are built from the
		/// same prefix and namespace.
		/// </summary>
		private readonly ListElementInfos _listPointTypeInfo;
		private readonly ListElementInfos _listRectangleTypeInfo;
		private readonly ListElementInfos _listPolygonTypeInfo;
		private readonly ListElementInfos _listCircleTypeInfo;
		private readonly ListElementInfos _listEllipseTypeInfo;
		private readonly ListElementInfos _listLineTypeInfo;

		public ShapeChoiceTypeList(string sPrefix,string sNamespaceURI, 
			ElementBase parent, int minOccurs, int maxOccurs):
			base(parent, minOccurs, maxOccurs)
		{
			// Unlike the custom lists, each info takes the minOccurs and maxOccurs given to this
			// constructor. ShapeType passes 0 and 1, so each of the six infos gets 0 and 1.
			_listPointTypeInfo = new ListElementInfos(sPrefix, @"Point", sNamespaceURI,
				typeof(PointType), "", XmlElementUsage.xuRequired, minOccurs, maxOccurs);
			// The Rectangle option maps to RectangleType, not Rectangle1Type.
			_listRectangleTypeInfo = new ListElementInfos(sPrefix, @"Rectangle", sNamespaceURI,
				typeof(RectangleType), "", XmlElementUsage.xuRequired, minOccurs, maxOccurs);
			_listPolygonTypeInfo = new ListElementInfos(sPrefix, @"Polygon", sNamespaceURI,
				typeof(PolygonType), "", XmlElementUsage.xuRequired, minOccurs, maxOccurs);
			_listCircleTypeInfo = new ListElementInfos(sPrefix, @"Circle", sNamespaceURI,
				typeof(CircleType), "", XmlElementUsage.xuRequired, minOccurs, maxOccurs);
			_listEllipseTypeInfo = new ListElementInfos(sPrefix, @"Ellipse", sNamespaceURI,
				typeof(EllipseType), "", XmlElementUsage.xuRequired, minOccurs, maxOccurs);
			_listLineTypeInfo = new ListElementInfos(sPrefix, @"Line", sNamespaceURI,
				typeof(LineType), "", XmlElementUsage.xuRequired, minOccurs, maxOccurs);

			// The infos are registered in the order Point, Rectangle, Polygon, Circle, Ellipse,
			// Line.
			AddElementInfo(_listPointTypeInfo);
			AddElementInfo(_listRectangleTypeInfo);
			AddElementInfo(_listPolygonTypeInfo);
			AddElementInfo(_listCircleTypeInfo);
			AddElementInfo(_listEllipseTypeInfo);
			AddElementInfo(_listLineTypeInfo);
		}

		/// <summary>
		/// Accessor for the generic element objects.
		/// </summary>
		public CustomElementBase this[int i]
		{
			get
			{
				// The element at i may be any of the six types, so check it, for example with is
				// RectangleType, before casting further.
				return (CustomElementBase)_list[i];
			}
		}

		#region Methods
		/// <summary>
		/// Adds a new PointType and returns a reference to it.
		/// </summary>
		public PointType AddNewPoint()
		{
			// The name comes from the matching info, so the cast to PointType fits the type
			// registered for Point. The other AddNew methods follow the same pattern.
			return (PointType)base.AddNewObject(_listPointTypeInfo.ElementName);	
		}

		/// <summary>
		/// Adds a new RectangleType and returns a reference to it.
		/// </summary>
		public RectangleType AddNewRectangle()
		{
			return (RectangleType)base.AddNewObject(_listRectangleTypeInfo.ElementName);	
		}

		/// <summary>
		/// Adds a new PolygonType and returns a reference to it.
		/// </summary>
		public PolygonType AddNewPolygon()
		{
			return (PolygonType)base.AddNewObject(_listPolygonTypeInfo.ElementName);	
		}

		/// <summary>
		/// Adds a new CircleType and returns a reference to it.
		/// </summary>
		public CircleType AddNewCircle()
		{
			return (CircleType)base.AddNewObject(_listCircleTypeInfo.ElementName);	
		}

		/// <summary>
		/// Adds a new EllipseType and returns a reference to it.
		/// </summary>
		public EllipseType AddNewEllipse()
		{
			return (EllipseType)base.AddNewObject(_listEllipseTypeInfo.ElementName);	
		}

		/// <summary>
		/// Adds a new LineType and returns a reference to it.
		/// </summary>
		public LineType AddNewLine()
		{
			return (LineType)base.AddNewObject(_listLineTypeInfo.ElementName);	
		}
		#endregion
	}
}
