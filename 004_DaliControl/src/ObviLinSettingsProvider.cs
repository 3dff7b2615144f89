/*
 * Stores user-scoped application settings in one XML file in the user's application data folder,
 * under a path built from the company and product names in the program resources. The document is
 * loaded on first use through SettingsXML, or created with an empty UserSettings root when loading
 * fails, and is then kept for the provider's lifetime. GetPropertyValues reads each setting as the
 * text of a child element of that root. SetPropertyValues writes every value into the kept
 * document and then saves the whole file. Settings that are not user-scoped are never stored, and
 * reads return their default values.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Configuration;
using DaliControl.Resources;

namespace DaliControl
{
    /// <summary>
    /// Settings provider that saves user scoped settings in the user's application data folder
    /// </summary>
    public class ObviLinSettingsProvider : SettingsProvider
    {
        private const string SETTINGSROOT = "UserSettings";

        private XmlDocument _settingsXML;

        public override void  Initialize(string name, System.Collections.Specialized.NameValueCollection col)
        {
 	        // Registers under ApplicationName instead of the name passed in.
 	        base.Initialize(this.ApplicationName, col);
        }

        public static string GetAppSettingsPath()
        {
            // The folder is ApplicationData, then the company name, then the product name. The
            // file name from GetAppSettingsFilename is joined to it when loading and saving.
            return Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), GetCompanyName()), GetProductName());
        }

        public virtual string GetAppSettingsFilename()
        {
            return "UserSettings.xml";
        }

        public override void SetPropertyValues(SettingsContext context, SettingsPropertyValueCollection propvals)
        {
            foreach (SettingsPropertyValue propVal in propvals)
            {
                // Values go into the in-memory document first, so later reads by this provider see
                // them even if the save below fails.
                SetValue(propVal);
            }

            try
            {
                string appSettingsPath = GetAppSettingsPath();
                string appSettingsFilename = GetAppSettingsFilename();
                // Creates the folder on first save. If it already exists, CreateDirectory leaves
                // it as it is.
                Directory.CreateDirectory(appSettingsPath);
                SettingsXML.Save(Path.Combine(appSettingsPath, appSettingsFilename));
            }
            catch(Exception e)
            { 
                Log.Logger.SLogByLine(System.Diagnostics.TraceLevel.Error, e, "saving the user settings failed");
            }

        }

        public override SettingsPropertyValueCollection GetPropertyValues(SettingsContext context, SettingsPropertyCollection props)
        {
            SettingsPropertyValueCollection values = new SettingsPropertyValueCollection();
            foreach (SettingsProperty setting in props)
            {

                SettingsPropertyValue value = new SettingsPropertyValue(setting);
                // Marked clean because the value comes straight from storage.
                value.IsDirty = false;
                // Only the serialized string is set. The settings infrastructure converts it to
                // the property type when the value is read.
                value.SerializedValue = GetValue(setting);
                values.Add(value);
            }
            return values;
        }

        [System.Diagnostics.DebuggerStepThrough]
        private string GetValue(SettingsProperty setting)
        {
            if (!IsUserScopedProperty(setting))
            {
                return (setting.DefaultValue != null) ? setting.DefaultValue.ToString() : "";
            }

            String ret = "";

            try
            {
                // A missing element makes SelectSingleNode return null, so InnerText throws. The
                // catch then falls back to the default value, or to an empty string when there is
                // none.
                ret = SettingsXML.SelectSingleNode("UserSettings/" + setting.Name).InnerText;
            }
            catch (Exception)
            {
                if (setting.DefaultValue != null)
                {
                    ret = setting.DefaultValue.ToString();
                }
                else
                {
                    ret = "";

                }
            }

            return ret;

            

        }

        private void SetValue(SettingsPropertyValue propVal)
        {
            if (!IsUserScopedProperty(propVal.Property))
            {
                return;
            }

            XmlElement settingNode = null;

            try
            {
                // Any failure of the lookup is treated as the element not existing.
                settingNode = (XmlElement) SettingsXML.SelectSingleNode(SETTINGSROOT + "/" + propVal.Name);
            }
            catch (Exception)
            {
                    settingNode = null;
            }

            object stringValue_ = propVal.SerializedValue;

            String stringValue = (stringValue_ == null) ? null : stringValue_.ToString();

            // A null serialized value is stored as an empty string.
            stringValue = (stringValue == null) ? String.Empty : stringValue;

            if (settingNode != null)
            {
                settingNode.InnerText = stringValue;
            }
            else
            {
                settingNode = SettingsXML.CreateElement(propVal.Name);
                settingNode.InnerText = stringValue;
                // New settings are appended as children of the root element.
                SettingsXML.SelectSingleNode(SETTINGSROOT).AppendChild(settingNode);

            }

        }

        private static string GetProductName()
        {
			return Resources.Program.ApplicationProductName;
        }

        private static string GetCompanyName()
        {
			return Resources.Program.ApplicationCompanyName;
        }


        private XmlDocument SettingsXML
        {
            get
            {
                if (_settingsXML == null)
                {
                    _settingsXML = new XmlDocument();

                    try
                    {
                        _settingsXML.Load(Path.Combine(GetAppSettingsPath(), GetAppSettingsFilename()));
                    }

                    catch (Exception e)
                    {

                        // The fallback document holds only a declaration and an empty root, so
                        // SetValue can append elements to it.
                        XmlDeclaration dec = _settingsXML.CreateXmlDeclaration("1.0", "utf-8", string.Empty);
                        _settingsXML.AppendChild(dec);

                        XmlNode userSettingsNode = null;
                        userSettingsNode = _settingsXML.CreateNode(XmlNodeType.Element, SETTINGSROOT, "");
                        _settingsXML.AppendChild(userSettingsNode);
                    }
                }

                return _settingsXML;

            }
        }

        /// <summary>
        /// Detects scope by scanning the property's attribute dictionary for a
        /// UserScopedSettingAttribute.
        /// </summary>
        private bool IsUserScopedProperty(SettingsProperty setting)
        {
            bool found = false;
            
            foreach (System.Collections.DictionaryEntry item in setting.Attributes)
            {
                if (item.Value is UserScopedSettingAttribute)
                {
                    found = true;
                    break; 
                }
            }
            return found;
        }

        public override string ApplicationName
        {
            get
            {
                // When ProductName is blank, the executable's file name without its extension is
                // used, for example "Tool.exe" becomes "Tool".
                if (Application.ProductName.Trim().Length > 0)
                {
                    return Application.ProductName;
                }
                else
                {
                    FileInfo fi = new FileInfo(Application.ExecutablePath);
                    return fi.Name.Substring(0, fi.Name.Length - fi.Extension.Length);
                }
            }
            // Assignments are ignored, so the name is always derived as above.
            set
            {
                //do nothing
            }
        }

        public override string Name
        {
            get
            {
                return "CustomSettingsProvider";
            }
        }
    }


}
