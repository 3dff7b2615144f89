/*
 * Public entry point through which the test program reaches the simulator: a lazily created
 * Simulator forwards device queries and window control to the internal singleton. The inner object
 * is fetched only on the first device query or ShowForm, and is then kept in a field. Until one of
 * those has run, CloseForm and Cleanup do nothing.
 */
using System;
using RenteLor;

namespace RalleLio
{
    public class Simulator : ISyrovioConnectedControllerDevices, IDisposable, ISyrovioEntryPoint, IRalleLio
    {
        private InnerSimulator _innerSimulator;

        /// <summary>
        /// Флаг, указывает, что объект был удален
        /// </summary>
        private bool _isDisposed;
        private static Simulator _instance = null;

        private string _logFileDirectory;

        public static Simulator Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new Simulator();
                }

                return _instance;
            }
        }

        public static Simulator GetInstance()
        {
            return Instance;
        }

        #region Реализация интерфейса ISyrovioScanning

        public void GetConnectedControllerDevices(out RenteLor.ISyrovioControllerDevice[] devices)
        {
            // The first call fetches the inner singleton, which can open the window if showing is
            // enabled.
            InnerInstance().GetConnectedControllerDevices(out devices);
        }
        #endregion

        #region ISyrovioEntryPoint Members

        public string LogFileDirectory
        {
            get { return _logFileDirectory; }
            set { _logFileDirectory = value; }
        }

        #endregion

        static Simulator()
        {
           _instance = null;
        }

       /// <summary>
       /// The constructor is public, so instances besides Instance can exist, and all of them share
       /// the one inner singleton.
       /// </summary>
       public Simulator()
       {
          _innerSimulator = null;
          _isDisposed = false;
       }

        public static void DoShowForm(bool value)
        {
            InnerSimulator.DoShowForm(value);
        }

        #region SyrovioControlGearSimulator Members

        private InnerSimulator InnerInstance()
        {
            if (_innerSimulator == null)
            {
                _innerSimulator = InnerSimulator.Instance;
            }

            return _innerSimulator;
        }

        public void CloseForm()
        {
            if (_innerSimulator != null)
            {
                _innerSimulator.CloseForm();
            }
        }

        public void ShowForm()
        {
            if (_innerSimulator == null)
            {
                // On the first call, fetching Instance is what opens the window, and only when
                // DoShowForm has not disabled it. Later calls open it directly, whatever that flag
                // says.
                _innerSimulator = InnerSimulator.Instance;
            }
            else
            {
                _innerSimulator.ShowForm();
            }
        }

        public void Cleanup()
        {
            if (_innerSimulator != null)
            {
                // The inner singleton is reset and this field is cleared, so later calls on this
                // Simulator fetch a newly created one.
                _innerSimulator.Cleanup();
                _innerSimulator = null;
            }
        }

        #endregion

        #region Реализация Dispose

        /// <summary>
        /// Destructor
        /// </summary>
        ~Simulator()
        {
            if (!_isDisposed)
            {
                // The shared inner singleton may still be in use elsewhere, so it is not disposed
                // from the finalizer thread.
                _isDisposed = true;
            }
        }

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
            if (_innerSimulator != null)
            {
                // Disposing the inner object runs its Cleanup, which closes the window and resets
                // its singleton.
                _innerSimulator.Dispose();
            }
        }

        #endregion
    }
}
