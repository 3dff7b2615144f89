/*
 * Hosts the simulator window on its own thread and passes calls from other threads to it. The
 * constructor starts a thread that applies the dark skin, builds the form and runs its message
 * loop, and returns once the form's window exists. The data methods move their work onto that
 * thread with Invoke. Every method does nothing until the form exists.
 */
using System.Windows.Forms;

using System.Threading;


using DevExpress.Utils;
using DevExpress.Skins;


using RalleLio.Devices;


namespace RalleLio
{
    interface IGuiUpdater
    {
        void ReloadList();
        void ClearGuiList();

        void RefreshGrids();

        void SetOwner();
    }

    /// <summary>
    /// A form for displaying in a separate thread from the main application
    /// </summary>
    /// 
    class GuiFormThread
    {
        private Thread _thread;
        private SimulatorGUI _gui;

        /// <summary>
        /// Constructor
        /// </summary>
        public GuiFormThread()
        {
            _gui = null;
            CreateThreadedForm();
        }

        private void CreateThreadedForm()
        {

            _gui = null;
            Form.CheckForIllegalCrossThreadCalls = false;

            // Mono's X11 driver is not safe with a second GUI thread (its windows deadlock on a
            // scroll and break the host's message loop), so there the window lives on the host's
            // UI thread, the STA thread that asks for the controllers.
            if (System.Type.GetType("Mono.Runtime") != null && Thread.CurrentThread.GetApartmentState() == ApartmentState.STA)
            {
                _gui = new SimulatorGUI();
                SetOwner();
                _gui.Show();
                return;
            }

            // The form is built on this thread rather than the caller's, so it belongs to this
            // thread's message loop, and Application.Run blocks here until the form closes.
            _thread = new Thread(() =>
            {
                SkinManager.EnableFormSkins();
                DevExpress.LookAndFeel.UserLookAndFeel.Default.SkinName = "Black";

                        _gui = new SimulatorGUI();
                        // Called right after construction on the form's own thread, which is why
                        // SetOwner needs no Invoke.
                        SetOwner();
                        Application.Run(_gui);
                    });

            // Must be set before Start, because Windows Forms expects a single-threaded apartment
            // for its UI thread.
            _thread.SetApartmentState(ApartmentState.STA);
            _thread.Start();
            // Waits until the thread has built the form and its window, so calls right after the
            // constructor, such as ReloadList binding the grid, reach the form.
            while (_gui == null || !_gui.IsHandleCreated)
                Thread.Sleep(10); // let the thread build the form
            


        }

        public void Close()
        {
            if (_gui != null)
            {
                _gui.CloseForm();
            }
        }

        public void Show()
        {
            if(_gui != null && _gui.IsDisposed)
            {
                CreateThreadedForm();
            }
        }

        public bool IsVisible
        {
            get
            {
                // A form still being built on its thread counts, so it is not built twice.
                return _gui == null || !_gui.IsDisposed;
            }
        }

        #region Gui Task

        delegate void SetDataSourceDelegate(GridViewDeviceList data);
        public void SetDataSource(GridViewDeviceList data)
        {
            if (_gui != null && _gui.IsHandleCreated)
            {
                // From another thread this calls the same method again through Invoke, which
                // blocks until it runs on the form's thread, where InvokeRequired is false and the
                // call reaches the form.
                if (_gui.InvokeRequired)
                    _gui.Invoke(new SetDataSourceDelegate(SetDataSource), data);
                else
                    _gui.SetDataSource(data);
            }
        }

        delegate void ClearGuiListDelegate();
        public void ClearGuiList()
        {
            if (_gui != null && _gui.IsHandleCreated)
            {
                // The null argument array matches the parameterless delegate.
                if (_gui.InvokeRequired)
                    _gui.Invoke(new ClearGuiListDelegate(ClearGuiList), null);
                else
                    _gui.ClearGuiList();
            }
        }

        delegate void RefreshDelegate();
        public void RefreshGrids()
        {
            if (_gui != null && _gui.IsHandleCreated)
            {
                if (_gui.InvokeRequired)
                    _gui.Invoke(new RefreshDelegate(RefreshGrids), null);
                else
                    _gui.RefreshGrids();
            }
        }

        public void SetOwner()
        {
            if (_gui != null)
            {
                _gui.SetOwner();
            }
        }
        #endregion
    }
}
