/*
 * Compiles the event-list setup into a byte image held in a memory stream, then sends it to a
 * controller through an adapter. It can also send the control-gear and input-device settings and
 * the stored variables. ToBinary must run before Send, because Send refuses to work without the
 * stream. Send first asks the device for its configuration size, and ConfigurationSizeResult
 * writes the image only once it is known to fit. The combined transfers either run the image write
 * and the bus sequences side by side, joined by a shared countdown, or one after the other, with
 * the sequences prepared first and started when the image write succeeds. Stored variables go out
 * one package per reply, driven by an index field that doubles as the busy flag, and the source
 * text and the two settings containers are saved to and loaded from XML.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Common;
using DaliCommunication;
using DaliCommunication.Adapter;
using DaliControlGear;
using DaliInputDevice;

namespace Bralatix
{
    public class OelData : Element
    {
        public DaliUnit_Base daliUnit;
        public Oel_EventListContainer eventListContainer;
        public Oel_BallastContainer ballastContainer;
        public Oel_CouplerContainer couplerContainer;
        public Oel_JumpListContainer jumpListContainer;
        public Oel_UdpMesageContainer udpMesageContainer;
        public ControlGearConfigContainer controlGearConfigContainer;
        public InputDeviceChannelConfigContainer inputDeviceChannelConfigContainer;
        public PersistentVariablesConfigContainer persistentVariablesConfigContainer;
        public MemoryStream stream;
        public ConfigurationBinary configurationBinary;
        /// <summary>
        /// Callback of the pending image transfer; it is non-null from Send until
        /// ConfigurationSizeResult ends, and Send answers InUse while it is set.
        /// </summary>
        DlgConfigurationResult dlgConfigResult;
        /// <summary>
        /// Adapter, progress sink and progress channel are kept by Send for
        /// ConfigurationSizeResult, which runs later when the size query answers.
        /// </summary>
        Adapter_Base sendAdapter;
        Progress sendConfigProgress;
        byte sendConfigProgressChannel;
        /// <summary>
        /// Caller's callback for the combined transfers in SendAllData and SendAllData_2.
        /// </summary>
        DlgConfigurationResult dlgSendAllResult;
        /// <summary>
        /// Countdown of the outstanding parts in SendAllData; the final result is reported when it
        /// reaches zero, and callbacks arriving after that are ignored.
        /// </summary>
        byte sendAllResultCounter;
        /// <summary>
        /// Joint outcome of SendAllData; it starts true and any failed part sets it false.
        /// </summary>
        bool sendAllResult;
        Adapter_Base sendPersistentVariablesAdapter;
        /// <summary>
        /// Index of the next persistent variable to examine; it is nonzero only while a transfer
        /// runs, so SendPersistenVariablen refuses to start again until SendPersistVariableFinished
        /// resets it.
        /// </summary>
        ushort sendPersistentVariablesIndex;        
        DlgConfigurationResult dlgPersistentVariablesResult;
        Progress sendPersistentVariablesProgress;
        byte sendPersistentVariablesProgressChannel;
        /// <summary>
        /// Bus sequences prepared by MakeSendDeviceConfigurationReady, held until
        /// StartSendReadyDeviceConfiguration starts them once.
        /// </summary>
        DaliSequenceContainerPorts temp_daliSequenceContainerPorts;
        /// <summary>
        /// Sends in order: the image write starts now, while the device sequences are only prepared
        /// here. SendAllResult_Binary starts them after the image write succeeds, and
        /// SendAllResult_Ballast gives the final result. Returns false without starting anything if
        /// the unit, its adapter or its port list is missing or the adapter is offline.
        /// </summary>
        public bool SendAllData_2(DaliUnit_Base daliUnit, Progress progress, DlgConfigurationResult dlgResult)
        {
            if ((daliUnit == null) || (daliUnit.adapter == null) || (daliUnit.daliPortContainer == null) || (daliUnit.adapter.isOnline.Wert == false))
            {
                return false;
            }

            // If Send refuses (no image, busy, or the size query cannot start), nothing is
            // prepared and the caller gets false with no callback.
            if (Send(daliUnit.adapter, progress, 0, new DlgConfigurationResult(SendAllResult_Binary)) != TypeConfigurationError.NoError)
            {
                return false;
            }

            dlgSendAllResult = dlgResult;

            sendAllResult = true;
            sendAllResultCounter = 2;
            
            // Progress channel 2 is used for the bus sequences; channel 0 is used by the image
            // write.
            MakeSendDeviceConfigurationReady(daliUnit.daliPortContainer, progress, 2, new SendResultEventHandler(this.SendAllResult_Ballast));

            return true;
        }
        /// <summary>
        /// Image-write callback of SendAllData_2: on success it starts the prepared bus sequences,
        /// whose end reaches SendAllResult_Ballast; on failure it reports failure to the caller at
        /// once and the prepared sequences are not started.
        /// </summary>
        public void SendAllResult_Binary(bool ok, TypeConfigurationError error)
        {
            
            if(ok == true)
            {
                if ((StartSendReadyDeviceConfiguration() == false) && (dlgSendAllResult != null))
                {
                    dlgSendAllResult(false, TypeConfigurationError.Unknown);
                }
            }
            else
            {
                if (dlgSendAllResult != null)
                {
                    dlgSendAllResult(false, TypeConfigurationError.Unknown);
                }
            }
        }

       
        /// <summary>
        /// Final callback of SendAllData_2, mapping the sequence outcome to NoError or Unknown for
        /// the caller.
        /// </summary>
        public void SendAllResult_Ballast(bool ok, TypeSequenceResult error)
        {            
            if (dlgSendAllResult != null)
            {
                if (ok == true)
                {
                    dlgSendAllResult(true, TypeConfigurationError.NoError);
                }
                else
                {
                    dlgSendAllResult(false, TypeConfigurationError.Unknown);
                }
            }
        }

        /// <summary>
        /// Editable source lines of the event list, kept as text and saved in XML.
        /// </summary>
        public List<String> oelSourceText = new List<String>();
        /// <summary>
        /// Creates every container empty so the other methods never meet null containers; stream
        /// and configurationBinary stay null until ToBinary and the first transfer.
        /// </summary>
        public OelData()
        {
            eventListContainer = new Oel_EventListContainer();
            ballastContainer = new Oel_BallastContainer();
            couplerContainer = new Oel_CouplerContainer();
            jumpListContainer = new Oel_JumpListContainer();
            udpMesageContainer = new Oel_UdpMesageContainer();
            controlGearConfigContainer = new ControlGearConfigContainer();
            inputDeviceChannelConfigContainer = new InputDeviceChannelConfigContainer();
            persistentVariablesConfigContainer = new PersistentVariablesConfigContainer();
        }

        /// <summary>
        /// Replaces the source text with copies of the given lines and raises the oelSourceText
        /// change message so views refresh.
        /// </summary>
        public void SetOelSourcen(string[] lines)
        {
            oelSourceText.Clear();
            for (int i = 0; i < lines.Length; i++)
            {
                String abc = String.Copy(lines[i]);
                oelSourceText.Add(abc);
            }
            
            SendChangeMessage("oelSourceText");
        }


        /// <summary>
        /// Raises the change message on its own; call it after a batch of AddOelSourceLine calls,
        /// which raise none.
        /// </summary>
        public void UpdateOelSource()
        {
            SendChangeMessage("oelSourceText");
        }

        /// <summary>
        /// Appends one line indented by MakeSpace(tab); no change message is sent.
        /// </summary>
        public void AddOelSourceLine(byte tab, String text)
        {
            oelSourceText.Add(StringUtil.MakeSpace(tab)+ text);            
        }


        public void ClearEventList()
        {
            eventListContainer.Clear();
        }

      

        /// <summary>
        /// Clears the source text and the three settings containers; the compiled containers and
        /// the stream are left as they are, so an old image can still be sent until ToBinary runs
        /// again.
        /// </summary>
        public void Clear()
        {
            oelSourceText.Clear();
            controlGearConfigContainer.ClearContainer();
            inputDeviceChannelConfigContainer.ClearContainer();
            persistentVariablesConfigContainer.ClearContainer();
        }

        /// <summary>
        /// Text dump of the compiled containers concatenated without separators.
        /// </summary>
        public override string ToString()
        {
            return eventListContainer.ToString()+ ballastContainer.ToString() + couplerContainer.ToString() + jumpListContainer.ToString() + udpMesageContainer.ToString();            
        }

        /// <summary>
        /// Rebuilds the binary image from the current settings and event list; ballast, coupler and
        /// UDP containers are emptied first so they are refilled rather than appended to.
        /// </summary>
        public void ToBinary()
        {
            ballastContainer.Clear();
            couplerContainer.Clear();
            udpMesageContainer.Clear();

            // The event list is readied first because couplerContainer.MakeReady is given it; the
            // coupler step is also handed the jump list before jumpListContainer.MakeReady runs.
            eventListContainer.MakeReady();

            ballastContainer.MakeReady(controlGearConfigContainer);
            couplerContainer.MakeReady(jumpListContainer, inputDeviceChannelConfigContainer, eventListContainer);
            jumpListContainer.MakeReady();

            // A fresh stream is made on each call, so repeated compiles never append to an old
            // image.
            stream = new MemoryStream();           

            // The write order fixes the image layout: event list, its steps, ballasts, couplers,
            // jump lists, UDP messages, then one 0xff end byte; reordering these calls changes the
            // binary layout.
            eventListContainer.WriteToMemoryStream(stream);
            eventListContainer.WriteStepsToMemoryStream(stream);
            ballastContainer.WriteToMemoryStream(stream);
            couplerContainer.WriteToMemoryStream(stream);
            jumpListContainer.WriteToMemoryStream(stream);
            udpMesageContainer.WriteToMemoryStream(stream);
            stream.WriteByte(0xff);
        }

        /// <summary>
        /// Creates the transfer helper on first use and passes the stop request to it with the
        /// caller's callback.
        /// </summary>
        public bool Stop(Adapter_Base adapter, DlgConfigurationResult dlgConfigResult)
        {
            if(configurationBinary == null)
            {
                configurationBinary = new ConfigurationBinary();                
            }

            return configurationBinary.Stop(adapter,dlgConfigResult);
        }
        /// <summary>
        /// Starts an image transfer in two stages: this call only checks the state and starts the
        /// device size query, and ConfigurationSizeResult does the write. Returns
        /// NoConfigurationData before ToBinary has run, InUse while a transfer is pending and
        /// NoCommunication if the query cannot start; in these cases the callback is never called.
        /// </summary>
        public TypeConfigurationError Send(Adapter_Base adapter, Progress progress, byte progressChannel, DlgConfigurationResult dlgConfigResult)
        {
            if(stream == null)
            {
                return TypeConfigurationError.NoConfigurationData;
            }
            if (configurationBinary == null)
            {
                configurationBinary = new ConfigurationBinary();
            }
            // The pending callback doubles as a lock, so a second Send cannot overwrite the state
            // of the first.
            if((configurationBinary.IsFree() == false) || (this.dlgConfigResult != null))
            {
                return TypeConfigurationError.InUse;
            }
            this.dlgConfigResult = dlgConfigResult;
            if (configurationBinary.UpdataConfigurationSize(adapter, new DlgConfigurationResult(ConfigurationSizeResult)) == true)
            {
                sendAdapter = adapter;                
                sendConfigProgress = progress;
                sendConfigProgressChannel = progressChannel;
                return TypeConfigurationError.NoError;
            }
            else
            {
                // Released so that a later Send is not blocked by a query that never started.
                this.dlgConfigResult = null;

               
                return TypeConfigurationError.NoCommunication;
            }
        }

        /// <summary>
        /// Size-query callback: compares the image length with the device's configuration size and
        /// starts the write with the stored adapter, progress and callback. For example, a
        /// 1500-byte image against 1024 bytes of device memory reports ToLessDeviceMemory and
        /// writes nothing, while a 1000-byte image is written as is.
        /// </summary>
        public void ConfigurationSizeResult(bool ok, TypeConfigurationError error)
        {
            byte[] temp = null;
            
            if(ok ==true)
            {
                uint dataSize = (uint)stream.Length;
                uint destinationSize = configurationBinary.ConfigurationSize;
                if(dataSize <= destinationSize)
                {
                    // An empty image is replaced by a 10-byte buffer starting with the 0xff end
                    // byte, so the device still receives a terminated image.
                    if(dataSize != 0)
                    {
                        temp = stream.ToArray();
                    }
                    else
                    {
                        temp = new byte[10];
                        temp[0] = 0xff;
                    }
                    configurationBinary.data = temp;

                    // Write is handed the callback; if Write cannot start, the failure is reported
                    // here as NoCommunication.
                    if (configurationBinary.Write(sendAdapter, sendConfigProgress, sendConfigProgressChannel, dlgConfigResult) == false)
                    {
                        if (dlgConfigResult != null)
                        {
                            dlgConfigResult(false, TypeConfigurationError.NoCommunication);

                        }
                    }                      
                }
                else
                {
                    if (dlgConfigResult != null)
                    {
                        dlgConfigResult(false, TypeConfigurationError.ToLessDeviceMemory);                       
                    }                    
                }
            }
            else
            {
                if (dlgConfigResult != null)
                {
                    dlgConfigResult(false, error);             
                }
            }
            // Cleared in every branch, which ends the InUse lock; a running write was given the
            // callback as an argument.
            dlgConfigResult = null;
        }

        /// <summary>
        /// Same lazy creation as Stop, then hands the read-and-start request to the transfer
        /// helper.
        /// </summary>
        public bool ReadAndStart(Adapter_Base adapter, DlgConfigurationResult dlgConfigResult)
        {
            if (configurationBinary == null)
            {
                configurationBinary = new ConfigurationBinary();
            }
            return configurationBinary.ReadAndStart(adapter, dlgConfigResult);
        }

        /// <summary>
        /// Starts sending the stored variables one package at a time. Returns false if a transfer
        /// already runs or no adapter is given; otherwise returns true, with the result arriving
        /// through the callback, immediately when the list is empty.
        /// </summary>
        public bool SendPersistenVariablen(Adapter_Base adapter, Progress progress, byte progressChannel, DlgConfigurationResult dlgPersistentVariablesResult)
        {
            if((sendPersistentVariablesIndex != 0) || (adapter == null))
            {
                return false;
            }
            sendPersistentVariablesAdapter = adapter;
            sendPersistentVariablesProgress = progress;
            sendPersistentVariablesProgressChannel = progressChannel;


            this.dlgPersistentVariablesResult = dlgPersistentVariablesResult;
            if(persistentVariablesConfigContainer.Count == 0)
            {
                // With nothing to send, the transfer finishes at once with success, so the
                // callback runs before this method returns.
                SendPersistVariableFinished(true);
                return true;
            }

            if (sendPersistentVariablesProgress != null)
            {
                sendPersistentVariablesProgress.SetStepCount(sendPersistentVariablesProgressChannel, (uint)persistentVariablesConfigContainer.Count);
            }

            // True here means no valid entry was found, and the transfer finishes at once with
            // success; false means a package is on its way and SendPersistVariableResult
            // continues, or the package was not accepted and the transfer already finished with
            // failure.
            if (SendPersistVariableNext() == true)
            {
                SendPersistVariableFinished(true);
            }

            return true;
        }
        /// <summary>
        /// Skips to the next entry whose address and value are both valid, sends it and returns
        /// false. Returns true when the list is exhausted, so the caller must finish; if the
        /// adapter does not accept the package, the transfer is finished with failure here and
        /// false is returned. The index advances past every examined entry, including invalid ones.
        /// </summary>
        public bool SendPersistVariableNext()
        {
            PersistentVariablesConfig persistentVariablesConfig;
            while (true)
            {
                persistentVariablesConfig = (PersistentVariablesConfig)persistentVariablesConfigContainer.GetElement(sendPersistentVariablesIndex);
                sendPersistentVariablesIndex++;
                if (persistentVariablesConfig == null)
                {
                    return true;
                }
                if ((persistentVariablesConfig.address.Valid == true) && (persistentVariablesConfig.wert.Valid == true))
                {
                    break; 
                }
            }
            // The package is one byte shorter than the adapter's package size and must hold at
            // least five bytes: command 0x07, then address and value, each low byte first. For
            // example, address 0x0123 gives bytes 0x23 then 0x01; only the low 16 bits of the
            // value are sent.
            byte[] package = new byte[sendPersistentVariablesAdapter.PackageSize - 1];

            package[0] = 0x07;
            package[1] = (byte)(persistentVariablesConfig.address.Wert & 0xff);
            package[2] = (byte)((persistentVariablesConfig.address.Wert & 0xff00) >> 8);
            package[3] = (byte)(((ushort)persistentVariablesConfig.wert.Wert) & 0xff);
            package[4] = (byte)((((ushort)persistentVariablesConfig.wert.Wert) & 0xff00) >> 8);

            // The progress step equals the already incremented index, so the first entry reports
            // step 1 of the Count set earlier; skipped entries make the step jump.
            if(sendPersistentVariablesProgress != null)
            {
                sendPersistentVariablesProgress.SetStep(sendPersistentVariablesProgressChannel, sendPersistentVariablesIndex);
            }

            // ConfigurationSend returning true means the package is out and
            // SendPersistVariableResult will be called with the reply.
            if (sendPersistentVariablesAdapter.ConfigurationSend(package, new DlgSetConfigurationData(SendPersistVariableResult),null) == true)
            {
                return false;
            }
            SendPersistVariableFinished(false);
            return false;
        }
        /// <summary>
        /// Reply handler: a reply whose first byte does not echo the 0x07 command ends the transfer
        /// with failure; otherwise the next entry is sent, or the transfer ends with success.
        /// </summary>
        public void SendPersistVariableResult(byte[] package, object parTag)
        {
            if(package[0] != 0x07)
            {
                SendPersistVariableFinished(false);
            }
            else
            {
                if (SendPersistVariableNext() == true)
                {
                    SendPersistVariableFinished(true);
                }
            }            
        }

        /// <summary>
        /// Completes the progress channel, reports ok through the callback with the error code
        /// always Unknown, then resets the index. Because the reset comes after the callback,
        /// starting a new transfer from inside the callback is refused.
        /// </summary>
        public void SendPersistVariableFinished(bool ok)
        {
            if (sendPersistentVariablesProgress != null)
            {
                sendPersistentVariablesProgress.SetStepFinished(sendPersistentVariablesProgressChannel);
            }
            if (dlgPersistentVariablesResult != null)
            {
                dlgPersistentVariablesResult(ok, TypeConfigurationError.Unknown);
            }
            sendPersistentVariablesIndex = 0;
        }
        /// <summary>
        /// Builds the bus sequences for all ports and starts them at once. Input devices are put
        /// into quiescent mode, control gear is reset and its settings captured, input devices are
        /// reset and their settings captured, then quiescent mode is switched off. dlgResult gets
        /// the outcome; returns false only for a missing port list.
        /// </summary>
        public bool SendDeviceConfiguration(DaliPortContainer daliPortContainer, Progress progress, byte progressChannel, SendResultEventHandler dlgResult)
        {
            if (daliPortContainer == null)
            {
                return false;
            }
            DaliSequenceContainerPorts daliSequenceContainerPorts;
            daliSequenceContainerPorts = new DaliSequenceContainerPorts((byte)daliPortContainer.Count);
            uint portMask = 0;
            // Mask with one bit per port, so every sequence targets all ports; for example, 3
            // ports give 0b111 = 7.
            for (byte i = 0; i < daliPortContainer.Count;i++)
            {
                portMask = portMask | (uint)(1 << i);
            }
            // Quiescent mode on comes first and off comes last, so both resets and all captured
            // sequences lie between them.
            inputDeviceChannelConfigContainer.AddSendQuiescentModeSequence(daliSequenceContainerPorts, portMask, true);
            controlGearConfigContainer.AddSendResetSequence(daliSequenceContainerPorts, portMask);            
            
            // Each CaptureSequences follows the matching AddSendResetSequence, so each container's
            // settings are queued after its own reset.
            daliSequenceContainerPorts.CaptureSequences(controlGearConfigContainer, null, true);
            
            inputDeviceChannelConfigContainer.AddSendResetSequence(daliSequenceContainerPorts, portMask);
           
            daliSequenceContainerPorts.CaptureSequences(inputDeviceChannelConfigContainer, null, true);

            inputDeviceChannelConfigContainer.AddSendQuiescentModeSequence(daliSequenceContainerPorts, portMask,false);
            
            daliSequenceContainerPorts.Send(daliPortContainer, progress, progressChannel, dlgResult);

            return true;
        }

        /// <summary>
        /// Same sequence build as SendDeviceConfiguration, but the sequences are only made ready
        /// and stored for StartSendReadyDeviceConfiguration, which SendAllResult_Binary calls.
        /// </summary>
        public bool MakeSendDeviceConfigurationReady(DaliPortContainer daliPortContainer, Progress progress, byte progressChannel, SendResultEventHandler dlgResult)
        {
            if (daliPortContainer == null)
            {
                return false;
            }
            DaliSequenceContainerPorts daliSequenceContainerPorts;
            daliSequenceContainerPorts = new DaliSequenceContainerPorts((byte)daliPortContainer.Count);
            uint portMask = 0;
            for (byte i = 0; i < daliPortContainer.Count; i++)
            {
                portMask = portMask | (uint)(1 << i);
            }
            inputDeviceChannelConfigContainer.AddSendQuiescentModeSequence(daliSequenceContainerPorts, portMask, true);
            controlGearConfigContainer.AddSendResetSequence(daliSequenceContainerPorts, portMask);            
            
            daliSequenceContainerPorts.CaptureSequences(controlGearConfigContainer, null, true);
            
            inputDeviceChannelConfigContainer.AddSendResetSequence(daliSequenceContainerPorts, portMask);
            
            daliSequenceContainerPorts.CaptureSequences(inputDeviceChannelConfigContainer, null, true);

            inputDeviceChannelConfigContainer.AddSendQuiescentModeSequence(daliSequenceContainerPorts, portMask, false);

            daliSequenceContainerPorts.MakeSendReady(daliPortContainer, progress, progressChannel, dlgResult);
            // A later call replaces a prepared set that was never started.
            temp_daliSequenceContainerPorts = daliSequenceContainerPorts;

            return true;
        }

        /// <summary>
        /// Starts the stored sequences once and drops them, so a second call returns false until
        /// MakeSendDeviceConfigurationReady runs again; it also returns false when nothing was
        /// prepared.
        /// </summary>
        public bool StartSendReadyDeviceConfiguration()
        {
            bool result = false;
            if(temp_daliSequenceContainerPorts != null)
            {                
                result = temp_daliSequenceContainerPorts.StartReadySending();
                temp_daliSequenceContainerPorts = null;
            }
            return result;
        }
        
        /// <summary>
        /// Sends the image and the bus sequences side by side on progress channels 0 and 2.
        /// SendAllResult1 and SendAllResult3 count down from 2, and whichever comes last reports
        /// success only if both parts succeeded. Returns false with no callback when the unit is
        /// unusable or Send refuses; in that case the sequences are not started.
        /// </summary>
        public bool SendAllData(DaliUnit_Base daliUnit, Progress progress, DlgConfigurationResult dlgResult)
        {
            if ((daliUnit == null) || (daliUnit.adapter == null) || (daliUnit.daliPortContainer == null) || (daliUnit.adapter.isOnline.Wert == false))
            {
                return false;
            }
            
            if (Send(daliUnit.adapter, progress, 0, new DlgConfigurationResult(this.SendAllResult1)) != TypeConfigurationError.NoError)
            {
                return false;
            }
            dlgSendAllResult = dlgResult;

            sendAllResult = true;
            sendAllResultCounter = 2;
            SendDeviceConfiguration(daliUnit.daliPortContainer, progress, 2, new SendResultEventHandler(this.SendAllResult3));

            return true;
        }

        /// <summary>
        /// Image-write part of SendAllData; its counting is identical to SendAllResult3, so the
        /// order in which the two parts end does not matter. For example, an image success first
        /// leaves the count at 1, then a failed sequence leaves 0 and reports Unknown.
        /// </summary>
        public void SendAllResult1(bool ok, TypeConfigurationError error)
        {
            if(sendAllResultCounter > 0)
            {
                sendAllResultCounter--;

                if (ok == false)
                {
                    sendAllResult = false;
                }

                if (sendAllResultCounter == 0)
                {


                    if (dlgSendAllResult != null)
                    {
                        if (sendAllResult == true)
                        {
                            dlgSendAllResult(true, TypeConfigurationError.NoError);
                        }
                        else
                        {
                            dlgSendAllResult(false, TypeConfigurationError.Unknown);
                        }
                    }
                }

            }
        }

        /// <summary>
        /// Bus-sequence part of SendAllData, sharing the countdown and joint result with
        /// SendAllResult1.
        /// </summary>
        public void SendAllResult3(bool ok, TypeSequenceResult error)
        {
            if (sendAllResultCounter > 0)
            {
                sendAllResultCounter--;

                if (ok == false)
                {
                    sendAllResult = false;
                }

                if (sendAllResultCounter == 0)
                {


                    if (dlgSendAllResult != null)
                    {
                        if (sendAllResult == true)
                        {
                            dlgSendAllResult(true, TypeConfigurationError.NoError);
                        }
                        else
                        {
                            dlgSendAllResult(false, TypeConfigurationError.Unknown);
                        }
                    }
                }

            }
        }

        /// <summary>
        /// Writes an OelDaten element holding the control-gear and input-device settings and, when
        /// there is any, the source text as one Line element per line; the return value sums what
        /// the two containers return.
        /// </summary>
        public override int WriteXml(XmlWriter writer)
        {
            int ret = 0;

            writer.Xml.WriteStartElement("OelDaten");
            {
                ret = ret + controlGearConfigContainer.WriteXml(writer);
                ret = ret + inputDeviceChannelConfigContainer.WriteXml(writer);
                

                if((oelSourceText !=null)&&(oelSourceText.Count > 0))
                {
                    writer.Xml.WriteStartElement("OelSourceText");
                    for (int i = 0; i < oelSourceText.Count; i++)
                    {
                        writer.Xml.WriteStartElement("Line");
                        writer.Xml.WriteString(oelSourceText[i]);
                        writer.Xml.WriteEndElement();
                    }
                    writer.Xml.WriteEndElement();
                }
            }
            writer.Xml.WriteEndElement();
            return ret;
        }

        /// <summary>
        /// Reads the children of the current OelDaten element until its end tag or the end of the
        /// document. Each known container is emptied, or created if null, before it reads its own
        /// element, so loaded data replaces rather than adds to the old data; other element names
        /// are passed over. Always returns true.
        /// </summary>
        public override bool ReadXml(XmlReader reader)
        {
            bool finish;
            // An empty OelDaten element has no end tag, so the loop must not start.
            finish = reader.Xml.IsEmptyElement;
            while (finish == false)
            {
                finish = !reader.Xml.Read();
                if (finish == false)
                {
                    switch (reader.Xml.NodeType)
                    {

                        case System.Xml.XmlNodeType.Element:
                            {
                                switch (reader.Xml.Name)
                                {
                                    case "ControlGearConfigContainer":
                                        {
                                            if(controlGearConfigContainer != null)
                                            {
                                                controlGearConfigContainer.ClearContainer();
                                            }
                                            else
                                            {
                                                controlGearConfigContainer = new ControlGearConfigContainer();
                                            }
                                            controlGearConfigContainer.ReadXml(reader);
                                        }
                                        break;
                                    case "InputDeviceChannelConfigContainer":
                                        {
                                            if (inputDeviceChannelConfigContainer != null)
                                            {
                                                inputDeviceChannelConfigContainer.ClearContainer();
                                            }
                                            else
                                            {
                                                inputDeviceChannelConfigContainer = new InputDeviceChannelConfigContainer();
                                            }
                                            inputDeviceChannelConfigContainer.ReadXml(reader);                                            
                                        }
                                        break;
                                    case "OelSourceText":
                                        {
                                            // The source text is cleared only when the file has an
                                            // OelSourceText element; without one, the current
                                            // lines stay.
                                            oelSourceText.Clear();
                                            ReadXml_OelSourceText(reader);
                                        }
                                        break;                                        
                                }
                            }
                            break;
                        case System.Xml.XmlNodeType.EndElement:
                            if (reader.Xml.Name == "OelDaten")
                            {
                                finish = true;
                            }
                            break;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Appends the text of each Line child until the OelSourceText end tag; an empty start
        /// element adds nothing, and an empty Line adds an empty string.
        /// </summary>
        private bool ReadXml_OelSourceText(XmlReader reader)
        {
            bool finish;
            finish = reader.Xml.IsEmptyElement;
            while (finish == false)
            {
                finish = !reader.Xml.Read();
                if (finish == false)
                {
                    switch (reader.Xml.NodeType)
                    {
                        case System.Xml.XmlNodeType.Element:
                            {
                                string abc;
                                switch (reader.Xml.Name)
                                {
                                    case "Line":
                                        {
                                            abc= reader.Xml.ReadString();
                                            oelSourceText.Add(abc);                                            
                                        }
                                        break;                                    
                                }
                            }
                            break;
                        case System.Xml.XmlNodeType.EndElement:
                            if (reader.Xml.Name == "OelSourceText")
                            {
                                finish = true;
                            }
                            break;
                    }
                }
            }
            return true;
        }
    }
}
