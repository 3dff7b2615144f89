/*
 * Pairs a reflected property with the SaveAttribute found on it, so the two can be passed around
 * as one object.
 */
using System.Reflection;

namespace DaliControl.Core.CommandInfrastructure
{
	public class PropertySaveSet
	{
		public PropertySaveSet(PropertyInfo pInfo, SaveAttribute sAttr)
		{
			this.SaveAttribute = sAttr;
			this.PropertyInfo = pInfo;
		}

		public SaveAttribute SaveAttribute
		{
			get;
			set;
		}

		public PropertyInfo PropertyInfo 
		{ 
			get; 
			set;
		}
	}
}
