/*
 * Maps lookup keys to English and German display texts held in one static list, which is filled on
 * first use by ClassInit. GetString searches the list without regard to case and picks the text
 * for the language in actualLanguage. It falls back to the English text, or to the key itself if
 * the key is not found. Changing actualLanguage affects every later lookup at once, because
 * nothing is cached per caller.
 */
using System;
using System.Collections.Generic;

namespace Common
{
    public class Language
    {
        /// <summary>
        /// Stays null until the first ClassInit, and GetString uses this null check to trigger lazy
        /// filling. Entries keep their insertion order and are searched linearly, so the first
        /// entry with a given key is the one that counts.
        /// </summary>
        public static List<LanguageItem> container = null;

        /// <summary>
        /// Selects which text GetString returns, and starts as German. A value other than eng or de
        /// leaves the text null, so the English text is used.
        /// </summary>
        public static TypeLanguage actualLanguage = TypeLanguage.de;

        /// <summary>
        /// Creates the list only when none exists yet and then appends every entry after whatever
        /// the list already holds.
        /// </summary>
        public static void ClassInit()
        {
            if (container == null)
            {
                container = new List<LanguageItem>();
            }

            // Each item takes the key first, then the English text, then the German text, and
            // GetString reads these back as item.eng and item.de.
            container.Add(new LanguageItem("no", "No", "Nein"));
            container.Add(new LanguageItem("yes", "Yes", "JA"));
            container.Add(new LanguageItem("maybe", "Maybe", "Vielleicht"));

            container.Add(new LanguageItem("ports!", "Ports!", "Ports!"));
            container.Add(new LanguageItem("steps", "Steps", "Schritte"));
            container.Add(new LanguageItem("off", "Off", "Aus"));

            container.Add(new LanguageItem("toString", "Info", "Info"));
            container.Add(new LanguageItem("port", "Port", "Port"));
            container.Add(new LanguageItem("shortAddress", "Address", "Adresse"));

            container.Add(new LanguageItem("level", "Level", "Level"));
            container.Add(new LanguageItem("levelPhysMin", "Level", "Phys. Min Level"));
            container.Add(new LanguageItem("levelMin", "Level", "Min Level"));
            container.Add(new LanguageItem("levelMax", "Level", "Max Level"));
            container.Add(new LanguageItem("levelPowerOn", "Level", "Power On Level"));
            container.Add(new LanguageItem("levelSysFailure", "Level", "System Failure Level"));

            container.Add(new LanguageItem("fadeTime", "Fade Time", "Fade Time"));
            container.Add(new LanguageItem("fadeRate", "Fade Rate", "Fade Rate"));
            container.Add(new LanguageItem("group0_7", "Group 0-7", "Gruppe 0-7"));
            container.Add(new LanguageItem("group8_15", "Group 8-15", "Gruppe 8-15"));
            container.Add(new LanguageItem("group0_7", "Group 0-7", "Gruppe 0-7"));
            container.Add(new LanguageItem("groups", "Groups", "Gruppen"));

            container.Add(new LanguageItem("scene", "Scene", "Szene"));
            container.Add(new LanguageItem("scene_0", "Scene 0", "Szene 0"));
            container.Add(new LanguageItem("scene_1", "Scene 1", "Szene 1"));
            container.Add(new LanguageItem("scene_2", "Scene 2", "Szene 2"));
            container.Add(new LanguageItem("scene_3", "Scene 3", "Szene 3"));
            container.Add(new LanguageItem("scene_4", "Scene 4", "Szene 4"));
            container.Add(new LanguageItem("scene_5", "Scene 5", "Szene 5"));
            container.Add(new LanguageItem("scene_6", "Scene 6", "Szene 6"));
            container.Add(new LanguageItem("scene_7", "Scene 7", "Szene 7"));
            container.Add(new LanguageItem("scene_8", "Scene 8", "Szene 8"));
            container.Add(new LanguageItem("scene_9", "Scene 9", "Szene 9"));
            container.Add(new LanguageItem("scene_10", "Scene 10", "Szene 10"));
            container.Add(new LanguageItem("scene_11", "Scene 11", "Szene 11"));
            container.Add(new LanguageItem("scene_12", "Scene 12", "Szene 12"));
            container.Add(new LanguageItem("scene_13", "Scene 13", "Szene 13"));
            container.Add(new LanguageItem("scene_14", "Scene 14", "Szene 14"));
            container.Add(new LanguageItem("scene_15", "Scene 15", "Szene 15"));

            container.Add(new LanguageItem("status", "Status", "Status"));
            container.Add(new LanguageItem("controlGear", "control Gear", "Gear OK"));
            container.Add(new LanguageItem("lampFailure", "Lamp Failure", "Lampenfehler"));
            container.Add(new LanguageItem("lampPowerOn", "Lamp Power On", "Licht an"));
            container.Add(new LanguageItem("limitError", "Limit Error", "Limit Error"));
            container.Add(new LanguageItem("resetState", "Reset State", "Reset State"));
            container.Add(new LanguageItem("missingShortAddress", "Missing Short Address", "Keine Adresse"));
            container.Add(new LanguageItem("powerFailure", "PowerFailure", "Stromausfall"));

            // These threshold and hold-off entries have the same text in both languages, so
            // switching language leaves them unchanged.
            container.Add(new LanguageItem("upSwitchOnThreshold", "208: Up-On", "208: Up-On"));
            container.Add(new LanguageItem("upSwitchOffThreshold", "208: Up-Off", "208: Up-Off"));
            container.Add(new LanguageItem("downSwitchOnThreshold", "208: Down-On", "208: Down-On"));
            container.Add(new LanguageItem("downSwitchOffThreshold", "208: Down-Off", "208: Down-Off"));
            container.Add(new LanguageItem("errorHoldOffTime", "208: Error Off Time", "208: Error Off Time"));

            container.Add(new LanguageItem("version", "Version", "Version"));
            container.Add(new LanguageItem("deviceType", "Device Type", "Device Typ"));
            container.Add(new LanguageItem("plugPlayType", "Plug&Play", "Plug&Play"));
            container.Add(new LanguageItem("channelSize", "ChannelSize", "Kanäle"));
            container.Add(new LanguageItem("resolution", "Resolution", "Auflösung"));
            container.Add(new LanguageItem("configurationFeature", "Feature", "Feature"));
            container.Add(new LanguageItem("masterConfigurationId", "Master Config Id", "Master Config Id"));
            container.Add(new LanguageItem("masterInputValue", "Master Input Value", "Master Input Value"));
            container.Add(new LanguageItem("masterRealInputValue", "Master Input", "Master Input"));
            container.Add(new LanguageItem("masterDisplayValue", "Master Display Value", "Master Display Value"));
            container.Add(new LanguageItem("gtin", "Gtin", "GTIN"));
            container.Add(new LanguageItem("gtinText", "Device Info", "Geräte Info"));
            container.Add(new LanguageItem("serialNumber", "Serial Number", "Seriennummer"));
            container.Add(new LanguageItem("firmwareVersion", "Firmware Version", "Firmware"));
            container.Add(new LanguageItem("lastEvent", "Event", "Event"));
            container.Add(new LanguageItem("dtr", "DTR", "DTR"));
            container.Add(new LanguageItem("dtr1", "DTR 1", "DTR 1"));
            container.Add(new LanguageItem("dtr2", "DTR 2", "DTR 2"));
            container.Add(new LanguageItem("randomHigh", "Random-High", "Rand-High"));
            container.Add(new LanguageItem("randomMid", "Random-Mid", "Rand-Mid"));
            container.Add(new LanguageItem("randomLow", "Random-Low", "Rand-Low"));
            container.Add(new LanguageItem("inputValue", "Input", "Input"));
            container.Add(new LanguageItem("displayValue", "Display Value", "Display"));
            container.Add(new LanguageItem("configurationId", "Config", "Config"));
            container.Add(new LanguageItem("configurationIdText", "Config-Text", "Config-Text"));
            container.Add(new LanguageItem("eventTime", "Time", "Relative Zeit"));
            container.Add(new LanguageItem("settlingTime", "Delta [ms]", "Delta [ms]"));
            container.Add(new LanguageItem("settlingTimeTe", "Delta [Te]", "Delta [Te]"));
            container.Add(new LanguageItem("priority", "Priority", "Priorität"));
            container.Add(new LanguageItem("addressType", "Addressing", "Adressierung"));
            container.Add(new LanguageItem("type", "Type", "Typ"));
            container.Add(new LanguageItem("data", "Data", "Daten"));

            container.Add(new LanguageItem("id", "CMD", "CMD"));
            container.Add(new LanguageItem("description", "Description", "Beschreibung"));
            container.Add(new LanguageItem("channel", "Channel", "Kanal"));
            container.Add(new LanguageItem("value", "Value", "Wert"));
            // deviceType is already registered above with the German text "Device Typ". Lookups
            // stop at the first match, so GetString returns that earlier entry and never reaches
            // this one.
            container.Add(new LanguageItem("deviceType", "Device Type", "Device Type"));
            container.Add(new LanguageItem("signalMode", "Signal Mode", "Signal Mode"));
            container.Add(new LanguageItem("quiescentMode", "Quiescent Mode", "Quiescent Mode"));
            container.Add(new LanguageItem("sequence", "Sequence", "Sequenz"));
            container.Add(new LanguageItem("light", "Light", "Manuale Licht Kommandos"));
            container.Add(new LanguageItem("signal", "Signal", "Coupler Signal"));
            container.Add(new LanguageItem("command", "Command", "Kommando"));
            container.Add(new LanguageItem("autoLight", "AutoLight", "Auto Licht Kommandos"));
            container.Add(new LanguageItem("realInputValueProzent", "Input Value [%]", "Eingangswert [%]"));
        }

        /// <summary>
        /// Scans for the first item whose key equals name while ignoring case. For example,
        /// GetString("SCENE_3") returns "Szene 3" with actualLanguage de and "Scene 3" with eng. An
        /// unknown key is returned unchanged, so a missing entry shows the raw key in the interface
        /// instead of failing.
        /// </summary>
        public static String GetString(String name)
        {
            String text = null;

            // Fills the list lazily on the first lookup, so callers need not call ClassInit
            // beforehand.
            if (container == null)
            {
                ClassInit();
            }

            foreach (LanguageItem item in container)
            {
                // The third argument makes the comparison ignore case. A null name compares
                // unequal to every stored key, so the null itself is returned at the end.
                if (String.Compare(name, item.name, true) == 0)
                {
                    switch (actualLanguage)
                    {
                        case TypeLanguage.eng:
                            text = item.eng;
                            break;
                        case TypeLanguage.de:
                            text = item.de;
                            break;
                    }
                    // Covers a language value with no case above and an item whose German text is
                    // null; in both cases the English text is used.
                    if (text == null)
                    {
                        text = item.eng;
                    }
                    return text;
                }
            }
            return name;
        }

        /// <summary>
        /// Returns the key unchanged without consulting the list, so callers get the raw name as
        /// help text.
        /// </summary>
        public static String GetShortHelpString(String name)
        {
            return name;
        }
    }
}
