/*
 * Keeps the panel in step with one IBlinkingChainIdentification object that arrives as the sender
 * of UpdateData. UpdateData fills the three combo boxes from fixed option lists and loads the spin
 * editors, with the write-back handlers detached while it does so. It then enables each editor
 * according to the options in effect. After that, every handler writes the user's change straight
 * back to the object. While the selected ballast blinks, the blink and change interval editors
 * bound each other: the blink interval can't exceed the change interval.
 */
using System;
using System.Collections.Generic;
using DaliControl.Core.Identify;
using DevExpress.XtraEditors;

namespace DaliControl.Controls
{
    public partial class IdentificationBlinkingChainUserControl : XtraUserControl
    {
        /// <summary>
        /// Off, Unchanged, Level, MinLevel and MaxLevel, in that order. The same instances fill
        /// both the unidentified and the identified combo box, so their index positions match.
        /// </summary>
        private readonly List<BallastLevel> _notSelectedBallastLevels = new List<BallastLevel>();
        /// <summary>
        /// Holds the five shared entries plus Blink, which is appended last at index 5, so only the
        /// selected-ballast combo offers blinking.
        /// </summary>
        private readonly List<BallastLevel> _selectedBallastLevel = new List<BallastLevel>();
        /// <summary>
        /// Set from the first non-null sender passed to UpdateData. The handlers below dereference
        /// it directly, so they rely on UpdateData having bound it first.
        /// </summary>
        private IBlinkingChainIdentification _blinkingChainIdentification;

        /// <summary>
        /// The option lists are built after InitializeComponent. They stay fixed for the life of
        /// the control and UpdateData only reads them.
        /// </summary>
        public IdentificationBlinkingChainUserControl()
        {
            InitializeComponent();

            _notSelectedBallastLevels.Add(new BallastLevel(Resources.Controls.Identify.IdentificationBlinkingChainUserControl.BallastLevelOptionOff, BallastLevelOption.Off));
            _notSelectedBallastLevels.Add(new BallastLevel(Resources.Controls.Identify.IdentificationBlinkingChainUserControl.BallastLevelOptionUnchanged, BallastLevelOption.Unchanged));
            _notSelectedBallastLevels.Add(new BallastLevel(Resources.Controls.Identify.IdentificationBlinkingChainUserControl.BallastLevelOptionLevel, BallastLevelOption.Level));
            _notSelectedBallastLevels.Add(new BallastLevel(Resources.Controls.Identify.IdentificationBlinkingChainUserControl.BallastLevelOptionMinLevel, BallastLevelOption.MinLevel));
            _notSelectedBallastLevels.Add(new BallastLevel(Resources.Controls.Identify.IdentificationBlinkingChainUserControl.BallastLevelOptionMaxLevel, BallastLevelOption.MaxLevel));

            _selectedBallastLevel.AddRange(_notSelectedBallastLevels);
            _selectedBallastLevel.Add(new BallastLevel(Resources.Controls.Identify.IdentificationBlinkingChainUserControl.BallastLevelOptionBlink, BallastLevelOption.Blink));
        }

        /// <summary>
        /// Has the EventHandler signature so it can be subscribed to an event whose sender is the
        /// identification object. Calls from a non-UI thread are queued with BeginInvoke and return
        /// at once, before the update actually runs.
        /// </summary>
        public void UpdateData(object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new EventHandler(UpdateData), new[] { sender, e });
                return;
            }

            // Only the first non-null sender is kept, so later calls with a different sender
            // refresh from the object already bound.
            if (_blinkingChainIdentification == null)
            {
                _blinkingChainIdentification = sender as IBlinkingChainIdentification;
            }

            // Items are cleared before refilling so that repeated calls don't add duplicate
            // entries.
            comboBoxEditUnIdentifiedBallasts.Properties.Items.Clear();
            comboBoxEditIdentifiedBallasts.Properties.Items.Clear();
            comboBoxEditSelectedBallast.Properties.Items.Clear();
            if (_blinkingChainIdentification != null)
            {
                // Detached while filling so that setting SelectedIndex to match the stored option
                // doesn't write that option back to the object.
                comboBoxEditUnIdentifiedBallasts.Properties.SelectedIndexChanged -= comboBoxEditUnIdentifiedBallasts_SelectedIndexChanged;
                comboBoxEditIdentifiedBallasts.Properties.SelectedIndexChanged -= comboBoxEditIdentifiedBallasts_SelectedIndexChanged;
                foreach (var level in _notSelectedBallastLevels)
                {
                    // Nicht adressierte Vorschaltgeraete
                    var index = comboBoxEditUnIdentifiedBallasts.Properties.Items.Add(level);
                    // Selects the entry whose option equals the stored one. For example, a stored
                    // MinLevel is the fourth entry added, so index 3 becomes selected.
                    if (level.Level == _blinkingChainIdentification.UnIdentifiedBallastsLevelOption)
                    {
                        comboBoxEditUnIdentifiedBallasts.SelectedIndex = index;
                    }

                    // Identifizierte Vorschaltgeraete
                    index = comboBoxEditIdentifiedBallasts.Properties.Items.Add(level);
                    if (level.Level == _blinkingChainIdentification.IdentifiedBallastsLevelOption)
                    {
                        comboBoxEditIdentifiedBallasts.SelectedIndex = index;
                    }
                }

                comboBoxEditUnIdentifiedBallasts.Properties.SelectedIndexChanged += comboBoxEditUnIdentifiedBallasts_SelectedIndexChanged;
                comboBoxEditIdentifiedBallasts.Properties.SelectedIndexChanged += comboBoxEditIdentifiedBallasts_SelectedIndexChanged;

                // Selektiertes Vorschaltgeraet
                comboBoxEditSelectedBallast.Properties.SelectedIndexChanged -= comboBoxEditSelectedBallast_SelectedIndexChanged;
                
                // The same matching as above, now over six entries. A stored Blink selects index
                // 5.
                foreach (var level in _selectedBallastLevel)
                {
                    var index = comboBoxEditSelectedBallast.Properties.Items.Add(level);
                    if (level.Level == _blinkingChainIdentification.SelectedBallastLevelOption)
                    {
                        comboBoxEditSelectedBallast.SelectedIndex = index;
                    }
                }
                comboBoxEditSelectedBallast.Properties.SelectedIndexChanged += comboBoxEditSelectedBallast_SelectedIndexChanged;

                // Detached so that loading the intervals doesn't write them back or shift each
                // other's bounds through the handlers below.
                spinEditBlinkIntervalSelectedBallast.EditValueChanged -= spinEditBlinkIntervalSelectedBallast_EditValueChanged;
                spinEditChangeIntervalSelectedBallast.EditValueChanged -= spinEditChangeIntervalSelectedBallast_EditValueChanged;
                spinEditBlinkIntervalSelectedBallast.Value = _blinkingChainIdentification.BlinkInterval;
                spinEditChangeIntervalSelectedBallast.Value = _blinkingChainIdentification.ChangeInterval;
                spinEditBlinkIntervalSelectedBallast.EditValueChanged += spinEditBlinkIntervalSelectedBallast_EditValueChanged;
                spinEditChangeIntervalSelectedBallast.EditValueChanged += spinEditChangeIntervalSelectedBallast_EditValueChanged;

                // These are loaded with their handlers attached. Any assignment that changes a
                // value raises ValueChanged, which writes that same value back to the object.
                spinEditLevelUnIdentifiedBallasts.Value = _blinkingChainIdentification.LevelUnIdentified;
                spinEditLevelIdentifiedBallasts.Value = _blinkingChainIdentification.LevelIdentified;
                spinEditLevelSelectedBallast.Value = _blinkingChainIdentification.LevelSelected;
            }
            else
            {
                // With no object bound, every editor is blanked or zeroed.
                comboBoxEditUnIdentifiedBallasts.Text = string.Empty;
                comboBoxEditIdentifiedBallasts.Text = string.Empty;
                comboBoxEditSelectedBallast.Text = string.Empty;
                spinEditBlinkIntervalSelectedBallast.Value = 0;
                spinEditChangeIntervalSelectedBallast.Value = 0;
                spinEditLevelUnIdentifiedBallasts.Value = 0;
                spinEditLevelIdentifiedBallasts.Value = 0;
                spinEditLevelSelectedBallast.Value = 0;
            }

            // The chained assignment gives all four editors the same flag: usable only once an
            // object is bound.
            comboBoxEditUnIdentifiedBallasts.Enabled =
                comboBoxEditIdentifiedBallasts.Enabled =
                comboBoxEditSelectedBallast.Enabled =
                spinEditChangeIntervalSelectedBallast.Enabled = _blinkingChainIdentification != null;
            // Each dependent spin editor is usable only when its combo holds the matching option:
            // Blink for the blink interval and Level for a level.
            spinEditBlinkIntervalSelectedBallast.Enabled = (_blinkingChainIdentification != null) && (_blinkingChainIdentification.SelectedBallastLevelOption == BallastLevelOption.Blink);
            spinEditLevelUnIdentifiedBallasts.Enabled = (_blinkingChainIdentification != null) && (_blinkingChainIdentification.UnIdentifiedBallastsLevelOption == BallastLevelOption.Level);
            spinEditLevelIdentifiedBallasts.Enabled = (_blinkingChainIdentification != null) && (_blinkingChainIdentification.IdentifiedBallastsLevelOption == BallastLevelOption.Level);
            spinEditLevelSelectedBallast.Enabled = (_blinkingChainIdentification != null) && (_blinkingChainIdentification.SelectedBallastLevelOption == BallastLevelOption.Level);

            // While blinking, the two intervals bound each other. For example, with BlinkInterval
            // 3 and ChangeInterval 8, the change editor's minimum becomes 3 and the blink editor's
            // maximum becomes 8. Otherwise the designer limits of 1 and 10 are restored.
            if (spinEditBlinkIntervalSelectedBallast.Enabled)
            {
                spinEditChangeIntervalSelectedBallast.Properties.MinValue = _blinkingChainIdentification.BlinkInterval;
                spinEditBlinkIntervalSelectedBallast.Properties.MaxValue = Math.Min(_blinkingChainIdentification.ChangeInterval, 10);
            }
            else
            {
                spinEditChangeIntervalSelectedBallast.Properties.MinValue = 1;
                spinEditBlinkIntervalSelectedBallast.Properties.MaxValue = 10;
            }
        }

        /// <summary>
        /// SelectedItem is cast with as. This relies on the combo holding only BallastLevel
        /// entries, which UpdateData guarantees by filling it from the option lists.
        /// </summary>
        private void comboBoxEditUnIdentifiedBallasts_SelectedIndexChanged(object sender, EventArgs e)
        {
            var ballastLevel = comboBoxEditUnIdentifiedBallasts.SelectedItem as BallastLevel;
            _blinkingChainIdentification.UnIdentifiedBallastsLevelOption = ballastLevel.Level;
            spinEditLevelUnIdentifiedBallasts.Enabled = ballastLevel.Level == BallastLevelOption.Level;
        }

        /// <summary>
        /// Works like the unidentified handler: it stores the option and enables the level editor
        /// only for Level.
        /// </summary>
        private void comboBoxEditIdentifiedBallasts_SelectedIndexChanged(object sender, EventArgs e)
        {
            var ballastLevel = comboBoxEditIdentifiedBallasts.SelectedItem as BallastLevel;
            _blinkingChainIdentification.IdentifiedBallastsLevelOption = ballastLevel.Level;
            spinEditLevelIdentifiedBallasts.Enabled = ballastLevel.Level == BallastLevelOption.Level;
        }

        /// <summary>
        /// Unlike the other two combos, this one also toggles the blink interval editor. It
        /// recomputes the interval bounds exactly as UpdateData does, so switching to or from Blink
        /// takes effect at once.
        /// </summary>
        private void comboBoxEditSelectedBallast_SelectedIndexChanged(object sender, EventArgs e)
        {
            var ballastLevel = comboBoxEditSelectedBallast.SelectedItem as BallastLevel;
            _blinkingChainIdentification.SelectedBallastLevelOption = ballastLevel.Level;
            spinEditLevelSelectedBallast.Enabled = ballastLevel.Level == BallastLevelOption.Level;
            spinEditBlinkIntervalSelectedBallast.Enabled = ballastLevel.Level == BallastLevelOption.Blink;

            if (spinEditBlinkIntervalSelectedBallast.Enabled)
            {
                spinEditChangeIntervalSelectedBallast.Properties.MinValue = _blinkingChainIdentification.BlinkInterval;
                spinEditBlinkIntervalSelectedBallast.Properties.MaxValue = Math.Min(_blinkingChainIdentification.ChangeInterval, 10);
            }
            else
            {
                spinEditChangeIntervalSelectedBallast.Properties.MinValue = 1;
                spinEditBlinkIntervalSelectedBallast.Properties.MaxValue = 10;
            }
        }

        /// <summary>
        /// IsFloatValue is false, so the value is whole. The designer limits it to 0 through 100,
        /// and Convert.ToInt32 therefore stores it unchanged.
        /// </summary>
        private void spinEditLevelUnIdentifiedBallasts_ValueChanged(object sender, EventArgs e)
        {
            _blinkingChainIdentification.LevelUnIdentified = Convert.ToInt32(spinEditLevelUnIdentifiedBallasts.Value);
        }

        /// <summary>
        /// Writes the identified ballasts' level the same way, within the same 0 to 100 range.
        /// </summary>
        private void spinEditLevelIdentifiedBallasts_ValueChanged(object sender, EventArgs e)
        {
            _blinkingChainIdentification.LevelIdentified = Convert.ToInt32(spinEditLevelIdentifiedBallasts.Value);
        }

        /// <summary>
        /// Writes the selected ballast's level the same way, within the same 0 to 100 range.
        /// </summary>
        private void spinEditLevelSelectedBallast_ValueChanged(object sender, EventArgs e)
        {
            _blinkingChainIdentification.LevelSelected = Convert.ToInt32(spinEditLevelSelectedBallast.Value);
        }

        /// <summary>
        /// The value is always stored, but the partner bound moves only while blinking. For
        /// example, a blink interval of 4 raises the change interval's minimum to 4.
        /// </summary>
        private void spinEditBlinkIntervalSelectedBallast_EditValueChanged(object sender, EventArgs e)
        {
            _blinkingChainIdentification.BlinkInterval = Convert.ToInt32(spinEditBlinkIntervalSelectedBallast.Value);
            if (spinEditBlinkIntervalSelectedBallast.Enabled)
            {
                spinEditChangeIntervalSelectedBallast.Properties.MinValue = _blinkingChainIdentification.BlinkInterval;
            }
        }

        /// <summary>
        /// Caps the blink maximum at the smaller of the change interval and 10. A change interval
        /// of 6 gives 6, while 30 gives 10.
        /// </summary>
        private void spinEditChangeIntervalSelectedBallast_EditValueChanged(object sender, EventArgs e)
        {
            _blinkingChainIdentification.ChangeInterval = Convert.ToInt32(spinEditChangeIntervalSelectedBallast.Value);
            if (spinEditBlinkIntervalSelectedBallast.Enabled)
            {
                spinEditBlinkIntervalSelectedBallast.Properties.MaxValue = Math.Min(_blinkingChainIdentification.ChangeInterval, 10);
            }
        }

        /// <summary>
        /// Pairs a display caption with an option. The combo boxes show an entry through ToString,
        /// and the handlers read it back through Level.
        /// </summary>
        private class BallastLevel
        {
            public string Caption;
            public BallastLevelOption Level;

            public BallastLevel(string caption, BallastLevelOption level)
            {
                Caption = caption;
                Level = level;
            }

            /// <summary>
            /// Uses the caption when it is non-empty. An empty caption falls back to the enum name,
            /// such as "Off".
            /// </summary>
            public override string ToString()
            {
                if (Caption.Length > 0)
                {
                    return Caption;
                }
                return this.Level.ToString();
            }
        }
    }
}
