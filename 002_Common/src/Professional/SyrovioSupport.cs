/*
 * Opens and closes one service or developer window for the controller's bus unit. Only one window
 * exists at a time, and each close method acts only when the open window is of its kind.
 * Initialize must supply a parent with a bus unit before any window can open.
 */
namespace Professional
{
    using System.Windows.Forms;
    using DaliCommunication;
    using RenteLor;
    
    public class SyrovioSupport: ISyrovioSupport
    {
        public enum WindowType : int
        {
            NONE = 0,
            DEVELOPER_WINDOW = 1,
            SERVICE_WINDOW = 2,
        }
        
        private System.Windows.Forms.Form form;
        private SyrovioControllerDevice parent;
        
        /// <summary>
        /// develop oder service
        /// </summary>
        private WindowType type = (WindowType)(-1);
        
        /// <summary>
        /// Initialisierung.
        /// </summary>
        public void Initialize(SyrovioControllerDevice parent)
        {
            this.parent = parent;
        }
        
        #region Destructor
        /// <summary>
        /// Closes whichever window is open, regardless of its kind.
        /// </summary>
        public void Dispose() {
            this.CloseForm();
        }
        #endregion Destructor
        
        /// <summary>
        /// Does nothing while a window is already open, so opening the service window while the
        /// developer window is shown keeps the developer window; type records which kind was
        /// opened.
        /// </summary>
        private void OpenForm(WindowType type)
        {
            if (((parent != null) 
                        && (parent.DaliUnit != null) 
                        && ((this.form == null) || this.form.IsDisposed)))
            {
                this.type = type;
                this.form = new SyrovioForm(parent.DaliUnit, type);
                this.form.Show();
            }
        }
        
        /// <summary>
        /// type is not reset here, but the close methods also require form to be non-null, so a
        /// leftover type causes no second close.
        /// </summary>
        private void CloseForm()
        {
            if ((this.form != null))
            {
                this.form.Dispose();
                this.form = null;
            }
        }
        
        public void OpenServiceForm()
        {
            this.OpenForm(WindowType.SERVICE_WINDOW);
        }
        
        public void CloseServiceForm()
        {
            if (((type == WindowType.SERVICE_WINDOW)
                        && (this.form != null)))
            {
                this.CloseForm();
            }
        }
        
        public void OpenDeveloperForm()
        {
            this.OpenForm(WindowType.DEVELOPER_WINDOW);
        }
        
        public void CloseDeveloperForm()
        {
            if (((type == WindowType.DEVELOPER_WINDOW) 
                        && (this.form != null)))
            {
                this.CloseForm();
            }
        }
    }
}
