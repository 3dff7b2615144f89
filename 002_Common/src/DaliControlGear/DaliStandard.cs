/*
 * The DALI 102 command numbers that the gear configuration sends: the commands that follow a
 * short address (DirectCommandLights) and the special command that loads DTR0.
 */
namespace DaliControlGear
{
	public static class DaliStandard
	{
		/// <summary>
		/// Opcodes sent as the second byte after a short address; per DALI 102, the store commands
		/// 42 to 47 take their value from DTR0, so DTR0 is loaded before they are sent.
		/// </summary>
		public static class DirectCommandLights
		{
			public const byte STORE_MAKSIMAL_LEVEL = 42;
			public const byte STORE_MINIMAL_LEVEL = 43;
			public const byte STORE_SYSTEM_FAILURE_LEVEL = 44;
			public const byte STORE_TURN_ON_LEVEL = 45;
			public const byte STORE_TIME_AS_FADE_TIME = 46;
			public const byte STORE_FADE_RATE = 47;
			/// <summary>
			/// Scene n is 64 plus n, so scene 5 gives 69 and the sixteen constants run from 64 to
			/// 79.
			/// </summary>
			public const byte STORE_LEVEL_SCENE_0 = 64;
			public const byte STORE_LEVEL_SCENE_1 = 65;
			public const byte STORE_LEVEL_SCENE_2 = 66;
			public const byte STORE_LEVEL_SCENE_3 = 67;
			public const byte STORE_LEVEL_SCENE_4 = 68;
			public const byte STORE_LEVEL_SCENE_5 = 69;
			public const byte STORE_LEVEL_SCENE_6 = 70;
			public const byte STORE_LEVEL_SCENE_7 = 71;
			public const byte STORE_LEVEL_SCENE_8 = 72;
			public const byte STORE_LEVEL_SCENE_9 = 73;
			public const byte STORE_LEVEL_SCENE_10 = 74;
			public const byte STORE_LEVEL_SCENE_11 = 75;
			public const byte STORE_LEVEL_SCENE_12 = 76;
			public const byte STORE_LEVEL_SCENE_13 = 77;
			public const byte STORE_LEVEL_SCENE_14 = 78;
			public const byte STORE_LEVEL_SCENE_15 = 79;
			/// <summary>
			/// These three are base opcodes in DALI 102: the scene or group number 0 to 15 is
			/// added, so group 3 gives 99 to add and 115 to remove.
			/// </summary>
			public const byte REMOVE_FROM_SCENE = 80;
			public const byte ADD_TO_GROUP = 96;
			public const byte REMOVE_FROM_GROUP = 112;
		}

		public static class SpecialCommand
		{
			/// <summary>
			/// Sent in the address byte, with the value for DTR0 as the data byte.
			/// </summary>
			public const byte DATA_TRANSFER_REGISTER_DTR = 0xA3;
		}
	}
}
