/*
 * Holds the option keys as string constants, grouped by value type. Their texts match the cases
 * that Options.GetOptionBool and GetOptionByte switch on.
 */
using System;

namespace Common
{
    public class OptionID
    {
        // bool-Werte
        public const String InputDeviceChannelVisible = "inputDeviceChannelVisible";
        public const String AnalyseStatusByte = "analyseStatusByte";
        public const String HighByteSensitive16Bit = "HighByteSensitive16Bit";
        public const String StartWithOne = "startWithOne";

        // byte-Werte
        public const String DefaultLevelPhysMin = "defaultLevelPhysMin";
    }
}
