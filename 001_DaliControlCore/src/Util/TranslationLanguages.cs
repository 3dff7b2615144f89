/*
 * Stores the texts of one translatable item: an optional default (tool) language plus a fixed set
 * of ten language slots, all under one key. Both constructors call Init, so the slot list always
 * exists with ten entries before any property is read. Id, AttributeName, ValueOfNameAttribute and
 * ElementType come from the default language when one is set, and otherwise from the lowest filled
 * slot. Slots start as null and are filled later through the TranslationValues list, so reading
 * these properties before anything is filled throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DaliControl.Core.Interfaces;
using XmlLibraryMappingFunctions;
using Log;

namespace DaliControl.Core.Util
{
    /// <summary>
    /// Groups the TranslationValue entries that share one key, so each language of the same text
    /// can be looked up by slot index.
    /// </summary>
    public class TranslationLanguages 
    {
        /// <summary>
        /// May stay null when the key-only constructor is used; every fallback property checks it
        /// before reading the slots.
        /// </summary>
        TranslationValue _defaultLanguage;
        /// <summary>
        /// Fixed number of slots; Init, GetFirstAvailable and the slot indexes all depend on it.
        /// </summary>
        readonly int _maxLangCount = 10;
        List<TranslationValue> _listTranslationValues;
        /// <summary>
        /// Set once by a constructor and never changed. With the default-language constructor it is
        /// that value's Key, in the form id--type--attribute.
        /// </summary>
        string _sKey;
        /// <summary>
        /// constructor for translationvalues with a default (tool) language, laguages only used for translation, actual language could be added afterwards
        /// Id taken from defaultLanguage object
        /// </summary>
        /// <param name="defaultLanguage"></param>
        public TranslationLanguages(TranslationValue defaultLanguage)
        {
            _defaultLanguage = defaultLanguage;
            _sKey = defaultLanguage.Key;
            Init();
        }

        /// <summary>
        /// constructor for translationvalues without default, laguages only used for translation, actual language will be added afterwards
        /// </summary>
        /// <param name="sKey">id key string</param>
        public TranslationLanguages(string sKey)
        {
            _sKey=sKey;
            Init();
        }

        /// <summary>
        /// Adds ten nulls, so the list Count is ten from the start and slots can be assigned by
        /// index (list[3] = value) rather than appended.
        /// </summary>
        void Init()
        {
            _listTranslationValues = new List<TranslationValue>(_maxLangCount);
            for (int i = 0; i < _maxLangCount; i++)
            {
                _listTranslationValues.Add(null);
            }
        }

        public TranslationValue DefaultLanguage
        {
            get { return _defaultLanguage; }
            set
            {
                _defaultLanguage = value;
            }
        }
        /// <summary>
        /// Returns the live list and not a copy, so callers fill or clear language slots in place.
        /// </summary>
        public List<TranslationValue> TranslationValues
        {
            get { return _listTranslationValues; }
        }

        /// <summary>
        /// Scans slots 0 to 9 and returns the first non-null one. If every slot is null it throws,
        /// so this must only run after at least one language is filled.
        /// </summary>
        TranslationValue GetFirstAvailable()
        {
            for (int i = 0; i < _maxLangCount; i++)
            {
                if ( _listTranslationValues[i] != null)
                {
                    return _listTranslationValues[i];
                }
            }
            throw new Exception("no TranslationValue found");
        }

        /// <summary>
        /// With no default and no filled slot, GetFirstAvailable throws here; the same holds for
        /// AttributeName, ValueOfNameAttribute and ElementType.
        /// </summary>
        public string Id
        {
            get
            {
                if (_defaultLanguage != null)
                {
                    return _defaultLanguage.Id;
                }
                return GetFirstAvailable().Id;
            }
        }

        public string AttributeName
        {
            get
            {
                if (_defaultLanguage != null)
                {
                    return _defaultLanguage.AttributeName;
                }
                return GetFirstAvailable().AttributeName;
            }
        }


        public string ValueOfNameAttribute
        {
            get
            {
                if (_defaultLanguage != null)
                {
                    return _defaultLanguage.ValueOfNameAttribute;
                }
                return GetFirstAvailable().ValueOfNameAttribute;
            }
        }

        /// <summary>
        /// Unlike the properties above, this never falls back to a slot and never throws; without a
        /// default it returns an empty string.
        /// </summary>
        public string DefaultText 
        {
            get
            {
                if (_defaultLanguage != null)
                {
                    return _defaultLanguage.Text;
                }
                return "";
            }
        }

        /// <summary>
        /// An index of ten or more, or an empty slot, gives an empty string. A negative index
        /// passes the Count check, so the list indexer throws ArgumentOutOfRangeException.
        /// </summary>
        public string LanguageText(int idx)
        {
            if (_listTranslationValues.Count > idx && _listTranslationValues[idx] != null)
            {
                return _listTranslationValues[idx].Text;
            }
            return "";
        }
        public ElementType ElementType
        {
            get
            {
                if (_defaultLanguage != null)
                {
                    return _defaultLanguage.ElementType;
                }
                return GetFirstAvailable().ElementType;
            }
        }
        public string Key
        {
            get { return _sKey; }
        }
        /// <summary>
        /// Dumps the key, the default and all ten slots, printing "null" for empty ones, so
        /// unfilled languages show up in traces.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("key(");
            sb.Append(Key);
            sb.Append(")" + Environment.NewLine);
            sb.Append("\t\tdefault(");
            if (DefaultLanguage == null)
            {
                sb.Append("*** no default available ***");
            }
            else
            {
                sb.Append(DefaultLanguage.ToString());
            }
            sb.Append(")");
            for (int i = 0; i < _listTranslationValues.Count;i++)
            {
                sb.AppendFormat(Environment.NewLine + "\t\tLanguage{0}(", i);
                if (_listTranslationValues[i] != null)
                {
                    sb.Append(_listTranslationValues[i].Text);
                }
                else {
                    sb.Append("null");
                }
                sb.Append(")");
            }
            return sb.ToString();

        }

        
    }
}
