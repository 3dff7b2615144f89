/*
 * A string attribute of type xtId. Whenever its value is set, by code or while loading, it keeps
 * the shared IdDictionary of its element up to date: the old id is removed and the new one points
 * at the element. Setting null (as ElementBase.Delete does) only removes the old id. An element
 * without a dictionary registers nothing.
 */
namespace XmlLib
{
    public class XmlAttribId : XmlAttribString
	{	
		public XmlAttribId(ElementBase parent, string sName, string sDefaultValue, XmlElementUsage eUsage, string sSchemaTypeString) : base(parent, sName, sDefaultValue, XmlType.xtId, eUsage, sSchemaTypeString)
		{	
		}

		protected override void ConvertToValue(string value) 
		{
			ElementBase element = Parent;
			if (element != null && element.IdDictionary != null)
			{
				string sOld = ConvertValueToString();
				if (!string.IsNullOrEmpty(sOld) && element.IdDictionary.TryGetValue(sOld, out ElementBase old) && old == element)
					element.IdDictionary.Remove(sOld);
				if (value != null)
					element.IdDictionary[value] = element;
			}
			base.ConvertToValue(value);
		}
	}
}
