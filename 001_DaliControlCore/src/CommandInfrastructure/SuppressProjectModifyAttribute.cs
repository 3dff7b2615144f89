/*
 * Attribute for a command class that stores one bool flag given at construction. The flag is
 * read-only afterwards, and the attribute is allowed once per class and not inherited by
 * subclasses.
 */
using System;

namespace DaliControl.Core.CommandInfrastructure
{
	/// <summary>
	/// Summary description for SuppressProjectModifyAttribute.
	/// </summary>
	[AttributeUsage( AttributeTargets.Class, Inherited = false, AllowMultiple = false )]
	public sealed class SuppressProjectModifyAttribute : Attribute
	{
		private bool suppress;

		public SuppressProjectModifyAttribute( bool suppress )
		{
			this.suppress = suppress;
		}

		public bool Suppress
		{
			get { return suppress; }
		}
	}
}
