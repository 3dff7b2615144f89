/*
 * Defines the toolbar's tool groups. ToolGroup pairs a ToolGroupEnum key with a ToolAttribute that
 * carries caption and tooltip resource keys and a sort key. ToolGroups builds the fixed list of
 * four groups on the first request. Later calls return the same list instance, so changes a caller
 * makes to it are seen by every later caller.
 */
#region Using

using System.Collections.Generic;
using DaliControl.Core.CommandInfrastructure;


using DaliControl.Resources.Controls.PlanningView.Tools;

#endregion

namespace DaliControl.Controls.PlanningView.Tools
{
	internal class ToolGroup
	{
		#region Fields (2) 

      /// <summary>
      /// Stays Unknown only until the constructor assigns the key.
      /// </summary>
      private ToolGroupEnum toolGroup = ToolGroupEnum.Unknown;
      private ToolAttribute toolGroupAttribut = null;

		#endregion Fields 

		#region Constructors (1) 

      public ToolGroup(ToolGroupEnum toolGroupIndex, ToolAttribute toolAttribut)
		{
         this.toolGroup = toolGroupIndex;
         this.toolGroupAttribut = toolAttribut;
      }

		#endregion Constructors 

		#region Properties (2) 

      public ToolGroupEnum ToolGroupKey
		{
         get { return toolGroup; }
         set { toolGroup = value; }
      }

      public ToolAttribute ToolGroupAttribut
		{
         get { return toolGroupAttribut; }
         set { toolGroupAttribut = value; }
      } 

		#endregion Properties 
	}

   internal static class ToolGroups
	{
		#region Fields (1) 

      /// <summary>
      /// Null until the first GetToolGroups call fills it, and never reset afterwards.
      /// </summary>
      private static List<ToolGroup> toolGroups = null; 

		#endregion Fields 

		#region Methods (1) 

      #region Public Methods (1) 

      public static List<ToolGroup> GetToolGroups()
      {
         if (toolGroups == null)
         {
           toolGroups = new List<ToolGroup>();

           // Each attribute names NewToolStrings with a caption key and a tooltip key, passes
           // ToolGroupEnum.StandAlone, and sets BeginGroup to false. The two-digit prefixes of the
           // sort keys run 10, 15, 30 and 50, so ordinal string order follows them.
           toolGroups.Add(new ToolGroup(ToolGroupEnum.RoomTools, new ToolAttribute(null, null, typeof(NewToolStrings), "RoomTools_Caption", typeof(NewToolStrings), "RoomTools_Tooltip", ToolGroupEnum.StandAlone) { SortKey = "10 RoomTools", BeginGroup = false }));
           toolGroups.Add(new ToolGroup(ToolGroupEnum.LightFixtureTools, new ToolAttribute(null, null, typeof(NewToolStrings), "LightFixtureTools_Caption", typeof(NewToolStrings), "LightFixtureTools_Tooltip", ToolGroupEnum.StandAlone) { SortKey = "15 RoomTools", BeginGroup = false }));
           toolGroups.Add(new ToolGroup(ToolGroupEnum.DoorTools, new ToolAttribute(null, null, typeof(NewToolStrings), "DoorWindowTools_Caption", typeof(NewToolStrings), "DoorWindowTools_Tooltip", ToolGroupEnum.StandAlone) { SortKey = "30 DoorTools", BeginGroup = false }));
           toolGroups.Add(new ToolGroup(ToolGroupEnum.BackgroundTools, new ToolAttribute(null, null, typeof(NewToolStrings), "BackgroundTools_Caption", typeof(NewToolStrings), "BackgroundTools_Tooltip", ToolGroupEnum.StandAlone) { SortKey = "50 BackgroundTools", BeginGroup = false }));
          }

         return toolGroups;
      }
      #endregion Public Methods 

		#endregion Methods 
	}
}
