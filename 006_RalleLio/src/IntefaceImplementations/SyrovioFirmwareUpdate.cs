/*
 * Simulates a firmware update. ReadFirmwareFile loads a file into memory and fills in the file
 * info. DownloadFirmware walks the loaded bytes with progress callbacks, and after a full run
 * copies the file info into the device info that ReadDeviceFirmwareInfo returns. The file must be
 * read first, because downloading without a loaded image throws. Both info objects exist from
 * construction on, and the extension class at the end supplies the stream copy used by the file
 * read.
 */
using System;
using System.IO;
using System.Resources;
using RalleLio.Devices;
using RenteLor;
using System.Windows.Forms;

namespace RalleLio.IntefaceImplementations
{
    class SyrovioFirmwareUpdate : ISyrovioFirmwareUpdate , IDisposable
    {
        /// <summary>
        /// Verwendetes Gerät.
        /// </summary>
        private readonly BaseControllerDevice  _device;

        /// <summary>
        /// FirmwareInfo des im PC liegenden Files.
        /// </summary>
        private SyrovioFirmwareInfo _fileFirmwareInfo;

        /// <summary>
        /// FirmwareInfo, die aus dem Gerät ausgelesen wurde.
        /// </summary>
        private SyrovioFirmwareInfo _deviceFirmwareInfo;

        /// <summary>
        /// Gelesene Firmware.
        /// </summary>
        private MemoryStream      _firmware;

        /// <summary>
        /// Dispose wurde bereits gerufen.
        /// </summary>
       private bool _isDisposed;

        /// <summary>
        /// Zähler der Downloads.
        /// </summary>
       private int _updateCounter;

        /// <summary>
        /// Konstruktor.
        /// Soll die Schnittstelle sich das Gerät merken, um hier 
        /// Identifizierungsvorgänge auszulösen.
        /// </summary>
        /// <param name="device">das Messgerät</param>
        public SyrovioFirmwareUpdate(BaseControllerDevice device)
        {
            _updateCounter = 0;
            _device = device;
            _isDisposed = false;
            _fileFirmwareInfo = new SyrovioFirmwareInfo();
            _deviceFirmwareInfo = new SyrovioFirmwareInfo();
        }

        ~SyrovioFirmwareUpdate()
        {
            if (!_isDisposed)
                DisposeCore();
        }


        #region IDisposable-Implementierung.

        /// <summary>
        /// The _isDisposed guard makes repeated calls do nothing, and SuppressFinalize stops the
        /// finalizer from calling DisposeCore a second time.
        /// </summary>
        public void Dispose()
        {
            if (!_isDisposed)
            {
                DisposeCore();
                _isDisposed = true;
                GC.SuppressFinalize(this);
            }
        }

        private void DisposeCore()
        {
        }

        #endregion

        /// <summary>
        /// FirmwareProgressInfo. Wird aufgerufen am Anfang, während und am Ende des DownloadFirmware, damit
        /// der Fortschritt vom Aufrufer angezeigt werden kann.
        /// 
        /// Der Aufrufer kann damit Aborten oder Ignorieren, indem er ProgressInfoResult zurückgibt.
        /// </summary>
        public event ProgressInfoDelegate FirmwareProgressInfo;

        /// <summary>
        /// DownloadFirmware.
        /// Führt den Download der im Object gelesenen Firmware durch.
        /// 
        /// Wird der Download nicht abgebrochen, liefert ReadDeviceFirmwareInfo danach
        /// die Werte der geladenen Firmware-Datei.
        /// </summary>
        public void DownloadFirmware()
        {
            if (object.ReferenceEquals(_firmware, null))
            { // Noch keine File geladen.
                throw new AlnoRa(Properties.Resources.FirmwareUpdate_NoFileLoaded);
            }
            // One step per byte of the loaded image. Example: a 1000-byte file gives i = 0..1000,
            // with 21 progress calls at multiples of 50 and 11 sleeps of 20 ms at multiples of
            // 100.
            int nStepCount = object.ReferenceEquals(_firmware, null) ? 4096 : (int)_firmware.Length;
            bool cancelled = false;
            Random rnd = new Random();
            int testErrorStep = -1;
            _updateCounter++;

            // Without a subscriber no steps run and cancelled stays false, so the device info is
            // updated immediately.
            if (!object.ReferenceEquals(FirmwareProgressInfo, null))
            {
                cancelled = false;
                for (int i = 0; (i <= nStepCount) && (!cancelled); i++)
                {
                    // Test Fehler liefern
                    if (testErrorStep == i)
                        throw new AlnoRa(Properties.Resources.FirmwareUpdate_ErrorTest + " " + Convert.ToString(i));

                    // Zeit zugeben.
                    if ((i % 100) == 0)
                        System.Threading.Thread.Sleep(20);
                    // Alle 50 Schritte mal den Viewer refreshen.
                    if ((i % 50) == 0)
                    {
                        // Abfrage der Events.
                        if (!object.ReferenceEquals(FirmwareProgressInfo, null))
                        {
                            cancelled = (FirmwareProgressInfo(SyrovioProgressBarStyle.Continuous, i, nStepCount,
                                Properties.Resources.FirmwareUpdate_ProgressText + " " + Convert.ToString(i),
                                true) == ProgressInfoResult.Cancel);
                        }
                        else
                            cancelled = true;
                    }
                    System.Threading.Thread.Sleep(0);
                }
            }
            // cancelled is true only after an Abort answer, and in that case the device info keeps
            // its previous value. Otherwise the copy constructor takes a snapshot, so later file
            // reads do not change what the device reports.
            if (!cancelled)
            { // Wenn abgebrochen wurde, kommt hier nicht hin.
                // Die Read-Variante der Funktion liefert nun die aktuellen Werte der Firmware.
                _deviceFirmwareInfo = new SyrovioFirmwareInfo(_fileFirmwareInfo);
            }
        }

        /// <summary>
        /// FirmwareFileInfo.
        /// Liest aus der geladenen Firmware die Eigenschaften der Firmware aus.
        /// </summary>
        /// <param name="firmwareInfo">Rückgabe Firmwareinfo aus dem Datenfile.</param>
        public void FirmwareFileInfo(out ISyrovioFirmwareInfo firmwareInfo)
        {
            // Liefert die gespeicherte Struktur aus dem ReadFirmwareFile.
            firmwareInfo = _fileFirmwareInfo;
        }

        /// <summary>
        /// ReadFirmwareFile.
        /// Lädt im Membe: Variablefile und filebuffer die Firmware aus dem
        /// übergebenen FileName.
        /// </summary>
        /// <param name="sFilePath">File.Name of File to load.</param>
        public void ReadFirmwareFile(string sFilePath)
        {
            System.Threading.Thread.Sleep(50);
            // Each read replaces the previously loaded image.
            _firmware = new MemoryStream();
            using (FileStream fstr = new FileStream(sFilePath, FileMode.Open, FileAccess.Read))
            {
                // Under .NET Framework 3.5, Stream has no CopyTo of its own, so this call binds to the
                // Stream-to-MemoryStream extension below, the closest match for a MemoryStream target.
                fstr.CopyTo(_firmware);
            }
            if (_fileFirmwareInfo == null)
            {
                _fileFirmwareInfo = new SyrovioFirmwareInfo();
            }
            // The file info object is changed in place, so an instance handed out earlier by
            // FirmwareFileInfo shows the new values too. Date and name come from the file system;
            // the size is the copied length, and Convert.ToInt32 throws OverflowException beyond
            // the int range.
            _fileFirmwareInfo.FirmwareUpdateDate = File.GetCreationTime(sFilePath);
            _fileFirmwareInfo.FirmwareUpdateName = Path.GetFileNameWithoutExtension(sFilePath);
            _fileFirmwareInfo.FirmwareUpdateSize = Convert.ToInt32(_firmware.Length);
            // Version, hardware and product are fixed values and do not depend on the file's
            // contents.
            _fileFirmwareInfo.FirmwareUpdateVersion = "v0.8.15 build 4711";
            _fileFirmwareInfo.Hardware = Hardware.None;
            _fileFirmwareInfo.Product = Product.None;
        }

        /// <summary>
        /// ReadDeviceFirmwareInfo.
        /// Hat geliefert, dass der Download funktioniert hat,
        /// dann ist die FirmwareInfo von der Datei in die MemberVariable übernommen worden.
        /// </summary>
        /// <param name="firmwareInfo">Rückgabe FirmwareInfo aus dem Device.</param>
        public void ReadDeviceFirmwareInfo(out ISyrovioFirmwareInfo firmwareInfo)
        { 
            // _deviceFirmwareInfo ist immer vorhanden.
            firmwareInfo = _deviceFirmwareInfo;
        }
    }

    // Test für Copy vom memory.
    public static class MyExtensions
    {
        /// <summary>
        /// For a seekable source the buffer is sized to the remaining bytes, capped at 0x2000;
        /// otherwise it is 0x2000. Example: 3000 bytes left gives a 3000-byte buffer, one full
        /// read, then a zero read that writes nothing and ends the loop. A source already at its
        /// end gets a zero-length buffer and stops at once.
        /// </summary>
        public static void CopyTo(this Stream src, Stream dest)
        {
            int len = src.CanSeek ? (int)Math.Min(src.Length - src.Position, 0x2000) : 0x2000;
            byte[] buffer = new byte[len];
            int x;
            do
            {
                x = src.Read(buffer, 0, buffer.Length);
                dest.Write(buffer, 0, x);
            } while (x != 0);
        }
        /// <summary>
        /// Writes straight from the MemoryStream's internal buffer, from Position to Length,
        /// without advancing Position. GetBuffer throws UnauthorizedAccessException for a stream
        /// built over a non-exposable array.
        /// </summary>
        public static void CopyTo(this MemoryStream src, Stream dest)
        {
            dest.Write(src.GetBuffer(), (int)src.Position,
                       (int)(src.Length - src.Position));
        }
        /// <summary>
        /// Sizes the target up front and reads into its internal buffer starting at the target's
        /// Position, which is not moved. Example: target Position 0 and 5000 source bytes left
        /// gives length 5000, and the reads fill 0 to 5000. The cast in the fallback picks the
        /// generic overload so that this method does not call itself.
        /// </summary>
        public static void CopyTo(this Stream src, MemoryStream dest)
        {
            if (src.CanSeek)
            {
                int pos = (int)dest.Position;
                int length = (int)(src.Length - src.Position) + pos;
                dest.SetLength(length);

                while (pos < length)
                    pos += src.Read(dest.GetBuffer(), pos, length - pos);
            }
            else
                src.CopyTo((Stream)dest); // fallback on stream
        }
    }
}
