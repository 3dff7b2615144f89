/*
 * Maps a raw gear category code to a GearDeviceType, then returns the first entry in the shared
 * description container whose command number matches and whose category is All or the mapped one.
 * It returns null when the container is null or nothing matches.
 */
using System;
using System.Drawing;
using System.Windows.Forms;


namespace DaliCommunication
{
	public partial class DaliItemDescriptionCenter
	{
		public static DaliItemDescriptionItem GetDescription(TypeCmdNr id, byte cmdDeviceType)
		{
			// Codes outside 0 to 9 keep All, so for them only entries marked All can match.
			GearDeviceType deviceType = GearDeviceType.All;
			switch (cmdDeviceType)
			{
				case 0:
					deviceType = GearDeviceType.FluorescentLamp;
					break;
				case 1:
					deviceType = GearDeviceType.EmergencyLightning;
					break;
				case 2:
					deviceType = GearDeviceType.DischargeLamps;
					break;
				case 3:
					deviceType = GearDeviceType.HalogenLamps;
					break;
				case 4:
					deviceType = GearDeviceType.IncandescentLamps;
					break;
				case 5:
					deviceType = GearDeviceType.Converter;
					break;
				case 6:
					deviceType = GearDeviceType.LED;
					break;
				case 7:
					deviceType = GearDeviceType.Switching;
					break;
				case 8:
					deviceType = GearDeviceType.Color;
					break;
				case 9:
					deviceType = GearDeviceType.Sequenzer;
					break;
			}
			if (DaliItemDescriptionCenter.daliItemDescriptionContainer.container != null)
			{
				foreach (DaliItemDescriptionItem item in DaliItemDescriptionCenter.daliItemDescriptionContainer.container)
				{
					// The first match in container order wins, so an All entry placed before a
					// category-specific entry for the same command hides it.
					if (item.id == id && (item.gearDeviceType == GearDeviceType.All || item.gearDeviceType == deviceType))
					{
						return item;
					}
				}
			}
			return null;
		}
	}                                               
}                                             
