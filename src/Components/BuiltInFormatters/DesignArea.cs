/*
 * Holds a designer-built form whose sample button and tracker carry the reference styling.
 * TrackerFormatter reads the bitmaps and margins of tracker1 from the instance reached through
 * Utils.DesignArea.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinGrid;
using BelveTro.UI.TrackerControl;

namespace Components.BuiltInFormatters
{
    public class DesignArea : System.Windows.Forms.Form
    {
        Infragistics.Win.Misc.UltraButton ultraButton1;
        /// <summary>
        /// This field is public so that TrackerFormatter can read its bitmaps and margins from
        /// outside the form.
        /// </summary>
        public Tracker tracker1;
        /// <summary>
        /// Dispose releases this container, but InitializeComponent here never assigns it, so it
        /// stays null.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public DesignArea()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DesignArea));
            this.ultraButton1 = new Infragistics.Win.Misc.UltraButton();
            this.tracker1 = new BelveTro.UI.TrackerControl.Tracker();
            this.SuspendLayout();
            // 
            // ultraButton1
            // 
            appearance1.BackColor = System.Drawing.Color.FromArgb(65, 88, 131);
            appearance1.BackColor2 = System.Drawing.Color.FromArgb(65, 88, 100);
            appearance1.BackGradientStyle = Infragistics.Win.GradientStyle.Rectangular;
            appearance1.ForeColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.ultraButton1.Appearance = appearance1;
            this.ultraButton1.ButtonStyle = Infragistics.Win.UIElementButtonStyle.VisualStudio2005Button;
            this.ultraButton1.Font = new System.Drawing.Font("Myriad Web", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
            this.ultraButton1.HotTracking = true;
            this.ultraButton1.Location = new System.Drawing.Point(52, 56);
            this.ultraButton1.Name = "ultraButton1";
            this.ultraButton1.ShowFocusRect = false;
            this.ultraButton1.Size = new System.Drawing.Size(120, 28);
            this.ultraButton1.SupportThemes = false;
            this.ultraButton1.TabIndex = 0;
            this.ultraButton1.Text = "ultraButton1";
            // 
            // tracker1
            // 
            this.tracker1.CenterBitmap = ((System.Drawing.Bitmap)(resources.GetObject("tracker1.CenterBitmap")));
            this.tracker1.LeftBitmap = ((System.Drawing.Bitmap)(resources.GetObject("tracker1.LeftBitmap")));
            this.tracker1.LeftMargin = 15;
            this.tracker1.Location = new System.Drawing.Point(60, 172);
            this.tracker1.MaximumValue = 100;
            this.tracker1.MinimumValue = 0;
            this.tracker1.Name = "tracker1";
            this.tracker1.RightBitmap = ((System.Drawing.Bitmap)(resources.GetObject("tracker1.RightBitmap")));
            this.tracker1.RightMargin = 15;
            this.tracker1.Size = new System.Drawing.Size(448, 27);
            this.tracker1.Step = 5;
            this.tracker1.TabIndex = 0;
            this.tracker1.TrackerBitmap = ((System.Drawing.Bitmap)(resources.GetObject("tracker1.TrackerBitmap")));
            this.tracker1.Value = 20;
            // 
            // DesignArea
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.FromArgb(65, 88, 131);
            this.ClientSize = new System.Drawing.Size(692, 522);
            this.Controls.Add(this.tracker1);
            this.Controls.Add(this.ultraButton1);
            this.Font = new System.Drawing.Font("Myriad Web", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
            this.Name = "DesignArea";
            this.Text = "frmDesignArea";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
