/*
 * Opens and closes the service and developer windows. Each open discards any existing window of
 * that kind and shows a new one, so at most one of each is tracked at a time. Each close shuts a
 * window that is still visible and drops the reference. The device is only stored and exposed.
 */
using System.Windows.Forms;
using RalleLio.Devices;
using RenteLor;

namespace RalleLio.IntefaceImplementations
{
    class SyrovioSupport : ISyrovioSupport
    {
        /// <summary>
        /// Debug-Form.
        /// </summary>
        private DeveloperForm _developerForm;

        /// <summary>
        /// Service-Form.
        /// </summary>
        private ServiceForm _serviceForm;

        /// <summary>
        /// Das Gerät.
        /// </summary>
        private BaseControllerDevice _device;

        /// <summary>
        /// Konstruktor.
        /// Soll die Schnittstelle sich das Gerät merken, um hier 
        /// Identifizierungsvorgänge auszulösen.
        /// </summary>
        /// <param name="device">das Messgerät</param>
        public SyrovioSupport(BaseControllerDevice device)
        {
            _device = device;
            _developerForm = null;
            _serviceForm = null;
        }

        /// <summary>
        /// Liefert das im Konstructor gelieferte Device.
        /// </summary>
        public BaseControllerDevice Device
        {
            get { return _device; }
        }

        /// <summary>
        /// Liefert das Internal DeveloperForm. Insbesondere für's SyrovioService.
        /// </summary>
        public DeveloperForm DeveloperForm
        {
            // The setter lets other code replace the tracked developer window; OpenDeveloperForm
            // and CloseDeveloperForm then act on that instance.
            get { return _developerForm; }
            set { _developerForm = value; }
        }

        /// <summary>
        /// OpenServiceForm.
        /// </summary>
        public void OpenServiceForm()
        {
            // A window the user has already closed is no longer Visible, so only the reference is
            // dropped; a visible one is closed first, so two never stay on screen together.
            if (_serviceForm != null)
            {   // Bereits im Speicher vorhanden, wird geschlossen.
                if (_serviceForm.Visible)
                    _serviceForm.Close();
                _serviceForm = null;
            }
            // Show is modeless: the call returns at once and the form stays open on its own.
            _serviceForm = new ServiceForm();
            _serviceForm.Show();
        }

        /// <summary>
        /// CloseServiceForm.
        /// </summary>
        public void CloseServiceForm()
        {
            if (_serviceForm != null)
            {   // Bereits im Speicher vorhanden, wird geschlossen.
                if (_serviceForm.Visible)
                    _serviceForm.Close();
                _serviceForm = null;
            }

        }

        /// <summary>
        /// OpenDeveloperForm.
        /// </summary>
        public void OpenDeveloperForm()
        {
            if (_developerForm != null)
            {   // Bereits im Speicher vorhanden, wird geschlossen.
                if (_developerForm.Visible)
                    _developerForm.Close();
                _developerForm = null;
            }
            _developerForm = new DeveloperForm();
            _developerForm.Show();
        }

        /// <summary>
        /// CloseDeveloperForm.
        /// </summary>
        public void CloseDeveloperForm()
        {
            if (_developerForm != null)
            {   // Bereits im Speicher vorhanden, wird geschlossen.
                if (_developerForm.Visible)
                    _developerForm.Close();
                _developerForm = null;
            }
        }

    }
}
