using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BelveTro.ControlPanel
{
	/// <summary>
	/// Base of every Control Panel page. ControlPanelMainForm merges its settings and pick lists
	/// into dsSettings and dsValues before the page is shown, and takes them back after
	/// UpdateData. The page binds its controls in BindControls, which runs on Load before the
	/// page's own Load handlers. ultraGroupBox1 is the description box at the bottom of the page.
	/// </summary>
	public class PanelBaseForm : System.Windows.Forms.Form
	{
		public dsSettings dsSettings;
		public dsValues dsValues;
		protected Components.FormatPainter formatPainter;
		protected Infragistics.Win.Misc.UltraGroupBox ultraGroupBox1;
		private System.Windows.Forms.Label lblTitle;
		private System.ComponentModel.IContainer components;

		public PanelBaseForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			this.dsSettings = new dsSettings();
			this.dsValues = new dsValues();
			this.formatPainter = new Components.FormatPainter(this.components);
			this.ultraGroupBox1 = new Infragistics.Win.Misc.UltraGroupBox();
			this.lblTitle = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.dsSettings)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dsValues)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// dsSettings
			// 
			this.dsSettings.DataSetName = "dsSettings";
			this.dsSettings.Locale = new System.Globalization.CultureInfo("en-US");
			// 
			// dsValues
			// 
			this.dsValues.DataSetName = "dsValues";
			this.dsValues.Locale = new System.Globalization.CultureInfo("en-US");
			// 
			// ultraGroupBox1
			// 
			appearance1.BackColor = System.Drawing.Color.White;
			this.ultraGroupBox1.ContentAreaAppearance = appearance1;
			this.ultraGroupBox1.HeaderPosition = Infragistics.Win.Misc.GroupBoxHeaderPosition.TopOutsideBorder;
			this.ultraGroupBox1.Location = new System.Drawing.Point(4, 448);
			this.ultraGroupBox1.Name = "ultraGroupBox1";
			this.ultraGroupBox1.Size = new System.Drawing.Size(616, 88);
			this.ultraGroupBox1.TabIndex = 0;
			// 
			// lblTitle
			// 
			this.lblTitle.BackColor = System.Drawing.Color.Transparent;
			this.lblTitle.Font = new System.Drawing.Font("Myriad Web", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.lblTitle.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(35)), ((System.Byte)(56)), ((System.Byte)(95)));
			this.lblTitle.Location = new System.Drawing.Point(8, 6);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(608, 24);
			this.lblTitle.TabIndex = 1;
			// 
			// PanelBaseForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(624, 544);
			this.Controls.Add(this.lblTitle);
			this.Controls.Add(this.ultraGroupBox1);
			this.Font = new System.Drawing.Font("Myriad Web", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "PanelBaseForm";
			((System.ComponentModel.ISupportInitialize)(this.dsSettings)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dsValues)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		#region Bind/Update Data
		/// <summary>
		/// Binds the page's controls to dsSettings and dsValues. Runs once, on Load, after the
		/// data has been merged in.
		/// </summary>
		public virtual void BindControls()
		{
		}

		/// <summary>
		/// Ends the page's edits so that dsSettings holds them. A bound control writes its value
		/// when it loses focus, and the Control Panel's buttons take no focus, so the focused
		/// control's value is written here; then every row edit is ended.
		/// </summary>
		public virtual void UpdateData()
		{
			if(this.ActiveControl != null)
			{
				foreach(Binding binding in this.ActiveControl.DataBindings)
				{
					binding.WriteValue();
				}
			}
			this.EndEdits(this);
		}

		private void EndEdits(Control parent)
		{
			foreach(Control control in parent.Controls)
			{
				foreach(Binding binding in control.DataBindings)
				{
					binding.BindingManagerBase.EndCurrentEdit();
				}
				this.EndEdits(control);
			}
		}
		#endregion

		/// <summary>
		/// ControlPanelMainForm puts the page in the place of its label1, which has been scaled
		/// with the main form already. Where the designer's font is missing the page is scaled
		/// on Load as well: its content is, its place and size stay.
		/// </summary>
		protected override void ScaleCore(float dx, float dy)
		{
			Point location = this.Location;
			Size size = this.Size;
			base.ScaleCore(dx, dy);
			if(!this.TopLevel)
			{
				this.Location = location;
				this.Size = size;
			}
		}

		/// <summary>
		/// Placed in the main form, the page takes the focus once the page it replaces is closed:
		/// under Mono the keys (PageUp/PageDown for the main form) go nowhere when no control
		/// has the focus.
		/// </summary>
		protected override void OnParentChanged(EventArgs e)
		{
			base.OnParentChanged(e);
			if(this.Parent != null && this.Parent.IsHandleCreated)
				this.Parent.BeginInvoke(new MethodInvoker(this.TakeFocus));
		}

		private void TakeFocus()
		{
			if(!this.IsDisposed && this.SelectNextControl(null, true, true, true, true))
				this.ActiveControl.Focus();
		}

		protected override void OnLoad(EventArgs e)
		{
			this.lblTitle.Text = this.Text;
			// The pages' own Load handlers use what BindControls sets up.
			this.BindControls();
			base.OnLoad(e);
		}
	}
}
