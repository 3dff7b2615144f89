/*
 * Marker attribute with no data, for classes only, allowed once and not inherited by subclasses.
 */
using System;

namespace DaliControl.Core.CommandInfrastructure
{
	[AttributeUsage( AttributeTargets.Class, Inherited = false, AllowMultiple = false )]
	public sealed class NeverIdentifyLockedAttribute : Attribute
	{
		public NeverIdentifyLockedAttribute()
		{ }
	}
}
