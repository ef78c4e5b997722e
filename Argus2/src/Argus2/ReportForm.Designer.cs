namespace Argus2
{
    partial class ReportForm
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
            this.lstShots = new System.Windows.Forms.ListBox();
            this.picShot = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.picShot)).BeginInit();
            this.SuspendLayout();
            // 
            // lstShots
            // 
            this.lstShots.DisplayMember = "Name";
            this.lstShots.Dock = System.Windows.Forms.DockStyle.Left;
            this.lstShots.Location = new System.Drawing.Point(0, 0);
            this.lstShots.Name = "lstShots";
            this.lstShots.Size = new System.Drawing.Size(240, 480);
            this.lstShots.TabIndex = 0;
            this.lstShots.SelectedIndexChanged += new System.EventHandler(this.lstShots_SelectedIndexChanged);
            // 
            // picShot
            // 
            this.picShot.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picShot.Location = new System.Drawing.Point(240, 0);
            this.picShot.Name = "picShot";
            this.picShot.Size = new System.Drawing.Size(640, 480);
            this.picShot.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picShot.TabIndex = 1;
            this.picShot.TabStop = false;
            // 
            // ReportForm
            // 
            this.ClientSize = new System.Drawing.Size(880, 480);
            this.Controls.Add(this.picShot);
            this.Controls.Add(this.lstShots);
            this.Name = "ReportForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Отчёт";
            this.Load += new System.EventHandler(this.ReportForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.picShot)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.ListBox lstShots;
        private System.Windows.Forms.PictureBox picShot;
    }
}
