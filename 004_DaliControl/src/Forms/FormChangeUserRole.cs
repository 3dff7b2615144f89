/*
 * Lets the operator pick an access level from a radio group and, once the project accepts the
 * typed password for that level, stores it as the application-wide current level. The constructor
 * decides whether the third, service choice exists at all, the Load handler preselects the choice
 * that matches the current level, and the start button checks the password for the selected index.
 * A wrong password only shows an error and leaves the dialog open for another try.
 */
using System;
using System.Windows.Forms;
using DaliControl.Core.CommandInfrastructure;

namespace DaliControl.Forms
{
    /// <summary>
    /// Provides the form for changing the UI user level.
    /// </summary>
    public partial class FormChangeUserRole : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FormChangeUserRole"/> class.
        /// </summary>
        public FormChangeUserRole()
        {
            InitializeComponent();

            // Remove the service menu item, if the user doesn't hold down the Shift key
            if ((ModifierKeys & Keys.Shift) != Keys.Shift)
            {
                // ModifierKeys is read once while the form is built, so Shift must be held as the
                // dialog is opened; without it index 2 never exists and the service case below
                // can't be chosen.
                radioGroup1.Properties.Items.RemoveAt(2);
            }
        }

        private void FormChangeUserRole_Load(object sender, EventArgs e)
        {
            switch (Globals.CurrentUserLevel)
            {
                case CommandUserLevel.FacilityManager:
                    radioGroup1.SelectedIndex = 0;
                    break;

                case CommandUserLevel.Developer:
                    radioGroup1.SelectedIndex = 1;
                    break;

                case CommandUserLevel.Service:
                    {
                        // A service user who opened the dialog without Shift gets no preselection,
                        // because index 2 was removed in the constructor.
                        if (radioGroup1.Properties.Items.Count > 2)
                        {
                            radioGroup1.SelectedIndex = 2;
                            break;
                        }

                        radioGroup1.SelectedIndex = -1;
                        break;
                    }

                default:
                    radioGroup1.SelectedIndex = -1;
                    break;
            }
        }

        private void bttStartLogin_Click(object sender, EventArgs e)
        {
            // Indices map directly to levels: 0 FacilityManager, 1 Developer, 2 Service; with index -1
            // no case matches and the click does nothing.
            switch (radioGroup1.SelectedIndex)
            {
                case 0:
                    {
                        if (DaliControl.Core.Project.Project.Instance.IsPWDValid(txtPwd.Text, CommandUserLevel.FacilityManager))
                        {
                            SetRoleAndClose(CommandUserLevel.FacilityManager);
                        }
                        else
                        {
                            ShowLoginError();
                        }

                        break;
                    }

                case 1:
                    {
                        if (DaliControl.Core.Project.Project.Instance.IsPWDValid(txtPwd.Text, CommandUserLevel.Developer))
                        {
                            SetRoleAndClose(CommandUserLevel.Developer);
                        }
                        else
                        {
                            ShowLoginError();
                        }

                        break;
                    }

                case 2:
                    {
                        if (DaliControl.Core.Project.Project.Instance.IsPWDValid(txtPwd.Text, CommandUserLevel.Service))
                        {
                            SetRoleAndClose(CommandUserLevel.Service);
                        }
                        else
                        {
                            ShowLoginError();
                        }

                        break;
                    }
            }
        }

        private void radioGroup1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Keeps the login button disabled while no level is selected.
            bttStartLogin.Enabled = (radioGroup1.SelectedIndex != -1);
        }

        private void ShowLoginError()
        {
            DevExpress.XtraEditors.XtraMessageBox.Show(
                DaliControl.Resources.Forms.FormChangeUserRole.LoginErrorMessage,
                 "",
                 MessageBoxButtons.OK,
                 MessageBoxIcon.Hand
            );

        }

        private void SetRoleAndClose(CommandUserLevel Role)
        {
            Globals.CurrentUserLevel = Role;
            // Setting DialogResult on a modal form closes it with OK; the level is assigned first,
            // so it is already in effect when the caller's ShowDialog returns.
            DialogResult = DialogResult.OK;
        }
    }
}
