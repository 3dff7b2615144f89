/*
 * Acts as the central project object over the static element repositories. Its constructor
 * registers itself as the static Instance and runs a non-full Clear, which re-initialises
 * templates, empties the repositories and seeds one default building and floor. Load unpacks a zip
 * archive into a fresh temporary directory and reads its project file, then rebuilds derived state
 * such as connection lines, stub visibility and function checks before resetting dirty flags and
 * raising LoadedOrCleared; Save writes the same archive layout back. Role passwords are checked as
 * Base64 MD5 hashes, and the rest is diagnostics: a CodeDOM generator for a C# test setup method,
 * plus text dumps of connections and repository contents.
 */
using System;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using DaliControl.Core.Attributes;
using DaliControl.Core.Attributes.PP;
using DaliControl.Core.Buildings;
using DaliControl.Core.Common;
using DaliControl.Core.CommandInfrastructure;
using DaliControl.Core.DynamicParameterItems;
using DaliControl.Core.Expressions;
using DaliControl.Core.Floors;
using DaliControl.Core.Functions;
using DaliControl.Core.Functions.Commands;
using DaliControl.Core.FunctionCheck;
using DaliControl.Core.GeometryCheck;
using DaliControl.Core.Groups;
using DaliControl.Core.Groups.Commands;
using DaliControl.Core.HelperLines;
using DaliControl.Core.Interfaces;
using DaliControl.Core.LightFixtures;
using DaliControl.Core.Names;
using DaliControl.Core.PlanElements;
using DaliControl.Core.Repository;
using DaliControl.Core.Resources;
using DaliControl.Core.RoomDoors;
using DaliControl.Core.Rooms;
using DaliControl.Core.RoomWindows;
using DaliControl.Core.Selections;
using DaliControl.Core.Shapes;
using DaliControl.Core.StubVisibilities;
using DaliControl.Core.TemplateManager;
using DaliControl.Core.Util;
using DaliControl.Core.VirtualDevices;
using DaliControl.Core.VirtualDevices.Commands;
using GeometryLib;
using Microsoft.CSharp;
using XmlLibraryMappingFunctions;
using Device = DaliControl.Core.Devices.Device;
using IDevice = DaliControl.Core.Devices.IDevice;
using DeviceStub = DaliControl.Core.Devices.DeviceStub;
using IDeviceStub = DaliControl.Core.Devices.IDeviceStub;
using DaliDevice = DaliControl.Core.Devices.DaliDevice;
using Group = DaliControl.Core.Groups.Group;
using GroupType = DaliControl.Core.Groups.GroupType;

namespace DaliControl.Core.Project {
    /// <summary>
    /// Project class containing all loaded or built elements
    /// </summary>
    public class Project : IProject, ICommandSystemProject, IUsedNames {
        /// <summary>
        /// Backing store for the static Instance property; each constructor call overwrites it, so
        /// it refers to the most recently constructed project unless the setter is used afterwards.
        /// </summary>
        static Project instance = null;

        /// <summary>
        /// Project filename
        /// </summary>
        string filename = string.Empty;

        /// <summary>
        /// Registers this object as Instance before clearing, so any code reached from Clear that
        /// reads Project.Instance already sees this object. The non-full Clear leaves one building
        /// and one floor in the repositories and raises LoadedOrCleared.
        /// </summary>
        public Project(ProjectType type) {
            Instance = this;
            Clear(type);
        }

        /// <summary>
        /// Settable from outside, so callers can swap the global project without constructing a new
        /// one; nothing here checks for null.
        /// </summary>
        public static Project Instance {
            get { return instance; }
            set { instance = value; }
        }

        /// <summary>
        /// ProjectType
        /// </summary>
        public ProjectType ProjectType {
            get { return _projectType; }
        }

        /// <summary>
        /// PwdServiceHash
        /// </summary>
        public string pwdServiceHash {
            // Lazily fills the hash on first read: when no hash has been stored, or an empty one
            // was assigned, the Base64 MD5 of a fixed default string is computed and kept.
            // Assigning null or an empty string therefore brings the default back on the next
            // read.
            get {
                if(string.IsNullOrEmpty(_pwdServiceHash)) {
                    _pwdServiceHash = GetMD5Hash("Service");
                }
                return _pwdServiceHash;
            }
            // The stored value is compared directly with GetMD5Hash output in IsPWDValid, so it
            // must be a Base64 MD5 string and not a plain password.
            set { _pwdServiceHash = value; }
        }

        /// <summary>
        /// PwdDeveloperHash
        /// </summary>
        public string pwdDeveloperHash {
            // Same lazy default as the service hash, but based on its own fixed string, so each
            // role has a distinct default hash.
            get {
                if(string.IsNullOrEmpty(_pwdDeveloperHash)) {
                    _pwdDeveloperHash = GetMD5Hash("Developer");
                }
                return _pwdDeveloperHash;
            }
            set { _pwdDeveloperHash = value; }
        }

        /// <summary>
        /// PwdFacilityManagerHash
        /// </summary>
        public string pwdFacilityManagerHash {
            // Same lazy default scheme; IsPWDValid reads this property for the FacilityManager
            // role.
            get {
                if(string.IsNullOrEmpty(_pwdFacilityManagerHash)) {
                    _pwdFacilityManagerHash = GetMD5Hash("Facility Manager");
                }
                return _pwdFacilityManagerHash;
            }
            set { _pwdFacilityManagerHash = value; }
        }

        /// <summary>
        /// Hashes the ASCII bytes of value with MD5 and returns the 16-byte digest as Base64, which
        /// is always 24 characters ending in "==". ASCIIEncoding turns every non-ASCII character
        /// into '?', so, for example, two strings that differ only in such characters give the same
        /// hash.
        /// </summary>
        public static string GetMD5Hash(string value) {
            var md5CryptoServiceProvider          = new MD5CryptoServiceProvider();
            var md5HashedPassword                 = md5CryptoServiceProvider.ComputeHash(new ASCIIEncoding().GetBytes(value));
            var encryptedPasswordWithAddedGarlick = Convert.ToBase64String(md5HashedPassword);
            // Releases the provider's resources once the digest has been converted; the returned
            // string does not depend on the provider after this point.
            md5CryptoServiceProvider.Clear();
            return encryptedPasswordWithAddedGarlick;
        }

        /// <summary>
        /// Checks a password for a role by hashing the candidate and comparing it with that role's
        /// stored hash. Standard needs no password at all. Example: role Developer with no stored
        /// hash compares GetMD5Hash(candidate) with the lazily created default developer hash.
        /// </summary>
        public bool IsPWDValid(string candidate, CommandUserLevel role) {
            // A null or empty candidate is accepted only for Standard; for every other role it
            // fails before any hashing takes place.
            if(string.IsNullOrEmpty(candidate)) {
                return role == CommandUserLevel.Standard;
            }

            // A non-empty candidate is accepted for Standard whatever its value. The other three
            // roles compare hash strings with ordinal string equality.
            switch(role) {
                case CommandUserLevel.Standard:
                    return true;

                case CommandUserLevel.FacilityManager:
                    return GetMD5Hash(candidate) == pwdFacilityManagerHash;
                case CommandUserLevel.Developer:
                    return GetMD5Hash(candidate) == pwdDeveloperHash;
                case CommandUserLevel.Service:
                    return GetMD5Hash(candidate) == pwdServiceHash;
            }

            // Any CommandUserLevel value not listed in the switch is rejected.
            return false;
        }

        /// <summary>
        /// is AllowMultipleGroupsPerEvg changeable from "current-value" to "not-value"?
        /// </summary>
        /// <param name="newValue"></param>
        /// <returns>true when chanable</returns>
        public bool AllowMultipleGroupsPerEvg_IsChangeable(bool newValue) {
            // change to true => allways true
            if(newValue) {
                return true;
            }

            // change to false, check if any DaliDevice is in more than one Group
            IEnumerable<IVirtualDevice> lstOflstsDaliDevices = RepositoryService.GetVirtualDeviceRepository().Where(device => device.Groups.Count > 1);
            // Setting the flag to false is refused as soon as one virtual device belongs to two or
            // more groups. Because the check depends only on newValue, it also runs when the flag
            // is already false.
            if(lstOflstsDaliDevices.Count() > 0) {
                return false;
            }

            return true; // no Dali Device in more than one Group found, we can change to not-value
        }

        /// <summary>
        /// AllowMultipleGroupsPerEvg
        /// when false, each DaliDevice is only in at most one Group 
        /// default: false
        /// </summary>
        public bool AllowMultipleGroupsPerEvg {
            get { return _allowMultipleGroupsPerEvg; }
            // Throws a plain Exception when turning the flag off while some virtual device is in
            // several groups; in that case the field and the event are left untouched.
            set {
                // can we assign new value
                if(!AllowMultipleGroupsPerEvg_IsChangeable(value))
                    throw new Exception("unable to change AllowMultipleGroupsPerEvg");

                // set new value
                _allowMultipleGroupsPerEvg = value;

                // Raised on every successful assignment, even when the new value equals the old
                // one, unlike Filename and Modified, which raise only on change.
                if(AllowMultipleGroupsPerEvgChanged != null) {
                    AllowMultipleGroupsPerEvgChanged(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Defaults to false; every Clear sets it to false again through the property, so the
        /// change check runs and the event fires there too.
        /// </summary>
        bool           _allowMultipleGroupsPerEvg;
        private        ProjectType _projectType;
        private        string _pwdServiceHash;
        private        string _pwdDeveloperHash;
        private        string _pwdFacilityManagerHash;

        /// <summary>
        /// Raises LoadedOrCleared without touching any data, so listeners can refresh after the
        /// repositories were changed by other means.
        /// </summary>
        public void Update() {
            OnLoadedOrCleared();
        }

        ///<summary>
        /// Event that gets raised when Filename changed. Gets raised when filename differs from current value.
        ///</summary>
        /// <seealso cref="Filename"/>
        public event EventHandler FilenameChanged;

        /// <summary>
        /// Event that gets raised when Modified changed. Gets raised when modified differs from current value.
        /// </summary>
        /// <seealso cref="Modified"/>
        public event EventHandler ModifiedChanged;

        /// <summary>
        /// Event that gets raised when project is cleared or loaded.
        /// </summary>
        public event EventHandler LoadedOrCleared;

        /// <summary>
        /// Event that gets raised when AllowMultipleGroupsPerEvg changed.
        /// </summary>
        public event EventHandler AllowMultipleGroupsPerEvgChanged;
        
        /// <summary>
        /// Project filename
        /// </summary>
        public string Filename {
            get { return filename; }
            // The event fires only when the value actually changes. The null check sits inside the
            // change test, and the field starts as string.Empty and never becomes null through
            // this setter, so assigning null always throws.
            set {
                if(filename != value) {
                    if(value == null) throw new System.ArgumentNullException("value");
                    filename = value;
                    OnFilenameChanged();
                }
            }
        }

        /// <summary>
        /// Indicating the project has been modified
        /// </summary>
        bool modified;

        /// <summary>
        /// Indicating the project has been modified
        /// </summary>
        /// <seealso cref="ModifiedChanged"/>
        public bool Modified {
            get { return modified; }
            // Raises ModifiedChanged only on a real transition, so repeatedly setting true during
            // edits notifies listeners once.
            set {
                if(modified != value) {
                    modified = value;
                    OnModifiedChanged();
                }
            }
        }

        /// <summary>
        /// Event raising method of modified-changed event
        /// </summary>
        protected virtual void OnModifiedChanged() {
            if(ModifiedChanged != null) {
                ModifiedChanged(this, new System.EventArgs());
            }
        }

        /// <summary>
        /// Event raising method of filename-changed event
        /// </summary>
        protected virtual void OnFilenameChanged() {
            if(FilenameChanged != null) {
                FilenameChanged(this, new System.EventArgs());
            }
        }

        /// <summary>
        /// Event raising method of loaded-or-cleared event
        /// </summary>
        protected virtual void OnLoadedOrCleared() {
            if(LoadedOrCleared != null) {
                LoadedOrCleared(this, new System.EventArgs());
            }
        }

        /// <summary>
        /// Non-full clear with the default project type: default building and floor, fresh IDs,
        /// cleared selections and a LoadedOrCleared event.
        /// </summary>
        public void Clear() {
            Clear(false, ProjectType.SolrodorDali);
        }

        public void Clear(ProjectType type) {
            Clear(false, type);
        }

        public void Clear(string sBuildingId, string sFloorId, ProjectType type) {
            Clear(false, sBuildingId, sFloorId, type);
        }

        /// <summary>
        /// With fullClear true the repositories are emptied but no default building or floor is
        /// created, IDs are not reset, selections stay and LoadedOrCleared is not raised. The
        /// generated test setup code calls this overload with true.
        /// </summary>
        public void Clear(bool fullClear, ProjectType type) {
            Clear(fullClear, null, null, type);
        }

        /// <summary>
        /// Clear project
        /// </summary>
        void Clear(bool fullClear, string sBuildingId, string sFloorId, ProjectType type) {
            _projectType = type;                          // because it is needed for Init
            // Templates are initialised for the new type before OnBeforeLoadOrClear, so handlers
            // of BeforeLoadOrClear already see the new project type's templates.
            TemplateManager.TemplateManager.Init(type);
            OnBeforeLoadOrClear();

            // Six repositories are emptied here; the virtual device, helper line, light fixture
            // and room-related repositories are left as they are.
            RepositoryService.GetBuildingRepository().Clear();
            RepositoryService.GetFloorRepository().Clear();
            RepositoryService.GetPlanElementRepository().Clear();
            RepositoryService.GetGroupRepository().Clear();
            RepositoryService.GetFunctionRepository().Clear();
            RepositoryService.GetDeviceRepository().Clear();

            // Bumped on every clear and load so that debug code can tell objects from different
            // project generations apart.
            Common.Common.CurrentDebugGenerationNum++;

            if(!fullClear) {
                // Reset before the default elements are created, so the new building and floor
                // receive the first IDs of the new sequence.
                IDCreator.Reset();
                IRepository<IBuilding> buildingRep = RepositoryService.GetBuildingRepository();
                IBuilding building = new Building(string.Empty);
                // A caller-supplied building ID replaces the generated one; null or empty keeps
                // the ID assigned by the constructor.
                if(!String.IsNullOrEmpty(sBuildingId)) {
                    building.Id = sBuildingId;
                }
                // The name comes from the naming service within the building's own namespace, so
                // it is made unique against names already in use there.
                building.Name = NamingService.CreateNewName(DaliControl.Core.Resources.Project.Building, building.NamespaceID);
                buildingRep.Add(building);

                IRepository<IFloor> floorRep = RepositoryService.GetFloorRepository();
                IFloor floor = new Floor(string.Empty);
                if(!String.IsNullOrEmpty(sFloorId)) {
                    floor.Id = sFloorId;
                }
                floor.Name = NamingService.CreateNewName(DaliControl.Core.Resources.Project.Floor, floor.NamespaceID);
                // The default floor is tied to the default building before it is stored, so a
                // cleared project always has a floor with a valid Building.
                floor.Building = building;
                floorRep.Add(floor);
            }

            // Goes through the property setter, which checks whether the flag may be turned off
            // and then raises AllowMultipleGroupsPerEvgChanged.
            AllowMultipleGroupsPerEvg = false;
            Filename = string.Empty;
            Modified = false;

            // Selections and the LoadedOrCleared event come last, after filename and modified
            // state are reset, so listeners see a consistent empty project.
            if(!fullClear) {
                SelectionManager.Instance.ClearAllSelections();
                OnLoadedOrCleared();
            }
        }

        /// <summary>
        /// Empties seven repositories before loading, including the virtual device repository, so
        /// nothing from the previous project survives into the loaded one.
        /// </summary>
        private void DeleteAll() {
            RepositoryService.GetPlanElementRepository().Clear();
            RepositoryService.GetGroupRepository().Clear();
            RepositoryService.GetFunctionRepository().Clear();
            RepositoryService.GetFloorRepository().Clear();
            RepositoryService.GetBuildingRepository().Clear();
            RepositoryService.GetDeviceRepository().Clear();
            RepositoryService.GetVirtualDeviceRepository().Clear();
        }
        
        /// <summary>
        /// Load project
        /// </summary>
        /// <param name="filename">filename</param>
        public void Load(string filename) {
            // BeforeLoadOrClear fires before any data is removed, giving listeners access to the
            // old project contents.
            OnBeforeLoadOrClear();

            DeleteAll();

            Common.Common.CurrentDebugGenerationNum++;

            // The filename is set before extraction, so if reading the archive throws, Filename
            // already holds the new path while the repositories are empty.
            Filename = filename;
            // Each load extracts into its own directory, named with a new GUID under the
            // application temp path, so parallel or repeated loads do not overwrite each other's
            // files.
            ZipFile zipFile = new ZipFile(Info.AppTempPath + Path.DirectorySeparatorChar + Guid.NewGuid());

            zipFile.Extract(filename);
            // Only entries whose names start with "img_" are copied to the image temp directory,
            // overwriting files of the same name. Save stores floor background images under their
            // own file names, so only images named this way come back on load.
            foreach(var file in zipFile.Files) {
                if(file.StartsWith("img_")) {
                    File.Copy(zipFile.GetUnzippedFileName(file), Path.Combine(Info.ImageTempPath, file), true);
                }
            }
            // The entry "projectfile" holds the serialized project that LoadAndSave reads; Save
            // writes the same entry name.
            var projectFilename = zipFile.GetUnzippedFileName("projectfile");

            LoadAndSave loader = new LoadAndSave();
            loader.LoadProjectFile(projectFilename);
            Instance.Filename = filename;

            // The temporary extraction directory is removed only after the project file and images
            // have been read or copied out of it.
            zipFile.CleanUp(true);

            // Connection lines are rebuilt from scratch; only virtual devices that have a
            // placement contribute lines.
            ConnectedDevices.ClearConnectionLines();

            foreach(var vd in RepositoryService.GetVirtualDeviceRepository()) {
                IPlanElement pe = vd;
                if(!ReferenceEquals(pe.Placement, null)) {
                    ConnectedDevices.FillConnectedDevices(vd);
                }
            }

            // Update visibility of stubs
            foreach(var f in RepositoryService.GetFunctionRepository()) {
                // Stub visibility is not taken from the file but recomputed: for every stub whose
                // template names a visibility class, an instance is created by reflection and
                // asked whether the stub is visible for its function.
                foreach(var s in f.Stubs) {
                    if(s.StubTemplate.StubVisibility != null) {
                        // If the created object does not implement IStubVisibility, the stub keeps
                        // its current IsVisible value.
                        var visibility = ClassReferenceCreator.CreateClass(s.StubTemplate.StubVisibility) as IStubVisibility;
                        if(visibility != null) {
                            s.IsVisible = visibility.Visible(f, null);
                        }
                    }
                }
            }

            // Parameter visibility and enabled state are refreshed for each function after stub
            // visibility, since both are derived from the loaded state.
            foreach(IFunction function in RepositoryService.GetFunctionRepository()) {
                PPCreator.UpdateVisibilityAndEnabledness(function, false);
            }

            RunFunctionChecksHelper.Run();
            // Function checks and derived updates above may mark things as changed, so Modified
            // and every repository's dirty flags are reset only after them. A freshly loaded
            // project therefore starts clean.
            Modified = false;
            RepositoryService.GetBuildingRepository().ClearDirty();
            RepositoryService.GetDeviceRepository().ClearDirty();
            RepositoryService.GetFloorRepository().ClearDirty();
            RepositoryService.GetFunctionRepository().ClearDirty();
            RepositoryService.GetGroupRepository().ClearDirty();
            RepositoryService.GetHelperLineRepository().ClearDirty();
            RepositoryService.GetLightFixtureRepository().ClearDirty();
            RepositoryService.GetPlanElementRepository().ClearDirty();
            RepositoryService.GetRoomDoorRepository().ClearDirty();
            RepositoryService.GetRoomRepository().ClearDirty();
            RepositoryService.GetRoomWindowRepository().ClearDirty();
            RepositoryService.GetVirtualDeviceRepository().ClearDirty();
            // Listeners are notified only after the whole load, including checks and dirty-flag
            // reset, has finished.
            OnLoadedOrCleared();
        }

        /// <summary>
        /// Save project
        /// </summary>
        /// <param name="filename">filename</param>
        /// <param name="doChangeFilenameAndModified">If true Filename and Modified flag will be changed, otherwise not.</param>
        public void Save(string filename, bool doChangeFilenameAndModified) {
            // Any exception while saving is logged and shown to the user through the command
            // environment's help message, and is not rethrown, so callers cannot observe the
            // failure through an exception.
            try {
                // The template data file is packed into every saved archive under its own file
                // name next to the project file.
                var dataFilename = Path.GetFileName(TemplateManager.TemplateManager.DataPath);
                ZipFile zipFile = new ZipFile(Info.AppTempPath + Path.DirectorySeparatorChar + Guid.NewGuid());
                zipFile.AddFileName("projectfile");
                zipFile.AddFileName(dataFilename);
                File.Copy(TemplateManager.TemplateManager.DataPath, zipFile.GetUnzippedFileName(dataFilename));
                // The project file is written straight into the temporary directory under the name
                // the archive entry was registered with.
                var projectFilename = zipFile.GetUnzippedFileName("projectfile");

                // With the flag false, Filename is left as it is, so the file can be written
                // elsewhere without changing the current document's path.
                if(doChangeFilenameAndModified) {
                Filename = filename;
                }
                LoadAndSave saver = new LoadAndSave();
                saver.SaveProjectFile(projectFilename);

                // Each floor's background image is copied from the image temp directory into the
                // archive; floors without an image filename are skipped.
                IRepository<IFloor> floorRep = RepositoryService.GetFloorRepository();
                foreach(IFloor floor in floorRep) {
                    if(!String.IsNullOrEmpty(floor.BackgroundImageFilename)) {
                        zipFile.AddFileName(floor.BackgroundImageFilename);
                        File.Copy(Path.Combine(Info.ImageTempPath, floor.BackgroundImageFilename), Path.Combine(zipFile.TempDir, floor.BackgroundImageFilename));
                    }
                }

                zipFile.Compress(filename);
                // Modified is reset only after Compress has returned, so any exception in the
                // steps above leaves the project marked as modified.
                if(doChangeFilenameAndModified) {
                Modified = false;
                }
                zipFile.CleanUp(true);
            }
            catch(Exception e) {
                Log.Logger.SLogByLine(System.Diagnostics.TraceLevel.Error, "DaliControl.Core\\Project\\Project.cs", 533, GetType().ToString(), e, e.Message);
                CommandManager.Instance.Environment.HelpMessage(e.Message, DaliControl.Core.Resources.Project.ProjectSaveErrorCaption, "projectSaveErrorHelpId");
            }
        }

        /// <summary>
        /// Save project
        /// </summary>
        /// <param name="filename">filename</param>
        public void Save(string filename) {
            // The normal save: updates Filename to the target and clears Modified after a
            // successful write.
            Save(filename, true);
        }

        /// <summary>
        /// Returns the generated C# source as a string by running the generator against an
        /// in-memory writer.
        /// </summary>
        public string GenerateUnitTestSetupCode(string namespaceName, string className) {
            using(StringWriter sw = new StringWriter()) {
                GenerateUnitTestSetupCode(namespaceName, className, sw);
                return sw.ToString();
            }
        }

        /// <summary>
        /// Builds a CodeDOM tree for a partial class holding one private method,
        /// SetupProject(IPlanningViewControl planningView), which recreates the current repository
        /// contents, plus one field per generated element, and then prints it as C# source.
        /// </summary>
        void GenerateUnitTestSetupCode(string namespaceName, string className, TextWriter textWriter) {
            // C#
            CSharpCodeProvider prov = new CSharpCodeProvider(new Dictionary<string, string>() { { "CompilerVersion", "3.5" } });

            // Namespace
            CodeCompileUnit compileunit        = new CodeCompileUnit();
            // Only one namespace and one type are produced; the namespace and class names are
            // taken as given and are not validated as identifiers.
            CodeNamespace   codeNamespace      = new CodeNamespace(namespaceName);
            compileunit.Namespaces.Add(codeNamespace);

            // Class
            CodeTypeDeclaration codeTypeDeclaration   = new CodeTypeDeclaration(className);
            // Marked partial so that the generated fields and SetupProject can be merged with a
            // hand-written half of the same test class.
            codeTypeDeclaration.IsClass   = true;
            codeTypeDeclaration.IsPartial = true;
            codeNamespace.Types.Add(codeTypeDeclaration);

            // Method
            CodeMemberMethod codeMemberMethod = new CodeMemberMethod();
            codeMemberMethod.Name         = "SetupProject";
            codeMemberMethod.ReturnType   = new CodeTypeReference(typeof(void));
            codeMemberMethod.Attributes   = MemberAttributes.Private;
            codeTypeDeclaration.Members.Add(codeMemberMethod);

            // planningView is used only at the end, where it is passed to the generated geometry
            // checker.
            codeMemberMethod.Parameters.Add(new CodeParameterDeclarationExpression(typeof(IPlanningViewControl), "planningView"));

            // Generate project
            codeMemberMethod.StartDirectives.Add(new CodeRegionDirective(CodeRegionMode.Start, " Generate test project"));
            codeMemberMethod.EndDirectives.Add(new CodeRegionDirective(CodeRegionMode.End, string.Empty));
            // The generated code resets IDCreator and switches it to test IDs before anything is
            // created, so IDs produced while the test runs come from that mode.
            codeMemberMethod.Statements.Add(new CodeMethodInvokeExpression(new CodeTypeReferenceExpression(typeof(IDCreator)), "Reset"));
            codeMemberMethod.Statements.Add(new CodeAssignStatement(new CodePropertyReferenceExpression(new CodeTypeReferenceExpression(typeof(IDCreator)), "CreateTestIds"), new CodePrimitiveExpression(true)));
            codeMemberMethod.Statements.Add(new CodeVariableDeclarationStatement(typeof(Project), "project", new CodePropertyReferenceExpression(new CodeTypeReferenceExpression(typeof(Project)), "Instance")));
            // Emits project.Clear(true, <current ProjectType>), a full clear, so the test starts
            // with empty repositories and no default building or floor.
            codeMemberMethod.Statements.Add(new CodeMethodInvokeExpression(new CodeVariableReferenceExpression("project"), "Clear", new CodePrimitiveExpression(true), new CodeFieldReferenceExpression(new CodeTypeReferenceExpression(typeof(ProjectType)), Instance.ProjectType.ToString())));

            // shapeNum is shared by rooms and light fixtures and makes shape variable names unique
            // across both: shape0, shape1 and so on. devNum is declared here only.
            int shapeNum = 0;
            int devNum   = 0;
            // The order matters: floors refer to building variables, rooms and fixtures to
            // building and floor variables, groups to the virtualDevices dictionary filled by the
            // device code, and functions look up groups and devices in the repositories.
            GenerateUnitTestSetupCodeForBuildings(codeMemberMethod, codeTypeDeclaration);
            GenerateUnitTestSetupCodeForFloors(codeMemberMethod, codeTypeDeclaration);
            GenerateUnitTestSetupCodeForRooms(codeMemberMethod, ref shapeNum, codeTypeDeclaration);
            GenerateUnitTestSetupCodeForLightFixtures(codeMemberMethod, ref shapeNum, codeTypeDeclaration);
            GenerateUnitTestSetupCodeForVirtualDevices(codeMemberMethod, ref shapeNum, codeTypeDeclaration);
            GenerateUnitTestSetupCodeForGroups(codeMemberMethod, codeTypeDeclaration);

            // tmpVarNum numbers the tmpGroup, tmpVirtualDevice and attr variables of all
            // functions, so none of them clash within the single generated method.
            int tmpVarNum = 0;
            GenerateUnitTestSetupCodeForFunctions(codeMemberMethod, codeTypeDeclaration, ref tmpVarNum);
            codeMemberMethod.Statements.Add(new CodeSnippetStatement(""));

            // Setup geometry checker
            codeMemberMethod.Statements.Add(new CodeVariableDeclarationStatement(typeof(GeometryChecker2), "geometryChecker", new CodeObjectCreateExpression(typeof(GeometryChecker2), new CodeVariableReferenceExpression("planningView"), new CodePrimitiveExpression(null), new CodePrimitiveExpression(null), new CodePrimitiveExpression(-1), new CodePrimitiveExpression(null))));

            // Perform checks
            codeMemberMethod.Statements.Add(new CodeMethodInvokeExpression(new CodeVariableReferenceExpression("geometryChecker"), "Check"));
            // The checker calls run in a fixed order: Check first, then the two highlight calls,
            // and PerformPlacementUpdates last.
            codeMemberMethod.Statements.Add(new CodeMethodInvokeExpression(new CodeVariableReferenceExpression("geometryChecker"), "HighlightGeometryErrors"));
            codeMemberMethod.Statements.Add(new CodeMethodInvokeExpression(new CodeVariableReferenceExpression("geometryChecker"), "HighlightPlacementChanges"));
            codeMemberMethod.Statements.Add(new CodeMethodInvokeExpression(new CodeVariableReferenceExpression("geometryChecker"), "PerformPlacementUpdates"));

            // Braces go on their own lines ("C" style) and indentation uses tabs.
            prov.GenerateCodeFromCompileUnit(compileunit, textWriter, new CodeGeneratorOptions { BracingStyle = "C", IndentString = "\t" });
        }

        /// <summary>
        /// Generate unit test for buildings
        /// </summary>
        /// <param name="codeMemberMethod">codeMemberMethod</param>
        void GenerateUnitTestSetupCodeForBuildings(CodeMemberMethod codeMemberMethod, CodeTypeDeclaration codeTypeDeclaration) {
            // Generate Code
            codeMemberMethod.Statements.Add(new CodeSnippetStatement(""));
            // Each building becomes a local named "building" plus its DisplayId, and a class field
            // of the same name. Example: DisplayId 3 gives the local building3, later copied to
            // this.building3, so DisplayIds must be unique among buildings.
            codeMemberMethod.Statements.Add(new CodeCommentStatement("Creating buildings"));
            foreach(IBuilding building in RepositoryService.GetBuildingRepository()) {
                // Only the name, the DisplayId and repository membership are reproduced for a
                // building; floors are linked from the floor side.
                codeMemberMethod.Statements.Add(new CodeVariableDeclarationStatement(typeof(IBuilding), "building" + building.DisplayId, new CodeObjectCreateExpression(typeof(Building), new CodePrimitiveExpression(building.Name))));
                codeMemberMethod.Statements.Add(new CodeSnippetStatement(""));
                codeMemberMethod.Statements.Add(new CodeAssignStatement(new CodePropertyReferenceExpression(new CodeVariableReferenceExpression("building" + building.DisplayId), "DisplayId"), new CodePrimitiveExpression(building.DisplayId)));
                codeMemberMethod.Statements.Add(new CodeSnippetStatement(""));
                codeMemberMethod.Statements.Add(new CodeMethodInvokeExpression(new CodeMethodInvokeExpression(new CodeTypeReferenceExpression(typeof(RepositoryService)), "GetBuildingRepository"), "Add", new CodeVariableReferenceExpression("building" + building.DisplayId)));
                // The local is copied into the field of the same name so that test methods can
                // reach the element after SetupProject returns.
                codeMemberMethod.Statements.Add(new CodeAssignStatement(new CodeFieldReferenceExpression(new CodeThisReferenceExpression(), "building" + building.DisplayId), new CodeVariableReferenceExpression("building" + building.DisplayId)));
                codeTypeDeclaration.Members.Add(new CodeMemberField(typeof(IBuilding), "building" + building.DisplayId));
            }
        }

        /// <summary>
        /// Generate unit test for floors
        /// </summary>
        /// <param name="codeMemberMethod">codeMemberMethod</param>
        void GenerateUnitTestSetupCodeForFloors(CodeMemberMethod codeMemberMethod, CodeTypeDeclaration codeTypeDeclaration) {
            // Generate Code
            codeMemberMethod.Statements.Add(new CodeSnippetStatement(""));
            // Floors repeat the building pattern with the prefix "floor" and also copy the
            // background image bounds, file name and visibility.
            codeMemberMethod.Statements.Add(new CodeCommentStatement("Creating floors"));
            foreach(IFloor floor in RepositoryService.GetFloorRepository()) {
                codeMemberMethod.Statements.Add(new CodeVariableDeclarationStatement(typeof(IFloor), "floor" + floor.DisplayId, new CodeObjectCreateExpression(typeof(Floor), new CodePrimitiveExpression(floor.Name))));
                codeMemberMethod.Statements.Add(new CodeSnippetStatement(""));
                codeMemberMethod.Statements.Add(new CodeAssignStatement(new CodePropertyReferenceExpression(new CodeVariableReferenceExpression("floor" + floor.DisplayId), "DisplayId"), new CodePrimitiveExpression(floor.DisplayId)));
                codeMemberMethod.Statements.Add(new CodeAssignStatement(new CodePropertyReferenceExpression(new CodeVariableReferenceExpression("floor" + floor.DisplayId), "BackgroundImageBounds"), new CodeObjectCreateExpression(typeof(RectangleD), new CodePrimitiveExpression(floor.BackgroundImageBounds.X), new CodePrimitiveExpression(floor.BackgroundImageBounds.Y), new CodePrimitiveExpression(floor.BackgroundImageBounds.Width), new CodePrimitiveExpression(floor.BackgroundImageBounds.Height))));
                codeMemberMethod.Statements.Add(new CodeAssignStatement(new CodePropertyReferenceExpression(new CodeVariableReferenceExpression("floor" + floor.DisplayId), "BackgroundImageFilename"), new CodePrimitiveExpression(floor.BackgroundImageFilename)));
                codeMemberMethod.Statements.Add(new CodeAssignStatement(new CodePropertyReferenceExpression(new CodeVariableReferenceExpression("floor" + floor.DisplayId), "BackgroundImageVisible"), new CodePrimitiveExpression(floor.BackgroundImageVisible)));
                // Refers to the building variable by the floor's Building DisplayId, so every
                // floor must have a Building that was generated above.
                codeMemberMethod.Statements.Add(new CodeAssignStatement(new CodePropertyReferenceExpression(new CodeVariableReferenceExpression("floor" + floor.DisplayId), "Building"), new CodeVariableReferenceExpression("building" + floor.Building.DisplayId)));
                codeMemberMethod.Statements.Add(new CodeSnippetStatement(""));
                codeMemberMethod.Statements.Add(new CodeMethodInvokeExpression(new CodeMethodInvokeExpression(new CodeTypeReferenceExpression(typeof(RepositoryService)), "GetFloorRepository"), "Add", new CodeVariableReferenceExpression("floor" + floor.DisplayId)));
                codeMemberMethod.Statements.Add(new CodeAssignStatement(new CodeFieldReferenceExpression(new CodeThisReferenceExpression(), "floor" + floor.DisplayId), new CodeVariableReferenceExpression("floor" + floor.DisplayId)));
                codeTypeDeclaration.Members.Add(new CodeMemberField(typeof(IFloor), "floor" + floor.DisplayId));
            }
        }

        /// <summary>
        /// Generate unit test for rooms
        /// </summary>
        /// <param name="codeMemberMethod">codeMemberMethod</param>
        /// <param name="shapeNum">shapeNum</param>
        void GenerateUnitTestSetupCodeForRooms(CodeMemberMethod codeMemberMethod, ref int shapeNum, CodeTypeDeclaration codeTypeDeclaration) {
            // Generate Code
            codeMemberMethod.Statements.Add(new CodeSnippetStatement(""));
            // Rooms are created with the parameterless constructor and then given DisplayId, name,
            // line width, colour, label offset, type and shape.
            codeMemberMethod.Statements.Add(new CodeCommentStatement("Creating rooms"));
            foreach(IRoom room in RepositoryService.GetRoomRepository()) {
                codeMemberMethod.Statements.Add(new CodeVariableDeclarationStatement(typeof(IRoom), "room" + room.DisplayId, new CodeObjectCreateExpression(typeof(Room))));
                codeMemberMethod.Statements.Add(new CodeSnippetStatement(""));
                codeMemberMethod.Statements.Add(new CodeAssignStatement(new CodePropertyReferenceExpression(new CodeVariableReferenceExpression("room" + room.DisplayId), "DisplayId"), new CodePrimitiveExpression(room.DisplayId)));
                codeMemberMethod.Statements.Add(new CodeAssignStatement(new CodePropertyReferenceExpression(new CodeVariableReferenceExpression("room" + room.DisplayId), "Name"), new CodePrimitiveExpression(room.Name)));
                codeMemberMethod.Statements.Add(new CodeAssignStatement(new CodePropertyReferenceExpression(new CodeVariableReferenceExpression("room" + room.DisplayId), "LineWidth"), new CodePrimitiveExpression(room.LineWidth)));
                codeMemberMethod.Statements.Add(new CodeAssignStatement(new CodePropertyReferenceExpression(new CodeVariableReferenceExpression("room" + room.DisplayId), "Color"), new CodeObjectCreateExpression(typeof(Color), new CodePrimitiveExpression(room.Color.R), new CodePrimitiveExpression(room.Color.G), new CodePrimitiveExpression(room.Color.B), new CodePrimitiveExpression(room.Color.A))));
                codeMemberMethod.Statements.Add(new CodeAssignStatement(new CodePropertyReferenceExpression(new CodeVariableReferenceExpression("room" + room.DisplayId), "LabelOffset"), new CodeObjectCreateExpression(typeof(Vec2), new CodePrimitiveExpression(room.LabelOffset.X), new CodePrimitiveExpression(room.LabelOffset.Y))));
                // A room without a placement gets none. Otherwise the placement refers to the
                // generated building and floor variables, with both remaining arguments null.
                if(!ReferenceEquals(room.Placement, null)) {
                    codeMemberMethod.Statements.Add(new CodeAssignStatement(new CodePropertyReferenceExpression(new CodeVariableReferenceExpression("room" + room.DisplayId), "Placement"), new CodeObjectCreateExpression(typeof(Placement), new CodeVariableReferenceExpression("building" + room.Placement.Building.DisplayId), new CodeVariableReferenceExpression("floor" + room.Placement.Floor.DisplayId), new CodePrimitiveExpression(null), new CodePrimitiveExpression(null))));
                }
                codeMemberMethod.Statements.Add(new CodeAssignStatement(new CodePropertyReferenceExpression(new CodeVariableReferenceExpression("room" + room.DisplayId), "PlanElementType"), new CodeFieldReferenceExpression(new CodeTypeReferenceExpression(typeof(PlanElementType)), room.PlanElementType.ToString())));
                // The shape is emitted as its own variable first, and the returned variable name
                // is then assigned to the room's Shape.
                string shapeVar = GenerateUnitTestSetupCodeForShape(codeMemberMethod, ref shapeNum, room.Shape);
                codeMemberMethod.Statements.Add(new CodeAssignStatement(new CodePropertyReferenceExpression(new CodeVariableReferenceExpression("room" + room.DisplayId), "Shape"), new CodeVariableReferenceExpression(shapeVar)));
                codeMemberMethod.Statements.Add(new CodeSnippetStatement(""));
                codeMemberMethod.Statements.Add(new CodeMethodInvokeExpression(new CodeMethodInvokeExpression(new CodeTypeReferenceExpression(typeof(RepositoryService)), "GetRoomRepository"), "Add", new CodeVariableReferenceExpression("room" + room.DisplayId)));
                codeMemberMethod.Statements.Add(new CodeAssignStatement(new CodeFieldReferenceExpression(new CodeThisReferenceExpression(), "room" + room.DisplayId), new CodeVariableReferenceExpression("room" + room.DisplayId)));
                codeTypeDeclaration.Members.Add(new CodeMemberField(typeof(IRoom), "room" + room.DisplayId));
            }
        }

        /// <summary>
        /// Generate unit test for light fixtures
        /// </summary>
        /// <param name="codeMemberMethod">codeMemberMethod</param>
        /// <param name="shapeNum">shapeNum</param>
        void GenerateUnitTestSetupCodeForLightFixtures(CodeMemberMethod codeMemberMethod, ref int shapeNum, CodeTypeDeclaration codeTypeDeclaration) {
            codeMemberMethod.Statements.Add(new CodeSnippetStatement(""));
            // Light fixtures follow the room pattern, add an IsRGB flag, and may be placed inside
            // a room.
            codeMemberMethod.Statements.Add(new CodeCommentStatement("Creating light fixtures"));
            foreach(ILightFixture lightFixture in RepositoryService.GetLightFixtureRepository()) {
                codeMemberMethod.Statements.Add(new CodeVariableDeclarationStatement(typeof(ILightFixture), "lightFixture" + lightFixture.DisplayId, new CodeObjectCreateExpression(typeof(LightFixture))));
                codeMemberMethod.Statements.Add(new CodeSnippetStatement(""));
                codeMemberMethod.Statements.Add(new CodeAssignStatement(new CodePropertyReferenceExpression(new CodeVariableReferenceExpression("lightFixture" + lightFixture.DisplayId), "DisplayId"), new CodePrimitiveExpression(lightFixture.DisplayId)));
                codeMemberMethod.Statements.Add(new CodeAssignStatement(new CodePropertyReferenceExpression(new CodeVariableReferenceExpression("lightFixture" + lightFixture.DisplayId), "Name"), new CodePrimitiveExpression(lightFixture.Name)));
                codeMemberMethod.Statements.Add(new CodeAssignStatement(new CodePropertyReferenceExpression(new CodeVariableReferenceExpression("lightFixture" + lightFixture.DisplayId), "LineWidth"), new CodePrimitiveExpression(lightFixture.LineWidth)));
                codeMemberMethod.Statements.Add(new CodeAssignStatement(new CodePropertyReferenceExpression(new CodeVariableReferenceExpression("lightFixture" + lightFixture.DisplayId), "Color"), new CodeObjectCreateExpression(typeof(Color), new CodePrimitiveExpression(lightFixture.Color.R), new CodePrimitiveExpression(lightFixture.Color.G), new CodePrimitiveExpression(lightFixture.Color.B), new CodePrimitiveExpression(lightFixture.Color.A))));
                codeMemberMethod.Statements.Add(new CodeAssignStatement(new CodePropertyReferenceExpression(new CodeVariableReferenceExpression("lightFixture" + lightFixture.DisplayId), "LabelOffset"), new CodeObjectCreateExpression(typeof(Vec2), new CodePrimitiveExpression(lightFixture.LabelOffset.X), new CodePrimitiveExpression(lightFixture.LabelOffset.Y))));
                if(!ReferenceEquals(lightFixture.Placement, null)) {
                    // The room argument becomes a reference to the "room" variable of the
                    // placement's room, or a literal null when the fixture is not in a room.
                    codeMemberMethod.Statements.Add(new CodeAssignStatement(new CodePropertyReferenceExpression(new CodeVariableReferenceExpression("lightFixture" + lightFixture.DisplayId), "Placement"), new CodeObjectCreateExpression(typeof(Placement), new CodeVariableReferenceExpression("building" + lightFixture.Placement.Building.DisplayId), new CodeVariableReferenceExpression("floor" + lightFixture.Placement.Floor.DisplayId), (lightFixture.Placement.Room == null ? (CodeExpression)new CodePrimitiveExpression(null) : new CodeVariableReferenceExpression("room" + lightFixture.Placement.Room.DisplayId)), new CodePrimitiveExpression(null))));
                }
                codeMemberMethod.Statements.Add(new CodeAssignStatement(new CodePropertyReferenceExpression(new CodeVariableReferenceExpression("lightFixture" + lightFixture.DisplayId), "PlanElementType"), new CodeFieldReferenceExpression(new CodeTypeReferenceExpression(typeof(PlanElementType)), lightFixture.PlanElementType.ToString())));
                codeMemberMethod.Statements.Add(new CodeAssignStatement(new CodePropertyReferenceExpression(new CodeVariableReferenceExpression("lightFixture" + lightFixture.DisplayId), "IsRGB"), new CodePrimitiveExpression(lightFixture.IsRGB)));
                string shapeVar = GenerateUnitTestSetupCodeForShape(codeMemberMethod, ref shapeNum, lightFixture.Shape);
                codeMemberMethod.Statements.Add(new CodeAssignStatement(new CodePropertyReferenceExpression(new CodeVariableReferenceExpression("lightFixture" + lightFixture.DisplayId), "Shape"), new CodeVariableReferenceExpression(shapeVar)));
                // Only the number of light points is reproduced, by resizing the list; the
                // individual points are not written out.
                codeMemberMethod.Statements.Add(new CodeMethodInvokeExpression(new CodePropertyReferenceExpression(new CodeVariableReferenceExpression("lightFixture" + lightFixture.DisplayId), "LightPoints"), "Resize", new CodePrimitiveExpression(lightFixture.LightPoints.Count)));
                codeMemberMethod.Statements.Add(new CodeSnippetStatement(""));
                codeMemberMethod.Statements.Add(new CodeMethodInvokeExpression(new CodeMethodInvokeExpression(new CodeTypeReferenceExpression(typeof(RepositoryService)), "GetLightFixtureRepository"), "Add", new CodeVariableReferenceExpression("lightFixture" + lightFixture.DisplayId)));
                codeMemberMethod.Statements.Add(new CodeAssignStatement(new CodeFieldReferenceExpression(new CodeThisReferenceExpression(), "lightFixture" + lightFixture.DisplayId), new CodeVariableReferenceExpression("lightFixture" + lightFixture.DisplayId)));
                codeTypeDeclaration.Members.Add(new CodeMemberField(typeof(ILightFixture), "lightFixture" + lightFixture.DisplayId));
            }
        }

        /// <summary>
        /// Emits creation code for virtual devices through
        /// AddVirtualDeviceProxyCommand.CreateDeviceWithSubdevices. Device variables are numbered
        /// with vdn instead of DisplayId, so fields are named virtualDevice0, virtualDevice1 and so
        /// on in repository order.
        /// </summary>
        void GenerateUnitTestSetupCodeForVirtualDevices(CodeMemberMethod codeMemberMethod, ref int shapeNum, CodeTypeDeclaration codeTypeDeclaration) {
            var vdn = 0;
            codeMemberMethod.Statements.Add(new CodeSnippetStatement(""));
            codeMemberMethod.Statements.Add(new CodeCommentStatement("Creating virtual devices"));
            // The generated dictionary maps DisplayId to created device at test run time; the
            // group code later fills group children from it.
            codeMemberMethod.Statements.Add(new CodeVariableDeclarationStatement(typeof(Dictionary<int, IVirtualDevice>), "virtualDevices", new CodeObjectCreateExpression(typeof(Dictionary<int, IVirtualDevice>))));

            // Counts, per parent stub, how many of its child devices have been seen so far in the
            // repository walk.
            Dictionary<IVirtualDeviceStub,int> countStubs = new Dictionary<IVirtualDeviceStub,int>();
            
            foreach(IVirtualDevice virtualDevice in RepositoryService.GetVirtualDeviceRepository()) {
                if(virtualDevice.Parent != null) {      // not root stub
                    if(!countStubs.ContainsKey(virtualDevice.Parent)) {
                        countStubs.Add(virtualDevice.Parent,0);    // count it
                    }
                    // For each parent stub, the first MinStubCount children are skipped and only
                    // later ones get their own creation code. Example: MinStubCount 2 and three
                    // children give counts 1 and 2 (skipped) and 3 (generated).
                    if(virtualDevice.Parent.StubTypeTemplate.StubClass.MinStubCount >= ++countStubs[virtualDevice.Parent])
                        continue;                      // => is not a root device, crosscheck StubTemplate.xml: minStubCount needs to be set accordingly.
                }

                // Declared without a value because the generated call fills it through an out
                // argument.
                codeMemberMethod.Statements.Add(new CodeVariableDeclarationStatement(typeof(IVirtualDevice), "visibleInPlanDevice" + vdn));
                if(virtualDevice.Parent != null) {
                    // The child's stub is located by its position in the parent's Stubs array; the
                    // generated code finds the parent by DisplayId at run time and indexes its
                    // Stubs with that position.
                    var stubNum = Array.IndexOf(virtualDevice.Parent.Parent.Stubs, virtualDevice.Parent);
                    codeMemberMethod.Statements.Add(new CodeVariableDeclarationStatement(typeof(IVirtualDeviceStub), "virtualDeviceParentStub" + vdn, new CodeArrayIndexerExpression(new CodePropertyReferenceExpression(new CodeMethodInvokeExpression(new CodeMethodInvokeExpression(new CodeTypeReferenceExpression(typeof(RepositoryService)), "GetVirtualDeviceRepository"), "FindById", new CodePrimitiveExpression(virtualDevice.Parent.Parent.DisplayId)), "Stubs"), new CodePrimitiveExpression(stubNum))));
                }
                else {
                    codeMemberMethod.Statements.Add(new CodeVariableDeclarationStatement(typeof(IVirtualDeviceStub), "virtualDeviceParentStub" + vdn, new CodePrimitiveExpression(null)));
                }

                // Geometric properties
                var visibleVirtualDevice = virtualDevice;
                // A device that is not visible in the plan takes its position from the first
                // child, in stub order, that is visible; if no child is visible, the device itself
                // is used.
                if(!virtualDevice.VisibleInPlan) {
                    var lookedUpVisible = false;
                    foreach(IVirtualDeviceStub stub in visibleVirtualDevice.Stubs) {
                        foreach(IVirtualDevice childDevice in stub.Children) {
                            if(childDevice.VisibleInPlan) {
                                visibleVirtualDevice = childDevice;
                                lookedUpVisible      = true;
                                break;
                            }
                        }
                        if(lookedUpVisible)
                            break;
                    }
                }
                // The chosen device's shape is cast to IPointShape, so it must have a point shape
                // or an InvalidCastException is thrown here.
                Vec2 position = ((IPointShape)visibleVirtualDevice.Shape).Position;

                // Emits the call with name, template looked up by ID, parent stub variable,
                // building and floor variables from the placement, position, the out variable and
                // the DisplayId. The device must therefore have a placement.
                codeMemberMethod.Statements.Add(new CodeVariableDeclarationStatement(typeof(List<ICommand>), "commands" + vdn, new CodeMethodInvokeExpression(new CodeTypeReferenceExpression(typeof(AddVirtualDeviceProxyCommand)), "CreateDeviceWithSubdevices",
                    new CodePrimitiveExpression(virtualDevice.Name),
                    new CodeMethodInvokeExpression(new CodeTypeReferenceExpression(typeof(TemplateManager.TemplateManager)), "GetVirtualDeviceTemplateById", new CodePrimitiveExpression(virtualDevice.VirtualDeviceTemplate.Id)),
                    new CodeVariableReferenceExpression("virtualDeviceParentStub" + vdn),
                    new CodeVariableReferenceExpression("building" + virtualDevice.Placement.Building.DisplayId),
                    new CodeVariableReferenceExpression("floor" + virtualDevice.Placement.Floor.DisplayId),
                    new CodeObjectCreateExpression(typeof(Vec2), new CodePrimitiveExpression(position.X), new CodePrimitiveExpression(position.Y)),
                    new CodeDirectionExpression(FieldDirection.Out, new CodeVariableReferenceExpression("visibleInPlanDevice" + vdn)),
                    new CodePrimitiveExpression(virtualDevice.DisplayId)
                )));
                // The field receives the device returned through the out argument, which is not
                // necessarily the repository device being generated.
                codeMemberMethod.Statements.Add(new CodeAssignStatement(new CodeFieldReferenceExpression(new CodeThisReferenceExpression(), "virtualDevice" + vdn), new CodeVariableReferenceExpression("visibleInPlanDevice" + vdn)));
                codeTypeDeclaration.Members.Add(new CodeMemberField(typeof(IVirtualDevice), "virtualDevice" + vdn));
                // Emits a for loop over the returned commands whose increment step adds the
                // current command to CommandManager, so each command is added after the loop body
                // has run. The body records each command whose type is exactly
                // AddVirtualDeviceCommand in the dictionary under its new device's DisplayId;
                // derived types are not matched.
                codeMemberMethod.Statements.Add(new CodeIterationStatement(
                    new CodeVariableDeclarationStatement(typeof(IEnumerator<ICommand>), "enumerator" + vdn, new CodeMethodInvokeExpression(new CodeVariableReferenceExpression("commands" + vdn), "GetEnumerator")), // init
                    new CodeMethodInvokeExpression(new CodeVariableReferenceExpression("enumerator" + vdn), "MoveNext"), // test
                    new CodeExpressionStatement(new CodeMethodInvokeExpression
                    (new CodePropertyReferenceExpression(new CodeTypeReferenceExpression(typeof(DaliControl.Core.CommandInfrastructure.CommandManager)), "Instance"), "Add", new CodePropertyReferenceExpression(new CodeVariableReferenceExpression("enumerator" + vdn), "Current"))), // inc
                    new CodeVariableDeclarationStatement(typeof(AddVirtualDeviceCommand), "addVirtualDeviceCommand", new CodePrimitiveExpression(null)),
                    new CodeConditionStatement(new CodeBinaryOperatorExpression(new CodeMethodInvokeExpression(new CodePropertyReferenceExpression(new CodeVariableReferenceExpression("enumerator" + vdn), "Current"), "GetType"), CodeBinaryOperatorType.IdentityEquality, new CodeSnippetExpression("typeof(" + typeof(AddVirtualDeviceCommand).FullName + ")")),
                        new CodeStatement[] {
                                new CodeAssignStatement(new CodeVariableReferenceExpression("addVirtualDeviceCommand"), new CodeCastExpression(typeof(AddVirtualDeviceCommand), new CodePropertyReferenceExpression(new CodeVariableReferenceExpression("enumerator" + vdn), "Current"))),
                                new CodeAssignStatement(new CodeIndexerExpression(new CodeVariableReferenceExpression("virtualDevices"), new CodePropertyReferenceExpression(new CodePropertyReferenceExpression(new CodeVariableReferenceExpression("addVirtualDeviceCommand"), "NewVirtualDevice"), "DisplayId")), new CodePropertyReferenceExpression(new CodeVariableReferenceExpression("addVirtualDeviceCommand"), "NewVirtualDevice")) 
                        }
                    )
                ));

                // Clean command manager
                codeMemberMethod.Statements.Add(new CodeMethodInvokeExpression(new CodePropertyReferenceExpression(new CodeTypeReferenceExpression(typeof(CommandManager)), "Instance"), "SetMarker", new CodePrimitiveExpression(string.Empty)));
                codeMemberMethod.Statements.Add(new CodeSnippetStatement(""));
                // The counter advances only for devices that were not skipped, so generated
                // variable names stay consecutive.
                vdn++;
            }
        }
        
        /// <summary>
        /// Generate unit test for groups
        /// </summary>
        /// <param name="codeMemberMethod">codeMemberMethod</param>
        void GenerateUnitTestSetupCodeForGroups(CodeMemberMethod codeMemberMethod, CodeTypeDeclaration codeTypeDeclaration) {
            // Generate Code
            codeMemberMethod.Statements.Add(new CodeSnippetStatement(""));
            // Each group is built from its template ID and assigned its DisplayId, name and a
            // building field before it is added to the group repository.
            codeMemberMethod.Statements.Add(new CodeCommentStatement("Creating groups"));
            foreach(IGroupCommon group in RepositoryService.GetGroupRepository()) {
                // Every entry is constructed as Group, whatever GroupType the source element has.
                codeMemberMethod.Statements.Add(new CodeVariableDeclarationStatement(typeof(IGroupCommon), "group" + group.DisplayId, new CodeObjectCreateExpression(typeof(Group), new CodeMethodInvokeExpression(new CodeTypeReferenceExpression(typeof(TemplateManager.TemplateManager)), "GetGroupTemplateById", new CodePrimitiveExpression(group.GroupTemplateCommon.Id)))));
                codeMemberMethod.Statements.Add(new CodeAssignStatement(new CodePropertyReferenceExpression(new CodeVariableReferenceExpression("group" + group.DisplayId), "DisplayId"), new CodePrimitiveExpression(group.DisplayId)));
                codeMemberMethod.Statements.Add(new CodeAssignStatement(new CodePropertyReferenceExpression(new CodeVariableReferenceExpression("group" + group.DisplayId), "Name"), new CodePrimitiveExpression(group.Name)));                    
                codeMemberMethod.Statements.Add(new CodeAssignStatement(new CodePropertyReferenceExpression(new CodeVariableReferenceExpression("group" + group.DisplayId), "Building"), new CodeVariableReferenceExpression("this" + ".building" + (0)))); 
                codeMemberMethod.Statements.Add(new CodeSnippetStatement(""));
                codeMemberMethod.Statements.Add(new CodeMethodInvokeExpression(new CodeMethodInvokeExpression(new CodeTypeReferenceExpression(typeof(RepositoryService)), "GetGroupRepository"), "Add", new CodeVariableReferenceExpression("group" + group.DisplayId)));
                codeMemberMethod.Statements.Add(new CodeSnippetStatement(""));

                // Children are looked up in virtualDevices by DisplayId when the test runs, so
                // every child must have been recorded there by an AddVirtualDeviceCommand above,
                // or the dictionary lookup throws.
                foreach(IVirtualDevice virtualDevice in group.Children) {
                    codeMemberMethod.Statements.Add(new CodeMethodInvokeExpression(new CodePropertyReferenceExpression(new CodeVariableReferenceExpression("group" + group.DisplayId), "Children"), "Add", new CodeIndexerExpression(new CodeVariableReferenceExpression("virtualDevices"), new CodePrimitiveExpression(virtualDevice.DisplayId))));
                }
                codeMemberMethod.Statements.Add(new CodeAssignStatement(new CodeFieldReferenceExpression(new CodeThisReferenceExpression(), "group" + group.DisplayId), new CodeVariableReferenceExpression("group" + group.DisplayId)));
                codeTypeDeclaration.Members.Add(new CodeMemberField(typeof(IGroupCommon), "group" + group.DisplayId));
            }
        }

        /// <summary>
        /// Generate unit test for functions
        /// </summary>
        /// <param name="codeMemberMethod">codeMemberMethod</param>
        /// <param name="tmpVarNum">tmpVarNum</param>
        void GenerateUnitTestSetupCodeForFunctions(CodeMemberMethod codeMemberMethod, CodeTypeDeclaration codeTypeDeclaration, ref int tmpVarNum) {
            // Generate Code
            codeMemberMethod.Statements.Add(new CodeSnippetStatement(""));
            // Functions are created from their template, stored in the repository, connected to
            // groups and devices per stub, and then receive their parameter values.
            codeMemberMethod.Statements.Add(new CodeCommentStatement("Creating functions"));
            foreach(IFunction function in RepositoryService.GetFunctionRepository()) {
                codeMemberMethod.Statements.Add(new CodeVariableDeclarationStatement(typeof(IFunction), "function" + function.DisplayId, new CodeObjectCreateExpression(typeof(Function), new CodeMethodInvokeExpression(new CodeTypeReferenceExpression(typeof(TemplateManager.TemplateManager)), "GetFunctionTemplateById", new CodePrimitiveExpression(function.FunctionTemplate.Id)))));
                codeMemberMethod.Statements.Add(new CodeAssignStatement(new CodePropertyReferenceExpression(new CodeVariableReferenceExpression("function" + function.DisplayId), "DisplayId"), new CodePrimitiveExpression(function.DisplayId)));
                codeMemberMethod.Statements.Add(new CodeAssignStatement(new CodePropertyReferenceExpression(new CodeVariableReferenceExpression("function" + function.DisplayId), "Name"), new CodePrimitiveExpression(function.Name)));
                codeMemberMethod.Statements.Add(new CodeSnippetStatement(""));
                codeMemberMethod.Statements.Add(new CodeMethodInvokeExpression(new CodeMethodInvokeExpression(new CodeTypeReferenceExpression(typeof(RepositoryService)), "GetFunctionRepository"), "Add", new CodeVariableReferenceExpression("function" + function.DisplayId)));
                codeMemberMethod.Statements.Add(new CodeSnippetStatement(""));
                codeMemberMethod.Statements.Add(new CodeCommentStatement("Creating function stubs for function" + function.DisplayId));
                // sid is the stub's position in function.Stubs; the generated code reads the same
                // position from the new function's Stubs, so both functions must produce their
                // stubs in the same order.
                int sid = 0;
                foreach(IFunctionStub stub in function.Stubs) {
                    var functionStubVar = "functionStub" + function.DisplayId + "_" + sid;
                    // Example: function DisplayId 5, second stub, gives the variable
                    // functionStub5_1.
                    codeMemberMethod.Statements.Add(new CodeVariableDeclarationStatement(typeof(IFunctionStub), functionStubVar, new CodeIndexerExpression(new CodePropertyReferenceExpression(new CodeVariableReferenceExpression("function" + function.DisplayId), "Stubs"), new CodePrimitiveExpression(sid))));
                    codeMemberMethod.Statements.Add(new CodeAssignStatement(new CodePropertyReferenceExpression(new CodeVariableReferenceExpression(functionStubVar), "Id"), new CodePrimitiveExpression(stub.Id)));

                    // Each group connection is resolved by DisplayId through the group repository
                    // indexer at run time and added together with the group's current role
                    // template.
                    foreach(IGroupCommon groupCommon in stub.Groups) {
                        var tmpGroupVar = "tmpGroup" + tmpVarNum++;
                        codeMemberMethod.Statements.Add(new CodeVariableDeclarationStatement(typeof(IGroupCommon), tmpGroupVar, new CodeIndexerExpression(new CodeMethodInvokeExpression(new CodeTypeReferenceExpression(typeof(RepositoryService)), "GetGroupRepository"), new CodePrimitiveExpression(groupCommon.DisplayId))));
                        codeMemberMethod.Statements.Add(new CodeMethodInvokeExpression(new CodePropertyReferenceExpression(new CodeVariableReferenceExpression(functionStubVar), "Groups"), "Add", new CodeVariableReferenceExpression(tmpGroupVar), new CodeMethodInvokeExpression(new CodeTypeReferenceExpression(typeof(TemplateManager.TemplateManager)), "GetRoleTemplateById", new CodePrimitiveExpression(groupCommon.CurrentRole.Id))));
                    }
                    // Virtual devices are connected the same way, through the virtual device
                    // repository indexer and each device's current role.
                    foreach(IVirtualDevice virtualDevice in stub.VirtualDevices) {
                        var tmpVDVar = "tmpVirtualDevice" + tmpVarNum++;
                        codeMemberMethod.Statements.Add(new CodeVariableDeclarationStatement(typeof(IVirtualDevice), tmpVDVar, new CodeIndexerExpression(new CodeMethodInvokeExpression(new CodeTypeReferenceExpression(typeof(RepositoryService)), "GetVirtualDeviceRepository"), new CodePrimitiveExpression(virtualDevice.DisplayId))));
                        codeMemberMethod.Statements.Add(new CodeMethodInvokeExpression(new CodePropertyReferenceExpression(new CodeVariableReferenceExpression(functionStubVar), "VirtualDevices"), "Add", new CodeVariableReferenceExpression(tmpVDVar), new CodeMethodInvokeExpression(new CodeTypeReferenceExpression(typeof(TemplateManager.TemplateManager)), "GetRoleTemplateById", new CodePrimitiveExpression(virtualDevice.CurrentRole.Id))));
                    }
                    sid++;
                    codeMemberMethod.Statements.Add(new CodeSnippetStatement(""));
                }
                // Update parameters in functions
                codeMemberMethod.Statements.Add(new CodeSnippetStatement(""));
                // UpdateFunction runs before any attribute is set, so the attributes that depend
                // on the stub connections exist when GetAttributeByParameterTemplate looks them up
                // below.
                codeMemberMethod.Statements.Add(new CodeMethodInvokeExpression(new CodeTypeReferenceExpression(typeof(DynamicParameterItemsUpdater)), "UpdateFunction", new CodeVariableReferenceExpression("function" + function.DisplayId), new CodePrimitiveExpression(true)));
                codeMemberMethod.Statements.Add(new CodeSnippetStatement(""));
                // Each value is emitted as its serialized string and turned back into a value by
                // the attribute's own DeserializeValueFromString in the generated code.
                foreach(IAttribute attr in function.GetAttributes()) {
                    var attrVar      = "attr" + tmpVarNum++;
                    var paramVal     = function.GetAttributeValue(attr);
                    var paramValStr  = attr.SerializeValueToString(function, paramVal);
                    CodeExpression paramId;
                    // For dynamic ballast attributes the ID is the prefix plus a virtual device
                    // Id. The generated code rebuilds it from the device found by DisplayId at run
                    // time instead of embedding the current Id. Example: an ID made of the prefix
                    // and "abc" gives ballastId "abc", and a device with that Id must exist.
                    if(attr.ParameterTemplate.Id.StartsWith(SolrodorSceneParameterItem.DynamicSceneFunctionBallastAttributeIdPrefix)) {
                        var ballastId = attr.ParameterTemplate.Id.Substring((SolrodorSceneParameterItem.DynamicSceneFunctionBallastAttributeIdPrefix.Length));
                        var ballastDevice = RepositoryService.GetVirtualDeviceRepository().Where(vd => vd.Id == ballastId).FirstOrDefault();
                        paramId = new CodeBinaryOperatorExpression(new CodePropertyReferenceExpression(new CodeTypeReferenceExpression(typeof(SolrodorSceneParameterItem)), "DynamicSceneFunctionBallastAttributeIdPrefix"), CodeBinaryOperatorType.Add, new CodePropertyReferenceExpression((new CodeIndexerExpression(new CodeMethodInvokeExpression(new CodeTypeReferenceExpression(typeof(RepositoryService)), "GetVirtualDeviceRepository"), new CodePrimitiveExpression(ballastDevice.DisplayId))), "Id"));
                    }
                    else {
                        // Every other attribute is looked up by its literal parameter template ID.
                        paramId = new CodePrimitiveExpression(attr.ParameterTemplate.Id);
                    }
                    codeMemberMethod.Statements.Add(new CodeVariableDeclarationStatement(typeof(IAttribute), attrVar, new CodeMethodInvokeExpression(new CodeMethodInvokeExpression(new CodeVariableReferenceExpression("function" + function.DisplayId), "GetAttributes"), "GetAttributeByParameterTemplate", paramId)));
                    codeMemberMethod.Statements.Add(new CodeMethodInvokeExpression(new CodeVariableReferenceExpression("function" + function.DisplayId), "SetAttributeValue", new CodeVariableReferenceExpression(attrVar), new CodeMethodInvokeExpression(new CodeVariableReferenceExpression(attrVar), "DeserializeValueFromString", new CodeVariableReferenceExpression("function" + function.DisplayId), new CodePrimitiveExpression(paramValStr))));
                }
                codeMemberMethod.Statements.Add(new CodeSnippetStatement(""));
                codeMemberMethod.Statements.Add(new CodeAssignStatement(new CodeFieldReferenceExpression(new CodeThisReferenceExpression(), "function" + function.DisplayId), new CodeVariableReferenceExpression("function" + function.DisplayId)));
                codeTypeDeclaration.Members.Add(new CodeMemberField(typeof(IFunction), "function" + function.DisplayId));
            }
        }

        /// <summary>
        /// Generate test code for shape
        /// </summary>
        /// <param name="codeMemberMethod">codeMemberMethod</param>
        /// <param name="shapeNum">shapeNum</param>
        /// <param name="shape">shape</param>
        /// <returns>CodeVariableReferenceExpression</returns>
        string GenerateUnitTestSetupCodeForShape(CodeMemberMethod codeMemberMethod, ref int shapeNum, IShape shape) {
            // Takes the next shape number and advances the shared counter; example: shapeNum 4
            // produces shape4 and leaves the counter at 5.
            var shapeVar = "shape" + shapeNum;
            shapeNum++;
            Type shapeInterfaceType = GetShapeInterfaceTypeForShapeType(shape.ShapeType);
            // The factory's result is cast to the matching shape interface, so the generated
            // variable can use type-specific members such as Center or AddVertex.
            codeMemberMethod.Statements.Add(new CodeVariableDeclarationStatement(shapeInterfaceType, shapeVar, new CodeCastExpression(shapeInterfaceType, new CodeMethodInvokeExpression(new CodeTypeReferenceExpression(typeof(ShapeFactory)), "CreateNewShape", new CodeFieldReferenceExpression(new CodeTypeReferenceExpression(typeof(ShapeType)), shape.ShapeType.ToString())))));
            codeMemberMethod.Statements.Add(new CodeSnippetStatement(""));
            // Only geometry is copied: point position, line ends, rectangle vertices, polygon
            // vertices, circle centre and radius, or ellipse centre and radii. Null shapes need
            // nothing beyond creation.
            switch(shape.ShapeType) {
                case ShapeType.Null:
                    break;
                case ShapeType.Point:
                    IPointShape pointShape = (IPointShape)shape;
                    codeMemberMethod.Statements.Add(new CodeAssignStatement(new CodePropertyReferenceExpression(new CodeVariableReferenceExpression(shapeVar), "Position"), new CodeObjectCreateExpression(typeof(Vec2), new CodePrimitiveExpression(pointShape.Position.X), new CodePrimitiveExpression(pointShape.Position.Y))));
                    break;
                case ShapeType.Line:
                    ILineShape lineShape = (ILineShape)shape;
                    codeMemberMethod.Statements.Add(new CodeAssignStatement(new CodePropertyReferenceExpression(new CodeVariableReferenceExpression(shapeVar), "Start"), new CodeObjectCreateExpression(typeof(Vec2), new CodePrimitiveExpression(lineShape.Start.X), new CodePrimitiveExpression(lineShape.Start.Y))));
                    codeMemberMethod.Statements.Add(new CodeAssignStatement(new CodePropertyReferenceExpression(new CodeVariableReferenceExpression(shapeVar), "End"), new CodeObjectCreateExpression(typeof(Vec2), new CodePrimitiveExpression(lineShape.End.X), new CodePrimitiveExpression(lineShape.End.Y))));
                    break;
                case ShapeType.Rectangle:
                    IRectangularShape rectangularShape = (IRectangularShape)shape;
                    codeMemberMethod.Statements.Add(new CodeAssignStatement(new CodePropertyReferenceExpression(new CodeVariableReferenceExpression(shapeVar), "Vertex1"), new CodeObjectCreateExpression(typeof(Vec2), new CodePrimitiveExpression(rectangularShape.Vertex1.X), new CodePrimitiveExpression(rectangularShape.Vertex1.Y))));
                    codeMemberMethod.Statements.Add(new CodeAssignStatement(new CodePropertyReferenceExpression(new CodeVariableReferenceExpression(shapeVar), "Vertex2"), new CodeObjectCreateExpression(typeof(Vec2), new CodePrimitiveExpression(rectangularShape.Vertex2.X), new CodePrimitiveExpression(rectangularShape.Vertex2.Y))));
                    break;
                case ShapeType.Polygon:
                    IPolygonalShape polygonalShape = (IPolygonalShape)shape;
                    // Polygons are rebuilt vertex by vertex in their stored order, because
                    // AddVertex appends to the new shape.
                    foreach(ShapeVertex shapeVertex in ((IShape)polygonalShape).GetVertices()) {
                        codeMemberMethod.Statements.Add(new CodeMethodInvokeExpression(new CodeVariableReferenceExpression(shapeVar), "AddVertex", new CodeObjectCreateExpression(typeof(Vec2), new CodePrimitiveExpression(shapeVertex.Position.X), new CodePrimitiveExpression(shapeVertex.Position.Y))));
                    }
                    break;
                case ShapeType.Circle:
                    ICircularShape circularShape = (ICircularShape)shape;
                    codeMemberMethod.Statements.Add(new CodeAssignStatement(new CodePropertyReferenceExpression(new CodeVariableReferenceExpression(shapeVar), "Center"), new CodeObjectCreateExpression(typeof(Vec2), new CodePrimitiveExpression(circularShape.Center.X), new CodePrimitiveExpression(circularShape.Center.Y))));
                    codeMemberMethod.Statements.Add(new CodeAssignStatement(new CodePropertyReferenceExpression(new CodeVariableReferenceExpression(shapeVar), "Radius"), new CodePrimitiveExpression(circularShape.Radius)));
                    break;
                case ShapeType.Ellipse:
                    IEllipticalShape ellipticalShape = (IEllipticalShape)shape;
                    codeMemberMethod.Statements.Add(new CodeAssignStatement(new CodePropertyReferenceExpression(new CodeVariableReferenceExpression(shapeVar), "Center"), new CodeObjectCreateExpression(typeof(Vec2), new CodePrimitiveExpression(ellipticalShape.Center.X), new CodePrimitiveExpression(ellipticalShape.Center.Y))));
                    codeMemberMethod.Statements.Add(new CodeAssignStatement(new CodePropertyReferenceExpression(new CodeVariableReferenceExpression(shapeVar), "RadiusA"), new CodePrimitiveExpression(ellipticalShape.RadiusA)));
                    codeMemberMethod.Statements.Add(new CodeAssignStatement(new CodePropertyReferenceExpression(new CodeVariableReferenceExpression(shapeVar), "RadiusB"), new CodePrimitiveExpression(ellipticalShape.RadiusB)));
                    break;
                // A shape type without a case here throws; GetShapeInterfaceTypeForShapeType is
                // called first and has the same case list, so both switches must be extended
                // together.
                default:
                    throw new ArgumentException("shapeType");
            }
            return shapeVar;
        }

        /// <summary>
        /// Get interface type for shape
        /// </summary>
        /// <param name="shapeType">ShapeType</param>
        /// <returns>Interface type</returns>
        Type GetShapeInterfaceTypeForShapeType(ShapeType shapeType) {
            // Maps each ShapeType to the interface used for the generated variable's declared type
            // and cast.
            switch(shapeType) {
                case ShapeType.Null:
                    return typeof(INullShape);
                case ShapeType.Point:
                    return typeof(IPointShape);
                case ShapeType.Line:
                    return typeof(ILineShape);
                case ShapeType.Rectangle:
                    return typeof(IRectangularShape);
                case ShapeType.Polygon:
                    return typeof(IPolygonalShape);
                case ShapeType.Circle:
                    return typeof(ICircularShape);
                case ShapeType.Ellipse:
                    return typeof(IEllipticalShape);
                default:
                    throw new ArgumentException("shapeType");
            }
        }

        /// <summary>
        /// The project itself lives in the root namespace, shown as an empty string.
        /// </summary>
        public string NamespaceID {
            get { return string.Empty; }
        }


        /// <summary>
        /// Collects names from every element of the eleven listed repositories into result,
        /// regardless of namespace.
        /// </summary>
        public void GetUsedNames(IList<string> result) {
            foreach(ICommon item in GetICommonList()) {
                item.GetUsedNames(result);
            }
        }

        /// <summary>
        /// Collects names only from elements whose NamespaceID equals the given one; null is
        /// treated the same as an empty namespace.
        /// </summary>
        public void GetUsedNames(string NamespaceID, IList<string> result) {
            foreach(ICommon item in GetICommonList(NamespaceID)) {
                item.GetUsedNames(result);
            }
        }

        /// <summary>
        /// Passing IgnoreNamespace true makes the namespace argument irrelevant and returns
        /// elements from all listed repositories.
        /// </summary>
        public IList<ICommon> GetICommonList() {
            return GetICommonByNamespaceID(null, true);
        }

        public IList<ICommon> GetICommonList(string NamespaceID) {
            return GetICommonByNamespaceID(NamespaceID, false);
        }



        /// <summary>
        /// Concatenates matching elements of eleven repositories in a fixed order, from buildings
        /// to devices; the plan element repository is not among them.
        /// </summary>
        private IList<ICommon> GetICommonByNamespaceID(string NamespaceID, bool IgnoreNamespace) {
            List<ICommon> list             = new List<ICommon>();
            // Null and empty are treated as the same root namespace, so the comparisons below
            // never run against null.
            if (String.IsNullOrEmpty(NamespaceID)) {
                NamespaceID = string.Empty;
            }

            // The Where clause short-circuits when IgnoreNamespace is true, so an element's
            // NamespaceID is then not read at all.
            list.AddRange(RepositoryService.GetBuildingRepository().Where(c => IgnoreNamespace || c.NamespaceID.Equals(NamespaceID)).Select(c => c as ICommon));
            list.AddRange(RepositoryService.GetVirtualDeviceRepository().Where(c => IgnoreNamespace || c.NamespaceID.Equals(NamespaceID)).Select(c => c as ICommon));
            list.AddRange(RepositoryService.GetFloorRepository().Where(c => IgnoreNamespace || c.NamespaceID.Equals(NamespaceID)).Select(c => c as ICommon));
            list.AddRange(RepositoryService.GetFunctionRepository().Where(c => IgnoreNamespace || c.NamespaceID.Equals(NamespaceID)).Select(c => c as ICommon));
            list.AddRange(RepositoryService.GetGroupRepository().Where(c => IgnoreNamespace || c.NamespaceID.Equals(NamespaceID)).Select(c => c as ICommon));
            list.AddRange(RepositoryService.GetHelperLineRepository().Where(c => IgnoreNamespace || c.NamespaceID.Equals(NamespaceID)).Select(c => c as ICommon));
            list.AddRange(RepositoryService.GetLightFixtureRepository().Where(c => IgnoreNamespace || c.NamespaceID.Equals(NamespaceID)).Select(c => c as ICommon));
            list.AddRange(RepositoryService.GetRoomDoorRepository().Where(c => IgnoreNamespace || c.NamespaceID.Equals(NamespaceID)).Select(c => c as ICommon));
            list.AddRange(RepositoryService.GetRoomRepository().Where(c => IgnoreNamespace || c.NamespaceID.Equals(NamespaceID)).Select(c => c as ICommon));
            list.AddRange(RepositoryService.GetRoomWindowRepository().Where(c => IgnoreNamespace || c.NamespaceID.Equals(NamespaceID)).Select(c => c as ICommon));
            list.AddRange(RepositoryService.GetDeviceRepository().Where(c => IgnoreNamespace || c.NamespaceID.Equals(NamespaceID)).Select(c => c as ICommon));

            return list;
        }

        /// <summary>
        /// Lets debugging code fire LoadedOrCleared without a real load or clear.
        /// </summary>
        public void DebugRaiseLoaded() {
            OnLoadedOrCleared();
        }

        /// <summary>
        /// Returns the text "null" for a missing reference, so dump lines always show a value in
        /// that position.
        /// </summary>
        string GetId(IId id) {
            if(id == null) {
                return "null";
            }
            return id.Id;
        }

        string GetId(IIdRo id) {
            if(id == null) {
                return "null";
            }
            return id.Id;
        }

        /// <summary>
        /// Indentation source for the recursive device dump: Substring(0, level) yields level tabs,
        /// so recursion deeper than the number of tabs in this string makes Substring throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        static string _prefix = "\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t";
        /// <summary>
        /// Writes one line per virtual device: name, Id, template ID, parent stub ID, its group IDs
        /// separated by spaces, current role and the template's connection point set.
        /// </summary>
        void VirtualDeviceInfo(StringBuilder sb, string prefix, IVirtualDevice vd) {
            StringBuilder sbGC = new StringBuilder();
            foreach (IGroupCommon item1 in vd.Groups)
            {
                sbGC.AppendFormat(item1.Id);
                sbGC.AppendFormat(" ");
            }

            sb.AppendFormat("{0}VirtDevName({1}) id({2}) templId({3}) parentId({4}) groups({5}) currentRole({6}) activeConnectionPointSet({7})" + Environment.NewLine,
                prefix, vd.Name, vd.Id, vd.VirtualDeviceTemplate.Id,
                GetId((IId)vd.Parent), sbGC, GetId(vd.CurrentRole), GetId(vd.VirtualDeviceTemplate.ConnectionPointSet));
        }

        /// <summary>
        /// Writes one line for a function stub, including its parent's Id; the stub must have a
        /// parent.
        /// </summary>
        void FunctionStubInfo(StringBuilder sb, string prefix, IFunctionStub fs) {
            sb.AppendFormat("{0}FunctionStubName({1}) id({2}) templId({3}) parentId({4})" + Environment.NewLine,
                prefix, fs.Name, fs.Id, fs.StubTemplate.Id,
                fs.Parent.Id);
        }

        /// <summary>
        /// Uses the group line format when the element is an IGroup and otherwise casts to
        /// ISubGroup, so any other implementation throws InvalidCastException.
        /// </summary>
        void GroupCommonInfo(StringBuilder sb, string prefix, IGroupCommon groupCommon) {
            var group = (groupCommon as IGroup);
            if(group != null) {
                GroupInfo(sb, prefix, group);
            }
            else {
                SubGroupInfo(sb, prefix, (ISubGroup)groupCommon);
            }
        }
        void GroupInfo(StringBuilder sb, string prefix, IGroup group) {
            sb.AppendFormat("{0}GroupName({1}) type({2}) id({3}) templId({4}) currentRole({5}) activeGroupable({6})" + Environment.NewLine,
                prefix, group.Name, group.GroupType, group.Id, group.GroupTemplate.Id,
                GetId(group.CurrentRole), GetId(group.ActiveGroupable));
        }
        void SubGroupInfo(StringBuilder sb, string prefix, ISubGroup group) {
            sb.AppendFormat("{0}SubGroupName({1}) type({2}) id({3}) templId({4}) currentRole({5}) activeGroupable({6})" + Environment.NewLine,
                prefix, group.Name, group.GroupType, group.Id, group.SubGroupTemplate.Id,
                GetId(group.CurrentRole), GetId(group.ActiveGroupable));
        }

        /// <summary>
        /// Recursive dump of the device tree: each stub is listed under its device, and each child
        /// device under that stub one tab deeper. Example: a root at level 1 is indented one tab,
        /// its stub children two.
        /// </summary>
        void DumpVirtualDeviceConnections(StringBuilder sb, IVirtualDevice vd, int level) {
            string prefix = _prefix.Substring(0, level);
            VirtualDeviceInfo(sb, prefix, vd);
            if(vd.Stubs.Count() != 0) {
                sb.AppendFormat("{0}Stubs" + Environment.NewLine, prefix);
                foreach(var stub in vd.Stubs) {
					sb.AppendFormat("{0}StubName({1}) id({2}) templId({3}) parentId({4})" + Environment.NewLine,
						prefix, stub.Name, ((IId)stub).Id, stub.StubTypeTemplate.Id, stub.Parent.Id);
                    foreach(var childVd in stub.Children) {
                        DumpVirtualDeviceConnections(sb, childVd, level + 1);
                    }
                }
            }
            if(vd.FunctionConnections.Count != 0) {
				sb.AppendFormat("{0}FunctionConnections" + Environment.NewLine,prefix);
                foreach(var fs in vd.FunctionConnections) {
                    FunctionStubInfo(sb, prefix, fs);
                }
            }
            sb.Append(Environment.NewLine);
        }

        /// <summary>
        /// Dumps a group at fixed indentation: its direct children, its function stubs, then each
        /// subgroup with that subgroup's children and function stubs.
        /// </summary>
        void DumpGroupConnections(StringBuilder sb, IGroup group) {
            GroupInfo(sb, "\t", group);
            if(group.Children.Count != 0) {
				sb.AppendFormat("\tChildren" + Environment.NewLine);
                foreach(var vd in group.Children) {
                    VirtualDeviceInfo(sb, "\t\t", vd);
                }
            }
            if(group.FunctionConnections.Count != 0) {
				sb.AppendFormat("\tFunctionConnections" + Environment.NewLine);
                foreach(var fs in group.FunctionConnections) {
                    FunctionStubInfo(sb, "\t\t", fs);
                }
            }
            if(group.SubGroups.Count != 0) {
                foreach(var subGroup in group.SubGroups) {
                    SubGroupInfo(sb, "\t\t", subGroup);
					sb.AppendFormat("\tChildren" + Environment.NewLine);
                    foreach(var vd in subGroup.Children) {
                        VirtualDeviceInfo(sb, "\t\t\t", vd);
                    }
					sb.AppendFormat("\tFunctionConnections" + Environment.NewLine);
                    foreach(var fs in subGroup.FunctionConnections) {
                        FunctionStubInfo(sb, "\t\t\t", fs);
                    }
                }
            }
            sb.Append(Environment.NewLine);
        }

        /// <summary>
        /// Dumps a function with its stubs and, for each stub, the connected groups and virtual
        /// devices when there are any.
        /// </summary>
        void DumpFunctionConnections(StringBuilder sb, IFunction function) {
            var prefix = "\t";
            sb.AppendFormat("\tFunctionName({1}) id({2}) templId({3}) )" + Environment.NewLine, prefix, function.Name, function.Id, function.FunctionTemplate.Id);
            sb.AppendFormat("\t\tFunctionStubs" + Environment.NewLine);
            foreach(var stub in function.Stubs) {
                sb.AppendFormat("\t\t\tStubName({1}) id({2}) templId({3}) )" + Environment.NewLine, prefix, stub.Name, stub.Id, stub.StubTemplate.Id);
                if(stub.Groups.Count != 0) {
                    sb.AppendFormat("\t\t\tGroups" + Environment.NewLine);
                    foreach(var groupCommon in stub.Groups) {
                        GroupCommonInfo(sb, "\t\t\t\t", groupCommon);
                    }
                }
                if(stub.VirtualDevices.Count != 0) {
                    sb.AppendFormat("\t\t\tVirtualDevices" + Environment.NewLine);
                    foreach(var vd in stub.VirtualDevices) {
                        VirtualDeviceInfo(sb, "\t\t\t\t", vd);
                    }
                }
            }
        }

        /// <summary>
        /// for debugging purpose on exit dump connections to given filename
        /// </summary>
        /// <param name="sFileName"></param>
        public void DumpConnections(string sFileName) {
            // Writes three sections, virtual devices, groups and functions, to sFileName;
            // File.CreateText creates the file or replaces its contents.
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("VirtualDevices" + Environment.NewLine);
            foreach(var vd in RepositoryService.GetVirtualDeviceRepository()) {
                DumpVirtualDeviceConnections(sb, vd, 1);
            }

            sb.AppendFormat("Groups" + Environment.NewLine);
            foreach(var group in RepositoryService.GetGroupRepository()) {
                // Only top-level groups are dumped directly; subgroups are reached through their
                // parent group's SubGroups.
                if(group.GroupType == GroupType.Group) {
                    DumpGroupConnections(sb, (IGroup)group);
                }
            }

            sb.AppendFormat("Functions" + Environment.NewLine);
            foreach(var function in RepositoryService.GetFunctionRepository()) {
                DumpFunctionConnections(sb, function);
            }

            using(TextWriter tw = File.CreateText(sFileName)) {
                tw.Write(sb.ToString());
            }
        }

        /// <summary>
        /// Dumps every repository in storage order, including the plan element repository.
        /// </summary>
        public string DumpRepositories() {
            return DumpRepositories(false, false);
        }

        /// <summary>
        /// With sortByDisplayId every repository except plan elements is ordered by DisplayId, so
        /// two dumps can be compared line by line; plan elements are always dumped in storage
        /// order.
        /// </summary>
        public string DumpRepositories(bool sortByDisplayId, bool skipDumpPlanElementsRepository) {
            StringBuilder sb = new StringBuilder();
            IEnumerable<IVirtualDevice> sortedVirtualDeviceRepository = RepositoryUtils.OptionalSortByDisplayId(RepositoryService.GetVirtualDeviceRepository(), sortByDisplayId);
            foreach(IVirtualDevice item in sortedVirtualDeviceRepository) {
                DumpElement(sb, item);
            }
            IEnumerable<IBuilding> sortedBuildingRepository = RepositoryUtils.OptionalSortByDisplayId(RepositoryService.GetBuildingRepository(), sortByDisplayId);
            foreach(IBuilding item in sortedBuildingRepository) {
                DumpElement(sb, item);
            }
            IEnumerable<IFloor> sortedFloorRepository = RepositoryUtils.OptionalSortByDisplayId(RepositoryService.GetFloorRepository(), sortByDisplayId);
            foreach(IFloor item in sortedFloorRepository) {
                DumpElement(sb, item);
            }
            IEnumerable<IGroupCommon> sortedGroupRepository = RepositoryUtils.OptionalSortByDisplayId(RepositoryService.GetGroupRepository(), sortByDisplayId);
            foreach(IGroupCommon item in sortedGroupRepository) {
                DumpElement(sb, item);
            }
            IEnumerable<IHelperLine> sortedHelperLineRepository = RepositoryUtils.OptionalSortByDisplayId(RepositoryService.GetHelperLineRepository(), sortByDisplayId);
            foreach(IHelperLine item in sortedHelperLineRepository) {
                DumpElement(sb, item);
            }
            IEnumerable<ILightFixture> sortedLightFixtureRepository = RepositoryUtils.OptionalSortByDisplayId(RepositoryService.GetLightFixtureRepository(), sortByDisplayId);
            foreach (ILightFixture item in sortedLightFixtureRepository) {
                DumpElement(sb, item);
            }
            // Plan elements are often also present in the typed repositories above, so skipping
            // this block avoids dumping the same element a second time.
            if(!skipDumpPlanElementsRepository) {
                foreach(IPlanElement item in RepositoryService.GetPlanElementRepository()) {
                    DumpElement(sb, item);
                }
            }
            IEnumerable<IRoomDoor> sortedRoomDoorRepository = RepositoryUtils.OptionalSortByDisplayId(RepositoryService.GetRoomDoorRepository(), sortByDisplayId);
            foreach(IRoomDoor item in sortedRoomDoorRepository) {
                DumpElement(sb, item);
            }
            IEnumerable<IRoom> sortedRoomRepository = RepositoryUtils.OptionalSortByDisplayId(RepositoryService.GetRoomRepository(), sortByDisplayId);
            foreach(IRoom item in sortedRoomRepository) {
                DumpElement(sb, item);
            }
            IEnumerable<IRoomWindow> sortedRoomWindowRepository = RepositoryUtils.OptionalSortByDisplayId(RepositoryService.GetRoomWindowRepository(), sortByDisplayId);
            foreach(IRoomWindow item in sortedRoomWindowRepository) {
                DumpElement(sb, item);
            }
            IEnumerable<IFunction> sortedFunctionRepository = RepositoryUtils.OptionalSortByDisplayId(RepositoryService.GetFunctionRepository(), sortByDisplayId);
            foreach(IFunction item in sortedFunctionRepository) {
                DumpElement(sb, item);
            }
            IEnumerable<IDevice> sortedDeviceRepository = RepositoryUtils.OptionalSortByDisplayId(RepositoryService.GetDeviceRepository(), sortByDisplayId);
            foreach(IDevice item in sortedDeviceRepository) {
                DumpElement(sb, item);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Passes the element to every Dump overload through an as cast, so an element produces one
        /// section for each of these interfaces it implements; the overloads that check for null
        /// skip failed casts.
        /// </summary>
        private void DumpElement(StringBuilder sb, object element) {
            // Sort after descendant order
            Dump(sb, element as IVirtualDevice);
            Dump(sb, element as IBuilding);
            Dump(sb, element as IFloor);
            Dump(sb, element as IGroupCommon);
            Dump(sb, element as IHelperLine);
            Dump(sb, element as ILightFixture);
            Dump(sb, element as IRoomDoor);
            Dump(sb, element as IRoom);
            Dump(sb, element as IRoomWindow);
            Dump(sb, element as IFunction);
            Dump(sb, element as ICommon);
            Dump(sb, element as IAttributed);
            Dump(sb, element as IPlanElement);
            Dump(sb, element as IGroupElement);
            Dump(sb, element as IDevice);
            sb.Append(Environment.NewLine);
        }

        private void Dump(StringBuilder sb, ICommon common) {
            sb.AppendFormat("ICommon {0} id({1}) DisplayId({2}) CanRename({3}) SymbolId({4}) IsDirty({5})" + Environment.NewLine, common.Name, common.Id, common.DisplayId, common.CanRename, common.SymbolId, common.IsDirty);
        }

        /// <summary>
        /// Lists only attributes that are non-null and have a non-null value, each as its parameter
        /// template name followed by the value in parentheses.
        /// </summary>
        private void Dump(StringBuilder sb, IAttributed attributed) {
            if(attributed == null) return;
            sb.AppendFormat("IAttributed DisplayName({0}) SymbolId({1})" + Environment.NewLine, attributed.DisplayName, attributed.SymbolId);
            AttributeList attributes = attributed.GetAttributes();
            if(attributes != null && attributes.Count > 0) {
                sb.Append("\tAttributes:");
                for(int i = 0; i < attributes.Count; i++) {
                    if(attributes[i] != null) {
                        object value = attributed.GetAttributeValue(attributes[i]);
                        if(value != null) {
                            sb.AppendFormat(" {0}({1})", attributes[i].ParameterTemplate.Name, value.ToString());
                        }
                    }
                }
                sb.Append(Environment.NewLine);
            }
        }

        /// <summary>
        /// One summary line of geometry and placement, then the Ids of connected plan elements on a
        /// single line.
        /// </summary>
        private void Dump(StringBuilder sb, IPlanElement element) {
            if(element == null) {
                return;
            }
            sb.AppendFormat("IPlanElement Color({0}) Bounds({1}) LabelOffset({2}) LineWidth({3}) Shape({4}) Placement({5}) PlanElementType({6}) VisibleInPlan({7})" + Environment.NewLine, element.Color, element.GetBounds(), element.LabelOffset, element.LineWidth, element.Shape, element.Placement, element.PlanElementType, element.VisibleInPlan);
            sb.Append("\tPlanElements");
            IEnumerable<IPlanElement> connectedElements = element.ConnectedPlanElements;
            if (connectedElements != null) {
                foreach(IPlanElement item in connectedElements) {
                    sb.AppendFormat(" Element({0})", item.Id);
                }
            }
            sb.Append(Environment.NewLine);
        }

        /// <summary>
        /// Writes one line per group the element belongs to; a null Groups list writes only the
        /// header line.
        /// </summary>
        private void Dump(StringBuilder sb, IGroupElement element) {
            if(element == null) {
                return;
            }
            sb.AppendFormat("IGroupElement" + Environment.NewLine);
            if (element.Groups != null) {
                foreach(IGroupCommon item in element.Groups) {
                    sb.AppendFormat("IGroupElement Id({0}) " + Environment.NewLine, item.Id);
                }
            }
        }

        /// <summary>
        /// The line break after the floor list is written only when at least one floor exists, so
        /// an empty building leaves the next section on the same line.
        /// </summary>
        private void Dump(StringBuilder sb, IBuilding element) {
            if(element == null) {
                return;
            }
            sb.AppendFormat("IBuilding" + Environment.NewLine);
            sb.Append("\tFloors:");
            IEnumerable<IFloor> floors = element.GetFloors();
            if(floors != null && floors.Count() > 0) {
                foreach(IFloor floor in floors) {
                    sb.AppendFormat(" Floor({0})", floor.Id);
                }
                sb.Append(Environment.NewLine);
            }
        }

        /// <summary>
        /// The building is shown by Id via GetId, so a floor without a building shows "null".
        /// </summary>
        private void Dump(StringBuilder sb, IFloor element) {
            if(element == null) {
                return;
            }
            sb.AppendFormat("IFloor BackgroundImageBounds({0}) BackgroundImageFilename({1}) BackgroundImageVisible({2} Building({3}))" + Environment.NewLine, element.BackgroundImageBounds, element.BackgroundImageFilename, element.BackgroundImageVisible, GetId(element.Building));
        }

        /// <summary>
        /// Writes a summary line, then the Ids of child devices and of connected function stubs,
        /// each list on its own line.
        /// </summary>
        private void Dump(StringBuilder sb, IGroupCommon element) {
            if(element == null) {
                return;
            }
            sb.AppendFormat("IGroupCommon GroupTemplateCommon.Id({0}) CurrentRole.Id({1}) GroupType({2}) ActiveGroupable({3}) Building({4})" + Environment.NewLine, element.GroupTemplateCommon.Id, GetId(element.CurrentRole), element.GroupType, element.HasSubGroups, GetId(element.ActiveGroupable), GetId(element.Building));
            sb.AppendFormat("\tChildren" + Environment.NewLine);
            foreach(IVirtualDevice child in element.Children) {
                sb.AppendFormat(" {0}", (GetId(child)));
            }
            sb.AppendFormat(Environment.NewLine + "\tFunctionConnections" + Environment.NewLine);
            foreach(IFunctionStub item in element.FunctionConnections) {
                sb.AppendFormat(" {0}", (GetId(item)));
            }
            sb.AppendFormat(Environment.NewLine);
        }

        private void Dump(StringBuilder sb, IHelperLine element) {
            if(element == null) {
                return;
            }
            sb.AppendFormat("IHelperLine" + Environment.NewLine);
        }

        /// <summary>
        /// As with buildings, the closing line break is written only when there are light points.
        /// </summary>
        private void Dump(StringBuilder sb, ILightFixture element) {
            if(element == null) {
                return;
            }
            sb.AppendFormat("ILightFixture Color({0}) IsRGB({1})" + Environment.NewLine, element.Color, element.IsRGB);
            sb.AppendFormat("\tLightPoints");
            if(element.LightPoints != null && element.LightPoints.Count > 0) {
                foreach(ILightPoint lp in element.LightPoints) {
                    sb.AppendFormat(" ({0})", lp);
                }
                sb.Append(Environment.NewLine);
            }
        }

        private void Dump(StringBuilder sb, IRoomDoor element) {
            if(element == null) {
                return;
            }
            sb.AppendFormat("IRoomDoor" + Environment.NewLine);
        }

        /// <summary>
        /// The plan elements inside the room are listed by Id; the line break follows only when the
        /// list is non-empty.
        /// </summary>
        private void Dump(StringBuilder sb, IRoom element) {
            if(element == null) {
                return;
            }
            sb.AppendFormat("IRoom" + Environment.NewLine);
            IEnumerable<IPlanElement> planElements = element.GetPlanElements();
            sb.Append("\tPlanElements:");
            if(planElements != null && planElements.Count() > 0) {
                foreach(IPlanElement planElement in planElements) {
                    sb.AppendFormat(" Element({0})", (planElement.Id));
                }
                sb.Append(Environment.NewLine);
            }
        }

        private void Dump(StringBuilder sb, IRoomWindow element) {
            if(element == null) {
                return;
            }
            sb.AppendFormat("IRoomWindow" + Environment.NewLine);
        }

        /// <summary>
        /// Dumps stubs with their connected devices and groups, then each function connection with
        /// its device connections, then every parameter and its current value.
        /// </summary>
        private void Dump(StringBuilder sb, IFunction element) {
            if(element == null) {
                return;
            }
            sb.AppendFormat("IFunction TemplId({0})" + Environment.NewLine, element.FunctionTemplate.Id);
            sb.Append("\tFunctionStubs");
            if(element.Stubs.Count() != 0) {
                foreach(IFunctionStub stub in element.Stubs) {
                    sb.AppendFormat("\t\tid({0}) name({1})", (stub.Id), (stub.Name));
                    sb.Append(Environment.NewLine);

                    if(stub.VirtualDevices.Count != 0) {
                        sb.Append("\t\tVirtualDevices ");
                        foreach(IVirtualDevice vd in stub.VirtualDevices) {
                            sb.AppendFormat("id({0}) name({1}), ", (vd.Id), (vd.Name));
                        }
                        sb.Append(Environment.NewLine);
                    }
                    if(stub.Groups.Count != 0) {
                        sb.AppendFormat("\t\tGroupCommon ");
                        foreach(IGroupCommon group in stub.Groups) {
                            sb.AppendFormat("id({0}) name({1}), ", (group.Id), (group.Name));
                        }
                    }
                }
                sb.Append(Environment.NewLine);
            }
            sb.Append("\tConnections" + Environment.NewLine);
            // Each function connection is followed by one line per virtual device connection
            // naming the device and its template.
            if(element.Connections.Count() != 0) {
                foreach(IFunctionConnection fc in element.Connections) {
                    sb.AppendFormat("\tId({0}) TemplId({1})", GetId(fc), (fc.ConnectionTemplate.Id));
                    sb.Append(Environment.NewLine);

                    foreach(IVirtualDeviceConnection vdc in fc.VirtualDeviceConnections) {
                        sb.AppendFormat("\tFuncConn( ParentName({0}) ParentTemplId({1}) ConTemplId({2})", vdc.Parent.Name, vdc.Parent.VirtualDeviceTemplate.Id, vdc.Template.Id);
                        sb.Append(Environment.NewLine);
                    }
                }
                sb.Append(Environment.NewLine);
            }
            sb.Append("\tParameters" + Environment.NewLine);
            // split parameters to own function to allow recursive calls
            {
                // Every attribute is written, including ones whose value is null, unlike the
                // IAttributed dump, which skips them.
                var attrContainer = element as IAttributed;
                foreach(var attr in attrContainer.GetAttributes()) {
                    sb.AppendFormat("\tParam templId({0}) value({1})", attr.ParameterTemplate, attrContainer.GetAttributeValue(attr));
                    sb.Append(Environment.NewLine);
                }
            }
        }

        /// <summary>
        /// Dumps template, parent, role and device link, then stub children, function stubs,
        /// connections through their function connections, and finally all parameters.
        /// </summary>
        private void Dump(StringBuilder sb, IVirtualDevice element) {
            if(element == null) {
                return;
            }
            sb.AppendFormat("IVirtualDevice TemplId({0}) Parent({2}) ActiveConnectionPointSet({3}) CurrentRole({4} Device({5}))" + Environment.NewLine, GetId(element.VirtualDeviceTemplate), null, GetId((IId)element.Parent), GetId(element.VirtualDeviceTemplate.ConnectionPointSet), GetId(element.CurrentRole), GetId(element.Device));
            sb.AppendFormat("\tDeviceLink({0})" + Environment.NewLine, (GetId(element.Device)));
            sb.Append("\tStubs" + Environment.NewLine);
            if(element.Stubs.Count() != 0) {
                foreach(IVirtualDeviceStub stub in element.Stubs) {
                    sb.AppendFormat("\tId({0})", (GetId((IId)stub)));
                    if(stub.Children.Count != 0) {
                        foreach(IVirtualDevice child in stub.Children) {
                            sb.AppendFormat(" child({0})", GetId(child));
                        }
                    }
                    sb.Append(Environment.NewLine);
                }
            }
            sb.Append("\tFunctionConnections" + Environment.NewLine);
            if(element.FunctionConnections.Count() != 0) {
                foreach(IFunctionStub fs in element.FunctionConnections) {
                    sb.AppendFormat("\tId({0})", (GetId(fs)));
                }
                sb.Append(Environment.NewLine);
            }

            sb.Append("\tConnections" + Environment.NewLine);
            // A null Connections list is reported explicitly, so it can be told apart from an
            // empty one, which writes only the header.
            if(element.Connections != null) {
                if(element.Connections.Count() != 0) {
                    foreach(IVirtualDeviceConnection vdc in element.Connections) {
                        sb.Append(Environment.NewLine);
                        foreach(IFunctionConnection fc in vdc.FunctionConnections) {
                            sb.AppendFormat("\tFuncConn( ParentName({0}) ParentTemplId({1}) ConTemplId({2})", fc.Parent.Name, fc.Parent.FunctionTemplate.Id, fc.ConnectionTemplate.Id);
                            sb.Append(Environment.NewLine);
                        }
                    }
                    sb.Append(Environment.NewLine);
                }
            }
            else {
                sb.Append("\tConnections == null");
                sb.Append(Environment.NewLine);
            }

            sb.Append("\tParameters" + Environment.NewLine);
            // split parameters to own function to allow recursive calls
            {
                var attrContainer = (IAttributed)element;
                foreach(var attr in attrContainer.GetAttributes()) {
                    sb.AppendFormat("\tParam templId({0}) value({1})", attr.ParameterTemplate, attrContainer.GetAttributeValue(attr));
                    sb.Append(Environment.NewLine);
                }
            }
        }

        /// <summary>
        /// Dumps a physical device: template, state, parent, address and status flags, its virtual
        /// device link and stub children.
        /// </summary>
        private void Dump(StringBuilder sb, IDevice element) {
            if(element == null) {
                return;
            }
            sb.AppendFormat("IDevice TemplId({0}) DeviceState({1}) Parent({2}) CPS({3}) DeviceIs({4})" + Environment.NewLine, GetId(element.VirtualDeviceTemplate), element.GetDeviceState(), GetId(element.Parent), GetId(element.VirtualDeviceTemplate.ConnectionPointSet), element.GetType());
            sb.AppendFormat("\tIndividualAddress({0}) Found({1}) Disabled({2}) Identified({3})" + Environment.NewLine, element.IndividualAddress, element.DeviceFound, element.Disabled, element.Identified);
            sb.AppendFormat("\tVirtualDeviceLink({0})" + Environment.NewLine, (GetId(element.VirtualDevice)));
            sb.Append("\tStubs" + Environment.NewLine);
            if(element.Stubs.Count() != 0) {
                foreach(IDeviceStub stub in element.Stubs) {
                    sb.AppendFormat("\tId({0})", (GetId(stub)));
                    if(stub.Children.Count != 0) {
                        foreach(IDevice child in stub.Children) {
                            sb.AppendFormat(" child({0})", GetId(child));
                        }
                    }
                    sb.Append(Environment.NewLine);
                }
            }
            // DALI devices also list each configuration key with its value, one pair per line.
            if (element is DaliDevice) {
                DaliDevice daliDevice = (DaliDevice)element;
                foreach (var item in daliDevice.SolrodorConfigValues) {
                    sb.AppendFormat("SolrodorConfigValues {0} {1}{2}", item.Key, item.Value, Environment.NewLine);
                }
            
            }
        }

        #region EventHandler

        /// <summary>
        /// Event that gets raised before project is cleared or loaded.
        /// </summary>
        public event EventHandler BeforeLoadOrClear;

        /// <summary>
        /// Event raising method of before-load-or-clear event
        /// </summary>
        protected virtual void OnBeforeLoadOrClear() {
            // Raised at the start of both Clear and Load, after Clear has re-initialised templates
            // but before any repository is emptied.
            if(BeforeLoadOrClear != null) {
                BeforeLoadOrClear(this, new System.EventArgs());
            }
        }
        #endregion
    }
}
