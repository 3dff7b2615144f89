/*
 * Loads one language's translations into two lookup tables and applies them to an XML template
 * tree. Data entries are keyed by element id, or by id plus "-" plus attribute name, and UiData
 * entries by their default text. The constructor fills the tables first and then walks the
 * templates depth-first. During the walk it overwrites every non-empty attribute of type
 * LanguageDependentString_t with its translation and records each translatable attribute or
 * element value in AllTranslations. Lookups afterwards only read the tables and return the
 * supplied default text when a key is missing.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Diagnostics;
using XmlLib;
using XmlLibraryMappingFunctions;

namespace DaliControl.Core.Util.XmlLanguages
{
    /// <summary>
    /// Help the handling with language depending strings stored in a library.
    /// </summary>
    class HelperXmlLanguages
    {
        /// <summary>
        /// Filled by the constructor. Keys come from TranslationValue.Key and must be unique across
        /// the whole template tree.
        /// </summary>
        readonly SortedDictionary<string, TranslationValue> _listOfAllTranslations = new SortedDictionary<string, TranslationValue>();
        public SortedDictionary<string, TranslationValue> AllTranslations
        {
            get { return _listOfAllTranslations; }
        }
        /// <summary>
        /// The Hashtable indexer returns null for a missing key, and the lookups rely on that.
        /// </summary>
        private Hashtable _htLanguageData;
        public Hashtable LanguageData
        {
            get { return _htLanguageData; }
        }

        /// <summary>
        /// Maps default texts to translated texts; the key is the untranslated text itself, not an
        /// id.
        /// </summary>
        private Hashtable _htLanguageUI;

        private const String _sLanguageDependentType = "LanguageDependentString_t";
        private readonly LanguageType _oLanguage;

        /// <summary>
        /// Creates the object.
        /// </summary>
        /// <param name="templates">Templates root element, elements with language dependent attributes will be replaced by the translated values</param>
        /// <param name="oLanguage">Language</param>
        public HelperXmlLanguages(ElementBase templates, LanguageType oLanguage)
        {
            this._oLanguage = oLanguage;
            // The tables must exist before the walk, because the walk looks up each translatable
            // attribute through GetLanguageString.
            CreateLanguageHashtable(oLanguage);
            // Parse the templates to get language string and replace the attributes with LanguageDependantString_t
            CheckElementForLanguageDependencyAndAddRecursive(templates, ref _listOfAllTranslations);
        }

        /// <summary>
        /// Returns the language relevant string for the Element with the given ID. If the RefID ist not found, the given default text is returned.
        /// </summary>
        /// <param name="RefId">ID of the Element</param>
        /// <param name="AttributeName">string with the Name of the Attribute (ElementValue-value is called Element-ElementValue)</param>
        /// <param name="sDefaultText">string with the default text in case the translated text could not be found</param>
        /// <param name="bErrorLogging"></param>
        /// <returns></returns>
        public String GetLanguageString(String RefId, String AttributeName, String sDefaultText, bool bErrorLogging)
        {
            // With no language every lookup returns the default text, and nothing is logged.
            if (_oLanguage == null)
            {
                return sDefaultText;
            }
            // For element id N1 and attribute Text the key is "N1-Text", which matches the keys
            // CreateLanguageHashtable builds from Translation entries.
            string sKey = RefId + "-" + AttributeName;
            string langString = (string)_htLanguageData[sKey];
            if (langString == null)
            {
                if (bErrorLogging)
                {
                    Log.Logger.SLogByLine(TraceLevel.Error, @"DaliControl.Core\Util\XmlLanguages\HelperXmlLanguages.cs", 67, "HelperXmlLanguages", "translation for {0} not found", sKey);
                }
                return sDefaultText;
            }
            return langString;
        }

        public String GetLanguageStringNoLog(String RefId, String AttributeName, String sDefaultText)
        {
            return GetLanguageString(RefId, AttributeName, sDefaultText, false);
        }
        public String GetLanguageString(String RefId, String AttributeName, String sDefaultText)
        {
            return GetLanguageString(RefId, AttributeName, sDefaultText, true);
        }
        /// <summary>
        /// Logs a missing key and then returns an empty string.
        /// </summary>
        public String GetLanguageString(String RefId, String AttributeName)
        {
            return GetLanguageString(RefId, AttributeName, "", true);
        }

        /// <summary>
        /// Returns the translated value for the default value (sSearchText) provided by the Plug-In.
        /// </summary>
        /// <param name="sSearchText">string with Plug-ln default value that must be translated</param>
        /// <returns></returns>
        public String GetPlugInLanguageString(String sSearchText)
        {
            bool bFound;

            return GetPlugInLanguageString(sSearchText, out bFound);
        }

        /// <summary>
        /// Returns the translated value for the default value (sSearchText) provided by the Plug-In.
        /// </summary>
        /// <param name="sSearchText">string with Plug-ln default value that must be translated</param>
        /// <param name="bFound">boolean, which indicates if there is a translation for the default value</param>
        /// <returns></returns>
        public String GetPlugInLanguageString(String sSearchText, out bool bFound)
        {
            bFound = false;

            // The constructor always creates this table, even for a null language. With no
            // language it is empty, so every lookup misses, is logged as an error and returns the
            // search text unchanged.
            if (_htLanguageUI == null)
            {
                return sSearchText;
            }

            string langString = (string)_htLanguageUI[sSearchText];
            if (null == langString)
            {
                Log.Logger.SLogByLine(TraceLevel.Error, @"DaliControl.Core\Util\XmlLanguages\HelperXmlLanguages.cs", 107, "HelperXmlLanguages", "translation for PlugIn text not found: {0}", sSearchText);
                return sSearchText;
            }
            bFound = true;
            return langString;
        }

        /// <summary>
        /// Converts data (containing text of all languages) into one language independent Hashtable
        /// </summary>
        /// <param name="oLanguage">Language class data that may contain data (text depending on the selected language), UiData and language attributes</param>
        private void CreateLanguageHashtable(LanguageType oLanguage)
        {
            // Both tables are replaced on each call, never merged.
            _htLanguageData = new Hashtable();
            _htLanguageUI = new Hashtable();
            if (oLanguage == null)
            {
                return;
            }

            try
            {
                for (int i = 0; i < oLanguage.Data.Count; i++)
                {
                    DataType oData = oLanguage.Data[i];
                    // The element's main value is stored under the bare RefId, such as "N1", and
                    // only when it is not empty.
                    if (!oData.Attributes.Value.ValueIsEmpty)
                    {   // Value is mandatory, but still check if there is some translation
                        _htLanguageData.Add(oData.Attributes.RefId.StringValue, oData.Attributes.Value.StringValue);
                    }
                    for (int j = 0; j < oData.Translation.Count; j++)
                    {
                        // Hashtable.Add throws on a repeated key, so two entries that produce the
                        // same key abort the whole load.
                        _htLanguageData.Add(oData.Attributes.RefId.StringValue + "-" + oData.Translation[j].Attributes.AttributeName.StringValue, oData.Translation[j].Attributes.Text.StringValue);
                    }
                }
                for (int i = 0; i < oLanguage.UiData.Count; i++)
                {
                    UiDataType oUiData = oLanguage.UiData[i];
                    // Keyed by default text, so two UiData entries with the same default text are
                    // also a duplicate.
                    _htLanguageUI.Add(oUiData.Attributes.DefaultText.StringValue, oUiData.Attributes.Text.StringValue);
                }
            }
            catch (Exception ex)
            {
                Log.Logger.SLogByLine(TraceLevel.Error, @"DaliControl.Core\Util\XmlLanguages\HelperXmlLanguages.cs", 152, "", ex, "CreateLanguageHashtable: Error adding data to table");
                // The original exception is logged above and replaced by a generic one with a
                // fixed message.
                throw new Exception("CreateLanguageHashtable: Error adding data to table");
            }
        }

        /// <summary>
        /// Walks the templates again into a fresh dictionary and wraps each entry as a
        /// TranslationLanguages. This walk also rewrites translatable attribute values through
        /// GetLanguageString, as the constructor's walk does. A key that already exists in
        /// languagesList throws, possibly after earlier entries were added.
        /// </summary>
        public void CreateDefaultLanguagesFromXmlFileWithNameAndText(ref SortedDictionary<string, TranslationLanguages> languagesList, DaliControlTemplates templates)
        {
            SortedDictionary<string, TranslationValue> listValues = new SortedDictionary<string, TranslationValue>();

            // Translations
            CheckElementForLanguageDependencyAndAddRecursive(templates, ref listValues);

            // Now add to the translations list
            TranslationLanguages tl;
            foreach (KeyValuePair<string, TranslationValue> oEntry in listValues)
            {
                if (languagesList.ContainsKey(oEntry.Value.Key))
                {
                    throw new Exception("duplicate key"); // duplicate keys of different text with the same element id
                }
                tl = new TranslationLanguages(oEntry.Value);
                languagesList.Add(tl.Key, tl);
            }
        }

        /// <summary>
        /// Visits the parent before its children; each list in ElementList holds child elements.
        /// </summary>
        private void CheckElementForLanguageDependencyAndAddRecursive(ElementBase obj, ref SortedDictionary<String, TranslationValue> listAllTranslations)
        {
            // check the element itself
            CheckThisElementForLanguageDependencyAndAdd(obj, listAllTranslations);

            if (obj.ElementList != null)
            {
                foreach (ListBase list in obj.ElementList)
                {
                    foreach (ElementBase elem in list.ElementList)
                    {
                        // recursive search of elements with LanguageDependantString_t
                        CheckElementForLanguageDependencyAndAddRecursive(elem, ref listAllTranslations);
                    }
                }
            }
        }

        /// <summary>
        /// Returns whether the element holds anything translatable. Such an element must have an id
        /// and a Name attribute, and its entries are added only after both checks pass.
        /// </summary>
        private bool CheckThisElementForLanguageDependencyAndAdd(ElementBase obj, System.Collections.Generic.IDictionary<string, TranslationValue> listAllTranslations)
        {
            // Replace LanguageDependantString_t i.e. all Attributes of elements with type string
            string id = "";
            bool bUseLanguageDependency = false;
            bool bFoundNameAttribute = false;
            System.Collections.Generic.List<TranslationValue> localList = new System.Collections.Generic.List<TranslationValue>();

            if (obj.GenericAttributes != null)
            {
                foreach (XmlAttribBase oIdAtt in obj.GenericAttributes.ListOfAttributes)
                {
                    if ((oIdAtt.SchemaTypeString == "ID" || oIdAtt.SchemaTypeString == "xs:ID") && oIdAtt.StringValue != null)
                    {
                        id = oIdAtt.StringValue;
                    }
                }
                foreach (XmlAttribBase oAtt in obj.GenericAttributes.ListOfAttributes)
                {
                    // ID
                    if (oAtt.SchemaTypeString == "ID" || oAtt.SchemaTypeString == "xs:ID")
                    {
                        // id is taken from the attribute list before this loop, so a translatable
                        // attribute listed before the ID attribute is still looked up with its id.
                        if (oAtt.StringValue != null)
                        {
                            id = oAtt.StringValue;
                        }
                    }
                    // Look for language specific strings
                    if (oAtt.SchemaTypeString == _sLanguageDependentType)
                    {
                        {   // language dependent strings will be looked up from language table
                            if (!oAtt.ValueIsEmpty)
                            {
                                // The current value serves as the default text, so an untranslated
                                // attribute keeps its text and the missing key is logged.
                                oAtt.StringValue = GetLanguageString(id, oAtt.Name, oAtt.StringValue);
                                bUseLanguageDependency = true;
                                string sElementName = "";
                                // For Text attributes the element's Name value is carried along,
                                // and GetAttributeNameValue throws if the element has none.
                                if (oAtt.Name == "Text")
                                {
                                    sElementName = GetAttributeNameValue(obj);
                                } // no else
                                TranslationValue tv = TranslationValue.AttributeValue(obj.ElementName, "", oAtt.Name, oAtt.StringValue, sElementName);
                                localList.Add(tv);
                            }
                        }
                    }

                    // Name is noted for every element but is required only when something
                    // translatable was found.
                    if (oAtt.Name == "Name")
                    { // special case because Dali Programmer Nodes are encoded more language specific
                        bFoundNameAttribute = true;
                    } // no else
                }
            }
            // Look for language specific element strings
            if (obj.ElementValue != null)
            {
                // Element values are recorded with their current text but are not looked up or
                // replaced.
                if (obj.ElementValue.SchemaTypeString == _sLanguageDependentType)
                {
                    bUseLanguageDependency = true;
                    TranslationValue tv = TranslationValue.ElementValue(obj.ElementName, "", obj.ElementValue.StringValue);
                    localList.Add(tv);
                }
            }

            if (bUseLanguageDependency)
            {
                if (id == "")
                {
                    throw new Exception("missing element id");
                }

                if (!bFoundNameAttribute)
                {
                    Log.Logger.SLogByLine(TraceLevel.Error, @"DaliControl.Core\Util\XmlLanguages\HelperXmlLanguages.cs", 260, "HelperXmlLanguages", "no name attribute found {0}", Utils.GetParentsInfo(obj));
                    throw new Exception("no name attribute found");
                }

                foreach (TranslationValue tv in localList)
                {
                    // Id is set only now, after the whole attribute list, including any ID
                    // attribute, has been scanned.
                    tv.Id = id;
                    // A duplicate throws even after earlier entries of the same element have
                    // already been added.
                    if (listAllTranslations.ContainsKey(tv.Key))
                    {
                        throw new Exception("duplicate key");
                    }
                    listAllTranslations.Add(tv.Key, tv);
                }
            }
            return bUseLanguageDependency;
        }

        // View methods, pretty special
        public static string GetAttributeNameValue(ElementBase obj)
        {
            string sRetVal;
            if (obj.GenericAttributes != null)
            {
                foreach (XmlAttribBase oAtt in obj.GenericAttributes.ListOfAttributes)
                {
                    // Returns the first attribute named Name, even when its value is null. With no
                    // such attribute the method logs and throws.
                    if (oAtt.Name == "Name")
                    {
                        sRetVal = oAtt.StringValue;
                        return sRetVal;
                    }
                }
            }
            Log.Logger.SLogByLine(TraceLevel.Error, @"DaliControl.Core\Util\XmlLanguages\HelperXmlLanguages.cs", 293, "HelperXmlLanguages", "Attribute AttributeName not found {0}", XmlLib.Utils.GetParentsInfo(obj));
            throw new Exception("Attribute AttributeName not found");
        }
    }
}
