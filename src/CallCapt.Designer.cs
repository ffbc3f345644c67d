namespace CallCapturer
{
    partial class CallCapt
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            this.timer1 = new System.Windows.Forms.Timer();
            this.accept = new System.Windows.Forms.PictureBox();
            this.reject = new System.Windows.Forms.PictureBox();
            this.CallerImage = new System.Windows.Forms.PictureBox();
            this.SuspendLayout();
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // accept
            // 
            this.accept.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.accept.Location = new System.Drawing.Point(20, 263);
            this.accept.Name = "accept";
            this.accept.Size = new System.Drawing.Size(90, 34);
            this.accept.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.accept.Click += new System.EventHandler(this.accept_Click);
            this.accept.MouseDown += new System.Windows.Forms.MouseEventHandler(this.accept_MouseDown);
            this.accept.MouseUp += new System.Windows.Forms.MouseEventHandler(this.accept_MouseUp);
            // 
            // reject
            // 
            this.reject.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.reject.Location = new System.Drawing.Point(130, 263);
            this.reject.Name = "reject";
            this.reject.Size = new System.Drawing.Size(90, 34);
            this.reject.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.reject.Click += new System.EventHandler(this.reject_Click);
            this.reject.MouseDown += new System.Windows.Forms.MouseEventHandler(this.reject_MouseDown);
            this.reject.MouseUp += new System.Windows.Forms.MouseEventHandler(this.reject_MouseUp);
            // 
            // CallerImage
            // 
            this.CallerImage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CallerImage.Location = new System.Drawing.Point(0, 0);
            this.CallerImage.Name = "CallerImage";
            this.CallerImage.Size = new System.Drawing.Size(240, 320);
            this.CallerImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.CallerImage.Paint += new System.Windows.Forms.PaintEventHandler(this.CallCapt_Paint);
            // 
            // CallCapt
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.Controls.Add(this.reject);
            this.Controls.Add(this.accept);
            this.Controls.Add(this.CallerImage);
            this.ForeColor = System.Drawing.Color.White;
            this.KeyPreview = true;
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "CallCapt";
            this.Text = "CallCapt";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.Form1_Load);
            this.ResumeLayout(false);

        }

        #endregion

    }
}
