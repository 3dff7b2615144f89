/*
 * A toolbar button that is pressed like a check button and carries a drop-down part: the planning
 * view shows one per tool group, its main part repeats the group's last tool and its drop-down
 * lists the group's tools. BeforeToggle is raised before a click presses the button; cancelling it
 * leaves the button as it is and drops the click.
 */
using System.ComponentModel;
using DevExpress.XtraBars;

namespace DaliControl.Util.DXExtras
{
    public class BarCheckAndDropDownButton : BarButtonItem
    {
        public event CancelEventHandler BeforeToggle;

        public BarCheckAndDropDownButton()
        {
            ButtonStyle = BarButtonStyle.DropDown;
        }

        protected override void OnClick(BarItemLink link)
        {
            CancelEventArgs e = new CancelEventArgs();
            if (BeforeToggle != null)
            {
                BeforeToggle(this, e);
            }
            if (!e.Cancel)
            {
                base.OnClick(link);
            }
        }
    }
}
