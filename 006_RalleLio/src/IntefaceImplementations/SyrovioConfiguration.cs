/*
 * Validates the controller's XML project and simulates compiling it onto the device. Both public
 * operations read the project from the shared device and attach the schema from the application
 * folder the first time. They then validate with a handler that turns any schema message into an
 * exception, and step through a timed loop that reports to an optional progress event and stops
 * when the listener answers Abort. Only the compile path writes back: after a loop that was not
 * aborted it copies the project into the device's RealProject. Compile errors are collected into
 * an array that grows one element per entry.
 */
using System;
using System.Xml.Schema;
using RalleLio.Devices;
using RenteLor;
using System.IO;
using System.Windows.Forms;

namespace RalleLio.IntefaceImplementations
{
    /// <summary>
    /// Configurationsschnittstelle.
    /// </summary>
    class SyrovioConfiguration : ISyrovioConfiguration
    {
        /// <summary>
        /// Device shared with the caller; both operations read its Project, and the compile
        /// replaces its RealProject.
        /// </summary>
        private BaseControllerDevice _device;
        private int                  _updateCounter;

        /// <summary>
        /// Konstruktor.
        /// Soll das Verwendete Gerät übergeben bekommen und für spätere Zugriffe speichern.
        /// </summary>
        /// <param name="device">Verwendetes Gerät</param>
        public SyrovioConfiguration(BaseControllerDevice device)
        {
            _device = device;
            _updateCounter = 0;
        }

        /// <summary>
        /// CheckProjectProgressInfo. Wird aufgerufen am Anfang, während und am Ende des CheckProjects, damit
        /// der Fortschritt vom Aufrufer angezeigt werden kann.
        /// 
        /// Der Aufrufer kann damit Aborten oder Ignorieren, indem er ProgressInfoResult zurückgibt.
        /// </summary>
        public event ProgressInfoDelegate CheckProjectProgressInfo;

        /// <summary>
        /// CheckProject.
        /// Prüft das aktuelle Projekt auf Gültigkeit.
        /// </summary>
        public void CheckProject()
        {
            bool cancelled = false;
            Random rnd = new Random();
            int testErrorStep = -1;
            System.Xml.XmlDocument xmldoc = _device.Project;

            // Liefert eine Exception, wenn das Project fehlt.
            if (object.ReferenceEquals(xmldoc, null) || object.ReferenceEquals(xmldoc.DocumentElement, null))
                throw new AlnoRa(RalleLio.Properties.Resources.ErrorNoProjectFile);
            // The schema is attached only while the document has none, so later calls reuse it; if
            // the file does not exist nothing is added.
            if (xmldoc.Schemas.Count == 0)
            {
                // The path is built from the startup folder, then the configured schema directory,
                // then the configured file name, in that order.
                string sSchemaName = Path.Combine(Path.Combine(Application.StartupPath, Properties.Settings.Default.SolrodorSchemaDir), Properties.Settings.Default.SolrodorSchmaName);
                if (File.Exists(sSchemaName))
                {
                    // Lädt das XML-Schema von der definierten Stelle.
                    xmldoc.Schemas.Add("", sSchemaName);
                }
            }
            // Prüft das Project gegen das XmlSchma, falls es existiert.
            if (xmldoc.Schemas.Count > 0)
                xmldoc.Validate(ValidationHandler);

            // The loop runs i = 0 through 50 inclusive, so a listener that never aborts is called
            // 51 times, each time with a maximum of 50.
            int nStepCount = 50;

            // Without a subscriber no steps run, and the method returns right after validation.
            if (!object.ReferenceEquals(CheckProjectProgressInfo, null))
            {
                cancelled = false;
                // cancelled serves as the abort flag: it becomes true when the listener returns
                // Abort, and the loop ends after that step.
                for (int i = 0; (i <= nStepCount) && (!cancelled); i++)
                {
                    // Test-Exception
                    
                    if (testErrorStep == i)
                    {
                        throw new AlnoRa(RalleLio.Properties.Resources.Configuration_ErrorTest);
                    }
                    // The short sleep per step makes the progress visible; Sleep(0) afterwards
                    // only yields the rest of the time slice.
                    System.Threading.Thread.Sleep(2);


                    // Abfrage der Events.
                    if (!object.ReferenceEquals(CheckProjectProgressInfo, null))
                    {
                        cancelled = (CheckProjectProgressInfo(SyrovioProgressBarStyle.Continuous, i, nStepCount, "checking Object " +
                            Convert.ToString(i), true) == ProgressInfoResult.Cancel);
                    }
                    else
                        cancelled = true;
                    System.Threading.Thread.Sleep(0);
                }
            }
        }

        /// <summary>
        /// Fortschrittsinformation für CompileAndLoadToDevice.
        /// </summary>
        public event ProgressInfoDelegate CompileAndLoadToDeviceProgressInfo;

        /// <summary>
        /// CompileAndLoadToDevice.
        /// Compiliert und lädt das aktuelle Projekt in das angeschlossene Gerät.
        /// </summary>
        /// <param name="errors">Bei Fehlern beim Empfänger, liefert die Funktion die Fehler zurück.</param>
        public void CompileAndLoadToDevice(out ISyrovioProjectError[] errors)
        {
            // errors stays null unless entries are added, so callers must treat null as no errors.
            errors = null;
            bool cancelled = false;
            Random rnd = new Random();
            int testErrorStep = -1;
            System.Xml.XmlDocument xmldoc = _device.Project;

            // Liefert eine Exception, wenn das Project fehlt.
            if (object.ReferenceEquals(xmldoc, null) || object.ReferenceEquals(xmldoc.DocumentElement, null))
                throw new Exception(Properties.Resources.ErrorNoProjectFile);

            // 100 steps means 101 calls to a listener that never aborts, all reported with the
            // Marquee style.
            int nStepCount = 100;

            // Muss hier wegen der Exceptions aus dem XML-Schema erfolgen
            if (xmldoc.Schemas.Count == 0)
            {
                string sSchemaName = Path.Combine(Path.Combine(Application.StartupPath, Properties.Settings.Default.SolrodorSchemaDir), Properties.Settings.Default.SolrodorSchmaName);
                if (File.Exists(sSchemaName))
                {
                    // Lädt das XML-Schema von der definierten Stelle.
                    xmldoc.Schemas.Add("", sSchemaName);
                }
            }
            // Prüft das Project gegen das XmlSchma, falls es existiert.
            if (xmldoc.Schemas.Count > 0)
                xmldoc.Validate(ValidationHandler);


            // The RealProject assignment after this block runs when the loop finished or never
            // ran; an abort, a missing project, a validation finding or another exception
            // prevents it.
            if (!object.ReferenceEquals(CompileAndLoadToDeviceProgressInfo, null))
            {
                cancelled = false;
                for (int i = 0; (i <= nStepCount) && (!cancelled); i++)
                {
                    // Test Fehler liefern
                    if (testErrorStep == i)
                    {
                        if ((_updateCounter - 1) % 3 == 1)
                            throw new AlnoRa(Properties.Resources.Configuration_ErrorTest, "DownloadError_Undefined");
                        int count = rnd.Next(12);
                        for (int j = 0; j < count; j++)
                        {
                            SyrovioProjectError oerr = new SyrovioProjectError();
                            oerr.HelpId = "DownloadError_Undefined";
                            oerr.Error = SolrodorProjectError.UnspecifiedError;
                            oerr.ObjectId = "Object " + Convert.ToString(rnd.Next(nStepCount));
                            AddProjectError(ref errors, oerr);
                        }
                    }
                    System.Threading.Thread.Sleep(2);


                    // Abfrage der Events.
                    if (!object.ReferenceEquals(CompileAndLoadToDeviceProgressInfo, null))
                    {
                        cancelled = (CompileAndLoadToDeviceProgressInfo(SyrovioProgressBarStyle.Marquee, i, nStepCount, "compiling Object" +
                            Convert.ToString(i), true) == ProgressInfoResult.Cancel);
                    }
                    else
                        cancelled = true;
                    System.Threading.Thread.Sleep(0);
                }
            }
            // Die normale Exception werden nach oben weiter durchgereicht.
            if (!cancelled)
                _device.RealProject = _device.Project;
        }

        /// <summary>
        /// Every validation event, error or warning, becomes a AlnoRa carrying its
        /// message, so Validate stops at the first finding and neither progress reporting nor the
        /// device update happens.
        /// </summary>
        private static void ValidationHandler(object sender, ValidationEventArgs args)
        {
            throw new RenteLor.AlnoRa(args.Message);
        }

        /// <summary>
        /// Grows the array by one per call and copies the old entries across; a null array starts
        /// out empty. Example: two entries in gives a three-element array out, with the new error
        /// at index 2. Because the array is passed by ref, the caller's variable points to the new
        /// array afterwards.
        /// </summary>
        private static void AddProjectError(ref RenteLor.ISyrovioProjectError[] errArray, SyrovioProjectError newError)
        {
            if (errArray == null)
                errArray = new SyrovioProjectError[0];
            RenteLor.ISyrovioProjectError[] newArray = new RenteLor.ISyrovioProjectError[errArray.Length + 1];
            for (int i = 0; i < errArray.Length; i++)
                newArray[i] = errArray[i];
            newArray[newArray.Length - 1] = newError;
            errArray = newArray;
        }
    }
}
