/*
 * Implements the command-system project contract without keeping any real data. Setting Filename
 * or Modified raises the matching change event only when the new value differs from the old one.
 * Clear and Load only raise LoadedOrCleared, and Save does nothing.
 */
using System;
using DaliControl.Core.Project;

namespace DaliControl.Core.CommandInfrastructure
{
	public class DummyCommandSystemProject : ICommandSystemProject
	{
		#region ICommandSystemProject Members

		public event EventHandler FilenameChanged;
		public event EventHandler ModifiedChanged;
		public event EventHandler LoadedOrCleared;

		string filename = String.Empty;
		public string Filename
		{
			get { return filename; }
			set
			{
				if( filename != value )
				{
					filename = value;
					if (FilenameChanged != null)
						FilenameChanged( this, EventArgs.Empty );
				}
			}
		}

		bool modified = false;

		public bool Modified
		{
			get { return modified; }
			set
			{
				if( modified != value )
				{
					modified = value;
					if( ModifiedChanged != null )
						ModifiedChanged( this, EventArgs.Empty );
				}
			}
		}

		public void Clear(ProjectType type)
		{
			if (LoadedOrCleared != null)
				LoadedOrCleared(this, EventArgs.Empty);
		}
		public void Clear(string sBuildingId, string sFloorId, ProjectType type)
		{
			throw new NotImplementedException();
		}

		/// <summary>
		/// The filename argument is ignored. Subscribers are told that a load happened, but
		/// Filename and Modified keep their previous values.
		/// </summary>
		public void Load( string filename )
		{
			if( LoadedOrCleared != null )
				LoadedOrCleared( this, EventArgs.Empty );
		}

		public void Save( string filename )
		{
		}


		#endregion
	}
}
