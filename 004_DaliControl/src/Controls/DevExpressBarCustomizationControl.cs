/*
 * Localizes the DevExpress toolbar customization panel by overwriting the captions of the
 * inherited buttons, check boxes, labels and tab pages with strings from the application's
 * resource class. All work happens in the constructor, after the base class has built its
 * controls, so every instance opens with the localized text.
 */
using System.Windows.Forms;
using DevExpress.XtraBars.Customization;
using DevExpressBarCustomizationControlResources = DaliControl.Resources.Controls.DevExpressBarCustomizationControl;

namespace DaliControl.Controls
{
    /// <summary>
    /// Subclass of the DevExpress CustomizationControl that adds no behavior beyond the translated
    /// captions.
    /// </summary>
    public class DevExpressBarCustomizationControl: CustomizationControl
    {
        /// <summary>
        /// Runs after the base constructor, which is why the inherited controls already exist and
        /// can be relabelled here.
        /// </summary>
        public DevExpressBarCustomizationControl()
        {
            btClose.Text = DevExpressBarCustomizationControlResources.btClose_Text;
            btDeleteBar.Text = DevExpressBarCustomizationControlResources.btDeleteBar_Text;
            btNBDlgCancel.Text = DevExpressBarCustomizationControlResources.btNBDlgCancel_Text;
            btNBDlgOk.Text = DevExpressBarCustomizationControlResources.btNBDlgOk_Text;
            btNewBar.Text = DevExpressBarCustomizationControlResources.btNewBar_Text;
            btOptions_Reset.Text = DevExpressBarCustomizationControlResources.btOptions_Reset_Text;
            btRenameBar.Text = DevExpressBarCustomizationControlResources.btRenameBar_Text;
            btResetBar.Text = DevExpressBarCustomizationControlResources.btResetBar_Text;
            // Option check boxes take their text from resources, while their checked state stays
            // with the base control.
            cbOptions_largeIcons.Text = DevExpressBarCustomizationControlResources.cbOptions_largeIcons_Text;
            cbOptions_MenuAnimation.Text = DevExpressBarCustomizationControlResources.cbOptions_MenuAnimation_Text;
            cbOptions_showFullMenusAfterDelay.Text = DevExpressBarCustomizationControlResources.cbOptions_showFullMenusAfterDelay_Text;
            cbOptions_ShowShortcutInTips.Text = DevExpressBarCustomizationControlResources.cbOptions_ShowShortcutInTips_Text;
            cbOptions_showTips.Text = DevExpressBarCustomizationControlResources.cbOptions_showTips_Text;
            cbOptionsShowFullMenus.Text = DevExpressBarCustomizationControlResources.cbOptionsShowFullMenus_Text;
            // The Categories, Commands and Description captions on the commands page are set
            // separately from their list contents, which the base control fills.
            lbCategories.Text = DevExpressBarCustomizationControlResources.lbCategories_Text;
            lbCategoriesCaption.Text = DevExpressBarCustomizationControlResources.lbCategoriesCaption_Text;
            lbCommands.Text = DevExpressBarCustomizationControlResources.lbCommands_Text;
            lbCommandsCaption.Text = DevExpressBarCustomizationControlResources.lbCommandsCaption_Text;
            lbDescCaption.Text = DevExpressBarCustomizationControlResources.lbDescCaption_Text;
            lbDescription.Text = DevExpressBarCustomizationControlResources.lbDescription_Text;
            lbOptions_MenuAnimation.Text = DevExpressBarCustomizationControlResources.lbOptions_MenuAnimation_Text;
            lbOptions_Other.Text = DevExpressBarCustomizationControlResources.lbOptions_Other_Text;
            lbOptions_PCaption.Text = DevExpressBarCustomizationControlResources.lbOptions_PCaption_Text;
            lbToolbarCaption.Text = DevExpressBarCustomizationControlResources.lbToolbarCaption_Text;
            // Tab page titles are set last and cover the Commands, Options and Toolbars pages.
            tpCommands.Text = DevExpressBarCustomizationControlResources.tpCommands_Text;
            tpOptions.Text = DevExpressBarCustomizationControlResources.tpOptions_Text;
            tpToolbars.Text = DevExpressBarCustomizationControlResources.tpToolbars_Text;
        }
        
    }
}
