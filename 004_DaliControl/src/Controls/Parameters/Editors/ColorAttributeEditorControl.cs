/*
 * Edits one colour through a wheel picker, hue/saturation/brightness track bars and spin edits,
 * and red/green/blue spin edits, all kept in step. The wheel's current HSB value is the only
 * stored colour. Each editor's changed handler reads that value, replaces one component and writes
 * it back. The wheel then raises CurrentColorChanged, whose handler pushes the new values into all
 * nine editors, repaints the swatch and raises EditValueChanged. Edits are cancelled before they
 * take effect when the user's level does not meet the level required for SetAttributeValueCommand.
 * EditValue converts between the wheel's HSB and Core.Color.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DaliControl.Controls;
using DaliControl.Controls.WheelColorPicker;
using DaliControl.Core;
using DaliControl.Core.Attributes.Commands;
using DaliControl.Core.CommandInfrastructure;
using DaliControl.Util;
using Color=System.Drawing.Color;

namespace DaliControl.Controls.Parameters.Editors
{
	#region ColorAttributeEditorControl

	/// <summary>
	/// ColorAttributeEditorControl
	/// </summary>
	public class ColorAttributeEditorControl 
		: DevExpress.XtraEditors.XtraUserControl
	{
		/// <summary>
		/// Raised from the wheel's change handler once all editors and the swatch show the new
		/// colour.
		/// </summary>
		public event EventHandler EditValueChanged;
		public event EventHandler EditorEnteredOrLeft;
		/// <summary>
		/// Backing field for MenuManager, which also passes it on to the six spin edits.
		/// </summary>
		private DevExpress.XtraBars.BarManager menuManager;
		/// <summary>
		/// Guards the wheel handler against running again while it is still updating the editors.
		/// </summary>
		private bool inWheelColorPickerControl1_CurrentColorUpdate;
		/// <summary>
		/// Set while the wheel handler writes into the editors, so their changed handlers return
		/// early instead of writing a rounded value back into the wheel.
		/// </summary>
		private bool inDownPropagatingColorValues = false;
		/// <summary>
		/// Each editor has its own guard, so its handler is not re-entered while it sets the
		/// wheel's colour.
		/// </summary>
		private bool inSpinEditHue_EditValueUpdating;
		private bool inSpinEditSaturation_EditValueUpdating;
		private bool inSpinEditBrightness_EditValueUpdating;
		private bool inSpinEditRed_EditValueUpdating;
		private bool inSpinEditGreen_EditValueUpdating;
		private bool inSpinEditBlue_EditValueUpdating;
		private bool inTrackBarControlHue_EditValueUpdating;
		private bool inTrackBarControlSaturation_EditValueUpdating;
		private bool inTrackBarControlBrightness_EditValueUpdating;

		/// <summary>
		/// Constructor
		/// </summary>
		public ColorAttributeEditorControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Editors
			 
			this.trackBarControlBrightness.EditValueChanging		+= new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.OnEditValueChanging);
			// All nine editors share one changing handler, which cancels a new value before it is
			// committed when the level check fails.
			this.trackBarControlHue.EditValueChanging				+= new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.OnEditValueChanging);
			this.trackBarControlSaturation.EditValueChanging		+= new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.OnEditValueChanging);
	 
			this.spinEditRed.EditValueChanging						+= new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.OnEditValueChanging);
			this.spinEditGreen.EditValueChanging					+= new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.OnEditValueChanging);
			this.spinEditBlue.EditValueChanging						+= new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.OnEditValueChanging);
			this.spinEditBrightness.EditValueChanging				+= new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.OnEditValueChanging);
			this.spinEditHue.EditValueChanging						+= new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.OnEditValueChanging);
			this.spinEditSaturation.EditValueChanging				+= new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.OnEditValueChanging);

			// The wheel is checked in Validating instead; cancelling there keeps focus on the
			// wheel.
			this.wheelColorPickerControl.Validating					+= new CancelEventHandler(CancelEventHandler);
		}

		#region Events

		/// <summary>
		/// Size is this control's size, not the panel's; drawing is clipped to the panel, so the
		/// whole panel is filled with the wheel's colour.
		/// </summary>
		private void panelControlCurrentColor_Paint(object sender, PaintEventArgs e)
		{
			Color color	= (Color)wheelColorPickerControl.CurrentColor.ToRGB();
			Brush brush	= new SolidBrush(color);
			
			try
			{
				e.Graphics.FillRectangle(brush, new Rectangle(new Point(0, 0), Size));
			}
			finally
			{
				// The brush is disposed in finally, so it is released even if the fill throws.
				brush.Dispose();
			}
		}

		/// <summary>
		/// Copies the wheel's colour into every editor, in RGB and in HSB, then repaints the swatch
		/// and notifies listeners.
		/// </summary>
		private void wheelColorPickerControl1_CurrentColorChanged(object sender, EventArgs e)
		{
			if (inWheelColorPickerControl1_CurrentColorUpdate)
				return;
			inWheelColorPickerControl1_CurrentColorUpdate = true;

			HSB	hsb	= wheelColorPickerControl.CurrentColor;
			RGB	rgb	= hsb.ToRGB();

			// Without this flag, each assignment below would fire that editor's changed handler
			// and write a rounded colour back into the wheel.
			inDownPropagatingColorValues = true;

			// RGB
			this.spinEditRed.Value			= (decimal)Math.Round(rgb.Red);
			this.spinEditGreen.Value		= (decimal)Math.Round(rgb.Green);
			this.spinEditBlue.Value			= (decimal)Math.Round(rgb.Blue);

			// HSB
			this.spinEditHue.Value			= (decimal)Math.Round(hsb.Hue);
			// Saturation and brightness are fractions scaled to whole percent. Math.Round rounds
			// halves to even, so 0.125 shows as 12, not 13.
			this.spinEditSaturation.Value	= (decimal)Math.Round(hsb.Saturation * 100);
			this.spinEditBrightness.Value	= (decimal)Math.Round(hsb.Brightness * 100);
			this.trackBarControlHue.Value			= (int)Math.Round(hsb.Hue);
			this.trackBarControlSaturation.Value	= (int)Math.Round(hsb.Saturation * 100);
			this.trackBarControlBrightness.Value	= (int)Math.Round(hsb.Brightness * 100);

			inDownPropagatingColorValues = false;

			// Refresh is needed because the swatch is painted by hand from the wheel's colour.
			panelControlCurrentColor.Refresh();
			OnEditValueChanged();

			inWheelColorPickerControl1_CurrentColorUpdate = false;
		}

		#region HSB SpinEditors

		/// <summary>
		/// Replaces only the hue of the wheel's colour, keeping its saturation and brightness.
		/// </summary>
		private void spinEditHue_EditValueChanged(object sender, EventArgs e)
		{
			if (inSpinEditHue_EditValueUpdating
				|| inDownPropagatingColorValues)
				return;

			inSpinEditHue_EditValueUpdating = true;

			HSB hsb = wheelColorPickerControl.CurrentColor;

			// EditValue holds a boxed decimal, so it must be unboxed as decimal before the
			// conversion to double; a direct double cast would throw.
			hsb.Hue = (double)(decimal)spinEditHue.EditValue;

			wheelColorPickerControl.CurrentColor = hsb;

			inSpinEditHue_EditValueUpdating = false;
		}

		private void spinEditSaturation_EditValueChanged(object sender, EventArgs e)
		{
			if (inSpinEditSaturation_EditValueUpdating
				|| inDownPropagatingColorValues)
				return;

			inSpinEditSaturation_EditValueUpdating = true;

			HSB hsb = wheelColorPickerControl.CurrentColor;

			// The spin edit shows a percentage, so 45 becomes 0.45.
			hsb.Saturation = ((double)(decimal)spinEditSaturation.EditValue) / 100;

			wheelColorPickerControl.CurrentColor = hsb;

			inSpinEditSaturation_EditValueUpdating = false;
		}

		private void spinEditBrightness_EditValueChanged(object sender, EventArgs e)
		{
			if (inSpinEditBrightness_EditValueUpdating
				|| inDownPropagatingColorValues)
				return;

			inSpinEditBrightness_EditValueUpdating = true;

			HSB hsb = wheelColorPickerControl.CurrentColor;

			hsb.Brightness = ((double)(decimal)spinEditBrightness.EditValue) / 100;

			wheelColorPickerControl.CurrentColor = hsb;

			inSpinEditBrightness_EditValueUpdating = false;
		}

		#endregion

		#region RGB SpinEditors

		/// <summary>
		/// The other two channels come from converting the wheel's HSB, not from the spin edits.
		/// Only red is replaced before converting back.
		/// </summary>
		private void spinEditRed_EditValueChanged(object sender, EventArgs e)
		{
			if (inSpinEditRed_EditValueUpdating
				|| inDownPropagatingColorValues)
				return;

			inSpinEditRed_EditValueUpdating = true;

			HSB hsb = wheelColorPickerControl.CurrentColor;

			RGB rgb = hsb.ToRGB();

			// MaxValue 255 and IsFloatValue false keep the value within a byte.
			rgb.Red = (byte)(decimal)spinEditRed.EditValue;

			hsb = rgb.ToHSB();

			wheelColorPickerControl.CurrentColor = hsb;

			inSpinEditRed_EditValueUpdating = false;
		}
		
		private void spinEditGreen_EditValueChanged(object sender, EventArgs e)
		{
			if (inSpinEditGreen_EditValueUpdating
				|| inDownPropagatingColorValues)
				return;

			inSpinEditGreen_EditValueUpdating = true;

			HSB hsb = wheelColorPickerControl.CurrentColor;

			RGB rgb = hsb.ToRGB();

			rgb.Green = (byte)(decimal)spinEditGreen.EditValue;

			hsb = rgb.ToHSB();

			wheelColorPickerControl.CurrentColor = hsb;

			inSpinEditGreen_EditValueUpdating = false;
		}

		private void spinEditBlue_EditValueChanged(object sender, EventArgs e)
		{
			if (inSpinEditBlue_EditValueUpdating
				|| inDownPropagatingColorValues)
				return;

			inSpinEditBlue_EditValueUpdating = true;

			HSB hsb = wheelColorPickerControl.CurrentColor;

			RGB rgb = hsb.ToRGB();

			rgb.Blue = (byte)(decimal)spinEditBlue.EditValue;

			hsb = rgb.ToHSB();

			wheelColorPickerControl.CurrentColor = hsb;

			inSpinEditBlue_EditValueUpdating = false;
		}

		#endregion

		#region HSB trackBarsControl

		/// <summary>
		/// Like the hue spin edit, but the track bar's EditValue is a boxed int, unboxed here as
		/// int.
		/// </summary>
		private void trackBarControlHue_EditValueChanged(object sender, EventArgs e)
		{
			if (inTrackBarControlHue_EditValueUpdating 
				|| inDownPropagatingColorValues)
				return;

			inTrackBarControlHue_EditValueUpdating 
				= true;

			HSB hsb = wheelColorPickerControl.CurrentColor;

			hsb.Hue = (int)trackBarControlHue.EditValue;

			wheelColorPickerControl.CurrentColor = hsb;

			inTrackBarControlHue_EditValueUpdating = false;
		}

		private void trackBarControlSaturation_EditValueChanged(object sender, EventArgs e)
		{
			if (inTrackBarControlSaturation_EditValueUpdating 
				|| inDownPropagatingColorValues)
				return;

			inTrackBarControlSaturation_EditValueUpdating 
				= true;

			HSB hsb = wheelColorPickerControl.CurrentColor;

			// Dividing by 100d keeps the result fractional; 50 / 100 in integers would give 0
			// instead of 0.5.
			hsb.Saturation = ((int)trackBarControlSaturation.EditValue/ 100d);

			wheelColorPickerControl.CurrentColor = hsb;

			inTrackBarControlSaturation_EditValueUpdating = false;
		}

		private void trackBarControlBrightness_EditValueChanged(object sender, EventArgs e)
		{
			if (inTrackBarControlBrightness_EditValueUpdating 
				|| inDownPropagatingColorValues)
				return;

			inTrackBarControlBrightness_EditValueUpdating 
				= true;

			HSB hsb = wheelColorPickerControl.CurrentColor;

			hsb.Brightness = ((int)trackBarControlBrightness.EditValue / 100d);

			wheelColorPickerControl.CurrentColor = hsb;

			inTrackBarControlBrightness_EditValueUpdating = false;
		}

		#endregion

		#endregion

		#region EditValueChanged

		/// <summary>
		/// CancelEventHandler
		/// </summary>
		protected void CancelEventHandler(object sender, CancelEventArgs e)
		{
			// Cancelling Validating keeps the wheel's edit from being accepted when the user's
			// level is below the one required for SetAttributeValueCommand.
			e.Cancel = !UserLevelChecks.RequiredUserLevelSatisfied(
				RequiredCommandUserLevelService.GetRequiredCommandUserLevel(
				typeof(SetAttributeValueCommand)));
		}

		/// <summary>
		/// OnEditValueChanging
		/// </summary>
		protected void OnEditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
		{
			// Same level check as the wheel's, applied to each track bar and spin edit before a
			// new value is committed.
			e.Cancel = !UserLevelChecks.RequiredUserLevelSatisfied(
				RequiredCommandUserLevelService.GetRequiredCommandUserLevel(
				typeof(DaliControl.Core.Attributes.Commands.SetAttributeValueCommand)));
		}

		/// <summary>
		/// OnEditValueChanged
		/// </summary>
		protected virtual void OnEditValueChanged()
		{
			// No subscribers leaves the delegate null, so the check avoids a
			// NullReferenceException.
			if (EditValueChanged != null)
				EditValueChanged(this, EventArgs.Empty);
		}

		protected virtual void OnEditorEnterOrLeave()
		{
			if(EditorEnteredOrLeft != null)
				EditorEnteredOrLeft(this,EventArgs.Empty);
		}

		#endregion

		#region Conversion of attribute values

		/// <summary>
		/// Converts a WheelColorPicker.HSB to a DaliControl.Core.Color
		/// </summary>
		private Core.Color HSBToCoreColor(HSB hsb)
		{
			// The channels are rounded like the spin edits, so a channel of 127.9 becomes 128 here
			// as the spin edit shows.
			RGB rgb = hsb.ToRGB();
			// The fourth argument is always 255, whatever colour was last set.
			return new Core.Color((byte)Math.Round(rgb.Red), (byte)Math.Round(rgb.Green), (byte)Math.Round(rgb.Blue), 255);
		}

		/// <summary>
		/// Converts a DaliControl.Core.Color to a WheelColorPicker.HSB 
		/// </summary>
		private HSB CoreColorToHSB(Core.Color value)
		{
			// Only R, G and B are read; any fourth component of the value is dropped.
			RGB rgb = new RGB(value.R, value.G, value.B);
			return rgb.ToHSB();
		}

		#endregion

		#region Public Properties


		/// <summary>
		/// The getter reports only the wheel's flag. The setter disables the track bars rather than
		/// making them read-only.
		/// </summary>
		public bool ReadOnly
		{
			get
			{
				return wheelColorPickerControl.ReadOnly;
			}
			set
			{
				wheelColorPickerControl.ReadOnly = value;

				this.trackBarControlHue.Enabled			= !value;
				this.trackBarControlSaturation.Enabled	= !value;
				this.trackBarControlBrightness.Enabled	= !value;

				this.spinEditHue.Properties.ReadOnly		= value;
				this.spinEditSaturation.Properties.ReadOnly = value;
				this.spinEditBrightness.Properties.ReadOnly = value;
				this.spinEditRed.Properties.ReadOnly		= value;
				this.spinEditGreen.Properties.ReadOnly		= value;
				this.spinEditBlue.Properties.ReadOnly		= value;
			}
		}

		/// <summary>
		/// Reading converts the wheel's HSB to RGB bytes; writing replaces the wheel's colour,
		/// which updates the editors through its change handler.
		/// </summary>
		public DaliControl.Core.Color EditValue
		{
			get
			{
				return HSBToCoreColor(wheelColorPickerControl.CurrentColor);
			}
			set
			{
				wheelColorPickerControl.CurrentColor = CoreColorToHSB(value);
			}
		}

		/// <summary>
		/// The track bars are not given the menu manager; only the spin edits are.
		/// </summary>
		public DevExpress.XtraBars.BarManager MenuManager
		{
			get
			{
				return this.menuManager;
			}
			set
			{
				this.menuManager = value;

				this.spinEditRed.MenuManager = this.menuManager;
				this.spinEditGreen.MenuManager = this.menuManager;
				this.spinEditBlue.MenuManager = this.menuManager;
				this.spinEditHue.MenuManager = this.menuManager;
				this.spinEditSaturation.MenuManager = this.menuManager;
				this.spinEditBrightness.MenuManager = this.menuManager;

			}
		}

		#endregion

		#region Dispose

		/// <summary>
		/// Dispose
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Only managed resources are released, and only when called from Dispose rather than
			// the finalizer.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}

			base.Dispose(disposing);
		}

		#endregion

		#region Component Designer generated code

		/// <summary>
		/// Track bars run from 0 to 359 for hue and 0 to 100 for the others, so they work in whole
		/// degrees and percent, like the spin edits.
		/// </summary>
		private DaliControl.Controls.WheelColorPickerControl wheelColorPickerControl;
		private DevExpress.XtraEditors.PanelControl panelControlCurrentColor;
		private DevExpress.XtraEditors.TrackBarControl trackBarControlHue;
		private DevExpress.XtraEditors.LabelControl labelControlHue;
		private DevExpress.XtraEditors.SpinEdit spinEditHue;
		private DevExpress.XtraEditors.SpinEdit spinEditSaturation;
		private DevExpress.XtraEditors.LabelControl labelControlSaturation;
		private DevExpress.XtraEditors.TrackBarControl trackBarControlSaturation;
		private DevExpress.XtraEditors.SpinEdit spinEditBrightness;
		private DevExpress.XtraEditors.LabelControl labelControlBrightness;
		private DevExpress.XtraEditors.TrackBarControl trackBarControlBrightness;
		private DevExpress.XtraEditors.SpinEdit spinEditBlue;
		private DevExpress.XtraEditors.LabelControl labelControlBlue;
		private DevExpress.XtraEditors.SpinEdit spinEditGreen;
		private DevExpress.XtraEditors.LabelControl labelControlGreen;
		private DevExpress.XtraEditors.SpinEdit spinEditRed;
		private DevExpress.XtraEditors.LabelControl labelControlRed;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ColorAttributeEditorControl));
			this.panelControlCurrentColor = new DevExpress.XtraEditors.PanelControl();
			this.trackBarControlHue = new DevExpress.XtraEditors.TrackBarControl();
			this.labelControlHue = new DevExpress.XtraEditors.LabelControl();
			this.spinEditHue = new DevExpress.XtraEditors.SpinEdit();
			this.spinEditSaturation = new DevExpress.XtraEditors.SpinEdit();
			this.labelControlSaturation = new DevExpress.XtraEditors.LabelControl();
			this.trackBarControlSaturation = new DevExpress.XtraEditors.TrackBarControl();
			this.spinEditBrightness = new DevExpress.XtraEditors.SpinEdit();
			this.labelControlBrightness = new DevExpress.XtraEditors.LabelControl();
			this.trackBarControlBrightness = new DevExpress.XtraEditors.TrackBarControl();
			this.spinEditBlue = new DevExpress.XtraEditors.SpinEdit();
			this.labelControlBlue = new DevExpress.XtraEditors.LabelControl();
			this.spinEditGreen = new DevExpress.XtraEditors.SpinEdit();
			this.labelControlGreen = new DevExpress.XtraEditors.LabelControl();
			this.spinEditRed = new DevExpress.XtraEditors.SpinEdit();
			this.labelControlRed = new DevExpress.XtraEditors.LabelControl();
			this.wheelColorPickerControl = new WheelColorPickerControl();
			((System.ComponentModel.ISupportInitialize)(this.panelControlCurrentColor)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBarControlHue)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBarControlHue.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.spinEditHue.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.spinEditSaturation.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBarControlSaturation)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBarControlSaturation.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.spinEditBrightness.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBarControlBrightness)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBarControlBrightness.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.spinEditBlue.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.spinEditGreen.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.spinEditRed.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// panelControlCurrentColor
			// 
			resources.ApplyResources(this.panelControlCurrentColor, "panelControlCurrentColor");
			this.panelControlCurrentColor.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControlCurrentColor.Name = "panelControlCurrentColor";
			this.panelControlCurrentColor.Paint += new System.Windows.Forms.PaintEventHandler(this.panelControlCurrentColor_Paint);
			// 
			// trackBarControlHue
			// 
			this.trackBarControlHue.EditValue = null;
			resources.ApplyResources(this.trackBarControlHue, "trackBarControlHue");
			this.trackBarControlHue.Name = "trackBarControlHue";
			this.trackBarControlHue.Properties.AutoSize = false;
			this.trackBarControlHue.Properties.Maximum = 359;
			this.trackBarControlHue.Properties.TickFrequency = 10;
			this.trackBarControlHue.EditValueChanged += new System.EventHandler(this.trackBarControlHue_EditValueChanged);
			// 
			// labelControlHue
			// 
			resources.ApplyResources(this.labelControlHue, "labelControlHue");
			this.labelControlHue.Name = "labelControlHue";
			// 
			// spinEditHue
			// 
			resources.ApplyResources(this.spinEditHue, "spinEditHue");
			this.spinEditHue.Name = "spinEditHue";
			this.spinEditHue.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.spinEditHue.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.spinEditHue.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.spinEditHue.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
			this.spinEditHue.Properties.IsFloatValue = false;
			this.spinEditHue.Properties.Mask.EditMask = resources.GetString("spinEditHue.Properties.Mask.EditMask");
			this.spinEditHue.Properties.MaxValue = new decimal(new int[] {
            359,
            0,
            0,
            0});
			this.spinEditHue.EditValueChanged += new System.EventHandler(this.spinEditHue_EditValueChanged);
			// 
			// spinEditSaturation
			// 
			resources.ApplyResources(this.spinEditSaturation, "spinEditSaturation");
			this.spinEditSaturation.Name = "spinEditSaturation";
			this.spinEditSaturation.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.spinEditSaturation.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.spinEditSaturation.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.spinEditSaturation.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
			this.spinEditSaturation.Properties.IsFloatValue = false;
			this.spinEditSaturation.Properties.Mask.EditMask = resources.GetString("spinEditSaturation.Properties.Mask.EditMask");
			this.spinEditSaturation.Properties.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
			this.spinEditSaturation.EditValueChanged += new System.EventHandler(this.spinEditSaturation_EditValueChanged);
			// 
			// labelControlSaturation
			// 
			resources.ApplyResources(this.labelControlSaturation, "labelControlSaturation");
			this.labelControlSaturation.Name = "labelControlSaturation";
			// 
			// trackBarControlSaturation
			// 
			this.trackBarControlSaturation.EditValue = null;
			resources.ApplyResources(this.trackBarControlSaturation, "trackBarControlSaturation");
			this.trackBarControlSaturation.Name = "trackBarControlSaturation";
			this.trackBarControlSaturation.Properties.AutoSize = false;
			this.trackBarControlSaturation.Properties.Maximum = 100;
			this.trackBarControlSaturation.Properties.TickFrequency = 10;
			this.trackBarControlSaturation.EditValueChanged += new System.EventHandler(this.trackBarControlSaturation_EditValueChanged);
			// 
			// spinEditBrightness
			// 
			resources.ApplyResources(this.spinEditBrightness, "spinEditBrightness");
			this.spinEditBrightness.Name = "spinEditBrightness";
			this.spinEditBrightness.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.spinEditBrightness.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.spinEditBrightness.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.spinEditBrightness.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
			this.spinEditBrightness.Properties.IsFloatValue = false;
			this.spinEditBrightness.Properties.Mask.EditMask = resources.GetString("spinEditBrightness.Properties.Mask.EditMask");
			this.spinEditBrightness.Properties.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
			this.spinEditBrightness.EditValueChanged += new System.EventHandler(this.spinEditBrightness_EditValueChanged);
			// 
			// labelControlBrightness
			// 
			resources.ApplyResources(this.labelControlBrightness, "labelControlBrightness");
			this.labelControlBrightness.Name = "labelControlBrightness";
			// 
			// trackBarControlBrightness
			// 
			this.trackBarControlBrightness.EditValue = null;
			resources.ApplyResources(this.trackBarControlBrightness, "trackBarControlBrightness");
			this.trackBarControlBrightness.Name = "trackBarControlBrightness";
			this.trackBarControlBrightness.Properties.AutoSize = false;
			this.trackBarControlBrightness.Properties.Maximum = 100;
			this.trackBarControlBrightness.Properties.TickFrequency = 10;
			this.trackBarControlBrightness.EditValueChanged += new System.EventHandler(this.trackBarControlBrightness_EditValueChanged);
			// 
			// spinEditBlue
			// 
			resources.ApplyResources(this.spinEditBlue, "spinEditBlue");
			this.spinEditBlue.Name = "spinEditBlue";
			this.spinEditBlue.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.spinEditBlue.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.spinEditBlue.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.spinEditBlue.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
			this.spinEditBlue.Properties.IsFloatValue = false;
			this.spinEditBlue.Properties.Mask.EditMask = resources.GetString("spinEditBlue.Properties.Mask.EditMask");
			this.spinEditBlue.Properties.MaxValue = new decimal(new int[] {
            255,
            0,
            0,
            0});
			this.spinEditBlue.EditValueChanged += new System.EventHandler(this.spinEditBlue_EditValueChanged);
			// 
			// labelControlBlue
			// 
			resources.ApplyResources(this.labelControlBlue, "labelControlBlue");
			this.labelControlBlue.Name = "labelControlBlue";
			// 
			// spinEditGreen
			// 
			resources.ApplyResources(this.spinEditGreen, "spinEditGreen");
			this.spinEditGreen.Name = "spinEditGreen";
			this.spinEditGreen.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.spinEditGreen.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.spinEditGreen.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.spinEditGreen.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
			this.spinEditGreen.Properties.IsFloatValue = false;
			this.spinEditGreen.Properties.Mask.EditMask = resources.GetString("spinEditGreen.Properties.Mask.EditMask");
			this.spinEditGreen.Properties.MaxValue = new decimal(new int[] {
            255,
            0,
            0,
            0});
			this.spinEditGreen.EditValueChanged += new System.EventHandler(this.spinEditGreen_EditValueChanged);
			// 
			// labelControlGreen
			// 
			resources.ApplyResources(this.labelControlGreen, "labelControlGreen");
			this.labelControlGreen.Name = "labelControlGreen";
			// 
			// spinEditRed
			// 
			resources.ApplyResources(this.spinEditRed, "spinEditRed");
			this.spinEditRed.Name = "spinEditRed";
			this.spinEditRed.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.spinEditRed.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.spinEditRed.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.spinEditRed.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
			this.spinEditRed.Properties.IsFloatValue = false;
			this.spinEditRed.Properties.Mask.EditMask = resources.GetString("spinEditRed.Properties.Mask.EditMask");
			this.spinEditRed.Properties.MaxValue = new decimal(new int[] {
            255,
            0,
            0,
            0});
			this.spinEditRed.EditValueChanged += new System.EventHandler(this.spinEditRed_EditValueChanged);
			// 
			// labelControlRed
			// 
			resources.ApplyResources(this.labelControlRed, "labelControlRed");
			this.labelControlRed.Name = "labelControlRed";
			// 
			// wheelColorPickerControl
			// 
			resources.ApplyResources(this.wheelColorPickerControl, "wheelColorPickerControl");
			this.wheelColorPickerControl.MaximumSize = new System.Drawing.Size(276, 276);
			this.wheelColorPickerControl.MinimumSize = new System.Drawing.Size(50, 50);
			this.wheelColorPickerControl.Name = "wheelColorPickerControl";
			this.wheelColorPickerControl.ReadOnly = false;
			this.wheelColorPickerControl.CurrentColorChanged += new System.EventHandler(this.wheelColorPickerControl1_CurrentColorChanged);
			// 
			// $this
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.spinEditBlue);
			this.Controls.Add(this.labelControlBlue);
			this.Controls.Add(this.spinEditGreen);
			this.Controls.Add(this.labelControlGreen);
			this.Controls.Add(this.spinEditRed);
			this.Controls.Add(this.labelControlRed);
			this.Controls.Add(this.spinEditBrightness);
			this.Controls.Add(this.labelControlBrightness);
			this.Controls.Add(this.trackBarControlBrightness);
			this.Controls.Add(this.spinEditSaturation);
			this.Controls.Add(this.labelControlSaturation);
			this.Controls.Add(this.trackBarControlSaturation);
			this.Controls.Add(this.spinEditHue);
			this.Controls.Add(this.labelControlHue);
			this.Controls.Add(this.trackBarControlHue);
			this.Controls.Add(this.panelControlCurrentColor);
			this.Controls.Add(this.wheelColorPickerControl);
			this.MaximumSize = new System.Drawing.Size(400, 127);
			this.MinimumSize = new System.Drawing.Size(400, 127);
			this.Name = "ColorAttributeEditorControl";
			((System.ComponentModel.ISupportInitialize)(this.panelControlCurrentColor)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBarControlHue.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBarControlHue)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.spinEditHue.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.spinEditSaturation.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBarControlSaturation.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBarControlSaturation)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.spinEditBrightness.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBarControlBrightness.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBarControlBrightness)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.spinEditBlue.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.spinEditGreen.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.spinEditRed.Properties)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}

	#endregion
}
