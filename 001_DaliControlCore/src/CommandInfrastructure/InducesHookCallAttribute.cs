/*
 * Attribute that tags a command class with a hook name and a CommandManagerHookCallWhen value. It
 * may be applied several times and is inherited by subclasses, so one command can name several
 * hooks.
 */
using System;

namespace DaliControl.Core.CommandInfrastructure
{
	/// <summary>
	/// Summary description for InducesHookCallAttribute.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
	public sealed class InducesHookCallAttribute : Attribute
	{
		private CommandManagerHookCallWhen _induceHookCallWhen;
		private string _hookName;
		/// <summary>
		/// Stays null when the two-argument constructor is used, so readers of Order can tell "no
		/// order given" apart from an explicit zero.
		/// </summary>
		private int? _order;

		public InducesHookCallAttribute( CommandManagerHookCallWhen induceHookCallWhen, string hookName )
		{
			_induceHookCallWhen = induceHookCallWhen;
			_hookName = hookName;
		}

		public InducesHookCallAttribute(CommandManagerHookCallWhen induceHookCallWhen, string hookName, int order)
		{
			_induceHookCallWhen = induceHookCallWhen;
			_hookName = hookName;
			_order = order;
		}

		public CommandManagerHookCallWhen InduceHookCallWhen
		{
			get { return _induceHookCallWhen; }
		}

		public string HookName
		{
			get { return _hookName; }
		}

		public int? Order
		{
			get { return _order; }
		}
	}
}
