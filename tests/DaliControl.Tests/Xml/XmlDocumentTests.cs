/*
 * Tests that three typed XML documents (project, device configuration and template library) load
 * from XML, register their ids and write back the same XML. Each test parses a constant with
 * Parse, loads it into a typed root, checks typed values and id lookups, and compares the Save
 * output with the input string. IdDictionary is set before Load wherever a test reads ids. The
 * TemplateManager test changes the process-wide data folder and UI culture, then restores both in
 * a finally block.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Xml;
using DaliControl.Core.Project;
using DaliControl.Core.TemplateManager;
using DaliControl.Core.Util;
using XmlLib;
using XmlLibraryMappingFunctions;
using XmlLibraryProject;
using XMLSolrodorConfig;
using Xunit;

namespace DaliControl.Tests.Xml
{
    /// <summary>
    /// Job L3: the three typed documents load, resolve their ids and save back to the same XML.
    /// </summary>
    [Collection("CoreProject")]
    public class XmlDocumentTests
    {
        /// <summary>
        /// The id attributes tie the document together: the Floor points at the Building through
        /// BuildingIdRef, and the Placement points at both of them.
        /// </summary>
        const string Project =
            "<ProjectRoot Version=\"3\" AllowMultipleGroupsPerEvg=\"true\" ProjectType=\"Knx\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\">" +
            "<Building Id=\"b1\" Name=\"House\" DisplayId=\"1\" />" +
            "<Floor Id=\"f1\" Name=\"Ground\" BuildingIdRef=\"b1\" DisplayId=\"2\"><Rectangle X=\"0\" Y=\"0\" Width=\"10.5\" Height=\"8\" /></Floor>" +
            "<Room><PlanElement><PlanElemntCommon Id=\"r1\" Name=\"Kitchen\" LineWidth=\"1.5\" PlanElementType=\"Polygon\" DisplayId=\"3\">" +
            "<Color R=\"255\" G=\"0\" B=\"10\" A=\"200\" />" +
            "<Shape ShapeType=\"Polygon\"><Polygon><Point X=\"0\" Y=\"0\" /><Point X=\"4\" Y=\"0\" /><Point X=\"4\" Y=\"3.25\" /></Polygon></Shape>" +
            "<LabelOffset X=\"1\" Y=\"2\" /><Placement BuildingIdRef=\"b1\" FloorIdRef=\"f1\" />" +
            "</PlanElemntCommon></PlanElement></Room>" +
            "</ProjectRoot>";

        [Fact]
        public void ProjectRoot_LoadsResolvesIdsAndSavesTheSameXml()
        {
            // IdDictionary is set before Load, so every element with an Id goes into it as it
            // loads. The Assert.Same checks below read from it.
            var root = new ProjectRoot { IdDictionary = new Dictionary<string, ElementBase>() };
            root.Load(Parse(Project).DocumentElement);

            Assert.Equal(3, root.Attributes.Version.Value);
            Assert.Equal(XmlAttribProjectTypeEnum.ProjectTypeEnumeration.Knx, root.Attributes.ProjectType.Value);
            FloorType floor = root.Floor.First;
            // The floor's BuildingIdRef text is "b1", and looking it up gives back the same
            // Building object that was loaded, not a copy.
            Assert.Same(root.Building.First, root.IdDictionary[floor.Attributes.BuildingIdRef.Value]);
            PlanElemntCommonType room = root.Room.First.PlanElement.First.PlanElemntCommon.First;
            Assert.Same(room, root.IdDictionary["r1"]);
            Assert.Equal(1.5f, room.Attributes.LineWidth.Value);
            Assert.Equal(255, room.Color.First.Attributes.R.Value);
            // The Shape's child comes out of Choice[0] as a PolygonType, and its third Point has a
            // Y of 3.25.
            var polygon = Assert.IsType<PolygonType>(room.Shape.First.Choice[0]);
            Assert.Equal(3.25, polygon.Point[2].Attributes.Y.Value);

            // The strings must match exactly, so attribute order, the xsi namespace declaration
            // and number text such as "10.5" and "3.25" must all come back unchanged.
            Assert.Equal(Project, Save(root));
        }

        /// <summary>
        /// The Ballast string is shared. Config embeds it, and the copy test compares its result
        /// against it on its own.
        /// </summary>
        const string Ballast =
            "<Ballast Id=\"bal1\" Name=\"Lamp 1\" VersionMajor=\"1\" VersionMinor=\"2\" Address=\"5\" RandomAddress=\"A1B2C3\" Current=\"0.35\" " +
            "Enabled=\"false\" LevelMin=\"1\" LevelMax=\"254\" SystemFailureLevel=\"254\" LevelPowerOn=\"254\" LevelPhysMin=\"1\" />";

        /// <summary>
        /// The Config string holds a Date attribute, a schema location, and an IdRef chain: Group
        /// g1 points at bal1, and Function fn1 points at g1.
        /// </summary>
        const string Config =
            "<SolrodorConfig CreatorName=\"test\" ProjectName=\"P\" Date=\"2024-05-06T07:08:09\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xsi:noNamespaceSchemaLocation=\"SolrodorConfig01.xsd\">" +
            "<Devices><Port PortNumber=\"1\">" + Ballast + "</Port></Devices>" +
            "<Group Id=\"g1\"><Device IdRef=\"bal1\" /></Group>" +
            "<Function Id=\"fn1\" Name=\"Switch\"><Group IdRef=\"g1\" /><Action Id=\"a1\" Type=\"ShortPressAction\"><ActionItem Id=\"ai1\" Action=\"OnOffToggle\" /></Action></Function>" +
            "</SolrodorConfig>";

        [Fact]
        public void SolrodorConfig_LoadsResolvesIdsAndSavesTheSameXml()
        {
            var config = new SolrodorConfig { IdDictionary = new Dictionary<string, ElementBase>() };
            config.Load(Parse(Config).DocumentElement);

            // The Date attribute is read as a DateTime built from the same date and time as the
            // XML text.
            Assert.Equal(new System.DateTime(2024, 5, 6, 7, 8, 9), config.Attributes.Date.Value);
            BallastType ballast = config.Devices[0].Port[0].Ballast[0];
            // The group's Device IdRef is "bal1", and looking it up finds the loaded ballast
            // itself.
            Assert.Same(ballast, config.IdDictionary[config.Group[0].Device[0].Attributes.IdRef.Value]);
            Assert.Equal(0.35f, ballast.Attributes.Current.Value);
            Assert.False(ballast.Attributes.Enabled.Value);
            Assert.Equal(XmlAttribActionEnum.ActionEnumeration.OnOffToggle,
                config.Function[0].Action[0].ActionItem[0].Attributes.Action.Value);

            Assert.Equal(Config, Save(config));
        }

        /// <summary>
        /// The simulator copies a ballast through an XmlTextWriter and an XmlTextReader.
        /// </summary>
        [Fact]
        public void SolrodorConfig_BallastCopiesThroughTextWriterAndReader()
        {
            // No IdDictionary is set here, and Load still succeeds without one.
            var config = new SolrodorConfig();
            config.Load(Parse(Config).DocumentElement);
            var text = new StringWriter();
            // Only the ballast element is written, so the writer's text holds just that one
            // element.
            using (var writer = new XmlTextWriter(text))
                config.Devices[0].Port[0].Ballast[0].Save(writer);

            // The AddNew calls build a fresh Devices, Port and Ballast inside a new config, so the
            // copy has parents to sit in.
            BallastType copy = new SolrodorConfig().AddNewDevices().AddNewPort().AddNewBallast();
            // This is the reader overload of Load, as opposed to the XmlElement overload used
            // elsewhere.
            using (var reader = new XmlTextReader(new StringReader(text.ToString())))
                copy.Load(reader);

            var doc = new XmlDocument();
            copy.Save(doc, null);
            // If the result equals the Ballast string, the writer and reader round trip lost no
            // attribute and changed no value text.
            Assert.Equal(Ballast, doc.DocumentElement.OuterXml);
        }

        /// <summary>
        /// The VirtualDeviceTemplate refers to vdg1 by its VirtualDeviceGroup attribute. The
        /// Language entry translates the template's Name into German.
        /// </summary>
        const string Templates =
            "<DaliControlTemplates>" +
            "<VirtualDeviceGroups><VirtualDeviceGroup Id=\"vdg1\" Name=\"Lights\" SortText=\"1\" SymbolId=\"sym\" MaxDevices=\"64\" /></VirtualDeviceGroups>" +
            "<VirtualDeviceTemplates><VirtualDeviceTemplate Id=\"vdt1\" Name=\"Lamp\" VirtualDeviceGroup=\"vdg1\" SymbolId=\"lamp\" VisibleInPlan=\"true\" SortText=\"2\" LightFixtureType=\"DALI\" DeviceClass=\"Ballast\" GroupId=\"1\" /></VirtualDeviceTemplates>" +
            "<Groups><Group Id=\"gr1\" Name=\"Group\" SortText=\"3\" GroupableIdRef=\"ga1\" GroupGroupIdRef=\"gg1\" SymbolId=\"g\"><SubGroup Id=\"sg1\" Name=\"Sub\" SortText=\"4\" SymbolId=\"s\" /></Group></Groups>" +
            "<Languages><Language LanguageId=\"de-DE\"><Data RefId=\"vdt1\"><Translation AttributeName=\"Name\" Text=\"Leuchte\" /></Data></Language></Languages>" +
            "</DaliControlTemplates>";

        /// <summary>
        /// Each call builds a new library with a fresh IdDictionary, so tests that change ids
        /// cannot affect each other.
        /// </summary>
        static DaliControlTemplates LoadTemplates()
        {
            var templates = new DaliControlTemplates { IdDictionary = new Dictionary<string, ElementBase>() };
            templates.Load(Parse(Templates).DocumentElement);
            return templates;
        }

        [Fact]
        public void DaliControlTemplates_LoadsResolvesIdsAndSavesTheSameXml()
        {
            DaliControlTemplates templates = LoadTemplates();

            // The template reached through the dictionary exposes its group as an object, and that
            // group's Name comes from the vdg1 element.
            var template = (IVirtualDeviceTemplate)templates.IdDictionary["vdt1"];
            Assert.Equal("Lights", template.VirtualDeviceGroup.Name);
            Assert.Equal(DeviceClass.Ballast, template.DeviceClass);
            Assert.Equal(XmlLibraryMappingFunctions.LightFixtureType.DALI, template.LightFixtureType);
            IGroupTemplate group = templates.Groups.First.Group.First;
            Assert.Equal("sg1", group.SubGroupTemplates[0].Id);

            Assert.Equal(Templates, Save(templates));
        }

        /// <summary>
        /// The id dictionary follows an id that changes and forgets the ids of a deleted subtree.
        /// </summary>
        [Fact]
        public void IdDictionary_FollowsRenamesAndDeletes()
        {
            DaliControlTemplates templates = LoadTemplates();
            VirtualDeviceGroupType group = templates.VirtualDeviceGroups.First.VirtualDeviceGroup.First;

            // Assigning the Id value updates the dictionary: the old key is removed and the new
            // key maps to the same object.
            group.Attributes.Id.Value = "vdg2";
            Assert.False(templates.IdDictionary.ContainsKey("vdg1"));
            Assert.Same(group, templates.IdDictionary["vdg2"]);

            // Deleting the Groups container removes the ids of the whole subtree, including the
            // nested SubGroup. The template's id lives in another subtree and stays.
            templates.Groups.First.Delete();
            Assert.False(templates.IdDictionary.ContainsKey("gr1"));
            Assert.False(templates.IdDictionary.ContainsKey("sg1"));
            Assert.True(templates.IdDictionary.ContainsKey("vdt1"));
        }

        /// <summary>
        /// TemplateManager loads the template library from the data folder and translates it by the
        /// Languages entry that matches the UI culture.
        /// </summary>
        [Fact]
        public void TemplateManager_TranslatesTemplatesByTheMatchingLanguage()
        {
            // The test uses a fresh random folder, so it never touches real data files.
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            string file = Path.Combine(dir, "Mappings", TemplateManager.DefaultSolrodorMappingFileName);
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, Templates);
            uint hash = 0;
            // The hash starts at zero, and WriteChecksum writes the file's checksum before Init
            // reads it.
            Checksum.CalculateChecksum(file, ref hash, HashOptions.WriteChecksum);
            // The shared data folder and UI culture are saved here so the finally block can put
            // them back for the other tests.
            string dataDir = SearchPath.DataDir;
            CultureInfo culture = Thread.CurrentThread.CurrentUICulture;
            try
            {
                SearchPath.DataDir = dir;
                // The culture de-DE matches the LanguageId of the one Language entry in Templates.
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("de-DE");
                TemplateManager.Init(ProjectType.SolrodorDali);
                IVirtualDeviceTemplate template = TemplateManager.GetAvailableVirtualDeviceTemplates()[0];
                // The template's Name is replaced by the Translation for RefId vdt1. The group has
                // no translation, so "Lights" stays as it is.
                Assert.Equal("Leuchte", template.Name);
                Assert.Equal("Lights", template.VirtualDeviceGroup.Name);
            }
            finally
            {
                SearchPath.DataDir = dataDir;
                Thread.CurrentThread.CurrentUICulture = culture;
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void Load_RefusesUndeclaredAttributesElementsAndMissingRequiredAttributes()
        {
            // The three cases are an undeclared attribute, an undeclared element, and a Port with
            // its required PortNumber removed. Each one throws XmlLibException.
            Assert.Throws<XmlLibException>(() => new SolrodorConfig().Load(Parse(Config.Replace("PortNumber=", "Unknown=\"1\" PortNumber=")).DocumentElement));
            Assert.Throws<XmlLibException>(() => new SolrodorConfig().Load(Parse(Config.Replace("<Devices>", "<Devices><Unknown />")).DocumentElement));
            Assert.Throws<XmlLibException>(() => new SolrodorConfig().Load(Parse(Config.Replace("PortNumber=\"1\"", "")).DocumentElement));
        }

        static XmlDocument Parse(string xml)
        {
            var doc = new XmlDocument();
            doc.LoadXml(xml);
            return doc;
        }

        /// <summary>
        /// Saving with a null parent into an empty document makes the root the document element,
        /// and its OuterXml is what the tests compare.
        /// </summary>
        static string Save(ElementBase root)
        {
            var doc = new XmlDocument();
            root.Save(doc, null);
            return doc.DocumentElement.OuterXml;
        }
    }
}
