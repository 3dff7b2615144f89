/*
 * Answers option lookups with fixed values rather than stored settings. Only analyseStatusByte is
 * true, defaultLevelPhysMin is 85, and any unknown key gives false or 0.
 */
using System;

namespace Common
{
    public class Options
    {
        public static bool GetOptionBool(String name)
        {
            // Keys are matched with case, so "AnalyseStatusByte" falls to the default and returns
            // false.
            switch (name)
            {
                case "inputDeviceChannelVisible":
                    return false;
                case "analyseStatusByte":
                    return true;
                case "HighByteSensitive16Bit":
                    return false;
                case "startWithOne":
                    return false;
                default:
                    return false;
            }
        }

        public static byte GetOptionByte(String name)
        {
            switch (name)
            {
                case "defaultLevelPhysMin":
                    return 85;
                default:
                    return 0;
            }
        }
    }
}
