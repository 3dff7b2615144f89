/*
 * Attribute carrying a SaveMethod. The parameterless form, written as plain [Save] on commands,
 * defaults to SaveMethod.All.
 */
using System;

namespace DaliControl.Core.CommandInfrastructure
{
	public class SaveAttribute : Attribute
	{
		private SaveMethod _saveMethod;
		
		public SaveAttribute()
		{
			_saveMethod = SaveMethod.All;
		}

		public SaveAttribute( SaveMethod sm )
		{
			_saveMethod = sm;
		}

		
		public SaveMethod SaveMethod
		{
			get { return _saveMethod; }
		}
	}
}
