/*
 * Fills a ResourceManager's lookup tables with the localized texts of four message IDs used for
 * argument and range errors. The texts table holds one dictionary per language code that maps an
 * ID to its format string. The inverse table maps the English format string back to its ID. Every
 * Add is guarded by ContainsKey, so calling Factory again, or after other code has filled the same
 * keys, keeps the entries already present and throws nothing.
 */
namespace Common {
	
public class BSE_Windows_Forms_Generated {
	/// <summary>
	/// self must be non-null and its texts and inverse tables must already exist, since they are
	/// used without a check.
	/// </summary>
	public static void Factory(ResourceManager self) {
		// The six language dictionaries are created first because the text lines below index texts
		// by code and would throw KeyNotFoundException on a missing one. Only eng, deu and ita get
		// entries in this method; fra, spa and por are created empty.
		if (!self.texts.ContainsKey("eng")) self.texts.Add("eng",new System.Collections.Generic.Dictionary<string, string>());
		if (!self.texts.ContainsKey("deu")) self.texts.Add("deu",new System.Collections.Generic.Dictionary<string, string>());
		if (!self.texts.ContainsKey("ita")) self.texts.Add("ita",new System.Collections.Generic.Dictionary<string, string>());
		if (!self.texts.ContainsKey("fra")) self.texts.Add("fra",new System.Collections.Generic.Dictionary<string, string>());
		if (!self.texts.ContainsKey("spa")) self.texts.Add("spa",new System.Collections.Generic.Dictionary<string, string>());
		if (!self.texts.ContainsKey("por")) self.texts.Add("por",new System.Collections.Generic.Dictionary<string, string>());
		// Each inverse key is exactly the English text stored below for the same ID, character for
		// character, so a lookup of "Parameter {0} can't be null" returns IDS_ArgumentException.
		if (!self.inverse.ContainsKey("Parameter {0} can't be null")) self.inverse.Add("Parameter {0} can't be null","IDS_ArgumentException");
		// The doubled backslash makes the stored text contain the four characters backslash, r,
		// backslash, n rather than a line break; the inverse key and the eng text must keep the
		// identical form to match.
		if (!self.inverse.ContainsKey("Value of '{0}' is not valid for '{1}'. 'Value' should be between '{2}' and '{3}'.\\r\\nParameter name: {1}")) self.inverse.Add("Value of '{0}' is not valid for '{1}'. 'Value' should be between '{2}' and '{3}'.\\r\\nParameter name: {1}","IDS_InvalidBoundArgument");
		if (!self.inverse.ContainsKey("Value of '{0}' is not valid for '{1}'. 'Maximum' must be greater than or equal to 0.\\r\\nParameter name: {1}")) self.inverse.Add("Value of '{0}' is not valid for '{1}'. 'Maximum' must be greater than or equal to 0.\\r\\nParameter name: {1}","IDS_InvalidLowBoundArgument");
		if (!self.inverse.ContainsKey("Value of '{0}' is not valid for '{1}'. '{1}' must be greater than or equal to {2}.\\r\\nParameter name: {1}")) self.inverse.Add("Value of '{0}' is not valid for '{1}'. '{1}' must be greater than or equal to {2}.\\r\\nParameter name: {1}","IDS_InvalidOperationExceptionInteger");
		// Every language version of an ID uses the same placeholder numbers, so one argument list
		// formats any of them; IDS_InvalidBoundArgument, for example, needs four arguments, {0} to
		// {3}.
		if (!self.texts["eng"].ContainsKey("IDS_ArgumentException")) self.texts["eng"].Add("IDS_ArgumentException","Parameter {0} can't be null");
		if (!self.texts["deu"].ContainsKey("IDS_ArgumentException")) self.texts["deu"].Add("IDS_ArgumentException","Parameter {0} darf nicht null sein");
		if (!self.texts["ita"].ContainsKey("IDS_ArgumentException")) self.texts["ita"].Add("IDS_ArgumentException","Il parametro {0} non può essere nullo");
		if (!self.texts["eng"].ContainsKey("IDS_InvalidBoundArgument")) self.texts["eng"].Add("IDS_InvalidBoundArgument","Value of '{0}' is not valid for '{1}'. 'Value' should be between '{2}' and '{3}'.\\r\\nParameter name: {1}");
		if (!self.texts["deu"].ContainsKey("IDS_InvalidBoundArgument")) self.texts["deu"].Add("IDS_InvalidBoundArgument","Wert '{0}' ist für '{1}' nicht zulässig. 'Wert' sollte zwischen '{2}' und '{3}' liegen.\\r\\nParametername: {1}");
		if (!self.texts["ita"].ContainsKey("IDS_InvalidBoundArgument")) self.texts["ita"].Add("IDS_InvalidBoundArgument","Il valore di '{0}' non è valido per '{1}'. Il 'valore' dovrebbe essere compreso tra '{2}' e '{3}'.\\r\\nNome del parametro: {1}");
		if (!self.texts["eng"].ContainsKey("IDS_InvalidLowBoundArgument")) self.texts["eng"].Add("IDS_InvalidLowBoundArgument","Value of '{0}' is not valid for '{1}'. 'Maximum' must be greater than or equal to 0.\\r\\nParameter name: {1}");
		if (!self.texts["deu"].ContainsKey("IDS_InvalidLowBoundArgument")) self.texts["deu"].Add("IDS_InvalidLowBoundArgument","Wert '{0}' ist für '{1}' nicht zulässig. 'Maximum' muß größer oder gleich 0 sein.\\r\\nParametername: {1}");
		if (!self.texts["ita"].ContainsKey("IDS_InvalidLowBoundArgument")) self.texts["ita"].Add("IDS_InvalidLowBoundArgument","Il valore di '{0}' non è valido per '{1}'. Il 'massimo' dove essere maggiore o uguale a 0.\\r\\nNome del parametro: {1}");
		if (!self.texts["eng"].ContainsKey("IDS_InvalidOperationExceptionInteger")) self.texts["eng"].Add("IDS_InvalidOperationExceptionInteger","Value of '{0}' is not valid for '{1}'. '{1}' must be greater than or equal to {2}.\\r\\nParameter name: {1}");
		if (!self.texts["deu"].ContainsKey("IDS_InvalidOperationExceptionInteger")) self.texts["deu"].Add("IDS_InvalidOperationExceptionInteger","Wert '{0}' ist nicht für '{1}' zulässig. '{1}' muß größer oder gleich {2} sein.\\r\\nParametername: {1}");
		if (!self.texts["ita"].ContainsKey("IDS_InvalidOperationExceptionInteger")) self.texts["ita"].Add("IDS_InvalidOperationExceptionInteger","Il valore di '{0}' non è valido per '{1}'. '{1}' dove essere maggiore o uguale a {2}.\\r\\nNome del parametro: {1}");
	}
}

}
