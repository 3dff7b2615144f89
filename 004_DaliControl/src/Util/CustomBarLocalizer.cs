/*
 * Supplies the application's own texts for DevExpress toolbar and menu strings, and its own
 * toolbar customization control. DevExpress asks the localizer for each BarString id. Ids handled
 * here come from the application's resource class; any other id, or a null resource text, falls
 * back to the DevExpress default.
 */
namespace DaliControl.Util
{
    using DevExpress.XtraBars.Localization;
    using DevExpress.XtraBars.Customization;
    using Controls;
    using LocalizedStrings = DaliControl.Resources.Util.CustomBarLocalizer;

    internal class CustomBarLocalizer : BarLocalizer
    {
        /// <summary>
        /// A null from the lookup means there is no override, so the base localizer answers
        /// instead; an empty string is not null and is returned as it is.
        /// </summary>
        public override string GetLocalizedString(BarString id)
        {
            string localizedString = this.GetLocalizedStringInternal(id);
            if (localizedString != null)
                return localizedString;
            return base.GetLocalizedString(id);
        }

        /// <summary>
        /// Makes the toolbar customization window use DevExpressBarCustomizationControl instead of
        /// the default DevExpress control.
        /// </summary>
        protected override CustomizationControl CreateCustomizationControl()
        {
            return new DevExpressBarCustomizationControl();
        }

        /// <summary>
        /// Maps each supported id to the resource property of the same name. Supporting another
        /// text needs a new case here and a matching resource entry.
        /// </summary>
        private string GetLocalizedStringInternal(BarString id)
        {
            switch (id)
            {
                case BarString.Bar_AddOrRemove:
                    return LocalizedStrings.Bar_AddOrRemove;
                case BarString.Bar_AllItems:
                    return LocalizedStrings.Bar_AllItems;
                case BarString.Bar_CustomizeButton:
                    return LocalizedStrings.Bar_CustomizeButton;
                case BarString.Bar_CustomizeWindowCaption:
                    return LocalizedStrings.Bar_CustomizeWindowCaption;
                case BarString.Bar_MenuAnimationFade:
                    return LocalizedStrings.Bar_MenuAnimationFade;
                case BarString.Bar_MenuAnimationNone:
                    return LocalizedStrings.Bar_MenuAnimationNone;
                case BarString.Bar_MenuAnimationRandom:
                    return LocalizedStrings.Bar_MenuAnimationRandom;
                case BarString.Bar_MenuAnimationSlide:
                    return LocalizedStrings.Bar_MenuAnimationSlide;
                case BarString.Bar_MenuAnimationSystem:
                    return LocalizedStrings.Bar_MenuAnimationSystem;
                case BarString.Bar_MenuAnimationUnfold:
                    return LocalizedStrings.Bar_MenuAnimationUnfold;
                case BarString.Bar_NewMenuName:
                    return LocalizedStrings.Bar_NewMenuName;
                case BarString.Bar_NewStatusBarName:
                    return LocalizedStrings.Bar_NewStatusBarName;
                case BarString.Bar_NewToolbarCaption:
                    return LocalizedStrings.Bar_NewToolbarCaption;
                case BarString.Bar_NewToolbarCustomNameFormat:
                    return LocalizedStrings.Bar_NewToolbarCustomNameFormat;
                case BarString.Bar_NewToolbarName:
                    return LocalizedStrings.Bar_NewToolbarName;
                case BarString.Bar_None:
                    return LocalizedStrings.Bar_None;
                case BarString.Bar_PopupMenuEditor:
                    return LocalizedStrings.Bar_PopupMenuEditor;
                case BarString.Bar_RenameToolbarCaption:
                    return LocalizedStrings.Bar_RenameToolbarCaption;
                case BarString.Bar_ResetBar:
                    return LocalizedStrings.Bar_ResetBar;
                case BarString.Bar_ResetBarCaption:
                    return LocalizedStrings.Bar_ResetBarCaption;
                case BarString.Bar_ResetButton:
                    return LocalizedStrings.Bar_ResetButton;
                case BarString.Bar_ToolBarMenu:
                    return LocalizedStrings.Bar_ToolBarMenu;
                case BarString.Bar_UnassignedItems:
                    return LocalizedStrings.Bar_UnassignedItems;
                case BarString.Bar_ToolbarNameCaption:
                    return LocalizedStrings.Bar_ToolbarNameCaption;
                // Ids without a case return null, which GetLocalizedString treats as a request for
                // the default text.
                default:
                    return null;
            }
        }
    }
}
