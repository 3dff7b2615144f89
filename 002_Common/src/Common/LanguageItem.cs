/*
 * Holds one name with its English and German text; the constructor stores the three strings
 * exactly as given, without any checks.
 */
namespace Common {
  public class LanguageItem {
    public string name;
    public string eng;
    public string de;

    /// <summary>
    /// Container typ LanguageItem
    /// </summary>
    /// <param name="name">Sprachname (möglichst eindeutig aus dem Kontext des Klassennamen)</param>
    /// <param name="eng">englischsprachige Übersetzung des Namens eng=English</param>
    /// <param name="de">deutschsprachige Übersetzung des Namens de=Deutsch</param>
    public LanguageItem(string name, string eng, string de) {
      this.name = name;
      this.eng = eng;
      this.de = de;
    }
  }
}
