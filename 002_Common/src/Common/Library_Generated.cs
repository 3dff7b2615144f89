/*
 * Fills the interface texts of a ResourceManager in three stages. First it makes sure self.texts
 * holds a table for each of the language codes eng, deu, ita, fra, spa and por. Then it records in
 * self.inverse a map from each English wording to its text ID. Last it writes each ID's wording
 * into the language tables. The last stage reads the language tables through the indexer, so the
 * first stage must run before it. Coverage is uneven: eng holds every ID, deu nearly all, ita only
 * part, and fra, spa and por only three panel-type labels.
 */
using System;
using System.Collections.Generic;
using System.Text;
namespace Common {
	/// <summary>
	/// Carries only the static Factory method and no fields, so it keeps no state between calls.
	/// Everything it produces is written into the ResourceManager passed in, and nothing is
	/// returned or cached here. Any number of callers can therefore share one manager without an
	/// instance of this class.
	/// </summary>
	public class Library_Generated {
		/// <summary>
		/// Writes into the texts and inverse members of the given manager and returns nothing, so a
		/// caller can check the result only by reading those tables afterwards. A null self throws
		/// NullReferenceException at the first member access, before any table is touched, and so
		/// does a null texts member. The work is one straight pass with no loops and no branches
		/// beyond the per-entry guards, so the statement order is the order in which the tables
		/// fill.
		/// </summary>
		public static void Factory(ResourceManager self) {
			//Create Language Textlists
             if (!self.texts.ContainsKey("eng")){
                 // The new table uses the default string comparer, which is ordinal and
                 // case-sensitive. An ID must therefore be looked up with exactly the spelling and
                 // casing used below: "notconnected" would not find "Notconnected". Dictionary.Add
                 // throws ArgumentException on a key that is already present, which is why every
                 // Add into a language table further down sits behind a ContainsKey test on the
                 // same table.
                 self.texts.Add("eng", new Dictionary<string, string>());
            }
            // deu receives a wording for nearly every ID below. The IDs that get an eng entry but
            // no deu entry are AdjustRegulation, Buzzer, Device, FeatureId, FirmwareFile5,
            // FirmwareVersionTooNew, SystemEventsRoom and Unknown. A deu lookup of any of them
            // finds no key, so the code reading the table decides what is shown then.
            if (!self.texts.ContainsKey("deu")){
                 self.texts.Add("deu", new Dictionary<string, string>());
            }
            // ita receives a wording for only part of the IDs. For example, Action, Address and
            // Cancel have an ita text, while About, Added and Attention do not. An Italian screen
            // therefore mixes found Italian texts with whatever the table's reader does when a key
            // is absent.
            if (!self.texts.ContainsKey("ita")){
                 self.texts.Add("ita", new Dictionary<string, string>());
            }
            // fra gets exactly three entries in the whole method: the panel-type labels whose IDs
            // end in _12T, _6T and _6TR. Each has the same wording as in eng. Every other ID is
            // absent from fra, and the same holds for spa and por.
            if (!self.texts.ContainsKey("fra")){
                 self.texts.Add("fra", new Dictionary<string, string>());
            }
            // The spa table is still created even though it ends up with only the three panel-type
            // labels. The writes further down index self.texts["spa"] directly, and such a read of
            // an absent key would throw KeyNotFoundException if self.texts is a Dictionary.
            if (!self.texts.ContainsKey("spa")){
                 self.texts.Add("spa", new Dictionary<string, string>());
            }
            // As with spa, por is made empty here so that the three panel-label writes into
            // self.texts["por"] further down find a table. After the method it holds those three
            // entries and nothing else, unless other code adds to it.
            if (!self.texts.ContainsKey("por")){
                 self.texts.Add("por", new Dictionary<string, string>());
            }
            //Create Reverse Look UP Table
            if (!self.inverse.ContainsKey("About")){
                // Each reverse entry maps the English wording of a text to its ID, the opposite
                // direction of the eng table. The wording used as the key is the eng text stored
                // for that ID below. A reverse lookup followed by a forward lookup translates
                // English into another language: "About" yields the ID About, and the deu table
                // maps About to "Über".
                self.inverse.Add("About", "About");
                 }
              if (!self.inverse.ContainsKey("Action")){
                // The wording and the ID are equal here, yet the pair is still listed. Nothing in
                // the method derives an ID from its wording, so any English text left out of the
                // reverse map cannot be traced back to its ID, however closely it resembles one.
                self.inverse.Add("Action", "Action");
                 }
              if (!self.inverse.ContainsKey("Action not selected")){
                // The key keeps the wording exactly as the user sees it, spaces and lower-case
                // words included, while the ID joins the words in PascalCase. No rule converts one
                // into the other. If the eng wording for ActionNotSelected is changed below, this
                // key must change with it, or a reverse lookup of the new wording finds nothing.
                self.inverse.Add("Action not selected", "ActionNotSelected");
                 }
              if (!self.inverse.ContainsKey("Unknown action")){
                // The word order differs between wording and ID: "Unknown action" maps to
                // ActionUnknown, because the ID groups action texts under a common Action start.
                // The order of the IDs and the order of the wordings therefore do not line up. To
                // find an English text, search the keys here, not the IDs.
                self.inverse.Add("Unknown action", "ActionUnknown");
                 }
              if (!self.inverse.ContainsKey("Valid action")){
                self.inverse.Add("Valid action", "ActionValid");
                 }
              if (!self.inverse.ContainsKey("Actual level")){
                self.inverse.Add("Actual level", "ActualLevel");
                 }
              if (!self.inverse.ContainsKey("Added")){
                self.inverse.Add("Added", "Added");
                 }
              if (!self.inverse.ContainsKey("Address")){
                self.inverse.Add("Address", "Address");
                 }
              if (!self.inverse.ContainsKey("Add unit")){
                // A worked path through both stages: "Add unit" gives AddUnit here, and the deu
                // table maps AddUnit to "Unit hinzufügen". AddUnit gets no ita entry, so the same
                // path into ita ends without a text, even though the reverse step succeeds.
                self.inverse.Add("Add unit", "AddUnit");
                 }
              if (!self.inverse.ContainsKey("Adjust regulation")){
                // The ID reached from this wording gets only an eng entry below. Translating
                // "Adjust regulation" through the reverse map succeeds, but the forward lookup
                // that follows, into deu or ita, finds no key.
                self.inverse.Add("Adjust regulation", "AdjustRegulation");
                 }
              if (!self.inverse.ContainsKey("Attention")){
                self.inverse.Add("Attention", "Attention");
                 }
              if (!self.inverse.ContainsKey("Ballast")){
                self.inverse.Add("Ballast", "Ballast");
                 }
              if (!self.inverse.ContainsKey("Blinking")){
                self.inverse.Add("Blinking", "Blinking");
                 }
              if (!self.inverse.ContainsKey("Browse")){
                self.inverse.Add("Browse", "Browse");
                 }
              if (!self.inverse.ContainsKey("Buzzer")){
                self.inverse.Add("Buzzer", "Buzzer");
                 }
              if (!self.inverse.ContainsKey("Cancel")){
                self.inverse.Add("Cancel", "Cancel");
                 }
              if (!self.inverse.ContainsKey("cannot be read")){
                // The key starts in lower case because the text reads as a sentence tail that
                // follows a name. A caller that puts "a.bin " in front gets "a.bin cannot be
                // read", and with the deu text "a.bin kann nicht gelesen werden". Only the bare
                // tail is a key; the joined sentence cannot be traced back.
                self.inverse.Add("cannot be read", "CannotBeRead");
                 }
              if (!self.inverse.ContainsKey("Channel")){
                self.inverse.Add("Channel", "Channel");
                 }
              if (!self.inverse.ContainsKey("Checksum ok")){
                self.inverse.Add("Checksum ok", "ChecksumOk");
                 }
              if (!self.inverse.ContainsKey("Close project")){
                self.inverse.Add("Close project", "CloseProject");
                 }
              if (!self.inverse.ContainsKey("Comment")){
                self.inverse.Add("Comment", "Comment");
                 }
              if (!self.inverse.ContainsKey("Compare checksum")){
                self.inverse.Add("Compare checksum", "CompareChecksum");
                 }
              if (!self.inverse.ContainsKey("Compile error")){
                self.inverse.Add("Compile error", "CompileError");
                 }
              if (!self.inverse.ContainsKey("Configuration ID")){
                self.inverse.Add("Configuration ID", "ConfigurationId");
                 }
              if (!self.inverse.ContainsKey("Connect")){
                self.inverse.Add("Connect", "Connect");
                 }
              if (!self.inverse.ContainsKey("Please contact the service")){
                self.inverse.Add("Please contact the service", "ContactService");
                 }
              if (!self.inverse.ContainsKey("Copy")){
                self.inverse.Add("Copy", "Copy");
                 }
              if (!self.inverse.ContainsKey("Copyright")){
                self.inverse.Add("Copyright", "Copyright");
                 }
              if (!self.inverse.ContainsKey("Coupler")){
                self.inverse.Add("Coupler", "Coupler");
                 }
              if (!self.inverse.ContainsKey("A coupler can only be used in one function")){
                self.inverse.Add("A coupler can only be used in one function", "CouplerOnlyOneFunction");
                 }
              if (!self.inverse.ContainsKey("created")){
                // "created" and "not created", the key for NotCreated, are a lower-case pair of
                // sentence tails. The reverse map holds both as separate whole strings, so the
                // longer one never matches the shorter one or its ID, and a lookup must use
                // exactly one of the two forms.
                self.inverse.Add("created", "Created");
                 }
              if (!self.inverse.ContainsKey("Create new project from DALI installation")){
                self.inverse.Add("Create new project from DALI installation", "CreateNewProjectFromDaliInstallation");
                 }
              if (!self.inverse.ContainsKey("Create Project")){
                self.inverse.Add("Create Project", "CreateProject");
                 }
              if (!self.inverse.ContainsKey("Create update file")){
                self.inverse.Add("Create update file", "CreateUpdateFile");
                 }
              if (!self.inverse.ContainsKey("Current consumption")){
                self.inverse.Add("Current consumption", "CurrentConsumption");
                 }
              if (!self.inverse.ContainsKey("mA")){
                // The unit "mA" maps to CurrentUnit, and its eng, deu and ita texts below are all
                // "mA". A caller that appends it after a value shows, for example, "120 mA" in
                // every one of those languages. Only the bare unit string is a key here, never a
                // value joined with it.
                self.inverse.Add("mA", "CurrentUnit");
                 }
              if (!self.inverse.ContainsKey("DALI-Error: {0} at port {1}")){
                // The key is the format template with its placeholders, not a filled-in message. A
                // text produced by string.Format, such as "DALI-Error: 3 at port 2" for the
                // arguments 3 and 2, is not a key. Only the unformatted template can be traced
                // back to DaliError.
                self.inverse.Add("DALI-Error: {0} at port {1}", "DaliError");
                 }
              if (!self.inverse.ContainsKey("Glass Touch 12T")){
                self.inverse.Add("Glass Touch 12T", "DaliProGlassTouch12T");
                 }
              if (!self.inverse.ContainsKey("Glass Touch 6T")){
                self.inverse.Add("Glass Touch 6T", "DaliProGlassTouch6T");
                 }
              if (!self.inverse.ContainsKey("Glass Touch 6TR")){
                self.inverse.Add("Glass Touch 6TR", "DaliProGlassTouch6TR");
                 }
              if (!self.inverse.ContainsKey("DALI Professional Pushbutton Coupler 4-fold")){
                self.inverse.Add("DALI Professional Pushbutton Coupler 4-fold", "DaliProPushButtonCoupler");
                 }
              if (!self.inverse.ContainsKey("DALI Professional Sensor Coupler")){
                self.inverse.Add("DALI Professional Sensor Coupler", "DaliProSensorCoupler");
                 }
              if (!self.inverse.ContainsKey("DALI Professional Touch Panel")){
                self.inverse.Add("DALI Professional Touch Panel", "DaliProTouchPanel");
                 }
              if (!self.inverse.ContainsKey("Dali version")){
                self.inverse.Add("Dali version", "DaliVersion");
                 }
              if (!self.inverse.ContainsKey("Data")){
                self.inverse.Add("Data", "Data");
                 }
              if (!self.inverse.ContainsKey("Data changed")){
                self.inverse.Add("Data changed", "DataChanged");
                 }
              if (!self.inverse.ContainsKey("Date")){
                self.inverse.Add("Date", "Date");
                 }
              if (!self.inverse.ContainsKey("Detected Differences")){
                self.inverse.Add("Detected Differences", "DetectedDifferences");
                 }
              if (!self.inverse.ContainsKey("Device")){
                self.inverse.Add("Device", "Device");
                 }
              if (!self.inverse.ContainsKey("Device index")){
                self.inverse.Add("Device index", "DeviceIndex");
                 }
              if (!self.inverse.ContainsKey("Devices")){
                self.inverse.Add("Devices", "Devices");
                 }
              if (!self.inverse.ContainsKey("Device type")){
                self.inverse.Add("Device type", "DeviceType");
                 }
              if (!self.inverse.ContainsKey("Dimm down")){
                // Five dimming keys share the "Dimm" start and differ only in their tails: "down",
                // "down single step", "up", "up and down" and "up single step". Each maps to its
                // own ID. Keys match only as whole strings, so "Dimm down" never resolves to
                // DimmDownStepSingle or the other way round.
                self.inverse.Add("Dimm down", "DimmDown");
                 }
              if (!self.inverse.ContainsKey("Dimm down single step")){
                self.inverse.Add("Dimm down single step", "DimmDownStepSingle");
                 }
              if (!self.inverse.ContainsKey("Dimm up")){
                self.inverse.Add("Dimm up", "DimmUp");
                 }
              if (!self.inverse.ContainsKey("Dimm up and down")){
                self.inverse.Add("Dimm up and down", "DimmUpAndDown");
                 }
              if (!self.inverse.ContainsKey("Dimm up single step")){
                self.inverse.Add("Dimm up single step", "DimmUpStepSingle");
                 }
              if (!self.inverse.ContainsKey("Disconnect")){
                self.inverse.Add("Disconnect", "Disconnect");
                 }
              if (!self.inverse.ContainsKey("Disconnect from device")){
                self.inverse.Add("Disconnect from device", "DisconnectFromDevice");
                 }
              if (!self.inverse.ContainsKey("DO NOT unplug the device")){
                // Capital letters are part of the key. A reverse lookup needs "DO NOT unplug the
                // device" with "DO NOT" in upper case, exactly as in the eng text stored for
                // DoNotUnplug.
                self.inverse.Add("DO NOT unplug the device", "DoNotUnplug");
                 }
              if (!self.inverse.ContainsKey("Down")){
                self.inverse.Add("Down", "Down");
                 }
              if (!self.inverse.ContainsKey("Only one regulation in an action possible")){
                // IDs with the E_ prefix carry error texts. The prefix exists only on the ID side,
                // never in the wording, so these keys look like any other text. Whether a wording
                // is an error message can be told only from the ID it maps to.
                self.inverse.Add("Only one regulation in an action possible", "E_ActionOnlyOneRegulation");
                 }
              if (!self.inverse.ContainsKey("Directory does not exist")){
                self.inverse.Add("Directory does not exist", "E_DirectoryDoesNotExist");
                 }
              if (!self.inverse.ContainsKey("File does not exist")){
                self.inverse.Add("File does not exist", "E_FileNotExist");
                 }
              if (!self.inverse.ContainsKey("Error reading file")){
                self.inverse.Add("Error reading file", "E_FileRead");
                 }
              if (!self.inverse.ContainsKey("Error writing file")){
                self.inverse.Add("Error writing file", "E_FileWrite");
                 }
              if (!self.inverse.ContainsKey("Only one regulation in a function possible")){
                self.inverse.Add("Only one regulation in a function possible", "E_FunctionOnlyOneRegulation");
                 }
              if (!self.inverse.ContainsKey("Lamp failure")){
                self.inverse.Add("Lamp failure", "E_LampFailure");
                 }
              if (!self.inverse.ContainsKey("is not a valid update file")){
                // A lower-case sentence tail again, maps to E_NotValidUpdateFile. Put after a file
                // name it reads, for example, "u.ofw is not a valid update file", and in deu
                // "u.ofw ist keine gültige Updatedatei". Only the bare tail matches the key.
                self.inverse.Add("is not a valid update file", "E_NotValidUpdateFile");
                 }
              if (!self.inverse.ContainsKey("The minimum total action time is {0} seconds?")){
                // The key is a template: it holds "{0}" and ends in a question mark, both stored
                // as ordinary characters. A filled message such as "The minimum total action time
                // is 30 seconds?" is not a key, so only the template leads back to
                // E_PirActionTimeMin.
                self.inverse.Add("The minimum total action time is {0} seconds?", "E_PirActionTimeMin");
                 }
              if (!self.inverse.ContainsKey("Receive Frame-Error (several EVG answered at the same time)")){
                // The parentheses and the inner wording are ordinary characters of the key.
                // Matching is on the whole string, so the bracketed part must be reproduced
                // exactly to reach E_ReceiveError. The wording without it is not a key.
                self.inverse.Add("Receive Frame-Error (several EVG answered at the same time)", "E_ReceiveError");
                 }
              if (!self.inverse.ContainsKey("Error starting process")){
                self.inverse.Add("Error starting process", "E_StartingProcess");
                 }
              if (!self.inverse.ContainsKey("Timeout time exposed")){
                // The reverse key and the eng text of E_Timeout are the same string. The German
                // wording shown for that ID is "Timeout Zeit abgelaufen". Only the English form
                // can be traced back through this map, because every key here is English.
                self.inverse.Add("Timeout time exposed", "E_Timeout");
                 }
              if (!self.inverse.ContainsKey("e:bus - DALI Gateway")){
                self.inverse.Add("e:bus - DALI Gateway", "EBusDaliGateway");
                 }
              if (!self.inverse.ContainsKey("Encoder")){
                self.inverse.Add("Encoder", "Encoder");
                 }
              if (!self.inverse.ContainsKey("Error")){
                self.inverse.Add("Error", "Error");
                 }
              if (!self.inverse.ContainsKey("Closing")){
                // Event wordings differ from their IDs more than most. "Closing" maps to
                // EventClose and "Opening" to EventOpen, while the separate keys "Exit" and "Open"
                // map to their own IDs. The exact English form, gerund or not, decides which ID a
                // reverse lookup lands on.
                self.inverse.Add("Closing", "EventClose");
                 }
              if (!self.inverse.ContainsKey("Double press")){
                self.inverse.Add("Double press", "EventDoublePress");
                 }
              if (!self.inverse.ContainsKey("Any Lamp failure")){
                self.inverse.Add("Any Lamp failure", "EventLampFailureAnyDetected");
                 }
              if (!self.inverse.ContainsKey("All lamp failures resolved")){
                // "All lamp failures resolved" maps to EventLampFailureLast_Disappeared. "Lamp
                // failure resolved" maps to LampFailureResolved, and each port has its own
                // "resolved" key. The three are distinct strings and never resolve to one another.
                self.inverse.Add("All lamp failures resolved", "EventLampFailureLast_Disappeared");
                 }
              if (!self.inverse.ContainsKey("Lamp failure port A")){
                // The port events cover four ports, A to D. Each port has a detected key, such as
                // "Lamp failure port A", and a resolved key, such as "Lamp failure port A
                // resolved", giving eight entries. The resolved key extends the detected one, but
                // keys match only as whole strings, so neither finds the other's ID.
                self.inverse.Add("Lamp failure port A", "EventLampFailurePortA_Detected");
                 }
              if (!self.inverse.ContainsKey("Lamp failure port A resolved")){
                self.inverse.Add("Lamp failure port A resolved", "EventLampFailurePortA_Disappeared");
                 }
              if (!self.inverse.ContainsKey("Lamp failure port B")){
                self.inverse.Add("Lamp failure port B", "EventLampFailurePortB_Detected");
                 }
              if (!self.inverse.ContainsKey("Lamp failure port B resolved")){
                self.inverse.Add("Lamp failure port B resolved", "EventLampFailurePortB_Disappeared");
                 }
              if (!self.inverse.ContainsKey("Lamp failure port C")){
                self.inverse.Add("Lamp failure port C", "EventLampFailurePortC_Detected");
                 }
              if (!self.inverse.ContainsKey("Lamp failure port C resolved")){
                self.inverse.Add("Lamp failure port C resolved", "EventLampFailurePortC_Disappeared");
                 }
              if (!self.inverse.ContainsKey("Lamp failure port D")){
                self.inverse.Add("Lamp failure port D", "EventLampFailurePortD_Detected");
                 }
              if (!self.inverse.ContainsKey("Lamp failure port D resolved")){
                self.inverse.Add("Lamp failure port D resolved", "EventLampFailurePortD_Disappeared");
                 }
              if (!self.inverse.ContainsKey("Left Long Press")){
                self.inverse.Add("Left Long Press", "EventLeftLongPress");
                 }
              if (!self.inverse.ContainsKey("Light level")){
                // "Light level" alone maps to EventLightLevel. "Goto light level" and "Store light
                // level" are separate keys for GotoLightLevel and StoreSetPointValue. The ID for
                // "Store light level" does not follow its wording, so it can be found only through
                // this entry.
                self.inverse.Add("Light level", "EventLightLevel");
                 }
              if (!self.inverse.ContainsKey("Long press")){
                self.inverse.Add("Long press", "EventLongPress");
                 }
              if (!self.inverse.ContainsKey("Movement")){
                self.inverse.Add("Movement", "EventMovement");
                 }
              if (!self.inverse.ContainsKey("Opening")){
                self.inverse.Add("Opening", "EventOpen");
                 }
              if (!self.inverse.ContainsKey("Right Long Press")){
                self.inverse.Add("Right Long Press", "EventRightLongPress");
                 }
              if (!self.inverse.ContainsKey("Short press")){
                self.inverse.Add("Short press", "EventShortPress");
                 }
              if (!self.inverse.ContainsKey("Short press down")){
                self.inverse.Add("Short press down", "EventShortPressDown");
                 }
              if (!self.inverse.ContainsKey("Short press up")){
                self.inverse.Add("Short press up", "EventShortPressUp");
                 }
              if (!self.inverse.ContainsKey("Unknown event")){
                self.inverse.Add("Unknown event", "EventUnknown");
                 }
              if (!self.inverse.ContainsKey("Value")){
                // "Value" maps to EventValue, and no other ID in the map has "Value" as its
                // wording. Any reverse lookup of plain "Value" therefore lands on this event ID,
                // wherever in the interface the word appears.
                self.inverse.Add("Value", "EventValue");
                 }
              if (!self.inverse.ContainsKey("Exit")){
                self.inverse.Add("Exit", "Exit");
                 }
              if (!self.inverse.ContainsKey("Fade time")){
                self.inverse.Add("Fade time", "FadeTime");
                 }
              if (!self.inverse.ContainsKey("Feature id")){
                self.inverse.Add("Feature id", "FeatureId");
                 }
              if (!self.inverse.ContainsKey("File")){
                self.inverse.Add("File", "File");
                 }
              if (!self.inverse.ContainsKey("Firmware file 1")){
                self.inverse.Add("Firmware file 1", "FirmwareFile1");
                 }
              if (!self.inverse.ContainsKey("Firmware file 2")){
                self.inverse.Add("Firmware file 2", "FirmwareFile2");
                 }
              if (!self.inverse.ContainsKey("Firmware file 3")){
                self.inverse.Add("Firmware file 3", "FirmwareFile3");
                 }
              if (!self.inverse.ContainsKey("Firmware file 4")){
                self.inverse.Add("Firmware file 4", "FirmwareFile4");
                 }
              if (!self.inverse.ContainsKey("Firmware file 5")){
                self.inverse.Add("Firmware file 5", "FirmwareFile5");
                 }
              if (!self.inverse.ContainsKey("Firmware files")){
                self.inverse.Add("Firmware files", "FirmwareFiles");
                 }
              if (!self.inverse.ContainsKey("The firmware of the controller does not have the required version")){
                self.inverse.Add("The firmware of the controller does not have the required version", "FirmwareNotRequiredVersion");
                 }
              if (!self.inverse.ContainsKey("Firmware update")){
                self.inverse.Add("Firmware update", "FirmwareUpdate");
                 }
              if (!self.inverse.ContainsKey("Firmware update finished")){
                self.inverse.Add("Firmware update finished", "FirmwareUpdateFinished");
                 }
              if (!self.inverse.ContainsKey("Please update to the current version")){
                self.inverse.Add("Please update to the current version", "FirmwareUpdateInfo");
                 }
              if (!self.inverse.ContainsKey("Warning! After a firmware update the device might be unusable!\\r\\nDO NOT power off the device during upgrading the firmware!\\r\\nDo you want to continue?")){
                // The key holds the whole three-sentence warning. In C# source, "\\r\\n" is a
                // backslash, r, backslash, n: four characters, not a carriage return and line
                // feed. The eng text stored for FirmwareUpdateWarning uses the same sequence, so
                // key and stored text are equal character for character, and a reverse lookup of
                // that stored text succeeds.
                self.inverse.Add("Warning! After a firmware update the device might be unusable!\\r\\nDO NOT power off the device during upgrading the firmware!\\r\\nDo you want to continue?", "FirmwareUpdateWarning");
                 }
              if (!self.inverse.ContainsKey("The firmware of the controller is too new")){
                self.inverse.Add("The firmware of the controller is too new", "FirmwareVersionTooNew");
                 }
              if (!self.inverse.ContainsKey("The firmware of the controller is too old")){
                self.inverse.Add("The firmware of the controller is too old", "FirmwareVersionTooOld");
                 }
              if (!self.inverse.ContainsKey("Firmware not useable for this hardware")){
                self.inverse.Add("Firmware not useable for this hardware", "FirmwareWrongHardware");
                 }
              if (!self.inverse.ContainsKey("Obvilin Room")){
                self.inverse.Add("Obvilin Room", "ObvilinRoom");
                 }
              if (!self.inverse.ContainsKey("from")){
                // Like its eng text, the key is lower case, so "From" with a capital letter is not
                // a key. The ID From leads to the deu text "von", and there is no ita entry for
                // it.
                self.inverse.Add("from", "From");
                 }
              if (!self.inverse.ContainsKey("Function")){
                self.inverse.Add("Function", "Function");
                 }
              if (!self.inverse.ContainsKey("Generic Push Button (32 PB)")){
                self.inverse.Add("Generic Push Button (32 PB)", "GenericPushButton32");
                 }
              if (!self.inverse.ContainsKey("GT 12T")){
                self.inverse.Add("GT 12T", "GlassTouch_12T");
                 }
              if (!self.inverse.ContainsKey("bottom")){
                // "bottom" is the eng text of two IDs, but only the _12T_Bottom ID gets a reverse
                // entry, so a reverse lookup of "bottom" always yields that ID. Both IDs map to
                // "unten" in deu, so the two-step translation still gives the right German for
                // either panel.
                self.inverse.Add("bottom", "GlassTouch_12T_Bottom");
                 }
              if (!self.inverse.ContainsKey("left 1")){
                // The twelve column positions "left 1" to "left 6" and "right 1" to "right 6" map
                // to the _Left_N and _Right_N IDs with the same N. The digit is part of each key,
                // so "left 1" and "left 2" are unrelated strings to the lookup.
                self.inverse.Add("left 1", "GlassTouch_12T_Left_1");
                 }
              if (!self.inverse.ContainsKey("left 2")){
                self.inverse.Add("left 2", "GlassTouch_12T_Left_2");
                 }
              if (!self.inverse.ContainsKey("left 3")){
                self.inverse.Add("left 3", "GlassTouch_12T_Left_3");
                 }
              if (!self.inverse.ContainsKey("left 4")){
                self.inverse.Add("left 4", "GlassTouch_12T_Left_4");
                 }
              if (!self.inverse.ContainsKey("left 5")){
                self.inverse.Add("left 5", "GlassTouch_12T_Left_5");
                 }
              if (!self.inverse.ContainsKey("left 6")){
                self.inverse.Add("left 6", "GlassTouch_12T_Left_6");
                 }
              if (!self.inverse.ContainsKey("right 1")){
                self.inverse.Add("right 1", "GlassTouch_12T_Right_1");
                 }
              if (!self.inverse.ContainsKey("right 2")){
                self.inverse.Add("right 2", "GlassTouch_12T_Right_2");
                 }
              if (!self.inverse.ContainsKey("right 3")){
                self.inverse.Add("right 3", "GlassTouch_12T_Right_3");
                 }
              if (!self.inverse.ContainsKey("right 4")){
                self.inverse.Add("right 4", "GlassTouch_12T_Right_4");
                 }
              if (!self.inverse.ContainsKey("right 5")){
                self.inverse.Add("right 5", "GlassTouch_12T_Right_5");
                 }
              if (!self.inverse.ContainsKey("right 6")){
                self.inverse.Add("right 6", "GlassTouch_12T_Right_6");
                 }
              if (!self.inverse.ContainsKey("GT 6T")){
                self.inverse.Add("GT 6T", "GlassTouch_6T");
                 }
              if (!self.inverse.ContainsKey("left top")){
                // The three-key column positions "left top", "left middle" and "left bottom" map
                // to _6T_Left_1, _2 and _3, numbered from top to bottom. The right column follows
                // the same order with _Right_1 to _3.
                self.inverse.Add("left top", "GlassTouch_6T_Left_1");
                 }
              if (!self.inverse.ContainsKey("left middle")){
                self.inverse.Add("left middle", "GlassTouch_6T_Left_2");
                 }
              if (!self.inverse.ContainsKey("left bottom")){
                self.inverse.Add("left bottom", "GlassTouch_6T_Left_3");
                 }
              if (!self.inverse.ContainsKey("right top")){
                self.inverse.Add("right top", "GlassTouch_6T_Right_1");
                 }
              if (!self.inverse.ContainsKey("right middle")){
                self.inverse.Add("right middle", "GlassTouch_6T_Right_2");
                 }
              if (!self.inverse.ContainsKey("right bottom")){
                self.inverse.Add("right bottom", "GlassTouch_6T_Right_3");
                 }
              if (!self.inverse.ContainsKey("GT 6T R")){
                self.inverse.Add("GT 6T R", "GlassTouch_6TR");
                 }
              if (!self.inverse.ContainsKey("Top")){
                // "Top" with a capital T maps to _6TR_Top. It is a different key from the
                // lower-case "top" inside "left top", so only the exact one-word, capitalised form
                // finds this ID.
                self.inverse.Add("Top", "GlassTouch_6TR_Top");
                 }
              if (!self.inverse.ContainsKey("Goto light level")){
                self.inverse.Add("Goto light level", "GotoLightLevel");
                 }
              if (!self.inverse.ContainsKey("Goto scene")){
                self.inverse.Add("Goto scene", "GotoScene");
                 }
              if (!self.inverse.ContainsKey("Group")){
                self.inverse.Add("Group", "Group");
                 }
              if (!self.inverse.ContainsKey("Global trade item number")){
                // The wording spells out the abbreviation that serves as the ID. GTIN is the
                // Global Trade Item Number of the GS1 standard, and the deu text below adds the
                // German word for an order number after the abbreviation.
                self.inverse.Add("Global trade item number", "GTIN");
                 }
              if (!self.inverse.ContainsKey("Hardware")){
                self.inverse.Add("Hardware", "Hardware");
                 }
              if (!self.inverse.ContainsKey("Magic")){
                self.inverse.Add("Magic", "HardwareMagic");
                 }
              if (!self.inverse.ContainsKey("Magic v2")){
                self.inverse.Add("Magic v2", "HardwareMagicv2");
                 }
              if (!self.inverse.ContainsKey("Professional with 4 Dali ports (256MB)")){
                self.inverse.Add("Professional with 4 Dali ports (256MB)", "HardwareProfessional4Ports256MB");
                 }
              if (!self.inverse.ContainsKey("Professional with 4 Dali ports (512MB)")){
                self.inverse.Add("Professional with 4 Dali ports (512MB)", "HardwareProfessional4Ports512MB");
                 }
              if (!self.inverse.ContainsKey("Help")){
                self.inverse.Add("Help", "Help");
                 }
              if (!self.inverse.ContainsKey("Homepage")){
                self.inverse.Add("Homepage", "Homepage");
                 }
              if (!self.inverse.ContainsKey("Check configuration")){
                // The IDS_ IDs carry the step texts of a check, compile and upload sequence. Their
                // IDs are short and their wordings longer: "Create command list" maps to
                // IDS_Create and "Prepare compilation" to IDS_Prepare. The reverse key is always
                // the full wording, never the short ID stem.
                self.inverse.Add("Check configuration", "IDS_Check");
                 }
              if (!self.inverse.ContainsKey("Compile configuration")){
                self.inverse.Add("Compile configuration", "IDS_Compile");
                 }
              if (!self.inverse.ContainsKey("Create command list")){
                self.inverse.Add("Create command list", "IDS_Create");
                 }
              if (!self.inverse.ContainsKey("Developer Windows")){
                self.inverse.Add("Developer Windows", "IDS_DeveloperWindow");
                 }
              if (!self.inverse.ContainsKey("Currently only one DALI-controller can be connected")){
                self.inverse.Add("Currently only one DALI-controller can be connected", "IDS_MultipleDALIController");
                 }
              if (!self.inverse.ContainsKey("Prepare compilation")){
                self.inverse.Add("Prepare compilation", "IDS_Prepare");
                 }
              if (!self.inverse.ContainsKey("Reading {0} data")){
                // "Reading {0} data" and "Searching {0}" are one-placeholder templates. As keys
                // they match only in their unformatted form with the literal "{0}". A filled text
                // such as "Reading ballast data" does not lead back to IDS_ReadingData.
                self.inverse.Add("Reading {0} data", "IDS_ReadingData");
                 }
              if (!self.inverse.ContainsKey("Searching {0}")){
                self.inverse.Add("Searching {0}", "IDS_Scanning");
                 }
              if (!self.inverse.ContainsKey("{1} DALI {0} address(es) found")){
                // In this template the count placeholder {1} comes before {0}. As a key it matches
                // only the unformatted template. The argument order it expects is shown in the
                // forward stage, where the same string is stored for IDS_SearchingFor.
                self.inverse.Add("{1} DALI {0} address(es) found", "IDS_SearchingFor");
                 }
              if (!self.inverse.ContainsKey("Service Windows")){
                self.inverse.Add("Service Windows", "IDS_ServiceWindow");
                 }
              if (!self.inverse.ContainsKey("Build:")){
                // The colon belongs to the key and to the stored text, and "Build:" is identical
                // in eng, deu and ita. A lookup of "Build" without the colon finds nothing.
                self.inverse.Add("Build:", "IDS_SoftwareBuild");
                 }
              if (!self.inverse.ContainsKey("Step {0} of {1}")){
                // A two-placeholder template. Passed to string.Format with 2 and 5, it gives "Step
                // 2 of 5". That filled text is not a key, so only the template leads back to
                // IDS_Step.
                self.inverse.Add("Step {0} of {1}", "IDS_Step");
                 }
              if (!self.inverse.ContainsKey("Upload configuration")){
                self.inverse.Add("Upload configuration", "IDS_Upload");
                 }
              if (!self.inverse.ContainsKey("Window version: ")){
                // The key "Window version: " ends with a space, just like the eng text stored for
                // IDS_WindowsVersion. A reverse lookup needs that trailing space: "Window
                // version:" without it is a different string and finds nothing.
                self.inverse.Add("Window version: ", "IDS_WindowsVersion");
                 }
              if (!self.inverse.ContainsKey("Information available")){
                self.inverse.Add("Information available", "InfoAvailable");
                 }
              if (!self.inverse.ContainsKey("Installed .Net versions")){
                self.inverse.Add("Installed .Net versions", "InstalledDotNetVersions");
                 }
              if (!self.inverse.ContainsKey("Lamp failure resolved")){
                self.inverse.Add("Lamp failure resolved", "LampFailureResolved");
                 }
              if (!self.inverse.ContainsKey("Restart the program to use the selected language")){
                self.inverse.Add("Restart the program to use the selected language", "LanguageRestartSoftware");
                 }
              if (!self.inverse.ContainsKey("Light sensor")){
                self.inverse.Add("Light sensor", "Lightsensor");
                 }
              if (!self.inverse.ContainsKey("Lightsensor not added")){
                self.inverse.Add("Lightsensor not added", "LightSensorNotSelected");
                 }
              if (!self.inverse.ContainsKey("Invalid line status")){
                self.inverse.Add("Invalid line status", "LineStatusInvalid");
                 }
              if (!self.inverse.ContainsKey("Locktime")){
                self.inverse.Add("Locktime", "LockTime");
                 }
              if (!self.inverse.ContainsKey("Logic switch")){
                self.inverse.Add("Logic switch", "LogicSwitch");
                 }
              if (!self.inverse.ContainsKey("Max level")){
                self.inverse.Add("Max level", "MaxLevel");
                 }
              if (!self.inverse.ContainsKey("Maybe")){
                self.inverse.Add("Maybe", "Maybe");
                 }
              if (!self.inverse.ContainsKey("Merge project with DALI installation")){
                self.inverse.Add("Merge project with DALI installation", "MergeProjectWithDaliinstallation");
                 }
              if (!self.inverse.ContainsKey("Min level")){
                self.inverse.Add("Min level", "MinLevel");
                 }
              if (!self.inverse.ContainsKey("Name")){
                self.inverse.Add("Name", "Name");
                 }
              if (!self.inverse.ContainsKey("New project")){
                self.inverse.Add("New project", "NewProject");
                 }
              if (!self.inverse.ContainsKey("No")){
                self.inverse.Add("No", "No");
                 }
              if (!self.inverse.ContainsKey("None")){
                self.inverse.Add("None", "None");
                 }
              if (!self.inverse.ContainsKey("No regulation in the function")){
                self.inverse.Add("No regulation in the function", "NoRegulationInFunction");
                 }
              if (!self.inverse.ContainsKey("Not changed")){
                self.inverse.Add("Not changed", "NotChanged");
                 }
              if (!self.inverse.ContainsKey("Not connected")){
                // "Not connected" maps to the ID Notconnected, with a lower-case c. Forward
                // lookups need the ID's casing, not the wording's, and the language tables made
                // above compare case-sensitively, so "NotConnected" finds nothing there.
                self.inverse.Add("Not connected", "Notconnected");
                 }
              if (!self.inverse.ContainsKey("not created")){
                self.inverse.Add("not created", "NotCreated");
                 }
              if (!self.inverse.ContainsKey("Off")){
                self.inverse.Add("Off", "Off");
                 }
              if (!self.inverse.ContainsKey("Off action with wait time 0 not allowed with the PIR sensor")){
                // The whole sentence, including the digit "0" and the word "PIR", is one key. If
                // the wording for OffWaitTimeZeroPir changes, this key must change too, or the
                // reverse map no longer reaches the ID.
                self.inverse.Add("Off action with wait time 0 not allowed with the PIR sensor", "OffWaitTimeZeroPir");
                 }
              if (!self.inverse.ContainsKey("OK")){
                self.inverse.Add("OK", "OK");
                 }
              if (!self.inverse.ContainsKey("On")){
                self.inverse.Add("On", "On");
                 }
              if (!self.inverse.ContainsKey("Open")){
                self.inverse.Add("Open", "Open");
                 }
              if (!self.inverse.ContainsKey("DALI e:bus Gateway")){
                self.inverse.Add("DALI e:bus Gateway", "SyrovioEBusDaliGateWay");
                 }
              if (!self.inverse.ContainsKey("SYROVIO Push Button Coupler")){
                self.inverse.Add("SYROVIO Push Button Coupler", "SYROVIOPushButtonCoupler");
                 }
              if (!self.inverse.ContainsKey("Others")){
                self.inverse.Add("Others", "Others");
                 }
              if (!self.inverse.ContainsKey("Output directory")){
                self.inverse.Add("Output directory", "OutputDirectory");
                 }
              if (!self.inverse.ContainsKey("Control Gear")){
                self.inverse.Add("Control Gear", "Panel_ControlGear");
                 }
              if (!self.inverse.ContainsKey("Control Gear Terminal")){
                self.inverse.Add("Control Gear Terminal", "Panel_ControlGearTerminal");
                 }
              if (!self.inverse.ContainsKey("Input Device")){
                self.inverse.Add("Input Device", "Panel_InputDevice");
                 }
              if (!self.inverse.ContainsKey("Input Device Channels")){
                self.inverse.Add("Input Device Channels", "Panel_InputDeviceChannels");
                 }
              if (!self.inverse.ContainsKey("Input Device Terminal v0")){
                self.inverse.Add("Input Device Terminal v0", "Panel_InputDeviceTerminalv0");
                 }
              if (!self.inverse.ContainsKey("Input Device Terminal v2")){
                self.inverse.Add("Input Device Terminal v2", "Panel_InputDeviceTerminalv2");
                 }
              if (!self.inverse.ContainsKey("Spy")){
                self.inverse.Add("Spy", "Panel_Spy");
                 }
              if (!self.inverse.ContainsKey("Physical min level")){
                self.inverse.Add("Physical min level", "PhysicalMinLevel");
                 }
              if (!self.inverse.ContainsKey("PIR sensor")){
                self.inverse.Add("PIR sensor", "Pirsensor");
                 }
              if (!self.inverse.ContainsKey("Plug & play type")){
                self.inverse.Add("Plug & play type", "PlugAndPlayType");
                 }
              if (!self.inverse.ContainsKey("Port")){
                self.inverse.Add("Port", "Port");
                 }
              if (!self.inverse.ContainsKey("Ports")){
                self.inverse.Add("Ports", "Ports");
                 }
              if (!self.inverse.ContainsKey("Power on level")){
                self.inverse.Add("Power on level", "PowerOnLevel");
                 }
              if (!self.inverse.ContainsKey("Product")){
                self.inverse.Add("Product", "Product");
                 }
              if (!self.inverse.ContainsKey("Project not send")){
                self.inverse.Add("Project not send", "ProjectNotSend");
                 }
              if (!self.inverse.ContainsKey("Push button")){
                self.inverse.Add("Push button", "Pushbutton");
                 }
              if (!self.inverse.ContainsKey("A violet")){
                self.inverse.Add("A violet", "Pushbutton_A");
                 }
              if (!self.inverse.ContainsKey("B pink")){
                self.inverse.Add("B pink", "Pushbutton_B");
                 }
              if (!self.inverse.ContainsKey("C orange")){
                self.inverse.Add("C orange", "Pushbutton_C");
                 }
              if (!self.inverse.ContainsKey("D white")){
                self.inverse.Add("D white", "Pushbutton_D");
                 }
              if (!self.inverse.ContainsKey("Push button Control")){
                self.inverse.Add("Push button Control", "PushbuttonCtrl");
                 }
              if (!self.inverse.ContainsKey("PB")){
                // "PB" is a short label whose ID is PushbuttonPb. Its eng and deu texts below are
                // both "PB", so the same two letters appear in either language.
                self.inverse.Add("PB", "PushbuttonPb");
                 }
              if (!self.inverse.ContainsKey("Random Address")){
                self.inverse.Add("Random Address", "RandomAddress");
                 }
              if (!self.inverse.ContainsKey("Recent files")){
                self.inverse.Add("Recent files", "RecentFiles");
                 }
              if (!self.inverse.ContainsKey("Reference ballast not in function")){
                self.inverse.Add("Reference ballast not in function", "ReferenceBallastNotInFunction");
                 }
              if (!self.inverse.ContainsKey("Reference ballast not selected")){
                self.inverse.Add("Reference ballast not selected", "ReferenceBallastNotSelected");
                 }
              if (!self.inverse.ContainsKey("Regulation not configured")){
                self.inverse.Add("Regulation not configured", "RegulationNotConfigured");
                 }
              if (!self.inverse.ContainsKey("Regulation not used")){
                self.inverse.Add("Regulation not used", "RegulationNotUsed");
                 }
              if (!self.inverse.ContainsKey("Regulation settings")){
                self.inverse.Add("Regulation settings", "RegulationSettings");
                 }
              if (!self.inverse.ContainsKey("Regulation settings valid")){
                self.inverse.Add("Regulation settings valid", "RegulationValid");
                 }
              if (!self.inverse.ContainsKey("Relay")){
                self.inverse.Add("Relay", "Relay");
                 }
              if (!self.inverse.ContainsKey("Relay not selected")){
                self.inverse.Add("Relay not selected", "RelayNrNotSelected");
                 }
              if (!self.inverse.ContainsKey("Removed")){
                self.inverse.Add("Removed", "Removed");
                 }
              if (!self.inverse.ContainsKey("Replaced")){
                self.inverse.Add("Replaced", "Replaced");
                 }
              if (!self.inverse.ContainsKey("Reset device")){
                self.inverse.Add("Reset device", "ResetDevice");
                 }
              if (!self.inverse.ContainsKey("Room")){
                self.inverse.Add("Room", "Room");
                 }
              if (!self.inverse.ContainsKey("Save")){
                self.inverse.Add("Save", "Save");
                 }
              if (!self.inverse.ContainsKey("Save as")){
                self.inverse.Add("Save as", "SaveAs");
                 }
              if (!self.inverse.ContainsKey("Save value")){
                self.inverse.Add("Save value", "SaveValue");
                 }
              if (!self.inverse.ContainsKey("Scene")){
                self.inverse.Add("Scene", "Scene");
                 }
              if (!self.inverse.ContainsKey("Scene not selected")){
                self.inverse.Add("Scene not selected", "SceneNotSelected");
                 }
              if (!self.inverse.ContainsKey("sec")){
                // "sec" maps to SecondsUnit. The deu text for that ID is "s", which is not a key,
                // because the reverse map holds only English wordings. A German "s" therefore
                // cannot be traced back to SecondsUnit.
                self.inverse.Add("sec", "SecondsUnit");
                 }
              if (!self.inverse.ContainsKey("Select device")){
                self.inverse.Add("Select device", "SelectDevice");
                 }
              if (!self.inverse.ContainsKey("Selected")){
                self.inverse.Add("Selected", "Selected");
                 }
              if (!self.inverse.ContainsKey("Send")){
                self.inverse.Add("Send", "Send");
                 }
              if (!self.inverse.ContainsKey("Send firmware to device")){
                self.inverse.Add("Send firmware to device", "SendFirmwareToDevice");
                 }
              if (!self.inverse.ContainsKey("Send project to")){
                self.inverse.Add("Send project to", "SendProjectTo");
                 }
              if (!self.inverse.ContainsKey("Serial number")){
                self.inverse.Add("Serial number", "Serial");
                 }
              if (!self.inverse.ContainsKey("Settings")){
                self.inverse.Add("Settings", "Settings");
                 }
              if (!self.inverse.ContainsKey("DALI Pushbutton Coupler 4-fold")){
                self.inverse.Add("DALI Pushbutton Coupler 4-fold", "SiemensObvilinDaliPushbuttonCoupler");
                 }
              if (!self.inverse.ContainsKey("DALI Combisensor Office")){
                self.inverse.Add("DALI Combisensor Office", "SiemensObvilinDaliSensorCoupler");
                 }
              if (!self.inverse.ContainsKey("Size (Bytes)")){
                self.inverse.Add("Size (Bytes)", "SizeBytes");
                 }
              if (!self.inverse.ContainsKey("Skipped")){
                self.inverse.Add("Skipped", "Skipped");
                 }
              if (!self.inverse.ContainsKey("Slider")){
                self.inverse.Add("Slider", "Slider");
                 }
              if (!self.inverse.ContainsKey("Start update")){
                self.inverse.Add("Start update", "StartUpdate");
                 }
              if (!self.inverse.ContainsKey("Status")){
                self.inverse.Add("Status", "Status");
                 }
              if (!self.inverse.ContainsKey("Disableds")){
                self.inverse.Add("Disableds", "Status_Disabled");
                 }
              if (!self.inverse.ContainsKey("Enabled")){
                self.inverse.Add("Enabled", "Status_Enabled");
                 }
              if (!self.inverse.ContainsKey("Failure")){
                self.inverse.Add("Failure", "Status_Failure");
                 }
              if (!self.inverse.ContainsKey("Invalid Address")){
                self.inverse.Add("Invalid Address", "Status_InvalidAddress");
                 }
              if (!self.inverse.ContainsKey("Not Available")){
                self.inverse.Add("Not Available", "Status_NotAvailable");
                 }
              if (!self.inverse.ContainsKey("Step down")){
                self.inverse.Add("Step down", "StepDown");
                 }
              if (!self.inverse.ContainsKey("Steps")){
                self.inverse.Add("Steps", "Steps");
                 }
              if (!self.inverse.ContainsKey("Step up")){
                self.inverse.Add("Step up", "StepUp");
                 }
              if (!self.inverse.ContainsKey("Store scene")){
                self.inverse.Add("Store scene", "StoreScene");
                 }
              if (!self.inverse.ContainsKey("Store light level")){
                self.inverse.Add("Store light level", "StoreSetPointValue");
                 }
              if (!self.inverse.ContainsKey("Success")){
                self.inverse.Add("Success", "Success");
                 }
              if (!self.inverse.ContainsKey("Summary")){
                self.inverse.Add("Summary", "Summary");
                 }
              if (!self.inverse.ContainsKey("Switch")){
                self.inverse.Add("Switch", "Switch");
                 }
              if (!self.inverse.ContainsKey("Please switch the device off wait some seconds and switch it on again")){
                self.inverse.Add("Please switch the device off wait some seconds and switch it on again", "SwitchOffDevice");
                 }
              if (!self.inverse.ContainsKey("System events")){
                self.inverse.Add("System events", "SystemEventsRoom");
                 }
              if (!self.inverse.ContainsKey("System failure level")){
                self.inverse.Add("System failure level", "SystemFailureLevel");
                 }
              if (!self.inverse.ContainsKey("Firmware file (*.bin)|*.bin")){
                // The key is a whole file-dialog filter: a description, a vertical bar and a
                // pattern. This follows the description|pattern pair form that Windows Forms
                // FileDialog.Filter takes. Matching needs the bar and the pattern too, not just
                // the description.
                self.inverse.Add("Firmware file (*.bin)|*.bin", "T_Filter_FirmwareBin");
                 }
              if (!self.inverse.ContainsKey("Firmware file (*.ofw)|*.ofw")){
                self.inverse.Add("Firmware file (*.ofw)|*.ofw", "T_Filter_FirmwareUpdate");
                 }
              if (!self.inverse.ContainsKey("Open Firmware binary input file")){
                self.inverse.Add("Open Firmware binary input file", "T_Firmware_Open");
                 }
              if (!self.inverse.ContainsKey("Firmware update file directory")){
                self.inverse.Add("Firmware update file directory", "T_UpdateFile_Directory");
                 }
              if (!self.inverse.ContainsKey("Open Firmware update file")){
                self.inverse.Add("Open Firmware update file", "T_UpdateFile_Open");
                 }
              if (!self.inverse.ContainsKey("Toggle on/off")){
                self.inverse.Add("Toggle on/off", "Toggle");
                 }
              if (!self.inverse.ContainsKey("Toggle action not allowed with the PIR sensor")){
                self.inverse.Add("Toggle action not allowed with the PIR sensor", "ToggleNotAllowedWithPir");
                 }
              if (!self.inverse.ContainsKey("More than 16 Dali scenes used")){
                // The digits "16" are part of the key. If the limit stated in the wording changes,
                // the eng text below and this key must change together, or the reverse lookup of
                // the new wording fails.
                self.inverse.Add("More than 16 Dali scenes used", "TooManyScenes");
                 }
              if (!self.inverse.ContainsKey("Unit")){
                self.inverse.Add("Unit", "Unit");
                 }
              if (!self.inverse.ContainsKey("Unknown")){
                self.inverse.Add("Unknown", "Unknown");
                 }
              if (!self.inverse.ContainsKey("Up")){
                self.inverse.Add("Up", "Up");
                 }
              if (!self.inverse.ContainsKey("Start firmware update")){
                self.inverse.Add("Start firmware update", "Update");
                 }
              if (!self.inverse.ContainsKey("Common.TxtId.UploadCanceledUnstable")){
                self.inverse.Add("Common.TxtId.UploadCanceledUnstable", "UpdateCanceledPotentialUnstable");
                 }
              if (!self.inverse.ContainsKey("Upload canceled")){
                self.inverse.Add("Upload canceled", "UploadCanceled");
                 }
              if (!self.inverse.ContainsKey("Upload canceled! The system is in an undefined not usable state!")){
                // The exclamation marks are part of the key. The full two-sentence wording must be
                // matched exactly to reach UploadCanceledUnstable; "Upload canceled" alone is the
                // separate key for UploadCanceled.
                self.inverse.Add("Upload canceled! The system is in an undefined not usable state!", "UploadCanceledUnstable");
                 }
              if (!self.inverse.ContainsKey("Upload finished successful")){
                self.inverse.Add("Upload finished successful", "UploadFinishedSuccessful");
                 }
              if (!self.inverse.ContainsKey("Upload project")){
                self.inverse.Add("Upload project", "UploadProject");
                 }
              if (!self.inverse.ContainsKey("Upload to SYROVIO Professional")){
                self.inverse.Add("Upload to SYROVIO Professional", "UploadToSyrovioProfessional");
                 }
              if (!self.inverse.ContainsKey("Version")){
                self.inverse.Add("Version", "Version");
                 }
              if (!self.inverse.ContainsKey("Firmware version")){
                self.inverse.Add("Firmware version", "VersionFirmware");
                 }
              if (!self.inverse.ContainsKey("Version major")){
                self.inverse.Add("Version major", "VersionMajor");
                 }
              if (!self.inverse.ContainsKey("Version minor")){
                self.inverse.Add("Version minor", "VersionMinor");
                 }
              if (!self.inverse.ContainsKey("Software version")){
                self.inverse.Add("Software version", "VersionSoftware");
                 }
              if (!self.inverse.ContainsKey("Warning")){
                self.inverse.Add("Warning", "Warning");
                 }
              if (!self.inverse.ContainsKey("Yes")){
                // The last reverse entry. After it, the reverse map holds one key for each English
                // wording listed, and the forward stage that follows fills the language tables by
                // ID.
                self.inverse.Add("Yes", "Yes");
                 }
              //Create Multilingual List
                if (!self.texts["eng"].ContainsKey("About")){
                    // Each guard-and-Add pair writes one ID's wording into one language table. The
                    // guard tests the same table it writes to, so an ID already present there
                    // keeps its earlier wording, and an Add that would throw is skipped. Entries
                    // are grouped by ID: eng first, then deu and ita where a translation exists.
                    self.texts["eng"].Add("About", "About");
                 }
                if (!self.texts["deu"].ContainsKey("About")){
                    // Non-ASCII letters such as "Ü" are stored as UTF-16 once compiled, but they
                    // reach the compiler through the source file's encoding. The file must stay in
                    // an encoding the compiler reads as intended, or the German and Italian texts
                    // turn into wrong characters. About gets no ita entry.
                    self.texts["deu"].Add("About", "Über");
                 }
                if (!self.texts["eng"].ContainsKey("Action")){
                    self.texts["eng"].Add("Action", "Action");
                 }
                if (!self.texts["deu"].ContainsKey("Action")){
                    self.texts["deu"].Add("Action", "Aktion");
                 }
                if (!self.texts["ita"].ContainsKey("Action")){
                    // Action is one of the IDs present in all three main languages. The path
                    // "Action", through the reverse map to the ID Action, gives "Aktion" in deu
                    // and "Azione" in ita.
                    self.texts["ita"].Add("Action", "Azione");
                 }
                if (!self.texts["eng"].ContainsKey("ActionNotSelected")){
                    self.texts["eng"].Add("ActionNotSelected", "Action not selected");
                 }
                if (!self.texts["deu"].ContainsKey("ActionNotSelected")){
                    self.texts["deu"].Add("ActionNotSelected", "Aktion nicht ausgewählt");
                 }
                if (!self.texts["ita"].ContainsKey("ActionNotSelected")){
                    self.texts["ita"].Add("ActionNotSelected", "Azione non selezionata");
                 }
                if (!self.texts["eng"].ContainsKey("ActionUnknown")){
                    self.texts["eng"].Add("ActionUnknown", "Unknown action");
                 }
                if (!self.texts["deu"].ContainsKey("ActionUnknown")){
                    self.texts["deu"].Add("ActionUnknown", "Aktion unbekannt");
                 }
                if (!self.texts["ita"].ContainsKey("ActionUnknown")){
                    self.texts["ita"].Add("ActionUnknown", "Azione sconosciuta");
                 }
                if (!self.texts["eng"].ContainsKey("ActionValid")){
                    self.texts["eng"].Add("ActionValid", "Valid action");
                 }
                if (!self.texts["deu"].ContainsKey("ActionValid")){
                    self.texts["deu"].Add("ActionValid", "Gültige Aktion");
                 }
                if (!self.texts["ita"].ContainsKey("ActionValid")){
                    self.texts["ita"].Add("ActionValid", "Azione valida");
                 }
                if (!self.texts["eng"].ContainsKey("ActualLevel")){
                    self.texts["eng"].Add("ActualLevel", "Actual level");
                 }
                if (!self.texts["deu"].ContainsKey("ActualLevel")){
                    self.texts["deu"].Add("ActualLevel", "Istwert");
                 }
                if (!self.texts["ita"].ContainsKey("ActualLevel")){
                    self.texts["ita"].Add("ActualLevel", "Levello attuale");
                 }
                if (!self.texts["eng"].ContainsKey("Added")){
                    self.texts["eng"].Add("Added", "Added");
                 }
                if (!self.texts["deu"].ContainsKey("Added")){
                    self.texts["deu"].Add("Added", "Hinzugefügt");
                 }
                if (!self.texts["eng"].ContainsKey("Address")){
                    self.texts["eng"].Add("Address", "Address");
                 }
                if (!self.texts["deu"].ContainsKey("Address")){
                    self.texts["deu"].Add("Address", "Adresse");
                 }
                if (!self.texts["ita"].ContainsKey("Address")){
                    self.texts["ita"].Add("Address", "Indirizzo");
                 }
                if (!self.texts["eng"].ContainsKey("AddUnit")){
                    self.texts["eng"].Add("AddUnit", "Add unit");
                 }
                if (!self.texts["deu"].ContainsKey("AddUnit")){
                    self.texts["deu"].Add("AddUnit", "Unit hinzufügen");
                 }
                if (!self.texts["eng"].ContainsKey("AdjustRegulation")){
                    self.texts["eng"].Add("AdjustRegulation", "Adjust regulation");
                 }
                if (!self.texts["eng"].ContainsKey("Attention")){
                    self.texts["eng"].Add("Attention", "Attention");
                 }
                if (!self.texts["deu"].ContainsKey("Attention")){
                    self.texts["deu"].Add("Attention", "Achtung");
                 }
                if (!self.texts["eng"].ContainsKey("Ballast")){
                    self.texts["eng"].Add("Ballast", "Ballast");
                 }
                if (!self.texts["deu"].ContainsKey("Ballast")){
                    // deu shows Ballast as "EVG". The eng wording of E_ReceiveError uses the same
                    // abbreviation, so the English error text and the German device name share it.
                    self.texts["deu"].Add("Ballast", "EVG");
                 }
                if (!self.texts["ita"].ContainsKey("Ballast")){
                    self.texts["ita"].Add("Ballast", "Alimentatore ");
                 }
                if (!self.texts["eng"].ContainsKey("Blinking")){
                    self.texts["eng"].Add("Blinking", "Blinking");
                 }
                if (!self.texts["deu"].ContainsKey("Blinking")){
                    self.texts["deu"].Add("Blinking", "Blinkend");
                 }
                if (!self.texts["eng"].ContainsKey("Browse")){
                    self.texts["eng"].Add("Browse", "Browse");
                 }
                if (!self.texts["deu"].ContainsKey("Browse")){
                    self.texts["deu"].Add("Browse", "Suchen");
                 }
                if (!self.texts["ita"].ContainsKey("Browse")){
                    self.texts["ita"].Add("Browse", "Navigare");
                 }
                if (!self.texts["eng"].ContainsKey("Buzzer")){
                    // Buzzer gets only an eng entry. A deu or ita lookup of Buzzer finds no key,
                    // and the table's reader decides what appears then.
                    self.texts["eng"].Add("Buzzer", "Buzzer");
                 }
                if (!self.texts["eng"].ContainsKey("Cancel")){
                    self.texts["eng"].Add("Cancel", "Cancel");
                 }
                if (!self.texts["deu"].ContainsKey("Cancel")){
                    self.texts["deu"].Add("Cancel", "Abbrechen");
                 }
                if (!self.texts["ita"].ContainsKey("Cancel")){
                    self.texts["ita"].Add("Cancel", "Cancella");
                 }
                if (!self.texts["eng"].ContainsKey("CannotBeRead")){
                    // The deu tail "kann nicht gelesen werden" keeps the same position as the eng
                    // one, after a prefixed name. That lets a caller build the message by simple
                    // concatenation in both languages: "x.cfg " plus the tail.
                    self.texts["eng"].Add("CannotBeRead", "cannot be read");
                 }
                if (!self.texts["deu"].ContainsKey("CannotBeRead")){
                    self.texts["deu"].Add("CannotBeRead", "kann nicht gelesen werden");
                 }
                if (!self.texts["eng"].ContainsKey("Channel")){
                    self.texts["eng"].Add("Channel", "Channel");
                 }
                if (!self.texts["deu"].ContainsKey("Channel")){
                    self.texts["deu"].Add("Channel", "Kanal");
                 }
                if (!self.texts["eng"].ContainsKey("ChecksumOk")){
                    self.texts["eng"].Add("ChecksumOk", "Checksum ok");
                 }
                if (!self.texts["deu"].ContainsKey("ChecksumOk")){
                    self.texts["deu"].Add("ChecksumOk", "Checksumme in Ordnung");
                 }
                if (!self.texts["eng"].ContainsKey("CloseProject")){
                    self.texts["eng"].Add("CloseProject", "Close project");
                 }
                if (!self.texts["deu"].ContainsKey("CloseProject")){
                    self.texts["deu"].Add("CloseProject", "Projekt schließen");
                 }
                if (!self.texts["eng"].ContainsKey("Comment")){
                    self.texts["eng"].Add("Comment", "Comment");
                 }
                if (!self.texts["deu"].ContainsKey("Comment")){
                    self.texts["deu"].Add("Comment", "Kommentar");
                 }
                if (!self.texts["eng"].ContainsKey("CompareChecksum")){
                    self.texts["eng"].Add("CompareChecksum", "Compare checksum");
                 }
                if (!self.texts["deu"].ContainsKey("CompareChecksum")){
                    self.texts["deu"].Add("CompareChecksum", "Vergleiche Checksumme");
                 }
                if (!self.texts["eng"].ContainsKey("CompileError")){
                    self.texts["eng"].Add("CompileError", "Compile error");
                 }
                if (!self.texts["deu"].ContainsKey("CompileError")){
                    self.texts["deu"].Add("CompileError", "Kompilierungsfehler");
                 }
                if (!self.texts["ita"].ContainsKey("CompileError")){
                    self.texts["ita"].Add("CompileError", "Errore di compilazione");
                 }
                if (!self.texts["eng"].ContainsKey("ConfigurationId")){
                    self.texts["eng"].Add("ConfigurationId", "Configuration ID");
                 }
                if (!self.texts["deu"].ContainsKey("ConfigurationId")){
                    self.texts["deu"].Add("ConfigurationId", "Konfigurations-Nummer");
                 }
                if (!self.texts["ita"].ContainsKey("ConfigurationId")){
                    self.texts["ita"].Add("ConfigurationId", "Configurazione ID");
                 }
                if (!self.texts["eng"].ContainsKey("Connect")){
                    self.texts["eng"].Add("Connect", "Connect");
                 }
                if (!self.texts["deu"].ContainsKey("Connect")){
                    self.texts["deu"].Add("Connect", "Verbinden");
                 }
                if (!self.texts["eng"].ContainsKey("ContactService")){
                    self.texts["eng"].Add("ContactService", "Please contact the service");
                 }
                if (!self.texts["deu"].ContainsKey("ContactService")){
                    self.texts["deu"].Add("ContactService", "Bitte nehmen sie Verbindung mit dem Service auf");
                 }
                if (!self.texts["eng"].ContainsKey("Copy")){
                    self.texts["eng"].Add("Copy", "Copy");
                 }
                if (!self.texts["deu"].ContainsKey("Copy")){
                    self.texts["deu"].Add("Copy", "Kopieren");
                 }
                if (!self.texts["eng"].ContainsKey("Copyright")){
                    self.texts["eng"].Add("Copyright", "Copyright");
                 }
                if (!self.texts["deu"].ContainsKey("Copyright")){
                    self.texts["deu"].Add("Copyright", "Urheberrecht");
                 }
                if (!self.texts["ita"].ContainsKey("Copyright")){
                    self.texts["ita"].Add("Copyright", "Copyright");
                 }
                if (!self.texts["eng"].ContainsKey("Coupler")){
                    self.texts["eng"].Add("Coupler", "Coupler");
                 }
                if (!self.texts["deu"].ContainsKey("Coupler")){
                    self.texts["deu"].Add("Coupler", "Koppler");
                 }
                if (!self.texts["ita"].ContainsKey("Coupler")){
                    self.texts["ita"].Add("Coupler", "Coupler");
                 }
                if (!self.texts["eng"].ContainsKey("CouplerOnlyOneFunction")){
                    self.texts["eng"].Add("CouplerOnlyOneFunction", "A coupler can only be used in one function");
                 }
                if (!self.texts["deu"].ContainsKey("CouplerOnlyOneFunction")){
                    self.texts["deu"].Add("CouplerOnlyOneFunction", "Ein Koppler kann nur in einer Funktion verwendet werden");
                 }
                if (!self.texts["eng"].ContainsKey("Created")){
                    self.texts["eng"].Add("Created", "created");
                 }
                if (!self.texts["deu"].ContainsKey("Created")){
                    self.texts["deu"].Add("Created", "erzeugt");
                 }
                if (!self.texts["eng"].ContainsKey("CreateNewProjectFromDaliInstallation")){
                    self.texts["eng"].Add("CreateNewProjectFromDaliInstallation", "Create new project from DALI installation");
                 }
                if (!self.texts["deu"].ContainsKey("CreateNewProjectFromDaliInstallation")){
                    self.texts["deu"].Add("CreateNewProjectFromDaliInstallation", "Erzeuge neues Projekt aus DALI Installation");
                 }
                if (!self.texts["eng"].ContainsKey("CreateProject")){
                    self.texts["eng"].Add("CreateProject", "Create Project");
                 }
                if (!self.texts["deu"].ContainsKey("CreateProject")){
                    self.texts["deu"].Add("CreateProject", "Erstelle Projekt");
                 }
                if (!self.texts["ita"].ContainsKey("CreateProject")){
                    self.texts["ita"].Add("CreateProject", "Crea progetto");
                 }
                if (!self.texts["eng"].ContainsKey("CreateUpdateFile")){
                    self.texts["eng"].Add("CreateUpdateFile", "Create update file");
                 }
                if (!self.texts["deu"].ContainsKey("CreateUpdateFile")){
                    self.texts["deu"].Add("CreateUpdateFile", "Erzeuge Update Datei");
                 }
                if (!self.texts["eng"].ContainsKey("CurrentConsumption")){
                    self.texts["eng"].Add("CurrentConsumption", "Current consumption");
                 }
                if (!self.texts["deu"].ContainsKey("CurrentConsumption")){
                    self.texts["deu"].Add("CurrentConsumption", "Stromverbrauch");
                 }
                if (!self.texts["ita"].ContainsKey("CurrentConsumption")){
                    self.texts["ita"].Add("CurrentConsumption", "Consumo di corrente");
                 }
                if (!self.texts["eng"].ContainsKey("CurrentUnit")){
                    // The unit is "mA" in eng, deu and ita. Appended after a value of 120, it
                    // gives "120 mA" in each of those languages. The unit has no fra, spa or por
                    // entry.
                    self.texts["eng"].Add("CurrentUnit", "mA");
                 }
                if (!self.texts["deu"].ContainsKey("CurrentUnit")){
                    self.texts["deu"].Add("CurrentUnit", "mA");
                 }
                if (!self.texts["ita"].ContainsKey("CurrentUnit")){
                    self.texts["ita"].Add("CurrentUnit", "mA");
                 }
                if (!self.texts["eng"].ContainsKey("DaliError")){
                    // A two-placeholder template. string.Format with "timeout" and 2 gives
                    // "DALI-Error: timeout at port 2", and the deu text below gives "DALI-Fehler:
                    // timeout an port 2". Translations must keep {0} and {1}, because a
                    // placeholder index beyond the supplied arguments makes string.Format throw
                    // FormatException.
                    self.texts["eng"].Add("DaliError", "DALI-Error: {0} at port {1}");
                 }
                if (!self.texts["deu"].ContainsKey("DaliError")){
                    self.texts["deu"].Add("DaliError", "DALI-Fehler: {0} an port {1}");
                 }
                if (!self.texts["eng"].ContainsKey("DaliProGlassTouch12T")){
                    self.texts["eng"].Add("DaliProGlassTouch12T", "Glass Touch 12T");
                 }
                if (!self.texts["deu"].ContainsKey("DaliProGlassTouch12T")){
                    self.texts["deu"].Add("DaliProGlassTouch12T", "Glass Touch 12T");
                 }
                if (!self.texts["eng"].ContainsKey("DaliProGlassTouch6T")){
                    self.texts["eng"].Add("DaliProGlassTouch6T", "Glass Touch 6T");
                 }
                if (!self.texts["deu"].ContainsKey("DaliProGlassTouch6T")){
                    self.texts["deu"].Add("DaliProGlassTouch6T", "Glass Touch 6T");
                 }
                if (!self.texts["eng"].ContainsKey("DaliProGlassTouch6TR")){
                    self.texts["eng"].Add("DaliProGlassTouch6TR", "Glass Touch 6TR");
                 }
                if (!self.texts["deu"].ContainsKey("DaliProGlassTouch6TR")){
                    self.texts["deu"].Add("DaliProGlassTouch6TR", "Glass Touch 6TR");
                 }
                if (!self.texts["eng"].ContainsKey("DaliProPushButtonCoupler")){
                    self.texts["eng"].Add("DaliProPushButtonCoupler", "DALI Professional Pushbutton Coupler 4-fold");
                 }
                if (!self.texts["deu"].ContainsKey("DaliProPushButtonCoupler")){
                    self.texts["deu"].Add("DaliProPushButtonCoupler", "DALI Professional Tasterkoppler 4-fach");
                 }
                if (!self.texts["eng"].ContainsKey("DaliProSensorCoupler")){
                    self.texts["eng"].Add("DaliProSensorCoupler", "DALI Professional Sensor Coupler");
                 }
                if (!self.texts["deu"].ContainsKey("DaliProSensorCoupler")){
                    self.texts["deu"].Add("DaliProSensorCoupler", "DALI Professional Sensorkoppler");
                 }
                if (!self.texts["eng"].ContainsKey("DaliProTouchPanel")){
                    self.texts["eng"].Add("DaliProTouchPanel", "DALI Professional Touch Panel");
                 }
                if (!self.texts["deu"].ContainsKey("DaliProTouchPanel")){
                    self.texts["deu"].Add("DaliProTouchPanel", "DALI Professional Touch Panel");
                 }
                if (!self.texts["eng"].ContainsKey("DaliVersion")){
                    self.texts["eng"].Add("DaliVersion", "Dali version");
                 }
                if (!self.texts["deu"].ContainsKey("DaliVersion")){
                    self.texts["deu"].Add("DaliVersion", "DALI Version");
                 }
                if (!self.texts["ita"].ContainsKey("DaliVersion")){
                    self.texts["ita"].Add("DaliVersion", "Versione Dali");
                 }
                if (!self.texts["eng"].ContainsKey("Data")){
                    self.texts["eng"].Add("Data", "Data");
                 }
                if (!self.texts["deu"].ContainsKey("Data")){
                    self.texts["deu"].Add("Data", "Daten");
                 }
                if (!self.texts["eng"].ContainsKey("DataChanged")){
                    self.texts["eng"].Add("DataChanged", "Data changed");
                 }
                if (!self.texts["deu"].ContainsKey("DataChanged")){
                    self.texts["deu"].Add("DataChanged", "Daten geändert");
                 }
                if (!self.texts["eng"].ContainsKey("Date")){
                    self.texts["eng"].Add("Date", "Date");
                 }
                if (!self.texts["deu"].ContainsKey("Date")){
                    self.texts["deu"].Add("Date", "Datum");
                 }
                if (!self.texts["eng"].ContainsKey("DetectedDifferences")){
                    self.texts["eng"].Add("DetectedDifferences", "Detected Differences");
                 }
                if (!self.texts["deu"].ContainsKey("DetectedDifferences")){
                    self.texts["deu"].Add("DetectedDifferences", "Erkannte Unterschiede");
                 }
                if (!self.texts["eng"].ContainsKey("Device")){
                    self.texts["eng"].Add("Device", "Device");
                 }
                if (!self.texts["eng"].ContainsKey("DeviceIndex")){
                    self.texts["eng"].Add("DeviceIndex", "Device index");
                 }
                if (!self.texts["deu"].ContainsKey("DeviceIndex")){
                    self.texts["deu"].Add("DeviceIndex", "Geräteindex");
                 }
                if (!self.texts["ita"].ContainsKey("DeviceIndex")){
                    self.texts["ita"].Add("DeviceIndex", "Indice dispositivo");
                 }
                if (!self.texts["eng"].ContainsKey("Devices")){
                    self.texts["eng"].Add("Devices", "Devices");
                 }
                if (!self.texts["deu"].ContainsKey("Devices")){
                    self.texts["deu"].Add("Devices", "Geräte");
                 }
                if (!self.texts["eng"].ContainsKey("DeviceType")){
                    self.texts["eng"].Add("DeviceType", "Device type");
                 }
                if (!self.texts["deu"].ContainsKey("DeviceType")){
                    self.texts["deu"].Add("DeviceType", "Gerätetyp");
                 }
                if (!self.texts["ita"].ContainsKey("DeviceType")){
                    self.texts["ita"].Add("DeviceType", "Tipo dispositivo");
                 }
                if (!self.texts["eng"].ContainsKey("DimmDown")){
                    self.texts["eng"].Add("DimmDown", "Dimm down");
                 }
                if (!self.texts["deu"].ContainsKey("DimmDown")){
                    self.texts["deu"].Add("DimmDown", "Runterdimmen");
                 }
                if (!self.texts["ita"].ContainsKey("DimmDown")){
                    self.texts["ita"].Add("DimmDown", "Dimmerare verso il basso");
                 }
                if (!self.texts["eng"].ContainsKey("DimmDownStepSingle")){
                    self.texts["eng"].Add("DimmDownStepSingle", "Dimm down single step");
                 }
                if (!self.texts["deu"].ContainsKey("DimmDownStepSingle")){
                    self.texts["deu"].Add("DimmDownStepSingle", "Runterdimmen ein Schritt");
                 }
                if (!self.texts["ita"].ContainsKey("DimmDownStepSingle")){
                    self.texts["ita"].Add("DimmDownStepSingle", "Dimmerare verso il basso di uno step");
                 }
                if (!self.texts["eng"].ContainsKey("DimmUp")){
                    self.texts["eng"].Add("DimmUp", "Dimm up");
                 }
                if (!self.texts["deu"].ContainsKey("DimmUp")){
                    self.texts["deu"].Add("DimmUp", "Raufdimmen");
                 }
                if (!self.texts["ita"].ContainsKey("DimmUp")){
                    self.texts["ita"].Add("DimmUp", "Dimmerare verso l'alto");
                 }
                if (!self.texts["eng"].ContainsKey("DimmUpAndDown")){
                    self.texts["eng"].Add("DimmUpAndDown", "Dimm up and down");
                 }
                if (!self.texts["deu"].ContainsKey("DimmUpAndDown")){
                    self.texts["deu"].Add("DimmUpAndDown", "Dimmen rauf / runter");
                 }
                if (!self.texts["ita"].ContainsKey("DimmUpAndDown")){
                    // Translations differ widely in length: eng "Dimm up and down" has 16
                    // characters, while its ita text here has 39. Controls sized for the English
                    // wording can cut off Italian text unless they grow or wrap.
                    self.texts["ita"].Add("DimmUpAndDown", "Dimmerare verso l'alto e verso il basso");
                 }
                if (!self.texts["eng"].ContainsKey("DimmUpStepSingle")){
                    self.texts["eng"].Add("DimmUpStepSingle", "Dimm up single step");
                 }
                if (!self.texts["deu"].ContainsKey("DimmUpStepSingle")){
                    self.texts["deu"].Add("DimmUpStepSingle", "Raufdimmen ein Schritt");
                 }
                if (!self.texts["ita"].ContainsKey("DimmUpStepSingle")){
                    self.texts["ita"].Add("DimmUpStepSingle", "Dimmerare verso l'alto di uno step");
                 }
                if (!self.texts["eng"].ContainsKey("Disconnect")){
                    self.texts["eng"].Add("Disconnect", "Disconnect");
                 }
                if (!self.texts["deu"].ContainsKey("Disconnect")){
                    self.texts["deu"].Add("Disconnect", "Verbindung trennen");
                 }
                if (!self.texts["eng"].ContainsKey("DisconnectFromDevice")){
                    self.texts["eng"].Add("DisconnectFromDevice", "Disconnect from device");
                 }
                if (!self.texts["deu"].ContainsKey("DisconnectFromDevice")){
                    self.texts["deu"].Add("DisconnectFromDevice", "Verbindung zum Gerät wird getrennt");
                 }
                if (!self.texts["eng"].ContainsKey("DoNotUnplug")){
                    self.texts["eng"].Add("DoNotUnplug", "DO NOT unplug the device");
                 }
                if (!self.texts["deu"].ContainsKey("DoNotUnplug")){
                    self.texts["deu"].Add("DoNotUnplug", "Gerät bitte NICHT ausstecken");
                 }
                if (!self.texts["eng"].ContainsKey("Down")){
                    self.texts["eng"].Add("Down", "Down");
                 }
                if (!self.texts["deu"].ContainsKey("Down")){
                    self.texts["deu"].Add("Down", "Abwärts");
                 }
                if (!self.texts["ita"].ContainsKey("Down")){
                    self.texts["ita"].Add("Down", "Azione");
                 }
                if (!self.texts["eng"].ContainsKey("E_ActionOnlyOneRegulation")){
                    self.texts["eng"].Add("E_ActionOnlyOneRegulation", "Only one regulation in an action possible");
                 }
                if (!self.texts["deu"].ContainsKey("E_ActionOnlyOneRegulation")){
                    self.texts["deu"].Add("E_ActionOnlyOneRegulation", "Nur eine Regulierung in einer Aktion möglich");
                 }
                if (!self.texts["eng"].ContainsKey("E_DirectoryDoesNotExist")){
                    self.texts["eng"].Add("E_DirectoryDoesNotExist", "Directory does not exist");
                 }
                if (!self.texts["deu"].ContainsKey("E_DirectoryDoesNotExist")){
                    self.texts["deu"].Add("E_DirectoryDoesNotExist", "Verzeichnis nicht vorhanden");
                 }
                if (!self.texts["ita"].ContainsKey("E_DirectoryDoesNotExist")){
                    self.texts["ita"].Add("E_DirectoryDoesNotExist", "Directory non esistente");
                 }
                if (!self.texts["eng"].ContainsKey("E_FileNotExist")){
                    self.texts["eng"].Add("E_FileNotExist", "File does not exist");
                 }
                if (!self.texts["deu"].ContainsKey("E_FileNotExist")){
                    self.texts["deu"].Add("E_FileNotExist", "Datei nicht vorhanden");
                 }
                if (!self.texts["ita"].ContainsKey("E_FileNotExist")){
                    self.texts["ita"].Add("E_FileNotExist", "File non esistente");
                 }
                if (!self.texts["eng"].ContainsKey("E_FileRead")){
                    self.texts["eng"].Add("E_FileRead", "Error reading file");
                 }
                if (!self.texts["deu"].ContainsKey("E_FileRead")){
                    self.texts["deu"].Add("E_FileRead", "Datei-Lesefehler");
                 }
                if (!self.texts["ita"].ContainsKey("E_FileRead")){
                    self.texts["ita"].Add("E_FileRead", "Errore nella lettura del file");
                 }
                if (!self.texts["eng"].ContainsKey("E_FileWrite")){
                    self.texts["eng"].Add("E_FileWrite", "Error writing file");
                 }
                if (!self.texts["deu"].ContainsKey("E_FileWrite")){
                    self.texts["deu"].Add("E_FileWrite", "Fehler beim Daten schreiben");
                 }
                if (!self.texts["ita"].ContainsKey("E_FileWrite")){
                    self.texts["ita"].Add("E_FileWrite", "Errore nella scrittura del file");
                 }
                if (!self.texts["eng"].ContainsKey("E_FunctionOnlyOneRegulation")){
                    self.texts["eng"].Add("E_FunctionOnlyOneRegulation", "Only one regulation in a function possible");
                 }
                if (!self.texts["deu"].ContainsKey("E_FunctionOnlyOneRegulation")){
                    self.texts["deu"].Add("E_FunctionOnlyOneRegulation", "Nur eine Regulierung in einer Function möglich");
                 }
                if (!self.texts["eng"].ContainsKey("E_LampFailure")){
                    self.texts["eng"].Add("E_LampFailure", "Lamp failure");
                 }
                if (!self.texts["deu"].ContainsKey("E_LampFailure")){
                    self.texts["deu"].Add("E_LampFailure", "Lampenfehler");
                 }
                if (!self.texts["ita"].ContainsKey("E_LampFailure")){
                    self.texts["ita"].Add("E_LampFailure", "Guasto lampada");
                 }
                if (!self.texts["eng"].ContainsKey("E_NotValidUpdateFile")){
                    // The eng and deu tails both follow a prefixed file name, so a caller can
                    // build "u.ofw is not a valid update file" or "u.ofw ist keine gültige
                    // Updatedatei" the same way. No ita entry exists for E_NotValidUpdateFile.
                    self.texts["eng"].Add("E_NotValidUpdateFile", "is not a valid update file");
                 }
                if (!self.texts["deu"].ContainsKey("E_NotValidUpdateFile")){
                    self.texts["deu"].Add("E_NotValidUpdateFile", "ist keine gültige Updatedatei");
                 }
                if (!self.texts["eng"].ContainsKey("E_PirActionTimeMin")){
                    // With string.Format and 30, the eng text gives "The minimum total action time
                    // is 30 seconds?". The deu text below gives "Wartezeit zur nächsten Aktion 30
                    // s !", and the ita text "Il tempo totale minimo di azione è 30 secondi?". All
                    // three use the single placeholder {0}.
                    self.texts["eng"].Add("E_PirActionTimeMin", "The minimum total action time is {0} seconds?");
                 }
                if (!self.texts["deu"].ContainsKey("E_PirActionTimeMin")){
                    self.texts["deu"].Add("E_PirActionTimeMin", "Wartezeit zur nächsten Aktion {0} s !");
                 }
                if (!self.texts["ita"].ContainsKey("E_PirActionTimeMin")){
                    self.texts["ita"].Add("E_PirActionTimeMin", "Il tempo totale minimo di azione è {0} secondi?");
                 }
                if (!self.texts["eng"].ContainsKey("E_ReceiveError")){
                    // The eng wording uses the same abbreviation as the deu name for Ballast. Its
                    // deu counterpart keeps the abbreviation and puts the explanation in
                    // parentheses, as the eng text does.
                    self.texts["eng"].Add("E_ReceiveError", "Receive Frame-Error (several EVG answered at the same time)");
                 }
                if (!self.texts["deu"].ContainsKey("E_ReceiveError")){
                    self.texts["deu"].Add("E_ReceiveError", "Empfangsfehler (mehrere EVG antworteten gleichzeitig)");
                 }
                if (!self.texts["eng"].ContainsKey("E_StartingProcess")){
                    self.texts["eng"].Add("E_StartingProcess", "Error starting process");
                 }
                if (!self.texts["deu"].ContainsKey("E_StartingProcess")){
                    self.texts["deu"].Add("E_StartingProcess", "Fehler beim Starten des Prozesses");
                 }
                if (!self.texts["eng"].ContainsKey("E_Timeout")){
                    self.texts["eng"].Add("E_Timeout", "Timeout time exposed");
                 }
                if (!self.texts["deu"].ContainsKey("E_Timeout")){
                    self.texts["deu"].Add("E_Timeout", "Timeout Zeit abgelaufen");
                 }
                if (!self.texts["eng"].ContainsKey("EBusDaliGateway")){
                    self.texts["eng"].Add("EBusDaliGateway", "e:bus - DALI Gateway");
                 }
                if (!self.texts["deu"].ContainsKey("EBusDaliGateway")){
                    self.texts["deu"].Add("EBusDaliGateway", "e:bus DALI Gateway");
                 }
                if (!self.texts["eng"].ContainsKey("Encoder")){
                    self.texts["eng"].Add("Encoder", "Encoder");
                 }
                if (!self.texts["deu"].ContainsKey("Encoder")){
                    self.texts["deu"].Add("Encoder", "Drehrad");
                 }
                if (!self.texts["ita"].ContainsKey("Encoder")){
                    self.texts["ita"].Add("Encoder", "Quadrante a rotazione");
                 }
                if (!self.texts["eng"].ContainsKey("Error")){
                    self.texts["eng"].Add("Error", "Error");
                 }
                if (!self.texts["deu"].ContainsKey("Error")){
                    self.texts["deu"].Add("Error", "Fehler");
                 }
                if (!self.texts["ita"].ContainsKey("Error")){
                    self.texts["ita"].Add("Error", "Errore");
                 }
                if (!self.texts["eng"].ContainsKey("EventClose")){
                    self.texts["eng"].Add("EventClose", "Closing");
                 }
                if (!self.texts["deu"].ContainsKey("EventClose")){
                    self.texts["deu"].Add("EventClose", "Schließen");
                 }
                if (!self.texts["eng"].ContainsKey("EventDoublePress")){
                    self.texts["eng"].Add("EventDoublePress", "Double press");
                 }
                if (!self.texts["deu"].ContainsKey("EventDoublePress")){
                    self.texts["deu"].Add("EventDoublePress", "Doppeldruck");
                 }
                if (!self.texts["ita"].ContainsKey("EventDoublePress")){
                    self.texts["ita"].Add("EventDoublePress", "Premere due volte");
                 }
                if (!self.texts["eng"].ContainsKey("EventLampFailureAnyDetected")){
                    self.texts["eng"].Add("EventLampFailureAnyDetected", "Any Lamp failure");
                 }
                if (!self.texts["deu"].ContainsKey("EventLampFailureAnyDetected")){
                    self.texts["deu"].Add("EventLampFailureAnyDetected", "Beliebiger Lampenfehler");
                 }
                if (!self.texts["eng"].ContainsKey("EventLampFailureLast_Disappeared")){
                    self.texts["eng"].Add("EventLampFailureLast_Disappeared", "All lamp failures resolved");
                 }
                if (!self.texts["deu"].ContainsKey("EventLampFailureLast_Disappeared")){
                    self.texts["deu"].Add("EventLampFailureLast_Disappeared", "Alle Lampenfehler beseitigt");
                 }
                if (!self.texts["eng"].ContainsKey("EventLampFailurePortA_Detected")){
                    // The eight port lamp-failure events, detected and resolved for each of ports
                    // A to D, get eng and deu entries only. An ita lookup of any of them finds no
                    // key.
                    self.texts["eng"].Add("EventLampFailurePortA_Detected", "Lamp failure port A");
                 }
                if (!self.texts["deu"].ContainsKey("EventLampFailurePortA_Detected")){
                    self.texts["deu"].Add("EventLampFailurePortA_Detected", "Lampenfehler Port A");
                 }
                if (!self.texts["eng"].ContainsKey("EventLampFailurePortA_Disappeared")){
                    self.texts["eng"].Add("EventLampFailurePortA_Disappeared", "Lamp failure port A resolved");
                 }
                if (!self.texts["deu"].ContainsKey("EventLampFailurePortA_Disappeared")){
                    self.texts["deu"].Add("EventLampFailurePortA_Disappeared", "Lampenfehler Port A beseitigt");
                 }
                if (!self.texts["eng"].ContainsKey("EventLampFailurePortB_Detected")){
                    self.texts["eng"].Add("EventLampFailurePortB_Detected", "Lamp failure port B");
                 }
                if (!self.texts["deu"].ContainsKey("EventLampFailurePortB_Detected")){
                    self.texts["deu"].Add("EventLampFailurePortB_Detected", "Lampenfehler Port B");
                 }
                if (!self.texts["eng"].ContainsKey("EventLampFailurePortB_Disappeared")){
                    self.texts["eng"].Add("EventLampFailurePortB_Disappeared", "Lamp failure port B resolved");
                 }
                if (!self.texts["deu"].ContainsKey("EventLampFailurePortB_Disappeared")){
                    self.texts["deu"].Add("EventLampFailurePortB_Disappeared", "Lampenfehler Port B beseitigt");
                 }
                if (!self.texts["eng"].ContainsKey("EventLampFailurePortC_Detected")){
                    self.texts["eng"].Add("EventLampFailurePortC_Detected", "Lamp failure port C");
                 }
                if (!self.texts["deu"].ContainsKey("EventLampFailurePortC_Detected")){
                    self.texts["deu"].Add("EventLampFailurePortC_Detected", "Lampenfehler Port C");
                 }
                if (!self.texts["eng"].ContainsKey("EventLampFailurePortC_Disappeared")){
                    self.texts["eng"].Add("EventLampFailurePortC_Disappeared", "Lamp failure port C resolved");
                 }
                if (!self.texts["deu"].ContainsKey("EventLampFailurePortC_Disappeared")){
                    self.texts["deu"].Add("EventLampFailurePortC_Disappeared", "Lampenfehler Port C beseitigt");
                 }
                if (!self.texts["eng"].ContainsKey("EventLampFailurePortD_Detected")){
                    self.texts["eng"].Add("EventLampFailurePortD_Detected", "Lamp failure port D");
                 }
                if (!self.texts["deu"].ContainsKey("EventLampFailurePortD_Detected")){
                    self.texts["deu"].Add("EventLampFailurePortD_Detected", "Lampenfehler Port D");
                 }
                if (!self.texts["eng"].ContainsKey("EventLampFailurePortD_Disappeared")){
                    self.texts["eng"].Add("EventLampFailurePortD_Disappeared", "Lamp failure port D resolved");
                 }
                if (!self.texts["deu"].ContainsKey("EventLampFailurePortD_Disappeared")){
                    self.texts["deu"].Add("EventLampFailurePortD_Disappeared", "Lampenfehler Port D beseitigt");
                 }
                if (!self.texts["eng"].ContainsKey("EventLeftLongPress")){
                    self.texts["eng"].Add("EventLeftLongPress", "Left Long Press");
                 }
                if (!self.texts["deu"].ContainsKey("EventLeftLongPress")){
                    self.texts["deu"].Add("EventLeftLongPress", "Langdruck links");
                 }
                if (!self.texts["eng"].ContainsKey("EventLightLevel")){
                    self.texts["eng"].Add("EventLightLevel", "Light level");
                 }
                if (!self.texts["deu"].ContainsKey("EventLightLevel")){
                    self.texts["deu"].Add("EventLightLevel", "Lichtwert");
                 }
                if (!self.texts["ita"].ContainsKey("EventLightLevel")){
                    // EventLightLevel has all three main languages. The English wording "Light
                    // level" gives deu "Lichtwert" and ita "Livello luce" through the reverse map
                    // and then the forward tables.
                    self.texts["ita"].Add("EventLightLevel", "Livello luce");
                 }
                if (!self.texts["eng"].ContainsKey("EventLongPress")){
                    self.texts["eng"].Add("EventLongPress", "Long press");
                 }
                if (!self.texts["deu"].ContainsKey("EventLongPress")){
                    self.texts["deu"].Add("EventLongPress", "Langdruck");
                 }
                if (!self.texts["ita"].ContainsKey("EventLongPress")){
                    self.texts["ita"].Add("EventLongPress", "Premere a lungo");
                 }
                if (!self.texts["eng"].ContainsKey("EventMovement")){
                    self.texts["eng"].Add("EventMovement", "Movement");
                 }
                if (!self.texts["deu"].ContainsKey("EventMovement")){
                    self.texts["deu"].Add("EventMovement", "Bewegung");
                 }
                if (!self.texts["ita"].ContainsKey("EventMovement")){
                    self.texts["ita"].Add("EventMovement", "Movimento");
                 }
                if (!self.texts["eng"].ContainsKey("EventOpen")){
                    self.texts["eng"].Add("EventOpen", "Opening");
                 }
                if (!self.texts["deu"].ContainsKey("EventOpen")){
                    self.texts["deu"].Add("EventOpen", "Öffnen");
                 }
                if (!self.texts["eng"].ContainsKey("EventRightLongPress")){
                    self.texts["eng"].Add("EventRightLongPress", "Right Long Press");
                 }
                if (!self.texts["deu"].ContainsKey("EventRightLongPress")){
                    self.texts["deu"].Add("EventRightLongPress", "Langdruck rechts");
                 }
                if (!self.texts["ita"].ContainsKey("EventRightLongPress")){
                    self.texts["ita"].Add("EventRightLongPress", "Premere a lungo verso il basso");
                 }
                if (!self.texts["eng"].ContainsKey("EventShortPress")){
                    self.texts["eng"].Add("EventShortPress", "Short press");
                 }
                if (!self.texts["deu"].ContainsKey("EventShortPress")){
                    self.texts["deu"].Add("EventShortPress", "Kurzdruck");
                 }
                if (!self.texts["ita"].ContainsKey("EventShortPress")){
                    self.texts["ita"].Add("EventShortPress", "Premere brevemente");
                 }
                if (!self.texts["eng"].ContainsKey("EventShortPressDown")){
                    self.texts["eng"].Add("EventShortPressDown", "Short press down");
                 }
                if (!self.texts["deu"].ContainsKey("EventShortPressDown")){
                    self.texts["deu"].Add("EventShortPressDown", "Kurzdruck ab");
                 }
                if (!self.texts["ita"].ContainsKey("EventShortPressDown")){
                    self.texts["ita"].Add("EventShortPressDown", "Premere brevemente verso il basso");
                 }
                if (!self.texts["eng"].ContainsKey("EventShortPressUp")){
                    self.texts["eng"].Add("EventShortPressUp", "Short press up");
                 }
                if (!self.texts["deu"].ContainsKey("EventShortPressUp")){
                    self.texts["deu"].Add("EventShortPressUp", "Kurzdruck auf");
                 }
                if (!self.texts["ita"].ContainsKey("EventShortPressUp")){
                    self.texts["ita"].Add("EventShortPressUp", "Premere brevemente verso l'alto");
                 }
                if (!self.texts["eng"].ContainsKey("EventUnknown")){
                    self.texts["eng"].Add("EventUnknown", "Unknown event");
                 }
                if (!self.texts["deu"].ContainsKey("EventUnknown")){
                    self.texts["deu"].Add("EventUnknown", "Unbekanntes Ereignis");
                 }
                if (!self.texts["ita"].ContainsKey("EventUnknown")){
                    self.texts["ita"].Add("EventUnknown", "Evento sconosciuto");
                 }
                if (!self.texts["eng"].ContainsKey("EventValue")){
                    self.texts["eng"].Add("EventValue", "Value");
                 }
                if (!self.texts["deu"].ContainsKey("EventValue")){
                    self.texts["deu"].Add("EventValue", "Wert");
                 }
                if (!self.texts["ita"].ContainsKey("EventValue")){
                    self.texts["ita"].Add("EventValue", "Valore");
                 }
                if (!self.texts["eng"].ContainsKey("Exit")){
                    self.texts["eng"].Add("Exit", "Exit");
                 }
                if (!self.texts["deu"].ContainsKey("Exit")){
                    // Exit and EventClose both show "Schließen" in deu. The language tables are
                    // keyed by ID, so equal values under different IDs are allowed. The German
                    // word alone cannot say which of the two IDs it came from, and the reverse map
                    // holds only English keys anyway.
                    self.texts["deu"].Add("Exit", "Schließen");
                 }
                if (!self.texts["eng"].ContainsKey("FadeTime")){
                    self.texts["eng"].Add("FadeTime", "Fade time");
                 }
                if (!self.texts["deu"].ContainsKey("FadeTime")){
                    self.texts["deu"].Add("FadeTime", "Änderungszeit");
                 }
                if (!self.texts["ita"].ContainsKey("FadeTime")){
                    self.texts["ita"].Add("FadeTime", "Tempo di fade");
                 }
                if (!self.texts["eng"].ContainsKey("FeatureId")){
                    self.texts["eng"].Add("FeatureId", "Feature id");
                 }
                if (!self.texts["eng"].ContainsKey("File")){
                    self.texts["eng"].Add("File", "File");
                 }
                if (!self.texts["deu"].ContainsKey("File")){
                    self.texts["deu"].Add("File", "Datei");
                 }
                if (!self.texts["eng"].ContainsKey("FirmwareFile1")){
                    self.texts["eng"].Add("FirmwareFile1", "Firmware file 1");
                 }
                if (!self.texts["deu"].ContainsKey("FirmwareFile1")){
                    self.texts["deu"].Add("FirmwareFile1", "Firmwaredatei 1");
                 }
                if (!self.texts["eng"].ContainsKey("FirmwareFile2")){
                    self.texts["eng"].Add("FirmwareFile2", "Firmware file 2");
                 }
                if (!self.texts["deu"].ContainsKey("FirmwareFile2")){
                    self.texts["deu"].Add("FirmwareFile2", "Firmwaredatei 2");
                 }
                if (!self.texts["eng"].ContainsKey("FirmwareFile3")){
                    self.texts["eng"].Add("FirmwareFile3", "Firmware file 3");
                 }
                if (!self.texts["deu"].ContainsKey("FirmwareFile3")){
                    self.texts["deu"].Add("FirmwareFile3", "Firmwaredatei 3");
                 }
                if (!self.texts["eng"].ContainsKey("FirmwareFile4")){
                    self.texts["eng"].Add("FirmwareFile4", "Firmware file 4");
                 }
                if (!self.texts["deu"].ContainsKey("FirmwareFile4")){
                    self.texts["deu"].Add("FirmwareFile4", "Firmwaredatei 4");
                 }
                if (!self.texts["eng"].ContainsKey("FirmwareFile5")){
                    self.texts["eng"].Add("FirmwareFile5", "Firmware file 5");
                 }
                if (!self.texts["eng"].ContainsKey("FirmwareFiles")){
                    self.texts["eng"].Add("FirmwareFiles", "Firmware files");
                 }
                if (!self.texts["deu"].ContainsKey("FirmwareFiles")){
                    self.texts["deu"].Add("FirmwareFiles", "Firmwaredateien");
                 }
                if (!self.texts["eng"].ContainsKey("FirmwareNotRequiredVersion")){
                    self.texts["eng"].Add("FirmwareNotRequiredVersion", "The firmware of the controller does not have the required version");
                 }
                if (!self.texts["deu"].ContainsKey("FirmwareNotRequiredVersion")){
                    self.texts["deu"].Add("FirmwareNotRequiredVersion", "Die firmware der Steuerung hat nicht die notwendige Version");
                 }
                if (!self.texts["eng"].ContainsKey("FirmwareUpdate")){
                    self.texts["eng"].Add("FirmwareUpdate", "Firmware update");
                 }
                if (!self.texts["deu"].ContainsKey("FirmwareUpdate")){
                    self.texts["deu"].Add("FirmwareUpdate", "Firmwareaktualisierung");
                 }
                if (!self.texts["eng"].ContainsKey("FirmwareUpdateFinished")){
                    self.texts["eng"].Add("FirmwareUpdateFinished", "Firmware update finished");
                 }
                if (!self.texts["deu"].ContainsKey("FirmwareUpdateFinished")){
                    self.texts["deu"].Add("FirmwareUpdateFinished", "Firmware update beendet");
                 }
                if (!self.texts["eng"].ContainsKey("FirmwareUpdateInfo")){
                    self.texts["eng"].Add("FirmwareUpdateInfo", "Please update to the current version");
                 }
                if (!self.texts["deu"].ContainsKey("FirmwareUpdateInfo")){
                    self.texts["deu"].Add("FirmwareUpdateInfo", "Bitte die derzeitige Version erneuern");
                 }
                if (!self.texts["ita"].ContainsKey("FirmwareUpdateInfo")){
                    self.texts["ita"].Add("FirmwareUpdateInfo", "Si prega di aggiornare la versione attuale");
                 }
                if (!self.texts["eng"].ContainsKey("FirmwareUpdateWarning")){
                    // The stored eng warning contains the four-character sequence backslash, r,
                    // backslash, n between its sentences, not control characters. The deu text
                    // below uses the same sequence at its two breaks, so both languages carry
                    // their sentence breaks in the same form.
                    self.texts["eng"].Add("FirmwareUpdateWarning", "Warning! After a firmware update the device might be unusable!\\r\\nDO NOT power off the device during upgrading the firmware!\\r\\nDo you want to continue?");
                 }
                if (!self.texts["deu"].ContainsKey("FirmwareUpdateWarning")){
                    self.texts["deu"].Add("FirmwareUpdateWarning", "Warnung! Nach dem Firmware update kann das Gerät eventuell nicht mehr verwendet werden!\\r\\nSchalten Sie das Gerät während dem Firmware Update NICHT aus!\\r\\nWollen Sie fortsetzen?");
                 }
                if (!self.texts["eng"].ContainsKey("FirmwareVersionTooNew")){
                    self.texts["eng"].Add("FirmwareVersionTooNew", "The firmware of the controller is too new");
                 }
                if (!self.texts["eng"].ContainsKey("FirmwareVersionTooOld")){
                    self.texts["eng"].Add("FirmwareVersionTooOld", "The firmware of the controller is too old");
                 }
                if (!self.texts["deu"].ContainsKey("FirmwareVersionTooOld")){
                    self.texts["deu"].Add("FirmwareVersionTooOld", "Die Firmware der Steuerung is zu alt");
                 }
                if (!self.texts["eng"].ContainsKey("FirmwareWrongHardware")){
                    self.texts["eng"].Add("FirmwareWrongHardware", "Firmware not useable for this hardware");
                 }
                if (!self.texts["deu"].ContainsKey("FirmwareWrongHardware")){
                    self.texts["deu"].Add("FirmwareWrongHardware", "Firmware mit diesem Gerät nicht nutzbar");
                 }
                if (!self.texts["ita"].ContainsKey("FirmwareWrongHardware")){
                    self.texts["ita"].Add("FirmwareWrongHardware", "Firmare non adatto a questo hardware");
                 }
                if (!self.texts["eng"].ContainsKey("ObvilinRoom")){
                    self.texts["eng"].Add("ObvilinRoom", "Obvilin Room");
                 }
                if (!self.texts["deu"].ContainsKey("ObvilinRoom")){
                    self.texts["deu"].Add("ObvilinRoom", "Obvilin Raum");
                 }
                if (!self.texts["eng"].ContainsKey("From")){
                    self.texts["eng"].Add("From", "from");
                 }
                if (!self.texts["deu"].ContainsKey("From")){
                    self.texts["deu"].Add("From", "von");
                 }
                if (!self.texts["eng"].ContainsKey("Function")){
                    self.texts["eng"].Add("Function", "Function");
                 }
                if (!self.texts["deu"].ContainsKey("Function")){
                    self.texts["deu"].Add("Function", "Funktion");
                 }
                if (!self.texts["ita"].ContainsKey("Function")){
                    self.texts["ita"].Add("Function", "Funzione");
                 }
                if (!self.texts["eng"].ContainsKey("GenericPushButton32")){
                    self.texts["eng"].Add("GenericPushButton32", "Generic Push Button (32 PB)");
                 }
                if (!self.texts["deu"].ContainsKey("GenericPushButton32")){
                    // eng uses "(32 PB)" and deu uses "(32 T)". The count stays the same while the
                    // abbreviation changes, so code that picks the number out of this label cannot
                    // rely on the letters that follow it.
                    self.texts["deu"].Add("GenericPushButton32", "Allgemeiner Tastenkoppler (32 T)");
                 }
                if (!self.texts["eng"].ContainsKey("GlassTouch_12T")){
                    // The panel-type labels are the only IDs written into all six language tables,
                    // and with identical text each time. They are the whole content this method
                    // gives fra, spa and por, so a lookup of any other ID in those three tables
                    // finds no key.
                    self.texts["eng"].Add("GlassTouch_12T", "GT 12T");
                 }
                if (!self.texts["deu"].ContainsKey("GlassTouch_12T")){
                    self.texts["deu"].Add("GlassTouch_12T", "GT 12T");
                 }
                if (!self.texts["ita"].ContainsKey("GlassTouch_12T")){
                    self.texts["ita"].Add("GlassTouch_12T", "GT 12T");
                 }
                if (!self.texts["fra"].ContainsKey("GlassTouch_12T")){
                    self.texts["fra"].Add("GlassTouch_12T", "GT 12T");
                 }
                if (!self.texts["spa"].ContainsKey("GlassTouch_12T")){
                    self.texts["spa"].Add("GlassTouch_12T", "GT 12T");
                 }
                if (!self.texts["por"].ContainsKey("GlassTouch_12T")){
                    self.texts["por"].Add("GlassTouch_12T", "GT 12T");
                 }
                if (!self.texts["eng"].ContainsKey("GlassTouch_12T_Bottom")){
                    // The 12-key and 6-key panels both use "bottom" in eng and "unten" in deu
                    // under different IDs. Forward lookups keep them apart by ID even though the
                    // shown words are the same.
                    self.texts["eng"].Add("GlassTouch_12T_Bottom", "bottom");
                 }
                if (!self.texts["deu"].ContainsKey("GlassTouch_12T_Bottom")){
                    self.texts["deu"].Add("GlassTouch_12T_Bottom", "unten");
                 }
                if (!self.texts["eng"].ContainsKey("GlassTouch_12T_Left_1")){
                    self.texts["eng"].Add("GlassTouch_12T_Left_1", "left 1");
                 }
                if (!self.texts["deu"].ContainsKey("GlassTouch_12T_Left_1")){
                    self.texts["deu"].Add("GlassTouch_12T_Left_1", "links 1");
                 }
                if (!self.texts["eng"].ContainsKey("GlassTouch_12T_Left_2")){
                    self.texts["eng"].Add("GlassTouch_12T_Left_2", "left 2");
                 }
                if (!self.texts["deu"].ContainsKey("GlassTouch_12T_Left_2")){
                    self.texts["deu"].Add("GlassTouch_12T_Left_2", "links 2");
                 }
                if (!self.texts["eng"].ContainsKey("GlassTouch_12T_Left_3")){
                    self.texts["eng"].Add("GlassTouch_12T_Left_3", "left 3");
                 }
                if (!self.texts["deu"].ContainsKey("GlassTouch_12T_Left_3")){
                    self.texts["deu"].Add("GlassTouch_12T_Left_3", "links 3");
                 }
                if (!self.texts["eng"].ContainsKey("GlassTouch_12T_Left_4")){
                    self.texts["eng"].Add("GlassTouch_12T_Left_4", "left 4");
                 }
                if (!self.texts["deu"].ContainsKey("GlassTouch_12T_Left_4")){
                    self.texts["deu"].Add("GlassTouch_12T_Left_4", "links 4");
                 }
                if (!self.texts["eng"].ContainsKey("GlassTouch_12T_Left_5")){
                    self.texts["eng"].Add("GlassTouch_12T_Left_5", "left 5");
                 }
                if (!self.texts["deu"].ContainsKey("GlassTouch_12T_Left_5")){
                    self.texts["deu"].Add("GlassTouch_12T_Left_5", "links 5");
                 }
                if (!self.texts["eng"].ContainsKey("GlassTouch_12T_Left_6")){
                    self.texts["eng"].Add("GlassTouch_12T_Left_6", "left 6");
                 }
                if (!self.texts["deu"].ContainsKey("GlassTouch_12T_Left_6")){
                    self.texts["deu"].Add("GlassTouch_12T_Left_6", "links 6");
                 }
                if (!self.texts["eng"].ContainsKey("GlassTouch_12T_Right_1")){
                    self.texts["eng"].Add("GlassTouch_12T_Right_1", "right 1");
                 }
                if (!self.texts["deu"].ContainsKey("GlassTouch_12T_Right_1")){
                    self.texts["deu"].Add("GlassTouch_12T_Right_1", "rechts 1");
                 }
                if (!self.texts["eng"].ContainsKey("GlassTouch_12T_Right_2")){
                    self.texts["eng"].Add("GlassTouch_12T_Right_2", "right 2");
                 }
                if (!self.texts["deu"].ContainsKey("GlassTouch_12T_Right_2")){
                    self.texts["deu"].Add("GlassTouch_12T_Right_2", "rechts 2");
                 }
                if (!self.texts["eng"].ContainsKey("GlassTouch_12T_Right_3")){
                    self.texts["eng"].Add("GlassTouch_12T_Right_3", "right 3");
                 }
                if (!self.texts["deu"].ContainsKey("GlassTouch_12T_Right_3")){
                    self.texts["deu"].Add("GlassTouch_12T_Right_3", "rechts 3");
                 }
                if (!self.texts["eng"].ContainsKey("GlassTouch_12T_Right_4")){
                    self.texts["eng"].Add("GlassTouch_12T_Right_4", "right 4");
                 }
                if (!self.texts["deu"].ContainsKey("GlassTouch_12T_Right_4")){
                    self.texts["deu"].Add("GlassTouch_12T_Right_4", "rechts 4");
                 }
                if (!self.texts["eng"].ContainsKey("GlassTouch_12T_Right_5")){
                    self.texts["eng"].Add("GlassTouch_12T_Right_5", "right 5");
                 }
                if (!self.texts["deu"].ContainsKey("GlassTouch_12T_Right_5")){
                    self.texts["deu"].Add("GlassTouch_12T_Right_5", "rechts 5");
                 }
                if (!self.texts["eng"].ContainsKey("GlassTouch_12T_Right_6")){
                    self.texts["eng"].Add("GlassTouch_12T_Right_6", "right 6");
                 }
                if (!self.texts["deu"].ContainsKey("GlassTouch_12T_Right_6")){
                    self.texts["deu"].Add("GlassTouch_12T_Right_6", "rechts 6");
                 }
                if (!self.texts["eng"].ContainsKey("GlassTouch_6T")){
                    self.texts["eng"].Add("GlassTouch_6T", "GT 6T");
                 }
                if (!self.texts["deu"].ContainsKey("GlassTouch_6T")){
                    self.texts["deu"].Add("GlassTouch_6T", "GT 6T");
                 }
                if (!self.texts["ita"].ContainsKey("GlassTouch_6T")){
                    self.texts["ita"].Add("GlassTouch_6T", "GT 6T");
                 }
                if (!self.texts["fra"].ContainsKey("GlassTouch_6T")){
                    self.texts["fra"].Add("GlassTouch_6T", "GT 6T");
                 }
                if (!self.texts["spa"].ContainsKey("GlassTouch_6T")){
                    self.texts["spa"].Add("GlassTouch_6T", "GT 6T");
                 }
                if (!self.texts["por"].ContainsKey("GlassTouch_6T")){
                    self.texts["por"].Add("GlassTouch_6T", "GT 6T");
                 }
                if (!self.texts["eng"].ContainsKey("GlassTouch_6T_Bottom")){
                    self.texts["eng"].Add("GlassTouch_6T_Bottom", "bottom");
                 }
                if (!self.texts["deu"].ContainsKey("GlassTouch_6T_Bottom")){
                    self.texts["deu"].Add("GlassTouch_6T_Bottom", "unten");
                 }
                if (!self.texts["eng"].ContainsKey("GlassTouch_6T_Left_1")){
                    // The 6T positions are numbered top to bottom: Left_1 is "left top", Left_2 is
                    // "left middle" and Left_3 is "left bottom". The Right IDs repeat the pattern
                    // with "right", and deu uses "oben", "mitte" and "unten" in the same order.
                    self.texts["eng"].Add("GlassTouch_6T_Left_1", "left top");
                 }
                if (!self.texts["deu"].ContainsKey("GlassTouch_6T_Left_1")){
                    self.texts["deu"].Add("GlassTouch_6T_Left_1", "links oben");
                 }
                if (!self.texts["eng"].ContainsKey("GlassTouch_6T_Left_2")){
                    self.texts["eng"].Add("GlassTouch_6T_Left_2", "left middle");
                 }
                if (!self.texts["deu"].ContainsKey("GlassTouch_6T_Left_2")){
                    self.texts["deu"].Add("GlassTouch_6T_Left_2", "links mitte");
                 }
                if (!self.texts["eng"].ContainsKey("GlassTouch_6T_Left_3")){
                    self.texts["eng"].Add("GlassTouch_6T_Left_3", "left bottom");
                 }
                if (!self.texts["deu"].ContainsKey("GlassTouch_6T_Left_3")){
                    self.texts["deu"].Add("GlassTouch_6T_Left_3", "links unten");
                 }
                if (!self.texts["eng"].ContainsKey("GlassTouch_6T_Right_1")){
                    self.texts["eng"].Add("GlassTouch_6T_Right_1", "right top");
                 }
                if (!self.texts["deu"].ContainsKey("GlassTouch_6T_Right_1")){
                    self.texts["deu"].Add("GlassTouch_6T_Right_1", "rechts oben");
                 }
                if (!self.texts["eng"].ContainsKey("GlassTouch_6T_Right_2")){
                    self.texts["eng"].Add("GlassTouch_6T_Right_2", "right middle");
                 }
                if (!self.texts["deu"].ContainsKey("GlassTouch_6T_Right_2")){
                    self.texts["deu"].Add("GlassTouch_6T_Right_2", "rechts mitte");
                 }
                if (!self.texts["eng"].ContainsKey("GlassTouch_6T_Right_3")){
                    self.texts["eng"].Add("GlassTouch_6T_Right_3", "right bottom");
                 }
                if (!self.texts["deu"].ContainsKey("GlassTouch_6T_Right_3")){
                    self.texts["deu"].Add("GlassTouch_6T_Right_3", "rechts unten");
                 }
                if (!self.texts["eng"].ContainsKey("GlassTouch_6TR")){
                    self.texts["eng"].Add("GlassTouch_6TR", "GT 6T R");
                 }
                if (!self.texts["deu"].ContainsKey("GlassTouch_6TR")){
                    self.texts["deu"].Add("GlassTouch_6TR", "GT 6T R");
                 }
                if (!self.texts["ita"].ContainsKey("GlassTouch_6TR")){
                    self.texts["ita"].Add("GlassTouch_6TR", "GT 6T R");
                 }
                if (!self.texts["fra"].ContainsKey("GlassTouch_6TR")){
                    self.texts["fra"].Add("GlassTouch_6TR", "GT 6T R");
                 }
                if (!self.texts["spa"].ContainsKey("GlassTouch_6TR")){
                    self.texts["spa"].Add("GlassTouch_6TR", "GT 6T R");
                 }
                if (!self.texts["por"].ContainsKey("GlassTouch_6TR")){
                    self.texts["por"].Add("GlassTouch_6TR", "GT 6T R");
                 }
                if (!self.texts["eng"].ContainsKey("GlassTouch_6TR_Top")){
                    // _6TR_Top is written with a capital letter in both eng "Top" and deu "Oben",
                    // while the 6T position labels start with a lower-case letter. Each text is
                    // stored exactly as shown, with no case adjustment.
                    self.texts["eng"].Add("GlassTouch_6TR_Top", "Top");
                 }
                if (!self.texts["deu"].ContainsKey("GlassTouch_6TR_Top")){
                    self.texts["deu"].Add("GlassTouch_6TR_Top", "Oben");
                 }
                if (!self.texts["eng"].ContainsKey("GotoLightLevel")){
                    self.texts["eng"].Add("GotoLightLevel", "Goto light level");
                 }
                if (!self.texts["deu"].ContainsKey("GotoLightLevel")){
                    self.texts["deu"].Add("GotoLightLevel", "Lichtwert aufrufen");
                 }
                if (!self.texts["ita"].ContainsKey("GotoLightLevel")){
                    self.texts["ita"].Add("GotoLightLevel", "Vai al livello luce");
                 }
                if (!self.texts["eng"].ContainsKey("GotoScene")){
                    self.texts["eng"].Add("GotoScene", "Goto scene");
                 }
                if (!self.texts["deu"].ContainsKey("GotoScene")){
                    self.texts["deu"].Add("GotoScene", "Szene aufrufen");
                 }
                if (!self.texts["ita"].ContainsKey("GotoScene")){
                    self.texts["ita"].Add("GotoScene", "Vai alla scena");
                 }
                if (!self.texts["eng"].ContainsKey("Group")){
                    self.texts["eng"].Add("Group", "Group");
                 }
                if (!self.texts["deu"].ContainsKey("Group")){
                    self.texts["deu"].Add("Group", "Gruppe");
                 }
                if (!self.texts["ita"].ContainsKey("Group")){
                    self.texts["ita"].Add("Group", "Gruppo");
                 }
                if (!self.texts["eng"].ContainsKey("GTIN")){
                    self.texts["eng"].Add("GTIN", "Global trade item number");
                 }
                if (!self.texts["deu"].ContainsKey("GTIN")){
                    // deu shows the abbreviation followed by a German word for an order number.
                    // ita spells the term out in full, and eng spells out Global trade item
                    // number. The three texts therefore differ in form, not only in language.
                    self.texts["deu"].Add("GTIN", "GTIN, Bestellnummer");
                 }
                if (!self.texts["ita"].ContainsKey("GTIN")){
                    self.texts["ita"].Add("GTIN", "Numero articolo commerciale globale");
                 }
                if (!self.texts["eng"].ContainsKey("Hardware")){
                    self.texts["eng"].Add("Hardware", "Hardware");
                 }
                if (!self.texts["deu"].ContainsKey("Hardware")){
                    self.texts["deu"].Add("Hardware", "Gerät");
                 }
                if (!self.texts["ita"].ContainsKey("Hardware")){
                    self.texts["ita"].Add("Hardware", "Hardware");
                 }
                if (!self.texts["eng"].ContainsKey("HardwareMagic")){
                    self.texts["eng"].Add("HardwareMagic", "Magic");
                 }
                if (!self.texts["deu"].ContainsKey("HardwareMagic")){
                    self.texts["deu"].Add("HardwareMagic", "Magic");
                 }
                if (!self.texts["ita"].ContainsKey("HardwareMagic")){
                    self.texts["ita"].Add("HardwareMagic", "Magico");
                 }
                if (!self.texts["eng"].ContainsKey("HardwareMagicv2")){
                    self.texts["eng"].Add("HardwareMagicv2", "Magic v2");
                 }
                if (!self.texts["deu"].ContainsKey("HardwareMagicv2")){
                    self.texts["deu"].Add("HardwareMagicv2", "Magic v2");
                 }
                if (!self.texts["eng"].ContainsKey("HardwareProfessional4Ports256MB")){
                    self.texts["eng"].Add("HardwareProfessional4Ports256MB", "Professional with 4 Dali ports (256MB)");
                 }
                if (!self.texts["deu"].ContainsKey("HardwareProfessional4Ports256MB")){
                    self.texts["deu"].Add("HardwareProfessional4Ports256MB", "DALI Professional-4 (256MB)");
                 }
                if (!self.texts["ita"].ContainsKey("HardwareProfessional4Ports256MB")){
                    self.texts["ita"].Add("HardwareProfessional4Ports256MB", "Professional con 4 porte DALI (256MB)");
                 }
                if (!self.texts["eng"].ContainsKey("HardwareProfessional4Ports512MB")){
                    self.texts["eng"].Add("HardwareProfessional4Ports512MB", "Professional with 4 Dali ports (512MB)");
                 }
                if (!self.texts["deu"].ContainsKey("HardwareProfessional4Ports512MB")){
                    self.texts["deu"].Add("HardwareProfessional4Ports512MB", "DALI Professional-4 (512MB)");
                 }
                if (!self.texts["ita"].ContainsKey("HardwareProfessional4Ports512MB")){
                    self.texts["ita"].Add("HardwareProfessional4Ports512MB", "Professional con 4 porte DALI (512MB)");
                 }
                if (!self.texts["eng"].ContainsKey("Help")){
                    self.texts["eng"].Add("Help", "Help");
                 }
                if (!self.texts["deu"].ContainsKey("Help")){
                    self.texts["deu"].Add("Help", "Hilfe");
                 }
                if (!self.texts["eng"].ContainsKey("Homepage")){
                    self.texts["eng"].Add("Homepage", "Homepage");
                 }
                if (!self.texts["deu"].ContainsKey("Homepage")){
                    self.texts["deu"].Add("Homepage", "Internetseite");
                 }
                if (!self.texts["ita"].ContainsKey("Homepage")){
                    self.texts["ita"].Add("Homepage", "Pagina iniziale");
                 }
                if (!self.texts["eng"].ContainsKey("IDS_Check")){
                    self.texts["eng"].Add("IDS_Check", "Check configuration");
                 }
                if (!self.texts["deu"].ContainsKey("IDS_Check")){
                    self.texts["deu"].Add("IDS_Check", "Konfiguration wird überprüft");
                 }
                if (!self.texts["eng"].ContainsKey("IDS_Compile")){
                    self.texts["eng"].Add("IDS_Compile", "Compile configuration");
                 }
                if (!self.texts["deu"].ContainsKey("IDS_Compile")){
                    self.texts["deu"].Add("IDS_Compile", "Übersetzung der Konfiguration");
                 }
                if (!self.texts["eng"].ContainsKey("IDS_Create")){
                    self.texts["eng"].Add("IDS_Create", "Create command list");
                 }
                if (!self.texts["deu"].ContainsKey("IDS_Create")){
                    self.texts["deu"].Add("IDS_Create", "Zusammenstellung der Kommandoliste");
                 }
                if (!self.texts["eng"].ContainsKey("IDS_DeveloperWindow")){
                    self.texts["eng"].Add("IDS_DeveloperWindow", "Developer Windows");
                 }
                if (!self.texts["deu"].ContainsKey("IDS_DeveloperWindow")){
                    self.texts["deu"].Add("IDS_DeveloperWindow", "Entwicklerfenster");
                 }
                if (!self.texts["eng"].ContainsKey("IDS_MultipleDALIController")){
                    self.texts["eng"].Add("IDS_MultipleDALIController", "Currently only one DALI-controller can be connected");
                 }
                if (!self.texts["deu"].ContainsKey("IDS_MultipleDALIController")){
                    self.texts["deu"].Add("IDS_MultipleDALIController", "Derzeit darf nur ein DALI-Controller verbunden werden");
                 }
                if (!self.texts["eng"].ContainsKey("IDS_Prepare")){
                    self.texts["eng"].Add("IDS_Prepare", "Prepare compilation");
                 }
                if (!self.texts["deu"].ContainsKey("IDS_Prepare")){
                    self.texts["deu"].Add("IDS_Prepare", "Kompilierung vorbereiten");
                 }
                if (!self.texts["eng"].ContainsKey("IDS_ReadingData")){
                    // With string.Format and "ballast", the eng text gives "Reading ballast data"
                    // and deu gives "Auslesen der ballast Daten". The argument is inserted as
                    // given and is not translated, so a translated name must be looked up before
                    // it is passed in.
                    self.texts["eng"].Add("IDS_ReadingData", "Reading {0} data");
                 }
                if (!self.texts["deu"].ContainsKey("IDS_ReadingData")){
                    self.texts["deu"].Add("IDS_ReadingData", "Auslesen der {0} Daten");
                 }
                if (!self.texts["eng"].ContainsKey("IDS_Scanning")){
                    self.texts["eng"].Add("IDS_Scanning", "Searching {0}");
                 }
                if (!self.texts["deu"].ContainsKey("IDS_Scanning")){
                    self.texts["deu"].Add("IDS_Scanning", "Suche {0}");
                 }
                if (!self.texts["eng"].ContainsKey("IDS_SearchingFor")){
                    // The count goes in {1} and the kind in {0}. string.Format with "ballast" and
                    // 5 gives "5 DALI ballast address(es) found", and in deu "5 DALI ballast
                    // Adresse(n) gefunden". Swapping the arguments would put the word where the
                    // number belongs.
                    self.texts["eng"].Add("IDS_SearchingFor", "{1} DALI {0} address(es) found");
                 }
                if (!self.texts["deu"].ContainsKey("IDS_SearchingFor")){
                    self.texts["deu"].Add("IDS_SearchingFor", "{1} DALI {0} Adresse(n) gefunden");
                 }
                if (!self.texts["eng"].ContainsKey("IDS_ServiceWindow")){
                    self.texts["eng"].Add("IDS_ServiceWindow", "Service Windows");
                 }
                if (!self.texts["deu"].ContainsKey("IDS_ServiceWindow")){
                    self.texts["deu"].Add("IDS_ServiceWindow", "Servicefenster");
                 }
                if (!self.texts["eng"].ContainsKey("IDS_SoftwareBuild")){
                    // "Build:" is identical in eng, deu and ita. Each language still gets its own
                    // entry, so a lookup in any of the three tables finds the key.
                    self.texts["eng"].Add("IDS_SoftwareBuild", "Build:");
                 }
                if (!self.texts["deu"].ContainsKey("IDS_SoftwareBuild")){
                    self.texts["deu"].Add("IDS_SoftwareBuild", "Build:");
                 }
                if (!self.texts["ita"].ContainsKey("IDS_SoftwareBuild")){
                    self.texts["ita"].Add("IDS_SoftwareBuild", "Build:");
                 }
                if (!self.texts["eng"].ContainsKey("IDS_Step")){
                    // string.Format with 2 and 5 gives "Step 2 of 5" in eng and "Schritt 2 von 5"
                    // in deu. Both templates keep {0} before {1}, so the argument order is the
                    // same for both languages.
                    self.texts["eng"].Add("IDS_Step", "Step {0} of {1}");
                 }
                if (!self.texts["deu"].ContainsKey("IDS_Step")){
                    self.texts["deu"].Add("IDS_Step", "Schritt {0} von {1}");
                 }
                if (!self.texts["eng"].ContainsKey("IDS_Upload")){
                    self.texts["eng"].Add("IDS_Upload", "Upload configuration");
                 }
                if (!self.texts["deu"].ContainsKey("IDS_Upload")){
                    self.texts["deu"].Add("IDS_Upload", "Konfiguration hochladen");
                 }
                if (!self.texts["eng"].ContainsKey("IDS_WindowsVersion")){
                    self.texts["eng"].Add("IDS_WindowsVersion", "Window version: ");
                 }
                if (!self.texts["deu"].ContainsKey("IDS_WindowsVersion")){
                    self.texts["deu"].Add("IDS_WindowsVersion", "Windows Version:");
                 }
                if (!self.texts["eng"].ContainsKey("InfoAvailable")){
                    self.texts["eng"].Add("InfoAvailable", "Information available");
                 }
                if (!self.texts["deu"].ContainsKey("InfoAvailable")){
                    self.texts["deu"].Add("InfoAvailable", "Information verfügbar");
                 }
                if (!self.texts["ita"].ContainsKey("InfoAvailable")){
                    self.texts["ita"].Add("InfoAvailable", "Informazione disponibile");
                 }
                if (!self.texts["eng"].ContainsKey("InstalledDotNetVersions")){
                    self.texts["eng"].Add("InstalledDotNetVersions", "Installed .Net versions");
                 }
                if (!self.texts["deu"].ContainsKey("InstalledDotNetVersions")){
                    self.texts["deu"].Add("InstalledDotNetVersions", "Installierte .Net Versionen");
                 }
                if (!self.texts["eng"].ContainsKey("LampFailureResolved")){
                    self.texts["eng"].Add("LampFailureResolved", "Lamp failure resolved");
                 }
                if (!self.texts["deu"].ContainsKey("LampFailureResolved")){
                    self.texts["deu"].Add("LampFailureResolved", "Lampenfehler gelöst");
                 }
                if (!self.texts["ita"].ContainsKey("LampFailureResolved")){
                    self.texts["ita"].Add("LampFailureResolved", "Guasto lampada risolto");
                 }
                if (!self.texts["eng"].ContainsKey("LanguageRestartSoftware")){
                    self.texts["eng"].Add("LanguageRestartSoftware", "Restart the program to use the selected language");
                 }
                if (!self.texts["deu"].ContainsKey("LanguageRestartSoftware")){
                    self.texts["deu"].Add("LanguageRestartSoftware", "Zur Verwendung der selektierten Sprache ist ein Neustart notwendig");
                 }
                if (!self.texts["eng"].ContainsKey("Lightsensor")){
                    self.texts["eng"].Add("Lightsensor", "Light sensor");
                 }
                if (!self.texts["deu"].ContainsKey("Lightsensor")){
                    self.texts["deu"].Add("Lightsensor", "Lichtsensor");
                 }
                if (!self.texts["ita"].ContainsKey("Lightsensor")){
                    // The ID Lightsensor has a lower-case s, while the separate ID
                    // LightSensorNotSelected uses a capital S. The language tables compare
                    // case-sensitively, so each ID must be written exactly as stored here.
                    self.texts["ita"].Add("Lightsensor", "Sensore luce");
                 }
                if (!self.texts["eng"].ContainsKey("LightSensorNotSelected")){
                    self.texts["eng"].Add("LightSensorNotSelected", "Lightsensor not added");
                 }
                if (!self.texts["deu"].ContainsKey("LightSensorNotSelected")){
                    self.texts["deu"].Add("LightSensorNotSelected", "Lichtsensor nicht hinzugefügt");
                 }
                if (!self.texts["ita"].ContainsKey("LightSensorNotSelected")){
                    self.texts["ita"].Add("LightSensorNotSelected", "Sensore luce non aggiunto");
                 }
                if (!self.texts["eng"].ContainsKey("LineStatusInvalid")){
                    self.texts["eng"].Add("LineStatusInvalid", "Invalid line status");
                 }
                if (!self.texts["deu"].ContainsKey("LineStatusInvalid")){
                    self.texts["deu"].Add("LineStatusInvalid", "Ungültiger Status der Linie");
                 }
                if (!self.texts["eng"].ContainsKey("LockTime")){
                    self.texts["eng"].Add("LockTime", "Locktime");
                 }
                if (!self.texts["deu"].ContainsKey("LockTime")){
                    self.texts["deu"].Add("LockTime", "Sperrzeit");
                 }
                if (!self.texts["ita"].ContainsKey("LockTime")){
                    self.texts["ita"].Add("LockTime", "Tempo bloccato");
                 }
                if (!self.texts["eng"].ContainsKey("LogicSwitch")){
                    self.texts["eng"].Add("LogicSwitch", "Logic switch");
                 }
                if (!self.texts["deu"].ContainsKey("LogicSwitch")){
                    self.texts["deu"].Add("LogicSwitch", "Logischer Schalter");
                 }
                if (!self.texts["eng"].ContainsKey("MaxLevel")){
                    self.texts["eng"].Add("MaxLevel", "Max level");
                 }
                if (!self.texts["deu"].ContainsKey("MaxLevel")){
                    self.texts["deu"].Add("MaxLevel", "Höchstwert");
                 }
                if (!self.texts["ita"].ContainsKey("MaxLevel")){
                    self.texts["ita"].Add("MaxLevel", "Livello massimo");
                 }
                if (!self.texts["eng"].ContainsKey("Maybe")){
                    self.texts["eng"].Add("Maybe", "Maybe");
                 }
                if (!self.texts["deu"].ContainsKey("Maybe")){
                    self.texts["deu"].Add("Maybe", "Vielleicht");
                 }
                if (!self.texts["eng"].ContainsKey("MergeProjectWithDaliinstallation")){
                    self.texts["eng"].Add("MergeProjectWithDaliinstallation", "Merge project with DALI installation");
                 }
                if (!self.texts["deu"].ContainsKey("MergeProjectWithDaliinstallation")){
                    self.texts["deu"].Add("MergeProjectWithDaliinstallation", "Füge Projekt mit DALI Installation zusammen");
                 }
                if (!self.texts["eng"].ContainsKey("MinLevel")){
                    self.texts["eng"].Add("MinLevel", "Min level");
                 }
                if (!self.texts["deu"].ContainsKey("MinLevel")){
                    self.texts["deu"].Add("MinLevel", "Mindestwert");
                 }
                if (!self.texts["ita"].ContainsKey("MinLevel")){
                    self.texts["ita"].Add("MinLevel", "Livello minimo");
                 }
                if (!self.texts["eng"].ContainsKey("Name")){
                    self.texts["eng"].Add("Name", "Name");
                 }
                if (!self.texts["deu"].ContainsKey("Name")){
                    self.texts["deu"].Add("Name", "Name");
                 }
                if (!self.texts["ita"].ContainsKey("Name")){
                    self.texts["ita"].Add("Name", "Nome");
                 }
                if (!self.texts["eng"].ContainsKey("NewProject")){
                    self.texts["eng"].Add("NewProject", "New project");
                 }
                if (!self.texts["deu"].ContainsKey("NewProject")){
                    self.texts["deu"].Add("NewProject", "Neues Projekt");
                 }
                if (!self.texts["eng"].ContainsKey("No")){
                    self.texts["eng"].Add("No", "No");
                 }
                if (!self.texts["deu"].ContainsKey("No")){
                    self.texts["deu"].Add("No", "Nein");
                 }
                if (!self.texts["eng"].ContainsKey("None")){
                    self.texts["eng"].Add("None", "None");
                 }
                if (!self.texts["deu"].ContainsKey("None")){
                    self.texts["deu"].Add("None", "Nicht vorhanden");
                 }
                if (!self.texts["ita"].ContainsKey("None")){
                    self.texts["ita"].Add("None", "Nessuno");
                 }
                if (!self.texts["eng"].ContainsKey("NoRegulationInFunction")){
                    self.texts["eng"].Add("NoRegulationInFunction", "No regulation in the function");
                 }
                if (!self.texts["deu"].ContainsKey("NoRegulationInFunction")){
                    self.texts["deu"].Add("NoRegulationInFunction", "Keine Regulierung in der Function");
                 }
                if (!self.texts["eng"].ContainsKey("NotChanged")){
                    self.texts["eng"].Add("NotChanged", "Not changed");
                 }
                if (!self.texts["deu"].ContainsKey("NotChanged")){
                    self.texts["deu"].Add("NotChanged", "Nicht geändert");
                 }
                if (!self.texts["eng"].ContainsKey("Notconnected")){
                    self.texts["eng"].Add("Notconnected", "Not connected");
                 }
                if (!self.texts["deu"].ContainsKey("Notconnected")){
                    self.texts["deu"].Add("Notconnected", "Nicht verbunden");
                 }
                if (!self.texts["eng"].ContainsKey("NotCreated")){
                    self.texts["eng"].Add("NotCreated", "not created");
                 }
                if (!self.texts["deu"].ContainsKey("NotCreated")){
                    self.texts["deu"].Add("NotCreated", "nicht erzeugt");
                 }
                if (!self.texts["eng"].ContainsKey("Off")){
                    self.texts["eng"].Add("Off", "Off");
                 }
                if (!self.texts["deu"].ContainsKey("Off")){
                    // deu writes On and Off in capitals, "AN" and "AUS", and the deu text for
                    // Toggle reuses them as "Schalten AN/AUS". ita uses "Acceso" and "Spento".
                    self.texts["deu"].Add("Off", "AUS");
                 }
                if (!self.texts["ita"].ContainsKey("Off")){
                    self.texts["ita"].Add("Off", "Spento");
                 }
                if (!self.texts["eng"].ContainsKey("OffWaitTimeZeroPir")){
                    self.texts["eng"].Add("OffWaitTimeZeroPir", "Off action with wait time 0 not allowed with the PIR sensor");
                 }
                if (!self.texts["deu"].ContainsKey("OffWaitTimeZeroPir")){
                    self.texts["deu"].Add("OffWaitTimeZeroPir", "Ausschalten mit Wartezeit 0 mit PIR Sensor nicht erlaubt");
                 }
                if (!self.texts["eng"].ContainsKey("OK")){
                    // OK is stored with the same two letters in eng, deu and ita, and its ID
                    // equals its wording. It is one of the few IDs that shows identically in all
                    // three main languages.
                    self.texts["eng"].Add("OK", "OK");
                 }
                if (!self.texts["deu"].ContainsKey("OK")){
                    self.texts["deu"].Add("OK", "OK");
                 }
                if (!self.texts["ita"].ContainsKey("OK")){
                    self.texts["ita"].Add("OK", "OK");
                 }
                if (!self.texts["eng"].ContainsKey("On")){
                    self.texts["eng"].Add("On", "On");
                 }
                if (!self.texts["deu"].ContainsKey("On")){
                    self.texts["deu"].Add("On", "AN");
                 }
                if (!self.texts["ita"].ContainsKey("On")){
                    self.texts["ita"].Add("On", "Acceso");
                 }
                if (!self.texts["eng"].ContainsKey("Open")){
                    self.texts["eng"].Add("Open", "Open");
                 }
                if (!self.texts["deu"].ContainsKey("Open")){
                    self.texts["deu"].Add("Open", "Öffnen");
                 }
                if (!self.texts["ita"].ContainsKey("Open")){
                    self.texts["ita"].Add("Open", "Aperto");
                 }
                if (!self.texts["eng"].ContainsKey("SyrovioEBusDaliGateWay")){
                    self.texts["eng"].Add("SyrovioEBusDaliGateWay", "DALI e:bus Gateway");
                 }
                if (!self.texts["deu"].ContainsKey("SyrovioEBusDaliGateWay")){
                    self.texts["deu"].Add("SyrovioEBusDaliGateWay", "DALI e:bus Gateway");
                 }
                if (!self.texts["eng"].ContainsKey("SYROVIOPushButtonCoupler")){
                    self.texts["eng"].Add("SYROVIOPushButtonCoupler", "SYROVIO Push Button Coupler");
                 }
                if (!self.texts["deu"].ContainsKey("SYROVIOPushButtonCoupler")){
                    self.texts["deu"].Add("SYROVIOPushButtonCoupler", "SYROVIO Tastenkoppler");
                 }
                if (!self.texts["eng"].ContainsKey("Others")){
                    self.texts["eng"].Add("Others", "Others");
                 }
                if (!self.texts["deu"].ContainsKey("Others")){
                    self.texts["deu"].Add("Others", "Andere");
                 }
                if (!self.texts["eng"].ContainsKey("OutputDirectory")){
                    self.texts["eng"].Add("OutputDirectory", "Output directory");
                 }
                if (!self.texts["deu"].ContainsKey("OutputDirectory")){
                    self.texts["deu"].Add("OutputDirectory", "Ausgabeverzeichnis");
                 }
                if (!self.texts["eng"].ContainsKey("Panel_ControlGear")){
                    self.texts["eng"].Add("Panel_ControlGear", "Control Gear");
                 }
                if (!self.texts["deu"].ContainsKey("Panel_ControlGear")){
                    self.texts["deu"].Add("Panel_ControlGear", "Control Gear");
                 }
                if (!self.texts["eng"].ContainsKey("Panel_ControlGearTerminal")){
                    self.texts["eng"].Add("Panel_ControlGearTerminal", "Control Gear Terminal");
                 }
                if (!self.texts["deu"].ContainsKey("Panel_ControlGearTerminal")){
                    self.texts["deu"].Add("Panel_ControlGearTerminal", "Control Gear Terminal");
                 }
                if (!self.texts["eng"].ContainsKey("Panel_InputDevice")){
                    self.texts["eng"].Add("Panel_InputDevice", "Input Device");
                 }
                if (!self.texts["deu"].ContainsKey("Panel_InputDevice")){
                    self.texts["deu"].Add("Panel_InputDevice", "Input Device");
                 }
                if (!self.texts["eng"].ContainsKey("Panel_InputDeviceChannels")){
                    self.texts["eng"].Add("Panel_InputDeviceChannels", "Input Device Channels");
                 }
                if (!self.texts["deu"].ContainsKey("Panel_InputDeviceChannels")){
                    self.texts["deu"].Add("Panel_InputDeviceChannels", "Input Device Channels");
                 }
                if (!self.texts["eng"].ContainsKey("Panel_InputDeviceTerminalv0")){
                    self.texts["eng"].Add("Panel_InputDeviceTerminalv0", "Input Device Terminal v0");
                 }
                if (!self.texts["deu"].ContainsKey("Panel_InputDeviceTerminalv0")){
                    self.texts["deu"].Add("Panel_InputDeviceTerminalv0", "Input Device Terminal v0");
                 }
                if (!self.texts["eng"].ContainsKey("Panel_InputDeviceTerminalv2")){
                    self.texts["eng"].Add("Panel_InputDeviceTerminalv2", "Input Device Terminal v2");
                 }
                if (!self.texts["deu"].ContainsKey("Panel_InputDeviceTerminalv2")){
                    self.texts["deu"].Add("Panel_InputDeviceTerminalv2", "Input Device Terminal v2");
                 }
                if (!self.texts["eng"].ContainsKey("Panel_Spy")){
                    self.texts["eng"].Add("Panel_Spy", "Spy");
                 }
                if (!self.texts["deu"].ContainsKey("Panel_Spy")){
                    // deu shows Panel_Spy as "Busprotokollierung", while eng uses "Spy" and ita
                    // "Spia". The deu text is much longer than the other two, which matters
                    // wherever the label has a fixed width.
                    self.texts["deu"].Add("Panel_Spy", "Busprotokollierung");
                 }
                if (!self.texts["ita"].ContainsKey("Panel_Spy")){
                    self.texts["ita"].Add("Panel_Spy", "Spia");
                 }
                if (!self.texts["eng"].ContainsKey("PhysicalMinLevel")){
                    self.texts["eng"].Add("PhysicalMinLevel", "Physical min level");
                 }
                if (!self.texts["deu"].ContainsKey("PhysicalMinLevel")){
                    self.texts["deu"].Add("PhysicalMinLevel", "Mindestwert gerätebegrenzt");
                 }
                if (!self.texts["ita"].ContainsKey("PhysicalMinLevel")){
                    self.texts["ita"].Add("PhysicalMinLevel", "Livello fisico minimo");
                 }
                if (!self.texts["eng"].ContainsKey("Pirsensor")){
                    self.texts["eng"].Add("Pirsensor", "PIR sensor");
                 }
                if (!self.texts["deu"].ContainsKey("Pirsensor")){
                    self.texts["deu"].Add("Pirsensor", "PIR Sensor");
                 }
                if (!self.texts["ita"].ContainsKey("Pirsensor")){
                    self.texts["ita"].Add("Pirsensor", "Sensore PIR");
                 }
                if (!self.texts["eng"].ContainsKey("PlugAndPlayType")){
                    // The texts contain "&". If one is placed on a Windows Forms Label or Button
                    // whose UseMnemonic is left at its default of true, the "&" is not shown and
                    // instead underlines the following character. Showing it literally would need
                    // "&&" or UseMnemonic set to false.
                    self.texts["eng"].Add("PlugAndPlayType", "Plug & play type");
                 }
                if (!self.texts["deu"].ContainsKey("PlugAndPlayType")){
                    self.texts["deu"].Add("PlugAndPlayType", "Plug & Play Typ");
                 }
                if (!self.texts["ita"].ContainsKey("PlugAndPlayType")){
                    self.texts["ita"].Add("PlugAndPlayType", "Tipo di Plug & Play");
                 }
                if (!self.texts["eng"].ContainsKey("Port")){
                    self.texts["eng"].Add("Port", "Port");
                 }
                if (!self.texts["deu"].ContainsKey("Port")){
                    self.texts["deu"].Add("Port", "Port");
                 }
                if (!self.texts["ita"].ContainsKey("Port")){
                    self.texts["ita"].Add("Port", "Porta");
                 }
                if (!self.texts["eng"].ContainsKey("Ports")){
                    self.texts["eng"].Add("Ports", "Ports");
                 }
                if (!self.texts["deu"].ContainsKey("Ports")){
                    self.texts["deu"].Add("Ports", "Ports");
                 }
                if (!self.texts["eng"].ContainsKey("PowerOnLevel")){
                    self.texts["eng"].Add("PowerOnLevel", "Power on level");
                 }
                if (!self.texts["deu"].ContainsKey("PowerOnLevel")){
                    self.texts["deu"].Add("PowerOnLevel", "Einschaltwert");
                 }
                if (!self.texts["ita"].ContainsKey("PowerOnLevel")){
                    self.texts["ita"].Add("PowerOnLevel", "Accensione al livello");
                 }
                if (!self.texts["eng"].ContainsKey("Product")){
                    self.texts["eng"].Add("Product", "Product");
                 }
                if (!self.texts["deu"].ContainsKey("Product")){
                    self.texts["deu"].Add("Product", "Produkt");
                 }
                if (!self.texts["ita"].ContainsKey("Product")){
                    self.texts["ita"].Add("Product", "Prodotto");
                 }
                if (!self.texts["eng"].ContainsKey("ProjectNotSend")){
                    self.texts["eng"].Add("ProjectNotSend", "Project not send");
                 }
                if (!self.texts["deu"].ContainsKey("ProjectNotSend")){
                    self.texts["deu"].Add("ProjectNotSend", "Projekt nicht verschickt");
                 }
                if (!self.texts["ita"].ContainsKey("ProjectNotSend")){
                    self.texts["ita"].Add("ProjectNotSend", "Progetto non spedito");
                 }
                if (!self.texts["eng"].ContainsKey("Pushbutton")){
                    self.texts["eng"].Add("Pushbutton", "Push button");
                 }
                if (!self.texts["deu"].ContainsKey("Pushbutton")){
                    self.texts["deu"].Add("Pushbutton", "Taster");
                 }
                if (!self.texts["ita"].ContainsKey("Pushbutton")){
                    self.texts["ita"].Add("Pushbutton", "Pulsante");
                 }
                if (!self.texts["eng"].ContainsKey("Pushbutton_A")){
                    // Each push-button label starts with its letter A to D and then a colour.
                    // Sorting the texts alphabetically keeps the A to D order in both eng ("A
                    // violet" to "D white") and deu ("A lila" to "D weiß").
                    self.texts["eng"].Add("Pushbutton_A", "A violet");
                 }
                if (!self.texts["deu"].ContainsKey("Pushbutton_A")){
                    self.texts["deu"].Add("Pushbutton_A", "A lila");
                 }
                if (!self.texts["eng"].ContainsKey("Pushbutton_B")){
                    self.texts["eng"].Add("Pushbutton_B", "B pink");
                 }
                if (!self.texts["deu"].ContainsKey("Pushbutton_B")){
                    self.texts["deu"].Add("Pushbutton_B", "B rosa");
                 }
                if (!self.texts["eng"].ContainsKey("Pushbutton_C")){
                    self.texts["eng"].Add("Pushbutton_C", "C orange");
                 }
                if (!self.texts["deu"].ContainsKey("Pushbutton_C")){
                    self.texts["deu"].Add("Pushbutton_C", "C orange");
                 }
                if (!self.texts["eng"].ContainsKey("Pushbutton_D")){
                    self.texts["eng"].Add("Pushbutton_D", "D white");
                 }
                if (!self.texts["deu"].ContainsKey("Pushbutton_D")){
                    self.texts["deu"].Add("Pushbutton_D", "D weiß");
                 }
                if (!self.texts["eng"].ContainsKey("PushbuttonCtrl")){
                    self.texts["eng"].Add("PushbuttonCtrl", "Push button Control");
                 }
                if (!self.texts["deu"].ContainsKey("PushbuttonCtrl")){
                    self.texts["deu"].Add("PushbuttonCtrl", "Tasterbedienung");
                 }
                if (!self.texts["ita"].ContainsKey("PushbuttonCtrl")){
                    self.texts["ita"].Add("PushbuttonCtrl", "Pulsante di controllo");
                 }
                if (!self.texts["eng"].ContainsKey("PushbuttonPb")){
                    // "PB" is stored unchanged in eng and deu. It has no ita entry, so an ita
                    // lookup of PushbuttonPb finds no key, even though the text would be the same.
                    self.texts["eng"].Add("PushbuttonPb", "PB");
                 }
                if (!self.texts["deu"].ContainsKey("PushbuttonPb")){
                    self.texts["deu"].Add("PushbuttonPb", "PB");
                 }
                if (!self.texts["eng"].ContainsKey("RandomAddress")){
                    self.texts["eng"].Add("RandomAddress", "Random Address");
                 }
                if (!self.texts["deu"].ContainsKey("RandomAddress")){
                    self.texts["deu"].Add("RandomAddress", "Zufällige Adresse");
                 }
                if (!self.texts["ita"].ContainsKey("RandomAddress")){
                    self.texts["ita"].Add("RandomAddress", "Indirizzo casuale");
                 }
                if (!self.texts["eng"].ContainsKey("RecentFiles")){
                    self.texts["eng"].Add("RecentFiles", "Recent files");
                 }
                if (!self.texts["deu"].ContainsKey("RecentFiles")){
                    self.texts["deu"].Add("RecentFiles", "Zuletzt geöffnete Dateien");
                 }
                if (!self.texts["eng"].ContainsKey("ReferenceBallastNotInFunction")){
                    self.texts["eng"].Add("ReferenceBallastNotInFunction", "Reference ballast not in function");
                 }
                if (!self.texts["deu"].ContainsKey("ReferenceBallastNotInFunction")){
                    self.texts["deu"].Add("ReferenceBallastNotInFunction", "Referenz EVG nicht in der Function");
                 }
                if (!self.texts["eng"].ContainsKey("ReferenceBallastNotSelected")){
                    self.texts["eng"].Add("ReferenceBallastNotSelected", "Reference ballast not selected");
                 }
                if (!self.texts["deu"].ContainsKey("ReferenceBallastNotSelected")){
                    self.texts["deu"].Add("ReferenceBallastNotSelected", "Kein Referenzgerät gewählt");
                 }
                if (!self.texts["ita"].ContainsKey("ReferenceBallastNotSelected")){
                    self.texts["ita"].Add("ReferenceBallastNotSelected", "Riferimento alimentatore non selezionato");
                 }
                if (!self.texts["eng"].ContainsKey("RegulationNotConfigured")){
                    self.texts["eng"].Add("RegulationNotConfigured", "Regulation not configured");
                 }
                if (!self.texts["deu"].ContainsKey("RegulationNotConfigured")){
                    self.texts["deu"].Add("RegulationNotConfigured", "Regulierung nicht konfiguriert");
                 }
                if (!self.texts["eng"].ContainsKey("RegulationNotUsed")){
                    self.texts["eng"].Add("RegulationNotUsed", "Regulation not used");
                 }
                if (!self.texts["deu"].ContainsKey("RegulationNotUsed")){
                    self.texts["deu"].Add("RegulationNotUsed", "Regulierung nicht verwendet");
                 }
                if (!self.texts["eng"].ContainsKey("RegulationSettings")){
                    self.texts["eng"].Add("RegulationSettings", "Regulation settings");
                 }
                if (!self.texts["deu"].ContainsKey("RegulationSettings")){
                    self.texts["deu"].Add("RegulationSettings", "Regulierungseinstellungen");
                 }
                if (!self.texts["eng"].ContainsKey("RegulationValid")){
                    self.texts["eng"].Add("RegulationValid", "Regulation settings valid");
                 }
                if (!self.texts["deu"].ContainsKey("RegulationValid")){
                    self.texts["deu"].Add("RegulationValid", "Regulierungseinstellungen gültig");
                 }
                if (!self.texts["eng"].ContainsKey("Relay")){
                    self.texts["eng"].Add("Relay", "Relay");
                 }
                if (!self.texts["deu"].ContainsKey("Relay")){
                    self.texts["deu"].Add("Relay", "Relais");
                 }
                if (!self.texts["ita"].ContainsKey("Relay")){
                    self.texts["ita"].Add("Relay", "Relay");
                 }
                if (!self.texts["eng"].ContainsKey("RelayNrNotSelected")){
                    self.texts["eng"].Add("RelayNrNotSelected", "Relay not selected");
                 }
                if (!self.texts["deu"].ContainsKey("RelayNrNotSelected")){
                    self.texts["deu"].Add("RelayNrNotSelected", "Relais nicht ausgewählt");
                 }
                if (!self.texts["ita"].ContainsKey("RelayNrNotSelected")){
                    self.texts["ita"].Add("RelayNrNotSelected", "Relay non selezionato");
                 }
                if (!self.texts["eng"].ContainsKey("Removed")){
                    self.texts["eng"].Add("Removed", "Removed");
                 }
                if (!self.texts["deu"].ContainsKey("Removed")){
                    self.texts["deu"].Add("Removed", "Entfernt");
                 }
                if (!self.texts["eng"].ContainsKey("Replaced")){
                    self.texts["eng"].Add("Replaced", "Replaced");
                 }
                if (!self.texts["deu"].ContainsKey("Replaced")){
                    self.texts["deu"].Add("Replaced", "Ersetzt");
                 }
                if (!self.texts["eng"].ContainsKey("ResetDevice")){
                    self.texts["eng"].Add("ResetDevice", "Reset device");
                 }
                if (!self.texts["deu"].ContainsKey("ResetDevice")){
                    self.texts["deu"].Add("ResetDevice", "Setze Gerät zurück");
                 }
                if (!self.texts["eng"].ContainsKey("Room")){
                    self.texts["eng"].Add("Room", "Room");
                 }
                if (!self.texts["deu"].ContainsKey("Room")){
                    self.texts["deu"].Add("Room", "Raum");
                 }
                if (!self.texts["ita"].ContainsKey("Room")){
                    self.texts["ita"].Add("Room", "Stanza");
                 }
                if (!self.texts["eng"].ContainsKey("Save")){
                    self.texts["eng"].Add("Save", "Save");
                 }
                if (!self.texts["deu"].ContainsKey("Save")){
                    self.texts["deu"].Add("Save", "Speichern");
                 }
                if (!self.texts["eng"].ContainsKey("SaveAs")){
                    self.texts["eng"].Add("SaveAs", "Save as");
                 }
                if (!self.texts["deu"].ContainsKey("SaveAs")){
                    self.texts["deu"].Add("SaveAs", "Speichern unter");
                 }
                if (!self.texts["eng"].ContainsKey("SaveValue")){
                    self.texts["eng"].Add("SaveValue", "Save value");
                 }
                if (!self.texts["deu"].ContainsKey("SaveValue")){
                    self.texts["deu"].Add("SaveValue", "Wert speichern");
                 }
                if (!self.texts["eng"].ContainsKey("Scene")){
                    self.texts["eng"].Add("Scene", "Scene");
                 }
                if (!self.texts["deu"].ContainsKey("Scene")){
                    self.texts["deu"].Add("Scene", "Szene");
                 }
                if (!self.texts["ita"].ContainsKey("Scene")){
                    self.texts["ita"].Add("Scene", "Scena");
                 }
                if (!self.texts["eng"].ContainsKey("SceneNotSelected")){
                    self.texts["eng"].Add("SceneNotSelected", "Scene not selected");
                 }
                if (!self.texts["deu"].ContainsKey("SceneNotSelected")){
                    self.texts["deu"].Add("SceneNotSelected", "Szene nicht gewählt");
                 }
                if (!self.texts["ita"].ContainsKey("SceneNotSelected")){
                    self.texts["ita"].Add("SceneNotSelected", "Scena non selezionata");
                 }
                if (!self.texts["eng"].ContainsKey("SecondsUnit")){
                    self.texts["eng"].Add("SecondsUnit", "sec");
                 }
                if (!self.texts["deu"].ContainsKey("SecondsUnit")){
                    // The seconds unit is "sec" in eng and ita but "s" in deu. A caller appending
                    // it after 1.5 shows "1.5 sec" or "1.5 s" depending on the table.
                    self.texts["deu"].Add("SecondsUnit", "s");
                 }
                if (!self.texts["ita"].ContainsKey("SecondsUnit")){
                    self.texts["ita"].Add("SecondsUnit", "sec");
                 }
                if (!self.texts["eng"].ContainsKey("SelectDevice")){
                    self.texts["eng"].Add("SelectDevice", "Select device");
                 }
                if (!self.texts["deu"].ContainsKey("SelectDevice")){
                    self.texts["deu"].Add("SelectDevice", "Gerät auswählen");
                 }
                if (!self.texts["eng"].ContainsKey("Selected")){
                    self.texts["eng"].Add("Selected", "Selected");
                 }
                if (!self.texts["deu"].ContainsKey("Selected")){
                    self.texts["deu"].Add("Selected", "Ausgewählt");
                 }
                if (!self.texts["eng"].ContainsKey("Send")){
                    self.texts["eng"].Add("Send", "Send");
                 }
                if (!self.texts["deu"].ContainsKey("Send")){
                    self.texts["deu"].Add("Send", "Senden");
                 }
                if (!self.texts["ita"].ContainsKey("Send")){
                    self.texts["ita"].Add("Send", "Inviare");
                 }
                if (!self.texts["eng"].ContainsKey("SendFirmwareToDevice")){
                    self.texts["eng"].Add("SendFirmwareToDevice", "Send firmware to device");
                 }
                if (!self.texts["deu"].ContainsKey("SendFirmwareToDevice")){
                    self.texts["deu"].Add("SendFirmwareToDevice", "Sende die Firmware an das Gerät");
                 }
                if (!self.texts["eng"].ContainsKey("SendProjectTo")){
                    self.texts["eng"].Add("SendProjectTo", "Send project to");
                 }
                if (!self.texts["deu"].ContainsKey("SendProjectTo")){
                    self.texts["deu"].Add("SendProjectTo", "Projekt senden nach");
                 }
                if (!self.texts["ita"].ContainsKey("SendProjectTo")){
                    self.texts["ita"].Add("SendProjectTo", "Inviare progetto a");
                 }
                if (!self.texts["eng"].ContainsKey("Serial")){
                    self.texts["eng"].Add("Serial", "Serial number");
                 }
                if (!self.texts["deu"].ContainsKey("Serial")){
                    self.texts["deu"].Add("Serial", "Seriennummer");
                 }
                if (!self.texts["ita"].ContainsKey("Serial")){
                    self.texts["ita"].Add("Serial", "Numero seriale");
                 }
                if (!self.texts["eng"].ContainsKey("Settings")){
                    self.texts["eng"].Add("Settings", "Settings");
                 }
                if (!self.texts["deu"].ContainsKey("Settings")){
                    self.texts["deu"].Add("Settings", "Einstellungen");
                 }
                if (!self.texts["eng"].ContainsKey("SiemensObvilinDaliPushbuttonCoupler")){
                    self.texts["eng"].Add("SiemensObvilinDaliPushbuttonCoupler", "DALI Pushbutton Coupler 4-fold");
                 }
                if (!self.texts["deu"].ContainsKey("SiemensObvilinDaliPushbuttonCoupler")){
                    self.texts["deu"].Add("SiemensObvilinDaliPushbuttonCoupler", "DALI Tastenkoppler 4-fach");
                 }
                if (!self.texts["eng"].ContainsKey("SiemensObvilinDaliSensorCoupler")){
                    self.texts["eng"].Add("SiemensObvilinDaliSensorCoupler", "DALI Combisensor Office");
                 }
                if (!self.texts["deu"].ContainsKey("SiemensObvilinDaliSensorCoupler")){
                    self.texts["deu"].Add("SiemensObvilinDaliSensorCoupler", "DALI Kombisensor Büro");
                 }
                if (!self.texts["eng"].ContainsKey("SizeBytes")){
                    self.texts["eng"].Add("SizeBytes", "Size (Bytes)");
                 }
                if (!self.texts["deu"].ContainsKey("SizeBytes")){
                    self.texts["deu"].Add("SizeBytes", "Größe (Bytes)");
                 }
                if (!self.texts["eng"].ContainsKey("Skipped")){
                    self.texts["eng"].Add("Skipped", "Skipped");
                 }
                if (!self.texts["deu"].ContainsKey("Skipped")){
                    self.texts["deu"].Add("Skipped", "Übersprungen");
                 }
                if (!self.texts["eng"].ContainsKey("Slider")){
                    self.texts["eng"].Add("Slider", "Slider");
                 }
                if (!self.texts["deu"].ContainsKey("Slider")){
                    self.texts["deu"].Add("Slider", "Schieber");
                 }
                if (!self.texts["ita"].ContainsKey("Slider")){
                    self.texts["ita"].Add("Slider", "Slider");
                 }
                if (!self.texts["eng"].ContainsKey("StartUpdate")){
                    self.texts["eng"].Add("StartUpdate", "Start update");
                 }
                if (!self.texts["deu"].ContainsKey("StartUpdate")){
                    self.texts["deu"].Add("StartUpdate", "Update wird gestartet");
                 }
                if (!self.texts["eng"].ContainsKey("Status")){
                    self.texts["eng"].Add("Status", "Status");
                 }
                if (!self.texts["deu"].ContainsKey("Status")){
                    self.texts["deu"].Add("Status", "Status");
                 }
                if (!self.texts["ita"].ContainsKey("Status")){
                    self.texts["ita"].Add("Status", "Condizione");
                 }
                if (!self.texts["eng"].ContainsKey("Status_Disabled")){
                    self.texts["eng"].Add("Status_Disabled", "Disableds");
                 }
                if (!self.texts["deu"].ContainsKey("Status_Disabled")){
                    self.texts["deu"].Add("Status_Disabled", "Gesperrt");
                 }
                if (!self.texts["ita"].ContainsKey("Status_Disabled")){
                    self.texts["ita"].Add("Status_Disabled", "Disabilitato");
                 }
                if (!self.texts["eng"].ContainsKey("Status_Enabled")){
                    self.texts["eng"].Add("Status_Enabled", "Enabled");
                 }
                if (!self.texts["deu"].ContainsKey("Status_Enabled")){
                    self.texts["deu"].Add("Status_Enabled", "Freigegeben");
                 }
                if (!self.texts["ita"].ContainsKey("Status_Enabled")){
                    self.texts["ita"].Add("Status_Enabled", "Abilitato");
                 }
                if (!self.texts["eng"].ContainsKey("Status_Failure")){
                    self.texts["eng"].Add("Status_Failure", "Failure");
                 }
                if (!self.texts["deu"].ContainsKey("Status_Failure")){
                    self.texts["deu"].Add("Status_Failure", "Fehler");
                 }
                if (!self.texts["ita"].ContainsKey("Status_Failure")){
                    self.texts["ita"].Add("Status_Failure", "Guasto");
                 }
                if (!self.texts["eng"].ContainsKey("Status_InvalidAddress")){
                    self.texts["eng"].Add("Status_InvalidAddress", "Invalid Address");
                 }
                if (!self.texts["deu"].ContainsKey("Status_InvalidAddress")){
                    self.texts["deu"].Add("Status_InvalidAddress", "Ungültige Adresse");
                 }
                if (!self.texts["ita"].ContainsKey("Status_InvalidAddress")){
                    self.texts["ita"].Add("Status_InvalidAddress", "Indirizzo invalido");
                 }
                if (!self.texts["eng"].ContainsKey("Status_NotAvailable")){
                    self.texts["eng"].Add("Status_NotAvailable", "Not Available");
                 }
                if (!self.texts["deu"].ContainsKey("Status_NotAvailable")){
                    self.texts["deu"].Add("Status_NotAvailable", "Nicht verfügbar");
                 }
                if (!self.texts["ita"].ContainsKey("Status_NotAvailable")){
                    self.texts["ita"].Add("Status_NotAvailable", "Indisponibile");
                 }
                if (!self.texts["eng"].ContainsKey("StepDown")){
                    self.texts["eng"].Add("StepDown", "Step down");
                 }
                if (!self.texts["deu"].ContainsKey("StepDown")){
                    self.texts["deu"].Add("StepDown", "Schritt runter");
                 }
                if (!self.texts["ita"].ContainsKey("StepDown")){
                    self.texts["ita"].Add("StepDown", "Decremento");
                 }
                if (!self.texts["eng"].ContainsKey("Steps")){
                    self.texts["eng"].Add("Steps", "Steps");
                 }
                if (!self.texts["deu"].ContainsKey("Steps")){
                    self.texts["deu"].Add("Steps", "Schritte");
                 }
                if (!self.texts["eng"].ContainsKey("StepUp")){
                    self.texts["eng"].Add("StepUp", "Step up");
                 }
                if (!self.texts["deu"].ContainsKey("StepUp")){
                    self.texts["deu"].Add("StepUp", "Schritt hoch");
                 }
                if (!self.texts["ita"].ContainsKey("StepUp")){
                    self.texts["ita"].Add("StepUp", "Incremento");
                 }
                if (!self.texts["eng"].ContainsKey("StoreScene")){
                    self.texts["eng"].Add("StoreScene", "Store scene");
                 }
                if (!self.texts["deu"].ContainsKey("StoreScene")){
                    self.texts["deu"].Add("StoreScene", "Szene speichern");
                 }
                if (!self.texts["ita"].ContainsKey("StoreScene")){
                    self.texts["ita"].Add("StoreScene", "Memorizza scena");
                 }
                if (!self.texts["eng"].ContainsKey("StoreSetPointValue")){
                    self.texts["eng"].Add("StoreSetPointValue", "Store light level");
                 }
                if (!self.texts["deu"].ContainsKey("StoreSetPointValue")){
                    self.texts["deu"].Add("StoreSetPointValue", "Lichtwert abspeichern");
                 }
                if (!self.texts["ita"].ContainsKey("StoreSetPointValue")){
                    self.texts["ita"].Add("StoreSetPointValue", "Memorizza livello luce");
                 }
                if (!self.texts["eng"].ContainsKey("Success")){
                    self.texts["eng"].Add("Success", "Success");
                 }
                if (!self.texts["deu"].ContainsKey("Success")){
                    self.texts["deu"].Add("Success", "Erfolgreich");
                 }
                if (!self.texts["eng"].ContainsKey("Summary")){
                    self.texts["eng"].Add("Summary", "Summary");
                 }
                if (!self.texts["deu"].ContainsKey("Summary")){
                    self.texts["deu"].Add("Summary", "Zusammenfassung");
                 }
                if (!self.texts["eng"].ContainsKey("Switch")){
                    self.texts["eng"].Add("Switch", "Switch");
                 }
                if (!self.texts["deu"].ContainsKey("Switch")){
                    self.texts["deu"].Add("Switch", "Schalter");
                 }
                if (!self.texts["ita"].ContainsKey("Switch")){
                    self.texts["ita"].Add("Switch", "Interruttore");
                 }
                if (!self.texts["eng"].ContainsKey("SwitchOffDevice")){
                    self.texts["eng"].Add("SwitchOffDevice", "Please switch the device off wait some seconds and switch it on again");
                 }
                if (!self.texts["deu"].ContainsKey("SwitchOffDevice")){
                    self.texts["deu"].Add("SwitchOffDevice", "Bitte das Gerät ausschalten, ein paar Sekunden warten und wieder einschalten");
                 }
                if (!self.texts["eng"].ContainsKey("SystemEventsRoom")){
                    self.texts["eng"].Add("SystemEventsRoom", "System events");
                 }
                if (!self.texts["eng"].ContainsKey("SystemFailureLevel")){
                    self.texts["eng"].Add("SystemFailureLevel", "System failure level");
                 }
                if (!self.texts["deu"].ContainsKey("SystemFailureLevel")){
                    self.texts["deu"].Add("SystemFailureLevel", "Wert bei Systemfehler");
                 }
                if (!self.texts["ita"].ContainsKey("SystemFailureLevel")){
                    self.texts["ita"].Add("SystemFailureLevel", "Guasto livello sistema");
                 }
                if (!self.texts["eng"].ContainsKey("T_Filter_FirmwareBin")){
                    // Both the eng and deu filters keep one description|pattern pair, with only
                    // the description translated and "*.bin" left unchanged. A translation that
                    // lost the vertical bar would make a Windows Forms FileDialog.Filter
                    // assignment throw ArgumentException.
                    self.texts["eng"].Add("T_Filter_FirmwareBin", "Firmware file (*.bin)|*.bin");
                 }
                if (!self.texts["deu"].ContainsKey("T_Filter_FirmwareBin")){
                    self.texts["deu"].Add("T_Filter_FirmwareBin", "Firmware Datei (*.bin)|*.bin");
                 }
                if (!self.texts["eng"].ContainsKey("T_Filter_FirmwareUpdate")){
                    self.texts["eng"].Add("T_Filter_FirmwareUpdate", "Firmware file (*.ofw)|*.ofw");
                 }
                if (!self.texts["deu"].ContainsKey("T_Filter_FirmwareUpdate")){
                    self.texts["deu"].Add("T_Filter_FirmwareUpdate", "Firmware Datie (*.ofw)|*.ofw");
                 }
                if (!self.texts["eng"].ContainsKey("T_Firmware_Open")){
                    self.texts["eng"].Add("T_Firmware_Open", "Open Firmware binary input file");
                 }
                if (!self.texts["deu"].ContainsKey("T_Firmware_Open")){
                    self.texts["deu"].Add("T_Firmware_Open", "Firmware Binärdatei öffnen");
                 }
                if (!self.texts["eng"].ContainsKey("T_UpdateFile_Directory")){
                    self.texts["eng"].Add("T_UpdateFile_Directory", "Firmware update file directory");
                 }
                if (!self.texts["deu"].ContainsKey("T_UpdateFile_Directory")){
                    self.texts["deu"].Add("T_UpdateFile_Directory", "Firmware-Update Dateiverzeichnis");
                 }
                if (!self.texts["eng"].ContainsKey("T_UpdateFile_Open")){
                    self.texts["eng"].Add("T_UpdateFile_Open", "Open Firmware update file");
                 }
                if (!self.texts["deu"].ContainsKey("T_UpdateFile_Open")){
                    self.texts["deu"].Add("T_UpdateFile_Open", "Firmware-Update Datei öffnen");
                 }
                if (!self.texts["eng"].ContainsKey("Toggle")){
                    self.texts["eng"].Add("Toggle", "Toggle on/off");
                 }
                if (!self.texts["deu"].ContainsKey("Toggle")){
                    self.texts["deu"].Add("Toggle", "Schalten AN/AUS");
                 }
                if (!self.texts["ita"].ContainsKey("Toggle")){
                    self.texts["ita"].Add("Toggle", "Interrutore a levetta on/off");
                 }
                if (!self.texts["eng"].ContainsKey("ToggleNotAllowedWithPir")){
                    self.texts["eng"].Add("ToggleNotAllowedWithPir", "Toggle action not allowed with the PIR sensor");
                 }
                if (!self.texts["deu"].ContainsKey("ToggleNotAllowedWithPir")){
                    self.texts["deu"].Add("ToggleNotAllowedWithPir", "Aktion umschalten mit PIR Sensor nicht erlaubt");
                 }
                if (!self.texts["eng"].ContainsKey("TooManyScenes")){
                    // The DALI standard defines sixteen scenes per control gear, numbered 0 to 15.
                    // That is the limit this message states in eng and deu.
                    self.texts["eng"].Add("TooManyScenes", "More than 16 Dali scenes used");
                 }
                if (!self.texts["deu"].ContainsKey("TooManyScenes")){
                    self.texts["deu"].Add("TooManyScenes", "Mehr als 16 Dali Szenen verwendet");
                 }
                if (!self.texts["eng"].ContainsKey("Unit")){
                    self.texts["eng"].Add("Unit", "Unit");
                 }
                if (!self.texts["deu"].ContainsKey("Unit")){
                    self.texts["deu"].Add("Unit", "Gerät");
                 }
                if (!self.texts["ita"].ContainsKey("Unit")){
                    self.texts["ita"].Add("Unit", "Unità");
                 }
                if (!self.texts["eng"].ContainsKey("Unknown")){
                    // Unknown gets only an eng entry, so deu and ita lookups of Unknown find no
                    // key. The related IDs ActionUnknown and EventUnknown have texts in all three
                    // main languages.
                    self.texts["eng"].Add("Unknown", "Unknown");
                 }
                if (!self.texts["eng"].ContainsKey("Up")){
                    self.texts["eng"].Add("Up", "Up");
                 }
                if (!self.texts["deu"].ContainsKey("Up")){
                    self.texts["deu"].Add("Up", "Aufwärts");
                 }
                if (!self.texts["eng"].ContainsKey("Update")){
                    self.texts["eng"].Add("Update", "Start firmware update");
                 }
                if (!self.texts["deu"].ContainsKey("Update")){
                    self.texts["deu"].Add("Update", "Firmwareaktualisierung starten");
                 }
                if (!self.texts["eng"].ContainsKey("UpdateCanceledPotentialUnstable")){
                    self.texts["eng"].Add("UpdateCanceledPotentialUnstable", "Common.TxtId.UploadCanceledUnstable");
                 }
                if (!self.texts["deu"].ContainsKey("UpdateCanceledPotentialUnstable")){
                    self.texts["deu"].Add("UpdateCanceledPotentialUnstable", "Common.TxtId.UploadCanceledUnstable");
                 }
                if (!self.texts["eng"].ContainsKey("UploadCanceled")){
                    self.texts["eng"].Add("UploadCanceled", "Upload canceled");
                 }
                if (!self.texts["deu"].ContainsKey("UploadCanceled")){
                    self.texts["deu"].Add("UploadCanceled", "Hochladen abgebrochen");
                 }
                if (!self.texts["eng"].ContainsKey("UploadCanceledUnstable")){
                    // The eng, deu and ita entries for UploadCanceledUnstable each state that the
                    // system is left in an undefined state. Each language keeps the exclamation
                    // marks of its own wording.
                    self.texts["eng"].Add("UploadCanceledUnstable", "Upload canceled! The system is in an undefined not usable state!");
                 }
                if (!self.texts["deu"].ContainsKey("UploadCanceledUnstable")){
                    self.texts["deu"].Add("UploadCanceledUnstable", "Speicherung abgebrochen ! Das System ist in einem undefinierten Zustand !");
                 }
                if (!self.texts["ita"].ContainsKey("UploadCanceledUnstable")){
                    self.texts["ita"].Add("UploadCanceledUnstable", "Aggiornamento cancellato! Il sistema è in uno stato indefinito non utilizzabile!");
                 }
                if (!self.texts["eng"].ContainsKey("UploadFinishedSuccessful")){
                    self.texts["eng"].Add("UploadFinishedSuccessful", "Upload finished successful");
                 }
                if (!self.texts["deu"].ContainsKey("UploadFinishedSuccessful")){
                    self.texts["deu"].Add("UploadFinishedSuccessful", "Speicherung im Gerät erfolgreich");
                 }
                if (!self.texts["ita"].ContainsKey("UploadFinishedSuccessful")){
                    self.texts["ita"].Add("UploadFinishedSuccessful", "Aggiornamento terminato con successo");
                 }
                if (!self.texts["eng"].ContainsKey("UploadProject")){
                    self.texts["eng"].Add("UploadProject", "Upload project");
                 }
                if (!self.texts["deu"].ContainsKey("UploadProject")){
                    self.texts["deu"].Add("UploadProject", "Projekt ins Gerät laden");
                 }
                if (!self.texts["ita"].ContainsKey("UploadProject")){
                    self.texts["ita"].Add("UploadProject", "Aggiorna progetto");
                 }
                if (!self.texts["eng"].ContainsKey("UploadToSyrovioProfessional")){
                    self.texts["eng"].Add("UploadToSyrovioProfessional", "Upload to SYROVIO Professional");
                 }
                if (!self.texts["deu"].ContainsKey("UploadToSyrovioProfessional")){
                    self.texts["deu"].Add("UploadToSyrovioProfessional", "Zu SYROVIO Professional hochladen");
                 }
                if (!self.texts["eng"].ContainsKey("Version")){
                    self.texts["eng"].Add("Version", "Version");
                 }
                if (!self.texts["deu"].ContainsKey("Version")){
                    self.texts["deu"].Add("Version", "Version");
                 }
                if (!self.texts["ita"].ContainsKey("Version")){
                    self.texts["ita"].Add("Version", "Versione");
                 }
                if (!self.texts["eng"].ContainsKey("VersionFirmware")){
                    self.texts["eng"].Add("VersionFirmware", "Firmware version");
                 }
                if (!self.texts["deu"].ContainsKey("VersionFirmware")){
                    self.texts["deu"].Add("VersionFirmware", "Firmwareversion");
                 }
                if (!self.texts["ita"].ContainsKey("VersionFirmware")){
                    self.texts["ita"].Add("VersionFirmware", "Versione Firmware");
                 }
                if (!self.texts["eng"].ContainsKey("VersionMajor")){
                    self.texts["eng"].Add("VersionMajor", "Version major");
                 }
                if (!self.texts["deu"].ContainsKey("VersionMajor")){
                    self.texts["deu"].Add("VersionMajor", "Hauptversion");
                 }
                if (!self.texts["eng"].ContainsKey("VersionMinor")){
                    self.texts["eng"].Add("VersionMinor", "Version minor");
                 }
                if (!self.texts["deu"].ContainsKey("VersionMinor")){
                    self.texts["deu"].Add("VersionMinor", "Unterversion");
                 }
                if (!self.texts["eng"].ContainsKey("VersionSoftware")){
                    self.texts["eng"].Add("VersionSoftware", "Software version");
                 }
                if (!self.texts["deu"].ContainsKey("VersionSoftware")){
                    self.texts["deu"].Add("VersionSoftware", "Programmversion");
                 }
                if (!self.texts["ita"].ContainsKey("VersionSoftware")){
                    self.texts["ita"].Add("VersionSoftware", "Versione software");
                 }
                if (!self.texts["eng"].ContainsKey("Warning")){
                    self.texts["eng"].Add("Warning", "Warning");
                 }
                if (!self.texts["deu"].ContainsKey("Warning")){
                    self.texts["deu"].Add("Warning", "Warnung");
                 }
                if (!self.texts["eng"].ContainsKey("Yes")){
                    // Yes and its deu "Ja" are the last entries written. After them, eng holds
                    // every ID of the reverse map, and the other tables hold only the IDs given
                    // above.
                    self.texts["eng"].Add("Yes", "Yes");
                 }
                if (!self.texts["deu"].ContainsKey("Yes")){
                    self.texts["deu"].Add("Yes", "Ja");
                 }
            }
		}
	}
