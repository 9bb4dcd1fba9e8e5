using System;
using DevExpress.XtraSplashScreen;

namespace MikroCAD
{
    public class AppSplashScreen : SplashScreen
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        

        #region Overrides

        public AppSplashScreen()
        {
          InitializeComponent();
        }

        public override void ProcessCommand(Enum cmd, object arg)
        {
          base.ProcessCommand(cmd, arg);
        }

        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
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
            this.marqueeProgressBarControl1 = new DevExpress.XtraEditors.MarqueeProgressBarControl();
            this.pictureEdit1 = new DevExpress.XtraEditors.PictureEdit();
            this.peMikroCADName = new DevExpress.XtraEditors.PictureEdit();
            this.peEVDARIALogo = new DevExpress.XtraEditors.PictureEdit();
            ((System.ComponentModel.ISupportInitialize)(this.marqueeProgressBarControl1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.peMikroCADName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.peEVDARIALogo.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // marqueeProgressBarControl1
            // 
            this.marqueeProgressBarControl1.EditValue = 0;
            this.marqueeProgressBarControl1.Location = new System.Drawing.Point(23, 231);
            this.marqueeProgressBarControl1.Name = "marqueeProgressBarControl1";
            this.marqueeProgressBarControl1.Size = new System.Drawing.Size(404, 12);
            this.marqueeProgressBarControl1.TabIndex = 5;
            // 
            // pictureEdit1
            // 
            this.pictureEdit1.EditValue = global::MikroCAD.Properties.Resources.Starting_Font;
            this.pictureEdit1.Location = new System.Drawing.Point(23, 200);
            this.pictureEdit1.Name = "pictureEdit1";
            this.pictureEdit1.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(249)))));
            this.pictureEdit1.Properties.Appearance.Options.UseBackColor = true;
            this.pictureEdit1.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pictureEdit1.Size = new System.Drawing.Size(76, 25);
            this.pictureEdit1.TabIndex = 12;
            // 
            // peMikroCADName
            // 
            this.peMikroCADName.EditValue = global::MikroCAD.Properties.Resources.MikroCAD_Font_bk;
            this.peMikroCADName.Location = new System.Drawing.Point(240, 261);
            this.peMikroCADName.Name = "peMikroCADName";
            this.peMikroCADName.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(249)))));
            this.peMikroCADName.Properties.Appearance.Options.UseBackColor = true;
            this.peMikroCADName.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.peMikroCADName.Size = new System.Drawing.Size(187, 47);
            this.peMikroCADName.TabIndex = 11;
            // 
            // peEVDARIALogo
            // 
            this.peEVDARIALogo.EditValue = global::MikroCAD.Properties.Resources.evdaria_technologies;
            this.peEVDARIALogo.Location = new System.Drawing.Point(12, 12);
            this.peEVDARIALogo.Name = "peEVDARIALogo";
            this.peEVDARIALogo.Properties.AllowFocused = false;
            this.peEVDARIALogo.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.peEVDARIALogo.Properties.Appearance.Options.UseBackColor = true;
            this.peEVDARIALogo.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.peEVDARIALogo.Properties.PictureInterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            this.peEVDARIALogo.Properties.ShowMenu = false;
            this.peEVDARIALogo.Properties.ZoomPercent = 55;
            this.peEVDARIALogo.Size = new System.Drawing.Size(426, 180);
            this.peEVDARIALogo.TabIndex = 9;
            // 
            // AppSplashScreen
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(450, 320);
            this.Controls.Add(this.pictureEdit1);
            this.Controls.Add(this.peMikroCADName);
            this.Controls.Add(this.peEVDARIALogo);
            this.Controls.Add(this.marqueeProgressBarControl1);
            this.Name = "AppSplashScreen";
            this.Text = "Form1";
            ((System.ComponentModel.ISupportInitialize)(this.marqueeProgressBarControl1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.peMikroCADName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.peEVDARIALogo.Properties)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        private DevExpress.XtraEditors.MarqueeProgressBarControl marqueeProgressBarControl1;
        private DevExpress.XtraEditors.PictureEdit peEVDARIALogo;
        private DevExpress.XtraEditors.PictureEdit peMikroCADName;
        private DevExpress.XtraEditors.PictureEdit pictureEdit1;



    }

}
