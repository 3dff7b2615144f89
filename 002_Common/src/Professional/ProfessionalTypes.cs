/*
 * The kinds and codes the project model of the DALI Professional uses: the kind of a unit or an
 * entry (DataType), the events of couplers (CouplerEvent), how a DALI command is addressed and how a
 * reply is stored (SendMode), the display flags of rooms and units (Modes), and the DALI light
 * commands and toggle kinds of the generator. DataType and CouplerEvent are written into the XML
 * by name.
 */
using System;

namespace Professional
{
	public enum DataType
	{
		None,
		Ballast,
		Ballasts,
		Couplers,
		Others,
		Controller,
		Relay,
		Room,
		Group,
		Scene,
		Action,
		ActionMapping,
		Copy,
		PushButton,
		Switch,
		BrightnessSensor,
		PirSensor,
		Buzzer,
		Encoder,
		JogDial,
		MultiSelect,
		Slider,
		EBusDaliGateway,
		Unknown
	}

	public enum CouplerEvent
	{
		None,
		No,
		On,
		Off,
		Value,
		LightLevel,
		ShortPress,
		ShortPressDown,
		ShortPressUp,
		LongPress,
		LongPressEnd,
		DoublePress,
		LeftLongPress,
		RightLongPress,
		Movement,
		LampFailureAnyDetected,
		LampFailureLast_Disappeared,
		LampFailurePortA_Detected,
		LampFailurePortA_Disappeared,
		LampFailurePortB_Detected,
		LampFailurePortB_Disappeared,
		LampFailurePortC_Detected,
		LampFailurePortC_Disappeared,
		LampFailurePortD_Detected,
		LampFailurePortD_Disappeared
	}

	/// <summary>
	/// Send2Address/Send2Group put the short or group address in front of the command,
	/// DirectArcPowerCmd sends the value as arc power, Syrovio/SyrovioCmd send a 24-bit frame; the
	/// Value* bits tell how a reply is stored (added to the value, followed by a "-" separator,
	/// shifted into the high byte).
	/// </summary>
	[Flags]
	public enum SendMode
	{
		None = 0,
		Send2Address = 1,
		Send2Group = 2,
		DirectArcPowerCmd = 4,
		Syrovio = 8,
		SyrovioCmd = 16,
		ValueAdd = 32,
		ValueAddSep = 64,
		ValueShift8 = 128
	}

	[Flags]
	public enum Modes
	{
		None = 0,
		DisplayOpen = 1,
		AllBallasts = 2
	}

	/// <summary>
	/// DALI light commands (opcodes 1 to 6).
	/// </summary>
	public enum dActionCode : byte
	{
		upStep = 1,
		downStep = 2,
		stepUp = 3,
		stepDown = 4,
		recallMaxLevel = 5,
		recallMinLevel = 6
	}

	public enum toggleType
	{
		CheckLightOnOff,
		ButtonLightLevel
	}
}
