namespace Argus2
{
    partial class CameraForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CameraForm));
            this.btnCamRotateFwd = new System.Windows.Forms.PictureBox();
            this.btnClose = new System.Windows.Forms.PictureBox();
            this.btnReport = new System.Windows.Forms.PictureBox();
            this.btnLampOff = new System.Windows.Forms.PictureBox();
            this.btnLampOn = new System.Windows.Forms.PictureBox();
            this.btnCam4 = new System.Windows.Forms.PictureBox();
            this.btnCam3 = new System.Windows.Forms.PictureBox();
            this.btnCam2 = new System.Windows.Forms.PictureBox();
            this.btnCam1 = new System.Windows.Forms.PictureBox();
            this.btnShot = new System.Windows.Forms.PictureBox();
            this.btnConnect = new System.Windows.Forms.PictureBox();
            this.picBottom = new System.Windows.Forms.PictureBox();
            this.picRight = new System.Windows.Forms.PictureBox();
            this.picTop = new System.Windows.Forms.PictureBox();
            this.picLeft = new System.Windows.Forms.PictureBox();
            this.picCam = new System.Windows.Forms.PictureBox();
            this.lblExposure = new System.Windows.Forms.Label();
            this.picExpAuto = new System.Windows.Forms.PictureBox();
            this.picExpInc = new System.Windows.Forms.PictureBox();
            this.picExpDec = new System.Windows.Forms.PictureBox();
            this.picCam1 = new System.Windows.Forms.PictureBox();
            this.picCam2 = new System.Windows.Forms.PictureBox();
            this.picCam3 = new System.Windows.Forms.PictureBox();
            this.picCam4 = new System.Windows.Forms.PictureBox();
            this.lblGain = new System.Windows.Forms.Label();
            this.picGainInc = new System.Windows.Forms.PictureBox();
            this.picGainDec = new System.Windows.Forms.PictureBox();
            this.poleArgus = new ArgusDevice.ArgusPole(this.components);
            this.picBattery = new System.Windows.Forms.PictureBox();
            this.tmBattery = new System.Windows.Forms.Timer(this.components);
            this.cpbBattery = new System.Windows.Form.ColorProgressBar();
            ((System.ComponentModel.ISupportInitialize)(this.btnCamRotateFwd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnReport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnLampOff)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnLampOn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCam4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCam3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCam2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCam1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnShot)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnConnect)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBottom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picTop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picCam)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picExpAuto)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picExpInc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picExpDec)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picCam1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picCam2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picCam3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picCam4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picGainInc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picGainDec)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBattery)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCamRotateFwd
            // 
            this.btnCamRotateFwd.Image = ((System.Drawing.Image)(resources.GetObject("btnCamRotateFwd.Image")));
            this.btnCamRotateFwd.Location = new System.Drawing.Point(800, 112);
            this.btnCamRotateFwd.Name = "btnCamRotateFwd";
            this.btnCamRotateFwd.Size = new System.Drawing.Size(64, 64);
            this.btnCamRotateFwd.TabIndex = 56;
            this.btnCamRotateFwd.TabStop = false;
            this.btnCamRotateFwd.Click += new System.EventHandler(this.btnCamRotateFwd_Click);
            // 
            // btnClose
            // 
            this.btnClose.Image = ((System.Drawing.Image)(resources.GetObject("btnClose.Image")));
            this.btnClose.Location = new System.Drawing.Point(1192, 32);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(64, 64);
            this.btnClose.TabIndex = 55;
            this.btnClose.TabStop = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnReport
            // 
            this.btnReport.Image = ((System.Drawing.Image)(resources.GetObject("btnReport.Image")));
            this.btnReport.Location = new System.Drawing.Point(1192, 112);
            this.btnReport.Name = "btnReport";
            this.btnReport.Size = new System.Drawing.Size(64, 64);
            this.btnReport.TabIndex = 54;
            this.btnReport.TabStop = false;
            this.btnReport.Click += new System.EventHandler(this.btnReport_Click);
            // 
            // btnLampOff
            // 
            this.btnLampOff.Image = ((System.Drawing.Image)(resources.GetObject("btnLampOff.Image")));
            this.btnLampOff.Location = new System.Drawing.Point(656, 32);
            this.btnLampOff.Name = "btnLampOff";
            this.btnLampOff.Size = new System.Drawing.Size(64, 64);
            this.btnLampOff.TabIndex = 53;
            this.btnLampOff.TabStop = false;
            this.btnLampOff.Click += new System.EventHandler(this.btnLampOff_Click);
            // 
            // btnLampOn
            // 
            this.btnLampOn.Image = ((System.Drawing.Image)(resources.GetObject("btnLampOn.Image")));
            this.btnLampOn.Location = new System.Drawing.Point(560, 32);
            this.btnLampOn.Name = "btnLampOn";
            this.btnLampOn.Size = new System.Drawing.Size(64, 64);
            this.btnLampOn.TabIndex = 52;
            this.btnLampOn.TabStop = false;
            this.btnLampOn.Click += new System.EventHandler(this.btnLampOn_Click);
            // 
            // btnCam4
            // 
            this.btnCam4.Image = ((System.Drawing.Image)(resources.GetObject("btnCam4.Image")));
            this.btnCam4.Location = new System.Drawing.Point(704, 112);
            this.btnCam4.Name = "btnCam4";
            this.btnCam4.Size = new System.Drawing.Size(64, 64);
            this.btnCam4.TabIndex = 51;
            this.btnCam4.TabStop = false;
            this.btnCam4.Click += new System.EventHandler(this.btnCam4_Click);
            // 
            // btnCam3
            // 
            this.btnCam3.Image = ((System.Drawing.Image)(resources.GetObject("btnCam3.Image")));
            this.btnCam3.Location = new System.Drawing.Point(608, 112);
            this.btnCam3.Name = "btnCam3";
            this.btnCam3.Size = new System.Drawing.Size(64, 64);
            this.btnCam3.TabIndex = 50;
            this.btnCam3.TabStop = false;
            this.btnCam3.Click += new System.EventHandler(this.btnCam3_Click);
            // 
            // btnCam2
            // 
            this.btnCam2.Image = ((System.Drawing.Image)(resources.GetObject("btnCam2.Image")));
            this.btnCam2.Location = new System.Drawing.Point(512, 112);
            this.btnCam2.Name = "btnCam2";
            this.btnCam2.Size = new System.Drawing.Size(64, 64);
            this.btnCam2.TabIndex = 49;
            this.btnCam2.TabStop = false;
            this.btnCam2.Click += new System.EventHandler(this.btnCam2_Click);
            // 
            // btnCam1
            // 
            this.btnCam1.Image = ((System.Drawing.Image)(resources.GetObject("btnCam1.Image")));
            this.btnCam1.Location = new System.Drawing.Point(416, 112);
            this.btnCam1.Name = "btnCam1";
            this.btnCam1.Size = new System.Drawing.Size(64, 64);
            this.btnCam1.TabIndex = 48;
            this.btnCam1.TabStop = false;
            this.btnCam1.Click += new System.EventHandler(this.btnCam1_Click);
            // 
            // btnShot
            // 
            this.btnShot.Image = ((System.Drawing.Image)(resources.GetObject("btnShot.Image")));
            this.btnShot.Location = new System.Drawing.Point(1096, 112);
            this.btnShot.Name = "btnShot";
            this.btnShot.Size = new System.Drawing.Size(64, 64);
            this.btnShot.TabIndex = 47;
            this.btnShot.TabStop = false;
            this.btnShot.Click += new System.EventHandler(this.btnShot_Click);
            // 
            // btnConnect
            // 
            this.btnConnect.Image = ((System.Drawing.Image)(resources.GetObject("btnConnect.Image")));
            this.btnConnect.Location = new System.Drawing.Point(1000, 112);
            this.btnConnect.Name = "btnConnect";
            this.btnConnect.Size = new System.Drawing.Size(64, 64);
            this.btnConnect.TabIndex = 46;
            this.btnConnect.TabStop = false;
            this.btnConnect.Click += new System.EventHandler(this.btnConnect_Click);
            // 
            // picBottom
            // 
            this.picBottom.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("picBottom.BackgroundImage")));
            this.picBottom.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.picBottom.Location = new System.Drawing.Point(265, 720);
            this.picBottom.Name = "picBottom";
            this.picBottom.Size = new System.Drawing.Size(751, 28);
            this.picBottom.TabIndex = 45;
            this.picBottom.TabStop = false;
            // 
            // picRight
            // 
            this.picRight.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("picRight.BackgroundImage")));
            this.picRight.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.picRight.Location = new System.Drawing.Point(965, 240);
            this.picRight.Name = "picRight";
            this.picRight.Size = new System.Drawing.Size(50, 480);
            this.picRight.TabIndex = 44;
            this.picRight.TabStop = false;
            // 
            // picTop
            // 
            this.picTop.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("picTop.BackgroundImage")));
            this.picTop.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.picTop.InitialImage = null;
            this.picTop.Location = new System.Drawing.Point(267, 208);
            this.picTop.Name = "picTop";
            this.picTop.Size = new System.Drawing.Size(747, 32);
            this.picTop.TabIndex = 43;
            this.picTop.TabStop = false;
            // 
            // picLeft
            // 
            this.picLeft.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("picLeft.BackgroundImage")));
            this.picLeft.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.picLeft.Location = new System.Drawing.Point(267, 240);
            this.picLeft.Name = "picLeft";
            this.picLeft.Size = new System.Drawing.Size(50, 480);
            this.picLeft.TabIndex = 42;
            this.picLeft.TabStop = false;
            // 
            // picCam
            // 
            this.picCam.Location = new System.Drawing.Point(320, 240);
            this.picCam.Name = "picCam";
            this.picCam.Size = new System.Drawing.Size(640, 480);
            this.picCam.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picCam.TabIndex = 41;
            this.picCam.TabStop = false;
            // 
            // lblExposure
            // 
            this.lblExposure.BackColor = System.Drawing.Color.DimGray;
            this.lblExposure.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblExposure.Location = new System.Drawing.Point(1120, 312);
            this.lblExposure.Name = "lblExposure";
            this.lblExposure.Size = new System.Drawing.Size(64, 32);
            this.lblExposure.TabIndex = 57;
            this.lblExposure.Text = "АВТО";
            this.lblExposure.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // picExpAuto
            // 
            this.picExpAuto.Image = ((System.Drawing.Image)(resources.GetObject("picExpAuto.Image")));
            this.picExpAuto.Location = new System.Drawing.Point(1120, 360);
            this.picExpAuto.Name = "picExpAuto";
            this.picExpAuto.Size = new System.Drawing.Size(64, 64);
            this.picExpAuto.TabIndex = 58;
            this.picExpAuto.TabStop = false;
            this.picExpAuto.Click += new System.EventHandler(this.picExpAuto_Click);
            // 
            // picExpInc
            // 
            this.picExpInc.Image = ((System.Drawing.Image)(resources.GetObject("picExpInc.Image")));
            this.picExpInc.Location = new System.Drawing.Point(1200, 360);
            this.picExpInc.Name = "picExpInc";
            this.picExpInc.Size = new System.Drawing.Size(64, 64);
            this.picExpInc.TabIndex = 59;
            this.picExpInc.TabStop = false;
            this.picExpInc.Click += new System.EventHandler(this.picExpInc_Click);
            // 
            // picExpDec
            // 
            this.picExpDec.Image = ((System.Drawing.Image)(resources.GetObject("picExpDec.Image")));
            this.picExpDec.Location = new System.Drawing.Point(1040, 360);
            this.picExpDec.Name = "picExpDec";
            this.picExpDec.Size = new System.Drawing.Size(64, 64);
            this.picExpDec.TabIndex = 60;
            this.picExpDec.TabStop = false;
            this.picExpDec.Click += new System.EventHandler(this.picExpDec_Click);
            // 
            // picCam1
            // 
            this.picCam1.Image = ((System.Drawing.Image)(resources.GetObject("picCam1.Image")));
            this.picCam1.Location = new System.Drawing.Point(456, 152);
            this.picCam1.Name = "picCam1";
            this.picCam1.Size = new System.Drawing.Size(14, 14);
            this.picCam1.TabIndex = 61;
            this.picCam1.TabStop = false;
            this.picCam1.Visible = false;
            // 
            // picCam2
            // 
            this.picCam2.Image = ((System.Drawing.Image)(resources.GetObject("picCam2.Image")));
            this.picCam2.Location = new System.Drawing.Point(552, 152);
            this.picCam2.Name = "picCam2";
            this.picCam2.Size = new System.Drawing.Size(14, 14);
            this.picCam2.TabIndex = 62;
            this.picCam2.TabStop = false;
            this.picCam2.Visible = false;
            // 
            // picCam3
            // 
            this.picCam3.Image = ((System.Drawing.Image)(resources.GetObject("picCam3.Image")));
            this.picCam3.Location = new System.Drawing.Point(648, 152);
            this.picCam3.Name = "picCam3";
            this.picCam3.Size = new System.Drawing.Size(14, 14);
            this.picCam3.TabIndex = 62;
            this.picCam3.TabStop = false;
            this.picCam3.Visible = false;
            // 
            // picCam4
            // 
            this.picCam4.Image = ((System.Drawing.Image)(resources.GetObject("picCam4.Image")));
            this.picCam4.Location = new System.Drawing.Point(744, 152);
            this.picCam4.Name = "picCam4";
            this.picCam4.Size = new System.Drawing.Size(14, 14);
            this.picCam4.TabIndex = 62;
            this.picCam4.TabStop = false;
            this.picCam4.Visible = false;
            // 
            // lblGain
            // 
            this.lblGain.BackColor = System.Drawing.Color.DimGray;
            this.lblGain.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblGain.Location = new System.Drawing.Point(1120, 464);
            this.lblGain.Name = "lblGain";
            this.lblGain.Size = new System.Drawing.Size(64, 32);
            this.lblGain.TabIndex = 57;
            this.lblGain.Text = "АВТО";
            this.lblGain.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // picGainInc
            // 
            this.picGainInc.Image = ((System.Drawing.Image)(resources.GetObject("picGainInc.Image")));
            this.picGainInc.Location = new System.Drawing.Point(1200, 448);
            this.picGainInc.Name = "picGainInc";
            this.picGainInc.Size = new System.Drawing.Size(64, 64);
            this.picGainInc.TabIndex = 59;
            this.picGainInc.TabStop = false;
            this.picGainInc.Click += new System.EventHandler(this.picGainInc_Click);
            // 
            // picGainDec
            // 
            this.picGainDec.Image = ((System.Drawing.Image)(resources.GetObject("picGainDec.Image")));
            this.picGainDec.Location = new System.Drawing.Point(1040, 448);
            this.picGainDec.Name = "picGainDec";
            this.picGainDec.Size = new System.Drawing.Size(64, 64);
            this.picGainDec.TabIndex = 60;
            this.picGainDec.TabStop = false;
            this.picGainDec.Click += new System.EventHandler(this.picGainDec_Click);
            // 
            // poleArgus
            // 
            this.poleArgus.PortName = "COM1";
            this.poleArgus.Retrains = 5;
            this.poleArgus.VideoContainer = this.picCam;
            // 
            // picBattery
            // 
            this.picBattery.Image = ((System.Drawing.Image)(resources.GetObject("picBattery.Image")));
            this.picBattery.Location = new System.Drawing.Point(32, 26);
            this.picBattery.Name = "picBattery";
            this.picBattery.Size = new System.Drawing.Size(98, 35);
            this.picBattery.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picBattery.TabIndex = 63;
            this.picBattery.TabStop = false;
            // 
            // tmBattery
            // 
            this.tmBattery.Interval = 60000;
            this.tmBattery.Tick += new System.EventHandler(this.tmBattery_Tick);
            // 
            // cpbBattery
            // 
            this.cpbBattery.BarColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(23)))), ((int)(((byte)(23)))));
            this.cpbBattery.BorderColor = System.Drawing.Color.Black;
            this.cpbBattery.FillStyle = System.Windows.Form.ColorProgressBar.FillStyles.Solid;
            this.cpbBattery.Location = new System.Drawing.Point(40, 32);
            this.cpbBattery.Maximum = 1000;
            this.cpbBattery.Minimum = 0;
            this.cpbBattery.Name = "cpbBattery";
            this.cpbBattery.Size = new System.Drawing.Size(72, 23);
            this.cpbBattery.Step = 10;
            this.cpbBattery.TabIndex = 65;
            this.cpbBattery.Value = 752;
            // 
            // CameraForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(35)))), ((int)(((byte)(35)))), ((int)(((byte)(35)))));
            this.ClientSize = new System.Drawing.Size(1280, 800);
            this.Controls.Add(this.cpbBattery);
            this.Controls.Add(this.picBattery);
            this.Controls.Add(this.picCam4);
            this.Controls.Add(this.picCam3);
            this.Controls.Add(this.picCam2);
            this.Controls.Add(this.picCam1);
            this.Controls.Add(this.picGainDec);
            this.Controls.Add(this.picGainInc);
            this.Controls.Add(this.picExpDec);
            this.Controls.Add(this.picExpInc);
            this.Controls.Add(this.picExpAuto);
            this.Controls.Add(this.lblGain);
            this.Controls.Add(this.lblExposure);
            this.Controls.Add(this.btnCamRotateFwd);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnReport);
            this.Controls.Add(this.btnLampOff);
            this.Controls.Add(this.btnLampOn);
            this.Controls.Add(this.btnCam4);
            this.Controls.Add(this.btnCam3);
            this.Controls.Add(this.btnCam2);
            this.Controls.Add(this.btnCam1);
            this.Controls.Add(this.btnShot);
            this.Controls.Add(this.btnConnect);
            this.Controls.Add(this.picBottom);
            this.Controls.Add(this.picRight);
            this.Controls.Add(this.picTop);
            this.Controls.Add(this.picLeft);
            this.Controls.Add(this.picCam);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "CameraForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Камера";
            this.Load += new System.EventHandler(this.frmCamera_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmCamera_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.btnCamRotateFwd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnReport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnLampOff)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnLampOn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCam4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCam3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCam2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCam1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnShot)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnConnect)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBottom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picTop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picCam)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picExpAuto)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picExpInc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picExpDec)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picCam1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picCam2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picCam3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picCam4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picGainInc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picGainDec)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBattery)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.PictureBox btnCamRotateFwd;
        private System.Windows.Forms.PictureBox btnClose;
        private System.Windows.Forms.PictureBox btnReport;
        private System.Windows.Forms.PictureBox btnLampOff;
        private System.Windows.Forms.PictureBox btnLampOn;
        private System.Windows.Forms.PictureBox btnCam4;
        private System.Windows.Forms.PictureBox btnCam3;
        private System.Windows.Forms.PictureBox btnCam2;
        private System.Windows.Forms.PictureBox btnCam1;
        private System.Windows.Forms.PictureBox btnShot;
        private System.Windows.Forms.PictureBox btnConnect;
        private System.Windows.Forms.PictureBox picBottom;
        private System.Windows.Forms.PictureBox picRight;
        private System.Windows.Forms.PictureBox picTop;
        private System.Windows.Forms.PictureBox picLeft;
        private System.Windows.Forms.PictureBox picCam;
        private ArgusDevice.ArgusPole poleArgus;
        private System.Windows.Forms.Label lblExposure;
        private System.Windows.Forms.PictureBox picExpAuto;
        private System.Windows.Forms.PictureBox picExpInc;
        private System.Windows.Forms.PictureBox picExpDec;
        private System.Windows.Forms.PictureBox picCam1;
        private System.Windows.Forms.PictureBox picCam2;
        private System.Windows.Forms.PictureBox picCam3;
        private System.Windows.Forms.PictureBox picCam4;
        private System.Windows.Forms.Label lblGain;
        private System.Windows.Forms.PictureBox picGainInc;
        private System.Windows.Forms.PictureBox picGainDec;
        private System.Windows.Forms.PictureBox picBattery;
        private System.Windows.Form.ColorProgressBar cpbBattery;
        private System.Windows.Forms.Timer tmBattery;
    }
}
