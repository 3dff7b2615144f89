/*
 * Builds and sends a controller configuration from shared static state. Prepare stores the
 * configuration and empties the command list. Check generates the event-control program, Compile
 * turns it into the event list string, and CreateCmdList fills cmdList with port and unit
 * commands, Mark entries between phases, and the event list in 58-character chunks.
 * FinalizeCmdList adds closing commands, and Transfer sends the list item by item, recording each
 * Mark it passes. On a cancel, Transfer turns the last recorded mark into a SAVE, UNSAVE or
 * POTENTIALLY_UNSAVE state. Every step calls the registered Step handlers, which can cancel by
 * returning Cancel or by throwing.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;
using DaliCommunication;
using Professional;

namespace Common.CheckCompileAndLoad
{
	/// <summary>
	///		implements DaliProject concept
	/// </summary>
	public class DaliProject
	{
		#region types

		/// <summary>
		/// Thrown by Compile when the compiler reports failure; Output carries the compiler's
		/// output text as a one-element array.
		/// </summary>
		public class CompileException : Exception
		{
			public CompileException( string message, string[] output )
				: base( message ) 
			{
				this.output = output;
			}

			public string[] Output
			{
				get
				{
					return output;
				}
			}
			#region data ( private )

			private string[] output = null;

			#endregion
		}

		/// <summary>
		/// Carries how far the transfer got before a cancel, derived from the last Mark that
		/// Execute reached.
		/// </summary>
		public class CancelException : Common.CancelException
		{
			public enum StateType
			{
				SAVE,
				UNSAVE,
				POTENTIALLY_UNSAVE
			}

			public CancelException( StateType state )
				: base()
			{
				this.state = state;
			}

			public StateType State
			{
				get
				{
					return state;
				}
			}
			#region data ( private )

			private StateType state;

			#endregion
		}


		/// <summary>
		/// Kinds of callback passed to the Step handlers; the data argument depends on the kind,
		/// for example the command count for InitProgress and an item index for UpdateProgress.
		/// </summary>
		public enum DelegateType
		{
			CheckForCancel = 0,
			CompileDiagnostic,
			EventInfoStart,
			EventInfoSuccess,
			EventInfoCancel,
			EventInfoError,
			InitProgress,
			UpdateProgress,
			StopProgress,
			NUMBER_OF_DELEGATES
		}


		/// <summary>
		/// Phases of the command list in the order CreateCmdList and Stop append them; Transfer's
		/// cancel handling depends on this order.
		/// </summary>
		public enum MarkType
		{
			INVALID = -1,
			CONTROLLER_DISABLED,
			PORT_STOP_SILENT_MODE,
			PORT_FADE_RATE_SET,
			PORT_FADE_TIME_SET,
			PORT_SCENES_CLEARED,
			CONTROLLER_GROUPS_SET,
			CONTROLLER_SCENES_SET,
			CONTROLLER_UNITS_SET,
			CONTROLLER_PLUGNPLAY_MODE_SET,
			CONTROLLER_RESET,
			CONTROLLER_EVENTLIST_SET,
			CONTROLLER_STARTED,
		}

		/// <summary>
		/// Placeholder item in a command list; Execute sends nothing for it and only copies Which
		/// into the static state.
		/// </summary>
		public class Mark
		{
			public Mark( MarkType which )
			{
				this.which = which;
			}

			public MarkType Which
			{
				get
				{
					return which;
				}
			}

			#region data ( private )

			private MarkType which = MarkType.INVALID;
			#endregion
		}

		#region Step

		/// <summary>
		/// defines a delegate for check step for cancel button
		/// </summary>
		/// <param name="type">type of the step</param>
		/// <param name="data">data of the step</param>
		/// <returns>if transfer should be continue</returns>
		public delegate ResultType Step( DelegateType type, object data );

		#endregion// Step

		#endregion

		#region Properties ( public )

		/// <summary>
		/// Returns the live static list itself, so changes by callers affect what Transfer sends.
		/// </summary>
		public static List<object> Commands
		{
			get
			{
				return cmdList;
			}
		}

		public static List<object> CancelCommands
		{
			get
			{
				return cmdOnCancelList;
			}
		}

		public static string Events
		{
			get
			{
				return eventLst;
			}
		}


		#endregion

		#region Events ( public )

		/// <summary>
		/// Synchronized static accessors lock on the type, so adding and removing handlers from
		/// several threads do not interleave.
		/// </summary>
		public static event Step CheckDelegation
		{
			[MethodImpl( MethodImplOptions.Synchronized )]
			add
			{
				checkDelegation += value;
			}
			[MethodImpl( MethodImplOptions.Synchronized )]
			remove
			{
				checkDelegation -= value;
			}
		}

		#endregion

		#region Event Helper ( private )

		/// <summary>
		/// Turns a handler result into control flow: with no handler the step continues, and a
		/// Cancel result or any exception from a handler becomes Common.CancelException.
		/// </summary>
		private static void CallCheckDelegationChecked( DelegateType type, object data )
		{
			ResultType result = ResultType.Continue;

			if( null != checkDelegation )
			{
				try
				{
					// With several handlers attached, the multicast call returns only the last
					// handler's result.
					result = checkDelegation( type, data );
				}
				catch( Exception )
				{
					// an exception is like cancel
					result = ResultType.Cancel;
				}
			}

			if( ResultType.Cancel == result )
			{
				throw new Common.CancelException();
			}
		}

		#endregion

		#region OWN

		/// <summary>
		/// Must run before Check and CreateCmdList, which do nothing while cfg is null; it does not
		/// reset state or the event list.
		/// </summary>
		public static bool Prepare( DaliUnit_Base daliUnit, Configuration parCfg )
		{
			cmdList.Clear();
			daliUnit.daliUnitProperties.SpyOff();

			cfg = parCfg;

			return true;
		}


		/// <summary>
		/// Returns an empty generator without generating anything when Prepare has not stored a
		/// configuration; errors from generation are added to generateErrorList.
		/// </summary>
		public static configGenerator Check( DaliUnit_Base daliUnit, Bralatix.OelData parOelData,
			List<SyrovioProjectError> generateErrorList )
		{
			configGenerator cfgGenerator = new configGenerator();
			
			try
			{
				if( null != cfg )
				{
					CallCheckDelegationChecked( DelegateType.CheckForCancel, null );
					CallCheckDelegationChecked( DelegateType.CheckForCancel, null );
					cfgGenerator.Generate( generateErrorList, cfg, daliUnit, parOelData );
					CallCheckDelegationChecked( DelegateType.CheckForCancel, null );
					
				}
			}
			catch( Common.CancelException ce )
			{
				throw ce;
			}

			return cfgGenerator;
		}


		/// <summary>
		/// Returns true on success and otherwise throws CompileException, so a false return never
		/// reaches the caller; on success eventLst holds the compiled list plus addData, with CRLF
		/// pairs removed.
		/// </summary>
		public static bool Compile( configGenerator cfgGenerator, DaliUnit_Base daliUnit, ref Bralatix.OelData oelData, out Bralatix.AnaylzeResult analyzeResult )
		{
			bool result = true;
			analyzeResult = new Bralatix.AnaylzeResult();

			try
			{
				char[] seperators = { '\n' };
				Bralatix.Compiler compiler = new Bralatix.Compiler();

				eventLst = "";
				string output = "";
				string dump = "";

				// The compiler gets lines split on '\n' only, so lines may keep a trailing '\r'.
				string[] lines = cfgGenerator.oelPrg.Split( seperators );

				string[] Diag = { "===============================",
									cfgGenerator.oelPrg, 
									"-------------------------------",
									cfgGenerator.addData,
									"===============================",
								 };
				// The first diagnostic holds the generated program and addData between separator
				// lines, sent before compiling.
				CallCheckDelegationChecked( DelegateType.CompileDiagnostic, Diag );

				// Compiler limits come from the connected unit, so the same program can compile
				// for one controller and fail for another.
				compiler.Mode = Bralatix.OEL_Mode.None;
				compiler.MaxVolatileVariableCount = daliUnit.VolatileVariableCount;
				compiler.MaxPersitentVariableCount = daliUnit.PersitentVariableCount;
				compiler.MaxEventListCount = daliUnit.EventListCount;
				compiler.MaxStepCount = daliUnit.StepCount;

				result = compiler.Compile( lines, ref analyzeResult, ref oelData, ref eventLst, ref output, ref dump,
					null );

				// The stored sources are split on Environment.NewLine instead, which keeps them
				// free of '\r' characters.
				string[] sep = { Environment.NewLine };
				string[] oelInput = cfgGenerator.oelPrg.Split( sep, StringSplitOptions.None );
				oelData.SetOelSourcen( oelInput );

				// Sources are stored and converted to binary even when compilation failed; the
				// failure is thrown only after the cancel check.
				oelData.ToBinary();

				CallCheckDelegationChecked( DelegateType.CheckForCancel, null );

				if( result )
				{
					// addData is appended only after compilation, so the compiler never sees it.
					eventLst += cfgGenerator.addData;

					string[] Diag2 = { "== eventLst ===================",
									eventLst, 
									"== output =====================",
									output,
									"== dump =======================",
									dump,
									"===============================",
								 };

					CallCheckDelegationChecked( DelegateType.CompileDiagnostic, Diag2 );

					// Removing CRLF pairs keeps line breaks out of the "X W" text commands that
					// Stop builds from this string.
					eventLst = eventLst.Replace( "\r\n", "" );
				}
				else
				{
					throw new CompileException( Resource.GetString( "CompileError" ), new string[] { output } );
				}
			}
			catch( Common.CancelException ce )
			{
				throw ce;
			}

			return result;
		}


		public static void ClearEventList()
		{
			eventLst = "";
		}


		/// <summary>
		/// Appends the full configuration sequence to cmdList: disable, per-port phases, groups,
		/// scenes and units, each followed by its Mark. When cfg is null only Stop's part is
		/// appended. Returns the number of event list characters queued, terminator included.
		/// </summary>
		public static int CreateCmdList( DaliUnit_Base daliUnit )
		{
			try
			{
				if( null != cfg )
				{
					CallCheckDelegationChecked( DelegateType.CheckForCancel, null );

					cmdList.Add( new ProfessionalCommand( "E Disable", true ) );
					cmdList.Add( new Mark( MarkType.CONTROLLER_DISABLED ) );

					// Each per-port phase loops over every port before the next phase starts, so
					// the controller gets one kind of setting for all ports at a time.
					for( byte port = 0; port < daliUnit.daliPortContainer.Count; port++ )
					{
						StopSilentMode( port );
						CallCheckDelegationChecked( DelegateType.CheckForCancel, null );
					}
					cmdList.Add( new Mark( MarkType.PORT_STOP_SILENT_MODE ) );
					for( byte port = 0; port < daliUnit.daliPortContainer.Count; port++ )
					{
						SetFadeRate( port );
						CallCheckDelegationChecked( DelegateType.CheckForCancel, null );
					}
					cmdList.Add( new Mark( MarkType.PORT_FADE_RATE_SET ) );
					for( byte port = 0; port < daliUnit.daliPortContainer.Count; port++ )
					{
						SetFadeTime( port );
						CallCheckDelegationChecked( DelegateType.CheckForCancel, null );
					}
					cmdList.Add( new Mark( MarkType.PORT_FADE_TIME_SET ) );
					for( byte port = 0; port < daliUnit.daliPortContainer.Count; port++ )
					{
						ClearScenes( port );
						CallCheckDelegationChecked( DelegateType.CheckForCancel, null );
					}
					cmdList.Add( new Mark( MarkType.PORT_SCENES_CLEARED ) );
					SetGroups( cfg.DaliRes, daliUnit );
					CallCheckDelegationChecked( DelegateType.CheckForCancel, null );
					cmdList.Add( new Mark( MarkType.CONTROLLER_GROUPS_SET ) );
					SetScenes( cfg, daliUnit );
					CallCheckDelegationChecked( DelegateType.CheckForCancel, null );
					cmdList.Add( new Mark( MarkType.CONTROLLER_SCENES_SET ) );
					SetUnits( cfg.UnitList, daliUnit);
					CallCheckDelegationChecked( DelegateType.CheckForCancel, null );
					cmdList.Add( new Mark( MarkType.CONTROLLER_UNITS_SET ) );
				}
			}
			catch( Common.CancelException ce )
			{
				throw ce;
			}

			// Stop runs even when cfg is null, adding the plug-and-play, reset, event list and
			// start commands.
			return Stop( daliUnit );
		}

		/// <summary>
		/// Rebuilds the cancel list and appends spy-on and enable after whatever cmdList already
		/// holds; it does not clear cmdList.
		/// </summary>
		public static void FinalizeCmdList()
		{
			try
			{
				cmdOnCancelList.Clear();
				cmdOnCancelList.Add( "" + (char)0xff );
				cmdOnCancelList.Add( new ProfessionalCommand( "X Run", true ) );
				cmdOnCancelList.Add( new ProfessionalCommand( "E Start 0" ) );
				cmdList.Add( TypeDaliEventType.SpyOn );
				cmdList.Add( new ProfessionalCommand( "E Enable", true ) );

				CallCheckDelegationChecked( DelegateType.CheckForCancel, null );
			}
			catch( Common.CancelException ce )
			{
				throw ce;
			}
		}


		/// <summary>
		/// Sends cmdList and, on a cancel, maps the last reached Mark to a CancelException state;
		/// the finally block runs after the original cancel and also after that mapped exception is
		/// thrown.
		/// </summary>
		public static void Transfer( DaliUnit_Base daliUnit )
		{
			state = MarkType.INVALID;
			try
			{
				Transfer( cmdList, daliUnit );
			}
			catch( Common.CancelException )
			{
				// Marks up to plug-and-play give POTENTIALLY_UNSAVE, the reset and event-list
				// marks give UNSAVE, and CONTROLLER_STARTED gives SAVE.
				switch( state )
				{
					case MarkType.INVALID:
					case MarkType.CONTROLLER_DISABLED:
  					case MarkType.PORT_STOP_SILENT_MODE:
					case MarkType.PORT_FADE_RATE_SET:
					case MarkType.PORT_FADE_TIME_SET:
					case MarkType.PORT_SCENES_CLEARED:
					case MarkType.CONTROLLER_GROUPS_SET:
					case MarkType.CONTROLLER_SCENES_SET:
					case MarkType.CONTROLLER_UNITS_SET:
					case MarkType.CONTROLLER_PLUGNPLAY_MODE_SET:
						throw new CancelException( CancelException.StateType.POTENTIALLY_UNSAVE );
					case MarkType.CONTROLLER_RESET:
					case MarkType.CONTROLLER_EVENTLIST_SET:
						throw new CancelException( CancelException.StateType.UNSAVE );
					case MarkType.CONTROLLER_STARTED:
						throw new CancelException( CancelException.StateType.SAVE );
					default:
						break;
				}
			}
			finally
			{
				if( null != cfg )
				{
					cfg.ProfessionalEnable( daliUnit );
				}
				// After a cancel or a finish at the reset or event-list mark, the event string is
				// cleared, closing commands are appended, and the cancel command list is sent.
				switch( state )
				{
					case MarkType.CONTROLLER_RESET:
					case MarkType.CONTROLLER_EVENTLIST_SET:
						ClearEventList();
						FinalizeCmdList();
						Transfer( cmdOnCancelList, daliUnit );
						break;
					default:
						break;
				}
			}
		}


		/// <summary>
		/// Non-cancel exceptions are reported as EventInfoError and not rethrown, so a failed
		/// command ends the transfer without an exception; StopProgress is always reported.
		/// </summary>
		public static void Transfer( List<object> commands, DaliUnit_Base daliUnit )
		{
			try
			{
				CallCheckDelegationChecked( DelegateType.EventInfoStart, null );
				CallCheckDelegationChecked( DelegateType.InitProgress, commands.Count );

				// Each item is checked for cancel before it is sent, so a cancel leaves state at
				// the last Mark actually executed.
				foreach( object cmd in commands )
				{
					CallCheckDelegationChecked( DelegateType.CheckForCancel, null );
					Execute( cmd, daliUnit );
					// Progress is the position of the item in the list; for a list of 10 items the
					// handler sees 0 through 9 after InitProgress with 10.
					CallCheckDelegationChecked( DelegateType.UpdateProgress, commands.IndexOf( cmd ) );
				}
				CallCheckDelegationChecked( DelegateType.EventInfoSuccess, null );
			}
			catch( Common.CancelException ce )
			{
				throw ce;
			}
			catch( Exception ex )
			{
				CallCheckDelegationChecked( DelegateType.EventInfoError, errorOut.ToString( ex ) );
			}
			finally
			{
				CallCheckDelegationChecked( DelegateType.StopProgress, null );
			}
		}

		/// <summary>
		/// Queues two commands for the port: 0xA3 carrying the configured fade rate, sent once,
		/// then the fixed 0xFF/0x2F command sent twice.
		/// </summary>
		private static void SetFadeRate( byte port )
		{
			if( null != cfg )
			{
				daliCmdEntry cmdDtr		= new daliCmdEntry();
				cmdDtr.highByte			= 0xA3;
				cmdDtr.lowByte			= (byte)cfg.UnitList.FadeRate;
				cmdDtr.port				= port;
				cmdDtr.twice			= false;
				cmdList.Add( cmdDtr );

				daliCmdEntry cmdFade	= new daliCmdEntry();
				cmdFade.highByte		= 0xFF;
				cmdFade.lowByte			= 0x2F;
				cmdFade.port			= port;
				cmdFade.twice			= true;
				cmdList.Add( cmdFade );
			}
		}

		/// <summary>
		/// Same pattern as SetFadeRate, with FadeInTime as the value and 0x2E as the second
		/// command.
		/// </summary>
		private static void SetFadeTime( byte port )
		{
			if( null != cfg )
			{
				daliCmdEntry cmdDtr		= new daliCmdEntry();
				cmdDtr.highByte			= 0xA3;
				cmdDtr.lowByte			= (byte)cfg.UnitList.FadeInTime;
				cmdDtr.port				= port;
				cmdDtr.twice			= false;
				cmdList.Add( cmdDtr );

				daliCmdEntry cmdFade	= new daliCmdEntry();
				cmdFade.highByte		= 0xFF;
				cmdFade.lowByte			= 0x2E;
				cmdFade.port			= port;
				cmdFade.twice			= true;
				cmdList.Add( cmdFade );
			}
		}

		/// <summary>
		/// Queues 32 commands per port, both sent twice: for scene i, low byte 0x70 + i and then
		/// 0x50 + i, so scene 3 gives 0x73 and 0x53.
		/// </summary>
		private static void ClearScenes( byte port )
		{
			daliCmdEntry entry;

			for( int i = 0; i < 16; i++ )
			{
				entry					= new daliCmdEntry();
				entry.highByte			= 0xFF;
				entry.lowByte			= (byte)(0x70 + i);
				entry.port				= port;
				entry.twice				= true;
				cmdList.Add( entry );

				entry					= new daliCmdEntry();
				entry.highByte			= 0xFF;
				entry.lowByte			= (byte)(0x50 + i);
				entry.port				= port;
				entry.twice				= true;
				cmdList.Add( entry );
			}
		}

		/// <summary>
		/// Only groups with a valid group number on a port are sent, and only for enabled units on
		/// that port's ballast list.
		/// </summary>
		private static void SetGroups( DaliResource resource, DaliUnit_Base daliUnit )
		{
			if( null != cfg )
			{
				foreach( usedballasts groupEntry in resource.lstUsedBallasts )
				{
					if( null != groupEntry.DaliGroup )
					{
						for( int i = 0; i < daliUnit.daliPortContainer.Count; i++ )
						{
							if( Const.ValueInvalid != groupEntry.DaliGroup.UsedBallastsInfoList[i].daliGroupNumber )
							{
								foreach( unit u in groupEntry.Ubp[i].UsedBallastsList )
								{
									if( unit.unitState.Enabled == u.GetState( daliUnit ) )
									{
										daliCmdEntry entry	= new daliCmdEntry();
										// Unit address shifted left with bit 0 set: address 5
										// gives (10 & 0x7E) | 1 = 0x0B; addresses above 63 are
										// masked to 6 bits.
										entry.highByte		= (byte)((u.Address << 1 ) & 0x7E );
										entry.highByte		|= 0x01;
										// Group 3 gives low byte 0x63.
										entry.lowByte		= (byte)(0x60 + groupEntry.DaliGroup.UsedBallastsInfoList[i].daliGroupNumber);
										entry.port			= (byte)i;
										entry.twice			= true;
										cmdList.Add( entry );
									}
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// For each scene with a valid number, queues a level value then an addressed store for
		/// every enabled ballast named in the room's levels whose bit is set in that scene's mask
		/// for the ballast's port.
		/// </summary>
		private static void SetScenes( Configuration parConfig, DaliUnit_Base daliUnit )
		{
			ulong bit	= 0;

			if( null != cfg )
			{
				foreach( usedScene scene in parConfig.DaliRes.SceneManager.usedBallastsSceneList )
				{
					if( Const.ValueInvalid != scene.daliSceneNumber )
					{
						foreach( usedSceneSingle usedScene in scene.SceneList )
						{
							sceneInRoom room = parConfig.SceneGetById( usedScene.UsedBySceneId );
							if( null != room )
							{
								foreach( KeyValuePair<string, double> level in room.levels )
								{
									unit ballast = parConfig.UnitGet( level.Key );
									if( null != ballast && unit.unitState.Enabled == ballast.GetState( daliUnit ) )
									{
										// Address 5 gives bit 0x20; the ballast is used only if
										// the same bit is set in the mask for its port.
										bit = 1ul << ballast.Address;
										if( bit == ( bit & usedScene.UsedBallastsMaskList[ballast.Port] ) )	//if ballast is in the daliline list
										{
											daliCmdEntry entry	= new daliCmdEntry();
											entry.highByte		= (byte)0xA3;
											// The stored level comes from converting the room's
											// percentage for this ballast.
											entry.lowByte		= (byte)Professional.Global.data.Percent2Value( level.Value, ballast );
											entry.port			= (byte)ballast.Port;
											entry.twice			= false;
											cmdList.Add( entry );

											entry				= new daliCmdEntry();
											entry.highByte		= (byte)((ballast.Address << 1 ) & 0x7E );
											entry.highByte		|= 0x01;
											// Scene number 2 gives low byte 0x42.
											entry.lowByte		= (byte)(0x40 + scene.daliSceneNumber);
											entry.port			= (byte)ballast.Port;
											entry.twice			= true;
											cmdList.Add( entry );
										}
									}
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Returns the 16-bit value SetCoupler writes for a unit type, or -1 for types not listed,
		/// in which case no configuration commands are queued.
		/// </summary>
		private static int ConfigId( unit parUnit )
		{
			int configId = -1;

			switch( parUnit.type )
			{
				case DataType.Encoder:
					configId = 0x49;	// all time
					break;

				case DataType.Buzzer:
					configId = 0x00;
					break;

				case DataType.BrightnessSensor:
					configId = 0x00;	// all time
					break;

				case DataType.PushButton:
					if( 0 == parUnit.validEventsMask )
					{
						configId = 0x49;
					}
					else
					{
						// Only feature bits also set in the valid-events mask are kept, and bit 7
						// is then cleared: featureId 0xC3 with mask 0xFF gives 0x43.
						configId = parUnit.featureId & parUnit.validEventsMask;
						configId &= ~0x80;
					}
					break;

				case DataType.Switch:
					configId = 0x80;
					break;

				case DataType.PirSensor:
					// The lock time is passed on unchanged and may use both bytes.
					configId = parUnit.lockTime;
					break;
			}

			return configId;
		}

		/// <summary>
		/// Queues a 24-bit addressed command selecting 0x28 or 0x27, then, when ConfigId is not -1,
		/// the low byte, the high byte and a closing addressed 0xC5 command.
		/// </summary>
		private static void SetCoupler( unit u )
		{
			int configId = -1;
			byte mem		= (byte)0x27;

			bool test		= true;
 			test			= u.type == DataType.BrightnessSensor;
			test			|= u.UsedOelEventLists.Count == 0;
			// 0x28 is chosen for brightness sensors and for units with no event lists assigned;
			// every other coupler gets 0x27.
			if( test )
			{
				mem		= (byte)0x28;
			}
			else
			{
				mem		= (byte)0x27;
			}
			
			daliCmdEntry cmd	= new daliCmdEntry();
			cmd.highByte		= (byte)((u.Address << 1 ) & 0x7E );
			cmd.highByte		|= 0x01;
			cmd.thirdByte		= mem;
			cmd.lowByte			= 0xC0;
			cmd.port			= (byte)u.Port;
			cmd.twice			= true;
			cmd.bitSize			= 24;
			cmdList.Add( cmd );

			configId = ConfigId( u );
			if( -1 != configId )
			{
				cmd				= new daliCmdEntry();
				cmd.highByte	= 0xA3;
				cmd.lowByte		= 0xFF;
				// The value is split over two commands: configId 0x0123 sends 0x23 here and 0x01
				// with 0xC3 next.
				cmd.thirdByte	= (byte)(configId & 0xFF);
				cmd.port		= (byte)u.Port;
				cmd.twice		= false;
				cmd.bitSize		= 24;
				cmdList.Add( cmd );

				cmd				= new daliCmdEntry();
				cmd.highByte	= 0xC3;
				cmd.lowByte		= 0xFF;
				cmd.thirdByte	= (byte)((configId & 0xFF00) >> 8);
				cmd.port		= (byte)u.Port;
				cmd.twice		= false;
				cmd.bitSize		= 24;
				cmdList.Add( cmd );

				cmd				= new daliCmdEntry();
				cmd.highByte	= (byte)((u.Address << 1 ) & 0x7E );
				cmd.highByte	|= 0x01;
				cmd.lowByte		= (byte)0xC5;
				cmd.thirdByte	= 0x00;
				cmd.port		= (byte)u.Port;
				cmd.twice		= true;
				cmd.bitSize		= 24;
				cmdList.Add( cmd );
			}
		}

		/// <summary>
		/// Queues four pairs for one ballast: 0xA3 carrying a level, then an addressed command sent
		/// twice, 0x2A after maxLevel, 0x2B after minLevel, 0x2C after systemFailureLevel and 0x2D
		/// after powerOnLevel.
		/// </summary>
		private static void SetBallast( unit u )
		{
			daliCmdEntry cmd		= new daliCmdEntry();
			cmd.highByte			= 0xA3;
			cmd.lowByte				= (byte)u.maxLevel;
			cmd.port				= (byte)u.Port;
			cmd.twice				= false;
			cmdList.Add( cmd );
		
			cmd						= new daliCmdEntry();
			cmd.highByte			= (byte)((u.Address << 1 ) & 0x7E );
			cmd.highByte			|= 0x01;
			cmd.lowByte				= 0x2A;
			cmd.port				= (byte)u.Port;
			cmd.twice				= true;
			cmdList.Add( cmd );

			cmd						= new daliCmdEntry();
			cmd.highByte			= 0xA3;
			cmd.lowByte				= (byte)u.minLevel;
			cmd.port				= (byte)u.Port;
			cmd.twice				= false;
			cmdList.Add( cmd );
		
			cmd						= new daliCmdEntry();
			cmd.highByte			= (byte)((u.Address << 1 ) & 0x7E );
			cmd.highByte			|= 0x01;
			cmd.lowByte				= 0x2B;
			cmd.port				= (byte)u.Port;
			cmd.twice				= true;
			cmdList.Add( cmd );

			cmd						= new daliCmdEntry();
			cmd.highByte			= 0xA3;
			cmd.lowByte				= (byte)u.systemFailureLevel;
			cmd.port				= (byte)u.Port;
			cmd.twice				= false;
			cmdList.Add( cmd );

			cmd						= new daliCmdEntry();
			cmd.highByte			= (byte)((u.Address << 1 ) & 0x7E );
			cmd.highByte			|= 0x01;
			cmd.lowByte				= 0x2C;
			cmd.port				= (byte)u.Port;
			cmd.twice				= true;
			cmdList.Add( cmd );

			cmd						= new daliCmdEntry();
			cmd.highByte			= 0xA3;
			cmd.lowByte				= (byte)u.powerOnLevel;
			cmd.port				= (byte)u.Port;
			cmd.twice				= false;
			cmdList.Add( cmd );

			cmd						= new daliCmdEntry();
			cmd.highByte			= (byte)((u.Address << 1 ) & 0x7E );
			cmd.highByte			|= 0x01;
			cmd.lowByte				= 0x2D;
			cmd.port				= (byte)u.Port;
			cmd.twice				= true;
			cmdList.Add( cmd );
		}

		/// <summary>
		/// Disabled units and units that are neither coupler nor ballast get no commands.
		/// </summary>
		private static void SetUnits( UnitContainer unitList, DaliUnit_Base daliUnit )
		{
			foreach( unit u in unitList.Units )
			{
				if( unit.unitState.Enabled == u.GetState( daliUnit ) )
				{
					if( unit.isCoupler( u.type ) )
					{
						SetCoupler( u );
					}
					else if( unit.isBallast( u.type ) )
					{
						SetBallast( u );
					}
				}
			}
		}

		/// <summary>
		/// One 24-bit command per port with fixed bytes, sent twice.
		/// </summary>
		private static void StopSilentMode( byte port )
		{
			daliCmdEntry cmd	= new daliCmdEntry();
			cmd.highByte		= 0xFF;
			cmd.thirdByte		= 0x2A;
			cmd.lowByte			= 0xC0;
			cmd.port			= port;
			cmd.twice			= true;
			cmd.bitSize			= 24;
			cmdList.Add( cmd );
		}

	
		/// <summary>
		/// Appends the closing phases and moves eventLst into text commands, leaving eventLst empty
		/// afterwards.
		/// </summary>
		private static int Stop( DaliUnit_Base daliUnit )
		{
			SetPlugAndPlayMode( daliUnit );
			CallCheckDelegationChecked( DelegateType.CheckForCancel, null );
			cmdList.Add( new Mark( MarkType.CONTROLLER_PLUGNPLAY_MODE_SET ) );

			cmdList.Add( new ProfessionalCommand( "X Reset" , true) );
			cmdList.Add( new Mark( MarkType.CONTROLLER_RESET ) );

			int eventListLen = 0;
			
			// The 0xff character ends the list, so even an empty event list gives one "X W"
			// command and a return value of 1.
			eventLst += (char)0xff;
			while( eventLst.Length > 0 )
			{
				// A list of 120 characters plus the terminator is split into 58, 58 and 5
				// characters, and 121 is returned.
				string strLine = eventLst.Substring( 0, Math.Min( 58, eventLst.Length ) );
				eventLst = eventLst.Remove( 0, strLine.Length );
				cmdList.Add( new ProfessionalCommand( "X W " + strLine, true ) );
				eventListLen			+= strLine.Length;
			}

			cmdList.Add( new Mark( MarkType.CONTROLLER_EVENTLIST_SET ) );

			cmdList.Add( new ProfessionalCommand( "X Run", true ) );
			cmdList.Add( new ProfessionalCommand( "E Start 0" ) );
			cmdList.Add( new Mark( MarkType.CONTROLLER_STARTED ) );

			return eventListLen;
		}

		/// <summary>
		/// Applies only when no configuration is stored or it has no AM entries or no units; it then clears
		/// eventLst, so Stop writes only the terminator.
		/// </summary>
		private static void SetPlugAndPlayMode( DaliUnit_Base daliUnit )
		{
			if( null == cfg ||
				0 == cfg.AmList.Count ||
				0 == cfg.unitList.Units.Count )
			{
				eventLst = "";

				// Three commands per port, the last built with SendMode.Send2Address.
				for( int port = 0; port < daliUnit.daliPortContainer.Count; port++ )
				{
					cmdList.Add( new daliCmdEntry( 0xA3, 0xFF, 0, SendMode.None, (byte)port ) );
					cmdList.Add( new daliCmdEntry( 0xC3, 0xFF, 0, SendMode.None, (byte)port ) );
					cmdList.Add( new daliCmdEntry( 0xFE, 0xC5, 0, SendMode.Send2Address, (byte)port, true ) );
				}
			}
				
		}
		#endregion

		#region Execute ( private )

		/// <summary>
		/// Does nothing when the unit has no properties object; other event values are ignored.
		/// </summary>
		private static void Execute( TypeDaliEventType daliEvent, DaliUnit_Base daliUnit )
		{
			if( null != daliUnit.daliUnitProperties )
			{
				switch( daliEvent )
				{
					case TypeDaliEventType.SpyOnlySignal:
						daliUnit.daliUnitProperties.SpyOnlySignal();
						break;

					case TypeDaliEventType.SpyOn:
						daliUnit.daliUnitProperties.SpyOn();
						break;

					case TypeDaliEventType.SpyOff:
						daliUnit.daliUnitProperties.SpyOff();
						break;
				}
			}
		}
		
		/// <summary>
		/// Dispatches on the exact runtime type, so derived types and unknown types are skipped
		/// silently; an int is a pause in milliseconds and a Mark only updates state.
		/// </summary>
		private static void Execute( object cmd, DaliUnit_Base daliUnit )
		{
			if( cmd.GetType() == typeof( daliCmdEntry ) )
			{
				(cmd as daliCmdEntry).Send( daliUnit );
			}
			else if( cmd.GetType() == typeof( TypeDaliEventType ) )
			{
				TypeDaliEventType daliCmd = (TypeDaliEventType)cmd;
				Execute( daliCmd, daliUnit );
			}
			else if( cmd.GetType() == typeof( ProfessionalCommand ) )
			{
				var temp = cmd as ProfessionalCommand;
				if( null != temp && 0 < temp.cmd.Length )
				{
					daliUnit.adapter.SendTextMessage( temp.cmd );
				}
			}
			else if( cmd.GetType() == typeof( int ) )
			{
				System.Threading.Thread.Sleep( (int)cmd );
			}
			else if( cmd.GetType() == typeof( Mark ) )
			{
				// This is the only place state changes, which is why Transfer can tell how far it
				// got.
				state = ( cmd as Mark ).Which;
			}
		}

		#endregion

		#region data ( private )
		///<summary>This variable stores the list of commands to transfer to the controller</summary>
		private static List<object> cmdList = new List<object>();
		///<summary>This variable stores the list of commands to transfer to the controller on cancel</summary>
		private static List<object> cmdOnCancelList = new List<object>();
		///<summary>This variable stores the event control list</summary>
		private static string eventLst = "";
		///<summary>stores static configuration</summary>
		private static Configuration cfg = null;
		///<summary>stores state (is mainly used on cancel)</summary>
		private static MarkType state = MarkType.INVALID;

		// holds a list of delegates
		private static Step checkDelegation;

		#endregion
	}
}
