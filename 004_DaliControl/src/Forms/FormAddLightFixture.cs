/*
 * Dialog that picks how many light points a fixture gets and previews each choice live on the
 * plan. The RGB radio pins the count at 3. The user-defined radio enables the spin editor, bounded
 * below by the points already placed and a minimum set by the caller, and above by the largest
 * count the fixture's edit element can lay out. Each count change is pushed to the first
 * LightFixtureEditElement as NumLightPointsOverride, and whether that count can be laid out sets
 * canClose, which drives the OK button and the Error flag of every edit element of the fixture.
 * OK, Cancel or a close by the user clears the override and recomputes the positions without it.
 */
using System;
using System.Linq;
using System.ComponentModel;
using System.Collections.Generic;
using DevExpress.XtraEditors;
using DaliControl.Core.LightFixtures;
using System.Windows.Forms;
using DaliControl.Controls;
using DaliControl.Controls.PlanningView.EditElements;

namespace DaliControl.Forms
{
	public class FormAddLightFixture : XtraForm
	{
		#region Fields

		/// <summary>
		/// False while the previewed count could not be laid out; it disables OK and marks the edit
		/// elements as errors.
		/// </summary>
		private bool canClose = true;
        private ILightFixture lightFixture;
        private PlanningViewControl planningView;
        /// <summary>
        /// The last count chosen in user-defined mode, restored when the user leaves RGB mode.
        /// </summary>
        private int lastCount;
        /// <summary>
        /// False in RGB mode, so the forced value 3 does not overwrite lastCount.
        /// </summary>
        private bool updateLastCount;
        /// <summary>
        /// Still 0 while the constructor runs, so the Math.Max calls there reduce to the
        /// placed-point count; the MinNumLightPoints setter applies a real minimum later.
        /// </summary>
        private int minNumLightPoints;

		#endregion

		#region Constructor

		public FormAddLightFixture( ILightFixture lightFixture, PlanningViewControl planningView )
		{
			InitializeComponent();

            this.lightFixture = lightFixture;
            this.planningView = planningView;

            this.lastCount = lightFixture.LightPoints.Count;
            var numLightFixturesWithPosition = lightFixture.LightPoints.GetUsedLightPoints().Count();
            // The count can never drop below the points already placed; for example, 2 placed
            // points with a layout limit of 6 give a range of 2 to 6.
            this.spinEditCount.Properties.MinValue = Math.Max( numLightFixturesWithPosition, this.minNumLightPoints );
            this.spinEditCount.Properties.MaxValue = Math.Max( DetermineMaxValue( numLightFixturesWithPosition ), this.minNumLightPoints );
            // RGB means exactly 3 points, so it is offered only when no more than 3 points are
            // placed.
            this.checkEditRGB.Enabled = ( numLightFixturesWithPosition <= 3 );
		    if (lightFixture.IsRGB)
		    {
		        this.checkEditRGB.Checked = true;
		        this.checkEditRGB.Focus();
		    }
		    else
		    {
		        // Checking this radio raises its CheckedChanged event, which runs UpdateSpinEdit
		        // before the value below is applied.
		        this.checkEditUserdefined.Checked = true;
		        this.spinEditCount.EditValue = lastCount;
                this.spinEditCount.Select();
            }
        }

		#endregion

		#region Event Handler

		private void checkBoxUserDefine_CheckedChanged( object sender, EventArgs e )
		{
		    UpdateSpinEdit();
		}

        private void spinEditCount_EditValueChanging( object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e )
		{
		    var newCount = Convert.ToInt32( e.NewValue );
            // Only counts entered in user-defined mode are remembered.
            if ( this.updateLastCount )
                this.lastCount = newCount;

			var lightFixtureEditElement = this.GetLightFixtureEditElement();
			// Reset first so that an earlier failure does not stick once a count that fits is
			// chosen.
			this.canClose = true;
            if ( lightFixtureEditElement != null )
            {
                if ( !lightFixtureEditElement.UpdateLightPointPositions( newCount ) )
                    this.canClose = false;
                // The override makes the plan draw the candidate count before the dialog is
                // confirmed.
                lightFixtureEditElement.NumLightPointsOverride = newCount;
            }
			this.UpdateButtons();
			this.UpdateEditElements();
		}

		private void FormAddLightFixture_FormClosing( object sender, FormClosingEventArgs e )
		{
			// Treats a close by the user like Cancel, so no preview override stays on the edit
			// element.
			if ( e.CloseReason == CloseReason.UserClosing )
				this.CancelChanges();
		}

		private void simpleButtonOk_Click( object sender, EventArgs e )
		{
			var lightFixtureEditElement = this.GetLightFixtureEditElement();
            if (lightFixtureEditElement != null)
            {
                // Clearing the override and recomputing returns the edit element to its own point
                // count and removes the error flag.
                lightFixtureEditElement.NumLightPointsOverride = null;
                lightFixtureEditElement.UpdateLightPointPositions();
                this.canClose = true;
                this.UpdateEditElements();
            }
        }

		private void simpleButtonCancel_Click( object sender, EventArgs e )
		{
			this.CancelChanges();
		}

		#endregion

		#region Private Methods

		private void CancelChanges()
		{
			var lightFixtureEditElement = this.GetLightFixtureEditElement();
            if (lightFixtureEditElement != null)
            {
                lightFixtureEditElement.NumLightPointsOverride = null;
                lightFixtureEditElement.UpdateLightPointPositions();
                this.canClose = true;
                this.UpdateEditElements();
            };
        }

		/// <summary>
		/// Returns the first LightFixtureEditElement among the fixture's edit elements, or null if
		/// there is none.
		/// </summary>
		private LightFixtureEditElement GetLightFixtureEditElement()
		{
            var lightFixtureEditElements = this.planningView.PVDomTree.GetEditElementsForPlanElement( this.lightFixture )
                .Cast<IEditElement>()
                .Select( editElement => new { editElement, lightFixtureEditElement2 = editElement as LightFixtureEditElement } )
                .Where( a => a.lightFixtureEditElement2 != null )
                .Select( a => a.lightFixtureEditElement2 )
                .ToArray();
		    if ( lightFixtureEditElements.Length > 0 )
				return lightFixtureEditElements[0];
			return null;
		}

		private void UpdateSpinEdit()
		{
		    if (this.checkEditRGB.Checked)
		    {
		        this.updateLastCount = false;
                this.spinEditCount.Value = 3;
                this.spinEditCount.Enabled = false;
		    }
		    else
		    {
		        // When both bounds are 0 there is no count to choose, so the editor stays
		        // disabled.
		        if ( this.spinEditCount.Properties.MinValue == this.spinEditCount.Properties.MaxValue && this.spinEditCount.Properties.MinValue == 0 )
                {
                    this.updateLastCount = true;
                    this.spinEditCount.Value = this.lastCount;
                    this.spinEditCount.Enabled = false;
                }
                else
                {
                    this.updateLastCount = true;
                    this.spinEditCount.Value = this.lastCount;
                    this.spinEditCount.Enabled = true;
                }
		    }
		}

        private void UpdateButtons()
        {
            this.simpleButtonOk.Enabled = ( this.canClose );
        }

        /// <summary>
        /// Every edit element of the fixture gets the same flag, not only the one that was
        /// previewed.
        /// </summary>
        private void UpdateEditElements()
        {
            bool error = !this.canClose;
            foreach ( IEditElement editElement in this.planningView.PVDomTree.GetEditElementsForPlanElement( this.lightFixture ) )
                editElement.Error = error;
        }

        /// <summary>
        /// Counts down from the larger of 10 and the placed count and returns the first count the
        /// layout accepts. For example, with 12 placed points it tries 12, 11 and so on, and
        /// returns 7 if that is the first that fits. Without an edit element, or if no count down
        /// to 0 fits, it returns 10.
        /// </summary>
        private int DetermineMaxValue( int numLightPointsAssociated )
        {
            var lightFixtureEditElement = this.GetLightFixtureEditElement();
            if ( lightFixtureEditElement != null )
            {
                for ( int i = Math.Max( 10, numLightPointsAssociated ); i >= 0; i-- )
                {
                    if ( lightFixtureEditElement.UpdateLightPointPositions( i ) )
                    {
                        this.RestoreLightPointPositions( lightFixtureEditElement );
                        return i;
                    }
                }
                this.RestoreLightPointPositions( lightFixtureEditElement );
            };
            return 10;
        }

        /// <summary>
        /// Lays the positions out again for the previewed count, or for the element's own count
        /// when no preview is active.
        /// </summary>
        private void RestoreLightPointPositions( LightFixtureEditElement lightFixtureEditElement )
        {
            var overrideCount = lightFixtureEditElement.NumLightPointsOverride;
            if ( overrideCount != null )
                lightFixtureEditElement.UpdateLightPointPositions( overrideCount.Value );
            else
                lightFixtureEditElement.UpdateLightPointPositions();
        }

		#endregion

		#region Properties

        public string Title
        {
            get { return this.Text; }
            set { this.Text = value; }
        }

        public int Count
        {
            // The decimal editor value is cast to int; IsFloatValue is false, so no fraction is
            // expected.
            get { return (int)this.spinEditCount.Value; }
            set { this.spinEditCount.Value = value; }
        }

        public bool IsRGB
        {
            get { return this.checkEditRGB.Checked; }
        }

        public int MinNumLightPoints
        {
            get
            {
                return this.minNumLightPoints;
            }
            set
            {
                // Recomputes both bounds with the new minimum, clamps the current value into them,
                // stores the result as lastCount and reapplies the mode. For example, a minimum of
                // 4 with 2 placed points and a value of 2 gives 4.
                this.minNumLightPoints = value;
                var numLightFixturesWithPosition = this.lightFixture.LightPoints.GetUsedLightPoints().Count();
                this.spinEditCount.Properties.MinValue = Math.Max( numLightFixturesWithPosition, this.minNumLightPoints );
                this.spinEditCount.Properties.MaxValue = Math.Max( DetermineMaxValue( numLightFixturesWithPosition ), this.minNumLightPoints );
                this.spinEditCount.Value = Math.Max( this.spinEditCount.Properties.MinValue, Math.Min( this.spinEditCount.Value, this.spinEditCount.Properties.MaxValue ) );
                this.lastCount = (int)this.spinEditCount.Value;
                this.UpdateSpinEdit();
            }
        }

		#endregion

		#region Designer

        private IContainer components;
        private SimpleButton simpleButtonOk;
        private SimpleButton simpleButtonCancel;
        private SpinEdit spinEditCount;
        private CheckEdit checkEditRGB;
        private CheckEdit checkEditUserdefined;
        private DevExpress.XtraBars.BarManager barManager;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.Utils.ToolTipController toolTipController;
        private LabelControl labelControlCount;

        protected override void Dispose( bool disposing )
        {
            if ( disposing && ( components != null ) )
                components.Dispose();
            base.Dispose( disposing );
        }

        /// <summary>
        /// The two CheckEdits share RadioGroupIndex 1, so they act as exclusive radio buttons, and
        /// only the user-defined one is wired to CheckedChanged. The spin maximum of 10 is replaced
        /// in the constructor, and MaxLength 2 limits typed input to two digits.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager( typeof( FormAddLightFixture ) );
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            this.simpleButtonOk = new SimpleButton();
            this.simpleButtonCancel = new SimpleButton();
            this.spinEditCount = new SpinEdit();
            this.barManager = new DevExpress.XtraBars.BarManager( this.components );
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.checkEditRGB = new CheckEdit();
            this.checkEditUserdefined = new CheckEdit();
            this.toolTipController = new DevExpress.Utils.ToolTipController( this.components );
            this.labelControlCount = new LabelControl();
            ( (ISupportInitialize)( this.spinEditCount.Properties ) ).BeginInit();
            ( (ISupportInitialize)( this.barManager ) ).BeginInit();
            ( (ISupportInitialize)( this.checkEditRGB.Properties ) ).BeginInit();
            ( (ISupportInitialize)( this.checkEditUserdefined.Properties ) ).BeginInit();
            this.SuspendLayout();
            // 
            // simpleButtonOk
            // 
            resources.ApplyResources( this.simpleButtonOk, "simpleButtonOk" );
            this.simpleButtonOk.DialogResult = DialogResult.OK;
            this.simpleButtonOk.Name = "simpleButtonOk";
            this.simpleButtonOk.Click += new EventHandler( this.simpleButtonOk_Click );
            // 
            // simpleButtonCancel
            // 
            resources.ApplyResources( this.simpleButtonCancel, "simpleButtonCancel" );
            this.simpleButtonCancel.DialogResult = DialogResult.Cancel;
            this.simpleButtonCancel.Name = "simpleButtonCancel";
            this.simpleButtonCancel.Click += new EventHandler( this.simpleButtonCancel_Click );
            // 
            // spinEditCount
            // 
            resources.ApplyResources( this.spinEditCount, "spinEditCount" );
            this.spinEditCount.MenuManager = this.barManager;
            this.spinEditCount.Name = "spinEditCount";
            this.spinEditCount.Properties.Buttons.AddRange( new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton() } );
            this.spinEditCount.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
            this.spinEditCount.Properties.IsFloatValue = false;
            this.spinEditCount.Properties.Mask.EditMask = resources.GetString( "spinEditCount.Properties.Mask.EditMask" );
            this.spinEditCount.Properties.MaxLength = 2;
            this.spinEditCount.Properties.MaxValue = new decimal( new int[] { 10, 0, 0, 0 } );
            resources.ApplyResources( toolTipItem1, "toolTipItem1" );
            superToolTip1.Items.Add( toolTipItem1 );
            this.spinEditCount.SuperTip = superToolTip1;
            this.spinEditCount.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler( this.spinEditCount_EditValueChanging );
            // 
            // barManager
            // 
            this.barManager.DockControls.Add( this.barDockControlTop );
            this.barManager.DockControls.Add( this.barDockControlBottom );
            this.barManager.DockControls.Add( this.barDockControlLeft );
            this.barManager.DockControls.Add( this.barDockControlRight );
            this.barManager.Form = this;
            this.barManager.MaxItemId = 0;
            // 
            // checkEditRGB
            // 
            resources.ApplyResources( this.checkEditRGB, "checkEditRGB" );
            this.checkEditRGB.Name = "checkEditRGB";
            this.checkEditRGB.Properties.Caption = resources.GetString( "checkEditRGB.Properties.Caption" );
            this.checkEditRGB.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.checkEditRGB.Properties.RadioGroupIndex = 1;
            this.checkEditRGB.TabStop = false;
            // 
            // checkEditUserdefined
            // 
            resources.ApplyResources( this.checkEditUserdefined, "checkEditUserdefined" );
            this.checkEditUserdefined.Name = "checkEditUserdefined";
            this.checkEditUserdefined.Properties.Caption = resources.GetString( "checkEditUserdefined.Properties.Caption" );
            this.checkEditUserdefined.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.checkEditUserdefined.Properties.RadioGroupIndex = 1;
            this.checkEditUserdefined.CheckedChanged += new EventHandler( this.checkBoxUserDefine_CheckedChanged );
            // 
            // toolTipController
            // 
            this.toolTipController.ToolTipType = DevExpress.Utils.ToolTipType.SuperTip;
            // 
            // labelControlCount
            // 
            resources.ApplyResources( this.labelControlCount, "labelControlCount" );
            this.labelControlCount.Name = "labelControlCount";
            // 
            // FormAddLightFixture
            // 
            this.AcceptButton = this.simpleButtonOk;
            resources.ApplyResources( this, "$this" );
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.simpleButtonCancel;
            this.Controls.Add( this.labelControlCount );
            this.Controls.Add( this.checkEditUserdefined );
            this.Controls.Add( this.checkEditRGB );
            this.Controls.Add( this.spinEditCount );
            this.Controls.Add( this.simpleButtonCancel );
            this.Controls.Add( this.simpleButtonOk );
            this.Controls.Add( this.barDockControlLeft );
            this.Controls.Add( this.barDockControlRight );
            this.Controls.Add( this.barDockControlBottom );
            this.Controls.Add( this.barDockControlTop );
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormAddLightFixture";
            this.ShowInTaskbar = false;
            this.FormClosing += new FormClosingEventHandler( this.FormAddLightFixture_FormClosing );
            ( (ISupportInitialize)( this.spinEditCount.Properties ) ).EndInit();
            ( (ISupportInitialize)( this.barManager ) ).EndInit();
            ( (ISupportInitialize)( this.checkEditRGB.Properties ) ).EndInit();
            ( (ISupportInitialize)( this.checkEditUserdefined.Properties ) ).EndInit();
            this.ResumeLayout( false );
            this.PerformLayout();
        }

		#endregion
	}
}
