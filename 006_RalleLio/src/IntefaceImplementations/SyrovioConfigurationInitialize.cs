/*
 * Implements the device search for the simulator by filling the caller's XmlDocument with a device
 * configuration. SearchDevicesAndReadConfigurationFromDevices takes one of three paths: load a
 * file named by the developer form, copy this device's real project over the document, or merge
 * the two. The merge loads the caller's document into a temporary ControllerDevice and walks this
 * device's ports. There it adds or updates ports, ballasts, coupler devices and couplers, then
 * copies the temporary device's real project back into the caller's document. Every step reports
 * through DoProgress, and an Abort answer stops the merge.
 */
using System;
using System.Text;
using RenteLor;
using System.Xml;
using System.IO;
using RalleLio.Devices;
using XMLSolrodorConfig;
using RalleLio.Properties;
using System.Threading;

namespace RalleLio.IntefaceImplementations
{
    internal class SyrovioConfigurationInitialize : ISyrovioConfigurationInitialize
    {
        /// <summary>
        /// The device whose real project is the source of every search result.
        /// </summary>
        private readonly BaseControllerDevice _device;

        public SyrovioConfigurationInitialize(BaseControllerDevice device)
        {
            _device = device;
        }

        #region SyrovioConfigurationInitialize

        public void InitializeNewDevices()
        {
        }

        public void InitializeAllDevices()
        {
        }


        public event ProgressInfoDelegate SearchDevicesAndReadConfigurationFromDevicesProgressInfo;
        /// <summary>
        /// Pauses 50 ms on every call, even with no subscribers. Returns true only when a handler
        /// answers Abort; with no handler it returns false and the search runs to the end. Calls
        /// made with cancelable false ignore the result.
        /// </summary>
        protected bool DoProgress(int step, int maxStep, string message, bool cancelable)
        {
            Thread.Sleep(50);
            if (ReferenceEquals(SearchDevicesAndReadConfigurationFromDevicesProgressInfo, null)) return false;

            return SearchDevicesAndReadConfigurationFromDevicesProgressInfo(SyrovioProgressBarStyle.Blocks, step, maxStep, message, cancelable) == ProgressInfoResult.Cancel;
        }

        public void SearchDevicesAndReadConfigurationFromDevices(XmlDocument config)
        {
            // When the developer form names a file and this device has a real project, the
            // caller's document is loaded from that file instead of being searched.
            if (!ReferenceEquals(_device.SyrovioSupport.DeveloperForm, null) && !String.IsNullOrEmpty(_device.SyrovioSupport.DeveloperForm.AlwaysReturnThisFileOnSearchDevices) && _device != null && _device.RealProject != null)
            {
                DoProgress(0, 100, Resources.SearchMergeCopyDoc, false);

                config.Load(_device.SyrovioSupport.DeveloperForm.AlwaysReturnThisFileOnSearchDevices);

                DoProgress(100, 100, Resources.SearchMergeCopyDoc, false);
            }
            else if (!Info.MergeXmlFile && _device != null && _device.RealProject != null)
            {
                // When Info.MergeXmlFile is false, the caller's document is simply replaced by
                // this device's real project.
                DoProgress(0, 100, Resources.SearchMergeCopyDoc, false);

                if (config != null) CopyXml(config, _device.RealProject);

                DoProgress(100, 100, Resources.SearchMergeCopyDoc, false);
            }
            else
            {
                var abort = false;

                if (_device != null && _device.RealProject != null)
                {
                    if (config == null)
                    {
                        DoProgress(0, 100, Resources.SearchMergeCopyDoc, false);

                        config = (XmlDocument)_device.RealProject.Clone();

                        DoProgress(100, 100, Resources.SearchMergeCopyDoc, false);
                    }
                    else if (config.DocumentElement == null || !config.DocumentElement.HasChildNodes)
                    {
                        // An empty or childless document is overwritten with the real project,
                        // since there is nothing to merge.
                        DoProgress(0, 100, Resources.SearchMergeCopyDoc, false);

                        CopyXml(config, _device.RealProject);

                        DoProgress(100, 100, Resources.SearchMergeCopyDoc, false);
                    }
                    else
                    {
                        // both elements contain some data - we now try to merge them...

                        var theMergeDevice = new ControllerDevice(_device.DeviceIndex, null, _device.Id, _device.Name);
                        // Loading config into a temporary device without a GUI updater parses it
                        // into ports without touching the screen; the caller's document is
                        // rewritten only at the end.
                        theMergeDevice.RealProject = config;

                        // Resets the found state in the caller's configuration; matched ballasts
                        // and couplers then take their found flag from this device's entries.
                        theMergeDevice.SetAllDevicesNotFound();

                        var ports = _device.DevicePorts;
                        var numberPorts = ports.Length;
                        // Progress uses a 1000-step scale split evenly among the ports. With 4
                        // ports each port gets 250 steps, so port 2 starts at 500. Ballasts use
                        // the first half of a port's share and coupler devices the second half.
                        var deviceProgresspart = 1000 / numberPorts;

                        for (var i = 0; i < numberPorts && !abort; i++)
                        {
                            var currentPort = ports[i];
                            var currDevProgress = (double)deviceProgresspart * i;
                            abort = DoProgress(Convert.ToInt32(currDevProgress), 1000, Resources.SearchMergeSearchDevs,
                                               true);
                            if (abort) break;

                            if (currentPort != null)
                            {
                                // Every non-null port gets a matching port in the merge device,
                                // even one that isn't Initialized and so adds no ballasts or
                                // couplers.
                                theMergeDevice.AddPort(i);
                                if (currentPort.Status == SolrodorPortStatus.On)
                                {
                                    abort = EnableOrAddBallastList(theMergeDevice, currentPort.Ballasts, deviceProgresspart, currDevProgress, 1000);
                                    if (abort) break;

                                    abort = EnableOrAddCouplerDeviceList(theMergeDevice, currentPort.CouplerDevices, deviceProgresspart, currDevProgress, 1000);
                                }
                            }
                        }

                        // An abort returns before CopyXml, so the caller's document keeps its
                        // original content.
                        if (abort) return;

                        abort = DoProgress(1000, 1000, "", true);

                        if (abort) return;

                        // The merged result is read back from the temporary device, including any
                        // ports, ballasts and coupler devices added during the merge.
                        var theProject = theMergeDevice.RealProject;
                        if (theProject != null)
                        {
                            CopyXml(config, theProject);
                        }
                    }
                }
                else
                {
                    // When this device has no real project, a null or empty config is left as it
                    // is and only the progress is completed.
                    if (config == null)
                    {
                        DoProgress(100, 100, Resources.SearchMergeCopyDoc, false);

                        return;
                    }
                    
                    if (config.DocumentElement == null || !config.DocumentElement.HasChildNodes)
                    {
                        DoProgress(100, 100, Resources.SearchMergeCopyDoc, false);

                        return;
                    }


                    DoProgress(0, 100, Resources.SearchMergeCopyDoc, false);
                    
                    if (_device != null)
                    {
                        // A non-empty config is loaded into a temporary device, its found state is
                        // reset, and it is written back into the caller's document.
                        var theMergeDevice = new ControllerDevice(_device.DeviceIndex, null, _device.Id, _device.Name);
                        theMergeDevice.RealProject = config;

                        theMergeDevice.SetAllDevicesNotFound();
                        
                        CopyXml(config, theMergeDevice.RealProject);
                    }


                    DoProgress(100, 100, Resources.SearchMergeCopyDoc, false);
                }
            }
        }

        /// <summary>
        /// Places coupler devices in the second half of the port's progress share. Example: a share
        /// of 250 starting at 500 with 2 coupler devices gives each 62.5 steps, starting at 625 and
        /// 687.5. Returns true as soon as a progress report or a coupler device's couplers were
        /// aborted.
        /// </summary>
        protected bool EnableOrAddCouplerDeviceList(BaseControllerDevice dcDevice, CouplerDeviceList controllerCouplerDevices, int deviceprogresspart, double currDevProgress, int maxSteps)
        {
            var abort = false;
            if(dcDevice != null && controllerCouplerDevices != null && controllerCouplerDevices.Count > 0)
            {
                var numberCouplerDevices = controllerCouplerDevices.Count;
                double couplerDeviceProgresspart = (deviceprogresspart / 2.0) / numberCouplerDevices;
                double progressOffset = (deviceprogresspart / 2.0) + currDevProgress;

                double numprocessed = 0;
                double couplerProgressOffset;
                foreach (var controllercouplerdevice in controllerCouplerDevices)
                {
                    couplerProgressOffset = progressOffset + (couplerDeviceProgresspart * numprocessed);
                    abort = DoProgress(Convert.ToInt32(couplerProgressOffset), maxSteps, Resources.SearchMergeCouplerDevice + " - " + controllercouplerdevice.Value.ID, true);
                    if(abort) break;
                    abort = EnableOrAddCouplerDevice(dcDevice, controllercouplerdevice.Value, couplerDeviceProgresspart, couplerProgressOffset, maxSteps);
                    numprocessed++;
                    if(abort) break;
                }
            }
            return abort;
        }

        /// <summary>
        /// Finds the coupler device by ID in the merge device and adds it when it is missing or
        /// sits on another port number. It then merges the couplers one by one, each taking an
        /// equal part of the given progress share. A null coupler list returns false without adding
        /// the device.
        /// </summary>
        protected bool EnableOrAddCouplerDevice(BaseControllerDevice dcDevice, CouplerDevice controllercouplerdevice, double couplerDeviceProgresspart, double couplerProgressOffset, int maxSteps)
        {
            var abort = false;
            if (dcDevice == null || controllercouplerdevice == null || controllercouplerdevice.CouplerList == null) return false;

            var dcCouplerDevice = dcDevice.FindCouplerDevice(controllercouplerdevice.ID);
            if (dcCouplerDevice == null || dcCouplerDevice.Port.PortNumber != controllercouplerdevice.Port.PortNumber)
            {
                dcCouplerDevice = dcDevice.AddCouplerDevice(controllercouplerdevice.Port.PortNumber, controllercouplerdevice);
            }

            var numberOfCouplers = controllercouplerdevice.CouplerList.Count;
            var couplerProgresspart = couplerDeviceProgresspart / numberOfCouplers;

            double numProcessed = 0;
            double couplerProgressOffset2;
            foreach (var controllerCoupler in controllercouplerdevice.CouplerList)
            {
                couplerProgressOffset2 = couplerProgressOffset + (couplerProgresspart * numProcessed);
                abort = DoProgress(Convert.ToInt32(couplerProgressOffset2), maxSteps, Resources.SearchMergeCoupler + " - " + controllerCoupler.Value.Id, true);
                if(abort) break;
                // Only the progress call before each coupler can abort; merging the coupler itself
                // returns nothing.
                EnableOrAddCoupler(dcDevice, controllerCoupler.Value);
                numProcessed++;
            }
            return abort;
        }

        /// <summary>
        /// A coupler counts as the same only when its id, its coupler device's ID and that device's
        /// port number all match; then its attributes and found flag are copied. Otherwise it is
        /// added to the merge device's coupler device with the same ID, which
        /// EnableOrAddCouplerDevice ensures before this call.
        /// </summary>
        protected void EnableOrAddCoupler(BaseControllerDevice dcDevice, Coupler controllerCoupler)
        {
            if (dcDevice == null || controllerCoupler == null) { return; }

            var dcCoupler = dcDevice.FindCoupler(controllerCoupler.Id);
            if (dcCoupler != null && dcCoupler.Couplerdevice != null && dcCoupler.Couplerdevice.ID == controllerCoupler.Couplerdevice.ID 
                && dcCoupler.Couplerdevice.Port.PortNumber == controllerCoupler.Couplerdevice.Port.PortNumber)
            {
                dcCoupler.CopyAttributes(controllerCoupler);
                dcCoupler.CouplerFound = controllerCoupler.CouplerFound;
            }
            else
            {
                var dcCouplerDevice = dcDevice.FindCouplerDevice(controllerCoupler.Couplerdevice.ID);
                dcCouplerDevice.AddCoupler(controllerCoupler);
            }
        }


        /// <summary>
        /// Ballasts share the first half of the port's progress share, using integer division. A
        /// share of 250 with 3 ballasts gives 125 / 3 = 41 steps each, so reports come at 500, 541
        /// and 582. Progress is reported before each ballast is merged, so an abort skips the
        /// ballast it was reporting.
        /// </summary>
        protected bool EnableOrAddBallastList(BaseControllerDevice dcDevice, BallastList controllerBallasts, int deviceProgressPart, double currDevProgress, int maxSteps)
        {
            if (dcDevice == null || controllerBallasts == null || controllerBallasts.Count == 0) { return false; }
            var ret = false;

            var numBallasts = controllerBallasts.Count;
            double ballastProgressPart = deviceProgressPart / 2 / numBallasts;
            double numProcessed = 0;
            foreach (var b in controllerBallasts)
            {
                double newProgress = currDevProgress + (ballastProgressPart * numProcessed);
                ret = DoProgress(Convert.ToInt32(newProgress), maxSteps, Resources.SearchMergeEnableBallast + " - " + b.Value.Id, true);
                numProcessed++;        
                if(ret)break;
                SetBallastFoundOrAddBallast(dcDevice, b.Value);
            }
            return ret;
        }

        /// <summary>
        /// A ballast is updated in place only when one with the same id exists on the same port
        /// number. Otherwise AddBallast places it on its port and creates that port if needed.
        /// </summary>
        protected void SetBallastFoundOrAddBallast(BaseControllerDevice dcDevice, Ballast theControllerBallast)
        {
            if (dcDevice == null || theControllerBallast == null) { return; }

            var id = theControllerBallast.Id;
            var dcBallast = dcDevice.FindBallast(id);

            if (dcBallast != null && dcBallast.Deviceport != null && dcBallast.Deviceport.PortNumber == theControllerBallast.Deviceport.PortNumber)
            {
                dcBallast.CopyAttributes(theControllerBallast);
                dcBallast.BallastFound = theControllerBallast.BallastFound;
            }
            else
            {
                dcDevice.AddBallast(theControllerBallast.Deviceport.PortNumber, theControllerBallast);
            }
        }

        /// <summary>
        /// Writes src to a string and reloads target from it. This replaces target's content but
        /// keeps the same object, so a caller holding the document sees the result.
        /// </summary>
        protected void CopyXml(XmlDocument target, XmlDocument src)
        {
            var sb = new StringBuilder();
            TextWriter textWriter = new StringWriter(sb);
            var tw = new XmlTextWriter(textWriter);
            src.WriteTo(tw);
            target.LoadXml(sb.ToString());
        }
        #endregion
    }
}
