/*
 * Holds one firmware description (product, versions, comment and per-hardware entries), saves and
 * loads it as encrypted XML under an Updater root, and drives the update exchange one packet at a
 * time. A caller picks an entry with SelectFirmwareEntry, sets PackageMaxSize, then sends the
 * packet that FillSendData(Info) builds. Each reply goes to FillReceiveData, which checks the echo
 * and, while the mode allows, fills SendBuffer with the next packet. The send counters, receive
 * counters and SendMode are shared between these two methods, so one instance serves one transfer
 * at a time.
 */
using System;
using System.Text;
using System.Xml.Serialization;
using System.IO;
using Common;

namespace DaliCommunication.Adapter
{
    public class Firmware
    {
        /// <summary>
        /// Set from the Date attribute when a file is read. It is separate from Dt, which belongs
        /// to the selected hardware entry.
        /// </summary>
        public DateTime dt = DateTime.Today;
        /// <summary>
        /// Written as the Version attribute; ReadXml overwrites it from the file.
        /// </summary>
        private int fileVersion = 1;

        public enum Product
        {
            None,
            Magic,
            Professional
        }

        /// <summary>
        /// Magic starts at 3, so the later members count on from it: 4, 5 and 6.
        /// </summary>
        public enum Hardware
        {
            None,
            Magic = 3,
            Professional_4_Ports_256MB,
            Professional_4_Ports_512MB,
            Magic_v2
        }

        /// <summary>
        /// Known hardware gets its localized name from the ResText resource. None and any other
        /// value fall back to the enum name, e.g. Hardware.None gives "None".
        /// </summary>
        public static string GetNameHW(Hardware parHW) 
        {
            string name = "";
            switch(parHW)
            {
                case Hardware.Magic:
                    name = Common.Resource.GetString("HardwareMagic", "ResText");
                    break;
                case Hardware.Magic_v2:
                    name = Common.Resource.GetString("HardwareMagicv2", "ResText");
                    break;

                case Hardware.Professional_4_Ports_256MB:
                    name =  Common.Resource.GetString("HardwareProfessional4Ports256MB", "ResText");
                    break;

                case Hardware.Professional_4_Ports_512MB:
                    name = Common.Resource.GetString("HardwareProfessional4Ports512MB", "ResText");
                    break;

                default:
                    name = parHW.ToString();
                    break;
            }
            return name;
        }

        /// <summary>
        /// Not localized: the name is the enum member's own name.
        /// </summary>
        public static string GetNameProduct(Product parProduct)
        {
            string name = "";
            name = parProduct.ToString();
            return name;
        }

        /// <summary>
        /// Product-level data. Its entryHW list holds one entry per hardware variant, and
        /// SelectFirmwareEntry copies one of them into currentFirmwareEntry.
        /// </summary>
        public FirmwareEntry firmwareEntry = new FirmwareEntry();
        /// <summary>
        /// Null until SelectFirmwareEntry succeeds. While it is null, the transfer methods do
        /// nothing, and IdHw, Dt and Size return None, MinValue or 0.
        /// </summary>
        FirmwareEntryHardware currentFirmwareEntry = null;


        /// <summary>
        /// Clears the previous selection first, so a failed call leaves nothing selected. The
        /// product must match, and if several entries have the wanted hardware the first one wins.
        /// </summary>
        public bool SelectFirmwareEntry(Product parProduct, Hardware parHardware)
        {
            currentFirmwareEntry = null;
            if (firmwareEntry.idProduct == parProduct)
            {
                foreach(FirmwareEntryHardware entryHW in firmwareEntry.entryHW)
                {
                    if (entryHW.idHw == parHardware)
                    {
                        currentFirmwareEntry = entryHW;
                        break;
                    }
                }
            }
            return (currentFirmwareEntry != null);
        }

        /// <summary>
        /// With parCheckSelected true an entry must also be selected, so a valid description
        /// without a selection still reports false.
        /// </summary>
        public bool isValid(bool parCheckSelected)
        {
            bool valid = true;
            valid = firmwareEntry.isValid();

            if (parCheckSelected)
            {
                valid = valid && currentFirmwareEntry != null;
            }
            return valid;
        }


        /// <summary>
        /// Send side: sendIndex is the packet number written into Data packets, sendAddress is the
        /// next image byte to send, and sendSum is a running byte sum. FillSendData(Info) and a
        /// matching Info reply reset all three.
        /// </summary>
        private int sendIndex = 0;
        private int sendAddress = 0;
        private uint sendSum = 0;
        private uint receiveSum = 0;
        /// <summary>
        /// Latest error text; an empty string means no error is pending.
        /// </summary>
        private string lastError = "";

        /// <summary>
        /// Bytes before the payload in a Data packet: the command byte plus four index bytes.
        /// </summary>
        private int packageHeaderSize = 5;
        
        /// <summary>
        /// Allocated only by the PackageMaxSize setter. FillSendData clears it on every call and
        /// cannot run while it is null.
        /// </summary>
        private byte[] sendBuffer = null;
        public byte[] SendBuffer 
        {
            get { return sendBuffer; }
        }

        /// <summary>
        /// Reading this consumes the error: the text is cleared and SendMode goes back to None, so
        /// read it once and keep the value.
        /// </summary>
        public string GetLastError
        {
            get
            {
                string temp = lastError;
                lastError = "";
                SendMode = UpdaterSendMode.None;
                return temp;
            }
        }

        public Firmware()
        {
            Reset();
        }

        public void Reset()
        {
            firmwareEntry.Reset();
        }

        /// <summary>
        /// Transfer state. It is Info after the first packet and Data while image packets flow,
        /// then Checksum after the last packet, then ChecksumReceived or Error depending on the
        /// replies.
        /// </summary>
        public UpdaterSendMode sendMode = UpdaterSendMode.None;
        public UpdaterSendMode SendMode
        {
            get { return sendMode; }
            set { sendMode = value; }
        }

        /// <summary>
        /// Last checksum reported by the device; zero until a Checksum reply arrives.
        /// </summary>
        private uint receiveChecksum = 0;
        public uint ReceiveChecksum
        {
            get { return receiveChecksum; }
        }
        /// <summary>
        /// Image size announced in the device's Info reply. It bounds how many echoed bytes are
        /// stored.
        /// </summary>
        uint receiveSize = 0;

        uint receiveAddress = 0;

        /// <summary>
        /// Number of the next Data echo expected. An echo with any other number sets an error.
        /// </summary>
        uint receiveIndex = 0;

        int receiveVersionMajor = 0;
        int receiveVersionMinor = 0;

        /// <summary>
        /// Clears only the receive side. The send counters are reset by FillSendData(Info) or by a
        /// matching Info reply.
        /// </summary>
        public void ResetCounter()
        {
            receiveSum = 0;
            receiveChecksum = 0;
            receiveSize = 0;
            receiveAddress = 0;
            receiveIndex = 0;
            receiveVersionMajor = 0;
            receiveVersionMinor = 0;
        }

        public Hardware IdHw 
        { 
            get 
            {
                if (currentFirmwareEntry != null)
                {
                    return currentFirmwareEntry.idHw;
                }
                return Hardware.None;
            } 
        }

        public Product IdProduct 
        { 
            get 
            { 
                return firmwareEntry.idProduct; 
            } 
            set 
            { 
                firmwareEntry.idProduct = value; 
            }
        }

        public DateTime Dt
        {
            get
            {
                if (currentFirmwareEntry != null)
                {
                    return currentFirmwareEntry.dt;
                }
                return DateTime.MinValue;                
            }
            set 
            { 
                if (currentFirmwareEntry != null)
                {
                    currentFirmwareEntry.dt = value;
                }
            }
        }

        public string Comment
        {
            get 
            { 
                return firmwareEntry.comment; 
            }
            set 
            { 
                firmwareEntry.comment = value; 
            }
        }

        /// <summary>
        /// Setting it allocates a new zeroed send buffer of that length and discards any packet
        /// built before. Set it before the first FillSendData call.
        /// </summary>
        public int PackageMaxSize
        {
            get
            {
                return packageMaxSize;
            }
            set
            {
                sendBuffer = new byte[value];
                packageMaxSize = value;
            }
        }

        public int PackageHeaderSize
        {
            get { return packageHeaderSize; }
            set { packageHeaderSize = value; }
        }

        /// <summary>
        /// Payload bytes per Data packet, e.g. a maximum size of 64 minus a header of 5 gives 59.
        /// </summary>
        public int PackageDataSize
        {
            get { return packageMaxSize - packageHeaderSize; }
        }

        public int VersionMinor
        {
            get { return firmwareEntry.versionMinor; }
            set { firmwareEntry.versionMinor = value; }
        }

        public int VersionMajor
        {
            get { return firmwareEntry.versionMajor; }
            set { firmwareEntry.versionMajor = value; }
        }

        /// <summary>
        /// Built from the product-level versions, e.g. 2 and 7 give "2.7".
        /// </summary>
        public string Version
        {
            get { return firmwareEntry.versionMajor.ToString() + "." + firmwareEntry.versionMinor.ToString(); }
        }

        public int Size
        {
            get 
            {
                if (currentFirmwareEntry != null)
                {
                    return currentFirmwareEntry.size;
                }
                return 0;
            }
        }

        private int packageMaxSize = 0;

        public enum UpdaterCommand : byte
        {
            Info,
            Data,
            Checksum, 
            Error, 
            QueryInfo, 
            QueryData, 
            StartUpdate
        };

        public enum UpdaterSendMode
        {
            None,
            Info,
            Error,
            Data,
            Checksum,
            ChecksumReceived
        };



        /// <summary>
        /// Collects the echoed image. It is allocated by an Info reply that reports a nonzero size.
        /// </summary>
        byte[] receiveBuffer = null;


        /// <summary>
        /// Errors are reported through Common.errorOut and not thrown, so the caller cannot tell
        /// from the call whether the file was written.
        /// </summary>
        public void Write2File(string filename)
        {
            Common.XmlWriter xmlWriter = new Common.XmlWriter();
            XmlMode xmlMode = XmlMode.Crypt;

            try
            {
                xmlWriter.Open(filename, xmlMode, "NothingToDo #230364");

                xmlWriter.Xml.WriteStartDocument();

                // Start our first element.
                xmlWriter.Xml.WriteStartElement("Updater");


                WriteXml(xmlWriter.Xml);

                // We also have an end of the element.
                xmlWriter.Xml.WriteEndElement();

                xmlWriter.Xml.WriteEndDocument();

                // Should close our output stream: call close when done.
                xmlWriter.Xml.Close();

            }
            catch (Exception ex)
            {
                // Closes the writer only if it is still open, so a failure after Close does not
                // close it twice.
                if (xmlWriter != null && xmlWriter.Xml.WriteState != System.Xml.WriteState.Closed)
                {
                    xmlWriter.Xml.Close();
                }
                Common.errorOut.Report(ex);
            }
        }

        /// <summary>
        /// Starts from a reset description. A missing file is not an error and leaves that reset
        /// state in place.
        /// </summary>
        public void ReadFromFile(string fileName)
        {
            Common.XmlReader xmlReader = new Common.XmlReader();
            try
            {
                this.Reset();

                XmlMode xmlMode = XmlMode.Crypt;

                if (System.IO.File.Exists(fileName))
                {
                    xmlReader.Open(fileName, xmlMode, "NothingToDo #230364");

                    // Reading GetLastError clears any pending error and resets SendMode, so the
                    // check after the loop sees only errors set from here on.
                    string previousError = GetLastError;
                    while (xmlReader.Xml.Read())
                    {
                        // An error in one node is reported and the loop goes on with the next node
                        // instead of aborting the load.
                        try
                        {
                            switch (xmlReader.Xml.NodeType)
                            {
                                case System.Xml.XmlNodeType.Element:
                                    if (xmlReader.Xml.Name == "Updater")
                                    {
                                        ReadXml(xmlReader.Xml);
                                    }
                                    break;
                                case System.Xml.XmlNodeType.EndElement:
                                    break;
                            }

                        }
                        catch (Exception ex)
                        {
                            Common.errorOut.Report(ex);
                        }
                    }

                    xmlReader.Xml.Close();
                }
            }
            catch(Exception ex)
            {
                if (xmlReader.Xml != null && xmlReader.Xml.ReadState != System.Xml.ReadState.Closed)
                {
                    xmlReader.Xml.Close();
                }
                throw ex;
            }

            // A recorded error discards everything that was loaded.
            if (this.lastError.Length != 0)
            {
                this.Reset();
            }
        }

        /// <summary>
        /// Writes fileVersion as Version and the current time (not dt) as Date, then writes the
        /// entry inside a FirmwareEntry child. The caller owns the enclosing element.
        /// </summary>
        public void WriteXml(Common.XmlTextWriterEx writer)
        {
            writer.WriteAttributeString("Version", fileVersion.ToString());
            writer.WriteAttributeString("Date", System.DateTime.Now.ToString());

            writer.WriteStartElement("FirmwareEntry");
            firmwareEntry.WriteXml(writer);
            writer.WriteEndElement();

        }

        /// <summary>
        /// Expects the reader to be on the Updater start element. It reads the attributes, hands
        /// each FirmwareEntry element to firmwareEntry.ReadXml, and stops at the Updater end tag or
        /// the end of input.
        /// </summary>
        public void ReadXml(Common.XmlTextReaderEx reader)
        {
            string strDate = "";
            bool xmlEnd = false;

            this.Reset();

            reader.ReadAttrInt("Version", ref fileVersion, 0);
            reader.ReadAttrString("Date", ref strDate, strDate);
            // A Date value that cannot be parsed leaves dt unchanged.
            try
            {
                dt = System.DateTime.Parse(strDate);
            }
            catch
            {
            }

            while (xmlEnd == false)
            {
                xmlEnd = !reader.Read();

                if (xmlEnd == false)
                {
                    switch (reader.NodeType)
                    {
                        case System.Xml.XmlNodeType.Element:
                            switch (reader.Name)
                            {
                                case "FirmwareEntry":
                                    firmwareEntry.ReadXml(reader);
                                    break;

                            }
                            break;
                        case System.Xml.XmlNodeType.EndElement:
                            if (reader.Name == "Updater")
                            {
                                xmlEnd = true;
                            }
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Handles one reply packet: byte 0 is the command, and numbers are little-endian. The
        /// result is true unless FillSendData was called and returned false, so callers should also
        /// check SendMode. Nothing is done while no entry is selected.
        /// </summary>
        public bool FillReceiveData(byte[] data)
        {
            bool sendNextPackage = true;
            if (currentFirmwareEntry != null)
            {
                switch (data[0])
                {
                    case (byte)UpdaterCommand.Info:
                        // Bytes 1 to 4 hold the size, low byte first, e.g. 00 10 00 00 gives 4096.
                        // Bytes 5 and 6 hold the major and minor version.
                        receiveSize = (uint)(data[1]);
                        receiveSize |= ((uint)(data[2])) << 8;
                        receiveSize |= ((uint)(data[3])) << 16;
                        receiveSize |= ((uint)(data[4])) << 24;
                        if (receiveSize > 0)
                        {
                            receiveBuffer = new byte[receiveSize];
                        }

                        receiveVersionMajor = data[5];
                        receiveVersionMinor = data[6];

                        receiveAddress = 0;
                        receiveIndex = 0;
                        receiveSum = 0;
                        receiveChecksum = 0;

                        // Data starts only if the device reports the selected entry's size and the
                        // product's versions while the Info packet is still pending. Otherwise the
                        // mode stays as it was and no Data packet is built.
                        if (
                              (receiveSize == currentFirmwareEntry.size)
                           && (receiveVersionMajor == this.firmwareEntry.versionMajor)
                           && (receiveVersionMinor == this.firmwareEntry.versionMinor)
                           && (SendMode == UpdaterSendMode.Info)
                           )
                        {
                            SendMode = UpdaterSendMode.Data;
                            this.sendAddress = 0;
                            this.sendIndex = 0;
                            this.sendSum = 0;
                            sendNextPackage = FillSendData(UpdaterCommand.Data);
                        }
                        break;

                    case (byte)UpdaterCommand.Data:
                        // Bytes 1 to 4 echo the packet number. It must match the next expected
                        // number, so lost or repeated packets are caught.
                        uint addr = data[1];
                        addr |= (((uint)(data[2])) << 8);
                        addr |= (((uint)(data[3])) << 16);
                        addr |= (((uint)(data[4])) << 24);
                        if (receiveIndex == addr)
                        {
                            receiveIndex++;

                            int index;
                            // Compares every echoed byte with the image; bytes past receiveSize
                            // are padding and are skipped. A mismatch switches to Error, which
                            // stops further Data packets below.
                            for (index = 0; index < PackageDataSize; index++)
                            {
                                if (receiveAddress < receiveSize)
                                {
                                    receiveBuffer[receiveAddress] = data[PackageHeaderSize + index];
                                    if (receiveBuffer[receiveAddress] != currentFirmwareEntry.buffer[receiveAddress])
                                    {
                                        lastError = "Data[" + receiveAddress.ToString() 
                                            + " different: R:" + receiveBuffer[receiveAddress].ToString() 
                                            + " S:" + currentFirmwareEntry.buffer[receiveAddress].ToString();
                                        SendMode = UpdaterSendMode.Error;
                                    }

                                    receiveSum += receiveBuffer[receiveAddress];
                                    receiveAddress++;
                                }
                            }
                            // Only an echo received in Data mode triggers the next packet, so
                            // sending and echoing stay in lockstep.
                            if (SendMode == UpdaterSendMode.Data)
                            {
                                sendNextPackage = this.FillSendData(UpdaterCommand.Data);
                            }
                        }
                        else
                        {
                            lastError = "-> Receive wrong index (Soll: "+receiveIndex.ToString()+" Ist: "+addr.ToString()+" )";
                            SendMode = UpdaterSendMode.Error;
                        }
                        break;

                    case (byte)UpdaterCommand.Checksum:
                        // Device checksum, little-endian in bytes 1 to 4, compared with the
                        // checksum stored in the entry.
                        receiveChecksum = data[1];
                        receiveChecksum |= (((uint)(data[2])) << 8);
                        receiveChecksum |= (((uint)(data[3])) << 16);
                        receiveChecksum |= (((uint)(data[4])) << 24);
                        if (currentFirmwareEntry.checksum != receiveChecksum)
                        {
                            SendMode = UpdaterSendMode.Error;
                            lastError = "Checksum error (R:" + receiveChecksum.ToString() + " S:" + currentFirmwareEntry.checksum.ToString() + ")";
                        }
                        else
                        {
                            SendMode = UpdaterSendMode.ChecksumReceived;
                        }
                        break;

                    case (byte)UpdaterCommand.Error:
                        // The device's error code byte becomes the error text as a decimal number.
                        this.lastError = data[1].ToString();
                        SendMode = UpdaterSendMode.Error;
                        break;
                }
            }
            return sendNextPackage;
        }


        /// <summary>
        /// Builds one packet in SendBuffer: byte 0 is the command, bytes 1 to 4 hold a
        /// little-endian number (size, packet number or checksum), and Data payload starts at
        /// PackageHeaderSize. PackageMaxSize must be set first.
        /// </summary>
        public bool FillSendData(UpdaterCommand uc)
        {            
            int index;
            int lenght;
            bool sendData = true;

            // Zeroing leaves the unused payload bytes of the last Data packet at 0.
            Array.Clear(this.sendBuffer, 0, this.sendBuffer.Length);

            if (currentFirmwareEntry != null)
            {                
                sendBuffer[0] = (byte)uc;

                switch(uc)
                {
                    // Restarts the send counters and enters Info mode. Bytes 5 and 6 carry the
                    // versions truncated to one byte.
                    case UpdaterCommand.Info:
                        this.sendAddress = 0;
                        this.sendIndex = 0;
                        this.sendSum = 0;

                        sendBuffer[1] = (byte)(0x000000FF & (uint)(currentFirmwareEntry.size));
                        sendBuffer[2] = (byte)((0x0000FF00 & (uint)(currentFirmwareEntry.size)) >> 8);
                        sendBuffer[3] = (byte)((0x00FF0000 & (uint)(currentFirmwareEntry.size)) >> 16);
                        sendBuffer[4] = (byte)((0xFF000000 & (uint)(currentFirmwareEntry.size)) >> 24);
                        sendBuffer[5] = (byte)(this.firmwareEntry.versionMajor);
                        sendBuffer[6] = (byte)(this.firmwareEntry.versionMinor);

                        this.SendMode = UpdaterSendMode.Info;
                        break;

                    case UpdaterCommand.Data:
                        sendData = false;
                        // The length is the smaller of PackageDataSize and the rest of the image.
                        // For example, 1000 bytes at 59 per packet give 16 full packets (944
                        // bytes) and a last packet of 56, numbered 0 to 16.
                        if (this.sendAddress < currentFirmwareEntry.size)
                        {
                            if (currentFirmwareEntry.size - this.sendAddress > this.PackageDataSize)
                            {
                                lenght = this.PackageDataSize;
                            }
                            else
                            {
                                lenght = currentFirmwareEntry.size - this.sendAddress;
                            }

                            sendData = true;

                            this.sendBuffer[1] = (byte)(0x000000FF & (uint)this.sendIndex);
                            this.sendBuffer[2] = (byte)((0x0000FF00 & (uint)this.sendIndex) >> 8);
                            this.sendBuffer[3] = (byte)((0x00FF0000 & (uint)this.sendIndex) >> 16);
                            this.sendBuffer[4] = (byte)((0xFF000000 & (uint)this.sendIndex) >> 24);

                            this.sendIndex++;

                            for (index = 0; index < lenght; index++)
                            {
                                sendBuffer[PackageHeaderSize + index] = currentFirmwareEntry.buffer[this.sendAddress];
                                this.sendSum += currentFirmwareEntry.buffer[this.sendAddress];
                                this.sendAddress++;
                            }
                        }
                        else
                        {
                            // After the last byte, the buffer gets the Checksum packet and
                            // SendMode becomes Checksum, while the result stays false. The caller
                            // must check SendMode to send that packet.
                            FillSendData(UpdaterCommand.Checksum);
                            this.SendMode = UpdaterSendMode.Checksum;
                        }
                        break;

                    case UpdaterCommand.Checksum:
                        // Sends the checksum stored in the entry, not sendSum.
                        sendBuffer[1] = (byte)(0x000000FF & currentFirmwareEntry.checksum);
                        sendBuffer[2] = (byte)((0x0000FF00 & currentFirmwareEntry.checksum) >> 8);
                        sendBuffer[3] = (byte)((0x00FF0000 & currentFirmwareEntry.checksum) >> 16);
                        sendBuffer[4] = (byte)((0xFF000000 & currentFirmwareEntry.checksum) >> 24);
                        break;

                    // These commands send only the command byte.
                    case UpdaterCommand.Error:
                        break;

                    case UpdaterCommand.QueryInfo:
                        break;

                    case UpdaterCommand.QueryData:
                        break;

                    case UpdaterCommand.StartUpdate:
                        break;
                }
            }
            return sendData;
        }
    }
}
