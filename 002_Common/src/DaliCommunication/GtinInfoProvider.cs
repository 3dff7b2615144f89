/*
 * Turns a GTIN, given as text or as a number, into a product name by matching four fixed values.
 * Any other value, including text that does not parse, gives an empty string.
 */
using System;

namespace DaliCommunication
{
    public class GtinInfoProvider
    {
        /// <summary>
        /// Any parse failure, such as null, non-digits or a value beyond ulong, yields an empty
        /// string instead of an exception.
        /// </summary>
        public static string GetGtinText(string gtin)
        {
            try
            {
                ulong value = UInt64.Parse(gtin);
                return GetGtinText(value);
            }
            catch
            {
                return "";
            }
        }

        public static string GetGtinText(ulong gtinValue)
        {
            switch(gtinValue)
            {
                case 4001869428154:
                    return "Siemens Sensor Coupler";

                case 4008321379269:
                    return "Syrovio Sensor Coupler";

                case 4008321957085:
                    return "Dali-E:cue-Gateway";

                case 4008321496461:
                    return "Button Coupler";
            }

            return "";
        }
    }
}
