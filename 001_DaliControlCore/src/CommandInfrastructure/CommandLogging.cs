/*
 * A single shared instance records executed commands to an XML file and replays such files.
 * StartCommandLogging opens the file, writes a Commands root and subscribes to CommandManager's
 * CommandExecuted event, so each executed command is then appended as a Command element.
 * StopCommandLogging unsubscribes, closes the root and releases the streams, and the file is only
 * complete after it runs. ExecuteCommandFile reads a file back, rebuilds each command by
 * reflection, deserializes it and hands it to CommandManager.Add, but only while no recording is
 * active.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Xml;

namespace DaliControl.Core.CommandInfrastructure
{
    using DaliControl.Core.Commands;

    public class CommandLogging
    {
        /// <summary>
        /// Created on the first read of Instance and reused afterwards.
        /// </summary>
        private static CommandLogging _instance;

        private XmlWriter _xmlWriter;
        private StreamWriter _stream;
        private string _filePath = "";

        private CommandLogging()
        {
        }

        public static CommandLogging Instance
        {
            get
            {
                if (_instance != null)
                {
                    return _instance;
                }

                _instance = new CommandLogging();
                return _instance;
            }
        }

        /// <summary>
        /// _stream is set only in InitCommandLogging and cleared only in UninitCommandLogging, so
        /// it serves as the single running flag for every guard below.
        /// </summary>
        public bool IsRunning => _stream != null;

        public string LogFilePath => _filePath;

        public void StartCommandLogging(string filePath)
        {
            // A second start is logged and ignored, so the open file and its path stay unchanged.
            if (IsRunning)
            {
                Log.Logger.SLogByLine(TraceLevel.Error, "command logging is already running");
                return;
            }
            // The path must be stored first because InitCommandLogging opens LogFilePath.
            _filePath = filePath;
            InitCommandLogging();
        }

        public void StopCommandLogging()
        {
            if (IsRunning)
            {
                UninitCommandLogging();
            }
        }

        public void ExecuteCommandFile(string cmdFilePath)
        {
            // Returns without reading the file while a recording is open.
            if (IsRunning)
            {
                return;
            }
            IDCreator.CreateTestIds = true;
            IDCreator.Reset();

            XmlDocument doc = new XmlDocument();
            // With no resolver, loading does not fetch external resources such as DTDs referenced
            // by the file.
            doc.XmlResolver = null;
            doc.Load(cmdFilePath);
            XmlNode root = doc.DocumentElement;
            if (root.Name != "Commands")
            {
                throw new Exception("unexpected element " + root.Name);
            }
            foreach (XmlNode node in root.ChildNodes)
            {
                switch (node.NodeType)
                {
                    case XmlNodeType.Element:
                        if (node.Name != "Command")
                        {
                            throw new Exception("unexpected element " + node.Name);
                        }
                        {
                            // If either attribute is absent the indexer yields null, and reading
                            // Value then throws.
                            string classPath = node.Attributes["ClassPath"].Value;
                            string assembly = node.Attributes["Assembly"].Value;
                            Assembly cmdAssembly = Assembly.Load(assembly);
                            // Passing true makes an unknown type name throw instead of returning
                            // null.
                            Type cmdType = cmdAssembly.GetType(classPath, true);
                            // Only concrete ICommand types can be created by Activator below,
                            // which also needs a public parameterless constructor.
                            if (!typeof(ICommand).IsAssignableFrom(cmdType) || cmdType.IsAbstract || cmdType.IsInterface)
                            {
                                throw new Exception("unexpected command type " + classPath);
                            }
                            ICommand cmd = (ICommand)Activator.CreateInstance(cmdType);
                            cmd.Deserialize(node);
                            CommandManager.Instance.Add(cmd);
                        }
                        break;
                    // Every non-element node between commands is skipped, so only Command elements
                    // affect the replay.
                    case XmlNodeType.None:
                    case XmlNodeType.Attribute:
                    case XmlNodeType.Text:
                    case XmlNodeType.CDATA:
                    case XmlNodeType.EntityReference:
                    case XmlNodeType.Entity:
                    case XmlNodeType.ProcessingInstruction:
                    case XmlNodeType.Comment:
                    case XmlNodeType.Document:
                    case XmlNodeType.DocumentType:
                    case XmlNodeType.DocumentFragment:
                    case XmlNodeType.Notation:
                    case XmlNodeType.SignificantWhitespace:
                    case XmlNodeType.EndElement:
                    case XmlNodeType.EndEntity:
                        break;
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
        }
        
        private void InitCommandLogging()
        {
            // Recording and replay both number the ids from a reset IDCreator, so the replay gives
            // the objects the ids that the recorded commands refer to.
            IDCreator.CreateTestIds = true;
            IDCreator.Reset();
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;
            settings.IndentChars = "\t";
            // StreamWriter replaces any existing file at this path.
            _stream = new StreamWriter(LogFilePath);
            _xmlWriter = XmlWriter.Create(_stream, settings);
            _xmlWriter.WriteStartDocument();
            _xmlWriter.WriteStartElement("Commands");
            // The handler is attached before the manager is cleared and given the NewFileCommand,
            // so anything the manager reports from then on reaches the log.
            CommandManager.Instance.CommandExecuted += Instance_CommandExecuted;
            CommandManager.Instance.Clear();
            CommandManager.Instance.Add(new NewFileCommand());
        }

        private void UninitCommandLogging()
        {
            // Detaching first stops further commands from writing to a writer that is about to be
            // closed.
            CommandManager.Instance.CommandExecuted -= Instance_CommandExecuted;
            // Closes the Commands root; a file left without this call lacks its end tag and any
            // buffered output.
            _xmlWriter.WriteEndElement();
            _xmlWriter.WriteEndDocument();
            _xmlWriter.Close();
            _stream.Close();
            // Clearing _stream turns IsRunning false, which allows a new recording or a replay.
            _xmlWriter = null;
            _stream = null;
        }

        private void Instance_CommandExecuted(ICommand cmd)
        {
            bool commandElementOpen = false;
            try
            {
                // Commands without SaveAttribute are still written, but they are flagged both in
                // the log and by an XML comment inside their element.
                bool bSave = false;
                object[] customAttributes = cmd.GetType().GetCustomAttributes(true);
                foreach (object customAttribute in customAttributes)
                {
                    if (customAttribute is SaveAttribute)
                    {
                        bSave = true;
                    }
                }

                if (!bSave)
                {
                    Log.Logger.SLogByLine(TraceLevel.Error, "command without save attribute found {0}", cmd.GetType().FullName);
                }
                _xmlWriter.WriteStartElement("Command");
                commandElementOpen = true;
                // These two values are exactly what ExecuteCommandFile passes to GetType and
                // Assembly.Load when replaying.
                _xmlWriter.WriteAttributeString("ClassPath", cmd.GetType().ToString());
                _xmlWriter.WriteAttributeString("Assembly", cmd.GetType().Assembly.FullName);

                if (!bSave)
                {
                    _xmlWriter.WriteComment("no save attribute found");
                }
                
                cmd.Serialize(_xmlWriter);

                _xmlWriter.WriteEndElement();
                commandElementOpen = false;
            }
            catch (Exception ex)
            {
                // Failures are logged and not rethrown, so recording never raises an exception
                // into the command execution that fired the event.
                Log.Logger.SLogByLine(TraceLevel.Error, ex, "exception in Instance_CommandExecuted");
                if (commandElementOpen)
                {
                    try
                    {
                        _xmlWriter.WriteEndElement();
                    }
                    catch (Exception endEx)
                    {
                        Log.Logger.SLogByLine(TraceLevel.Error, endEx, "exception in Instance_CommandExecuted");
                    }
                }
            }
        }
    }
}
