/*
 * Connects the port step events to the controller's stages and forwards every event to the
 * subscribers of DelegateStep. A cancel from any subscriber stops the search. PortFinished from
 * all ports switches the devices and starts the scan thread, PortScanFinished from all ports
 * starts the read thread, and PortCompleted from all ports raises SearchDone and finishes the run.
 */
using DaliCommunication;
using Professional;

namespace Common.FindUnits
{
    public partial class Controller
    {
        /// <summary>
        /// These threads are created by ReadData and ScanData and are stopped by Stop or at the
        /// start of a new search.
        /// </summary>
        private ThreadEx readerThread = null;
        private ThreadEx scanThread = null;

        /// <summary>
        /// Returns Continue when nobody is subscribed. With several subscribers, the multicast call
        /// returns the result of the last one invoked.
        /// </summary>
        private ResultType DelegateStepChecked(DelegateType type, object data)
        {
            ResultType systemDelegateStep = ResultType.Continue;

            if (delegateStep != null)
                systemDelegateStep = delegateStep(type, data);
            
            return systemDelegateStep;
        }


        private void ReadData()
        {
            // StartThread fills readerThread by reference. The null check covers the case where no
            // thread was created.
            ThreadEx.StartThread(ref readerThread, new ThreadEx.ThreadStartEx(this.ReadThreadStartFunction));
            if (readerThread != null)
                readerThread.Name = "DaliProfessionalModul.FindUnits.Read";
        }

        private void ScanData()
        {
            ThreadEx.StartThread(ref scanThread, new ThreadEx.ThreadStartEx(this.ScanThreadStartFunction));
            if (scanThread != null)
                scanThread.Name = "DaliProfessionalModul.FindUnits.Search";
        }

        /// <summary>
        /// Only a Cancel result calls Stop here. Other results are simply returned to the port that
        /// raised the event.
        /// </summary>
        private ResultType DelegateStepFunction(DelegateType type, object obj)
        {
            // The ThreadFunction of the Port are running there:
            // First  the port-object is active and set it´s state _ The Port::
            // Later than the Signal reaches controller -> The Control::DelegateStepFunction
            ResultType result = ResultType.Continue;
            switch (type)
            {
                case DelegateType.PortError:
                    result = DelegateStepChecked(type, obj);
                    break;

                case DelegateType.PortFinished:
                    {
                        result = DelegateStepChecked(type, obj);
                        // Each port's event triggers this check, but the scan starts only once,
                        // when the last port reports Finished and the subscribers let the run
                        // continue.
                        if (result == ResultType.Continue && PortsFinished) //Die Ports sind fertig und das Suchen knnte starten.
                        {
                            // Angeschlossene EVG´s werden in den Herstellermodus umgestellt
                            foreach (Port port in ports)
                            {
                                port.SetSyrovioMode();
                            }

                            ScanData();
                        }
                    }
                    break;

                case DelegateType.PortScanFinished:
                    {
                        result = DelegateStepChecked(type, obj);
                        if (result == ResultType.Continue && ScanFinished)
                        {  
                            ReadData();
                        }
                    }
                    break;

                case DelegateType.PortCompleted:
                    {
                        result = DelegateStepChecked(type, obj);
                        // The check does not depend on the subscriber's answer to PortCompleted.
                        // Once all ports are complete, the SearchDone result replaces it and
                        // decides whether Stop is also called.
                        if (PortsCompleted)
                        {
                            result = DelegateStepChecked(DelegateType.SearchDone, obj);
                            Finish();
                        }
                    }
                    break;

                case DelegateType.PreControllerFound:
                    {
                        result = DelegateStepChecked(type, obj);
                    }
                    break;

                default:
                    result = DelegateStepChecked(type, obj);
                    break;
            }

            if (ResultType.Cancel == result)
            {
                Stop();
            }

            return result;
        }


    }
}
