/*
 * The module's text tables: one table per language (eng, deu, ita, fra, spa, por), filled by the
 * *_Generated factories, and a reverse table from an English text to its id. A lookup uses the
 * language set in Language and falls back to English; anything else comes from the embedded
 * .resources of the given base name, if the assembly holds one.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Common
{
	public class ResourceManager
	{
		private static string language = "eng";

		public Dictionary<string, Dictionary<string, string>> texts = new Dictionary<string, Dictionary<string, string>>();
		public Dictionary<string, string> inverse = new Dictionary<string, string>();
		private System.Resources.ResourceManager embedded;

		/// <summary>
		/// Takes a culture name ("de-DE") or a language code ("deu") and keeps the code.
		/// </summary>
		public static string Language
		{
			get { return language; }
			set
			{
				string lang = (value ?? "").ToLowerInvariant();
				if (lang.Length > 3 || lang.Length == 2)
				{
					switch (lang.Substring(0, 2))
					{
						case "de": lang = "deu"; break;
						case "it": lang = "ita"; break;
						case "fr": lang = "fra"; break;
						case "es": lang = "spa"; break;
						case "pt": lang = "por"; break;
						default: lang = "eng"; break;
					}
				}
				language = lang.Length == 3 ? lang : "eng";
			}
		}

		public ResourceManager(string baseName, Assembly assembly)
		{
			Library_Generated.Factory(this);
			SyrovioInterface_Generated.Factory(this);
			WeifenLuoDocking_Generated.Factory(this);
			BSE_Windows_Forms_Generated.Factory(this);
			if (Array.IndexOf(assembly.GetManifestResourceNames(), baseName + ".resources") >= 0)
			{
				embedded = new System.Resources.ResourceManager(baseName, assembly);
			}
		}

		public object GetObject(string id)
		{
			string text;
			Dictionary<string, string> table;
			if (id == null)
			{
				return null;
			}
			if (texts.TryGetValue(language, out table) && table.TryGetValue(id, out text))
			{
				return text;
			}
			if (texts.TryGetValue("eng", out table) && table.TryGetValue(id, out text))
			{
				return text;
			}
			return embedded != null ? embedded.GetObject(id) : null;
		}

		public object GetObjectFromText(string englishText)
		{
			string id;
			if (englishText != null && inverse.TryGetValue(englishText, out id))
			{
				return GetObject(id);
			}
			return null;
		}
	}
}
