/*
 * Borderless, centred splash window with no taskbar entry that shows the product name and version
 * strings from clsCommon. The 2000 ms timer starts only in Load, so the countdown begins when the
 * window is loaded. The timer's Tick and clicks on the form or either label all go to one close
 * handler.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SignalSmoothing
{
    /// <summary>
    /// Opening form shown modally before the main window. It closes itself after about two
    /// seconds, or on a click.
    /// </summary>
    public class frm000_Startup : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblProduct;
        private System.Windows.Forms.Label lblVersion;
        private System.Windows.Forms.Timer timer1;

        public frm000_Startup()
        {
            InitializeComponent();
        }

        private void frm000_Startup_Load(object sender, EventArgs e)
        {
            this.lblProduct.Text = clsCommon.SoftWare_String;
            this.lblVersion.Text = clsCommon.gVersion_String;
            this.timer1.Start();
        }

        private void frm000_Startup_Close(object sender, EventArgs e)
        {
            // Stopping first keeps a later Tick from calling Close again after the window has
            // already closed.
            this.timer1.Stop();
            this.Close();
        }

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
            this.lblProduct = new System.Windows.Forms.Label();
            this.lblVersion = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // lblProduct
            // 
            this.lblProduct.Font = new System.Drawing.Font("Arial", 20F, System.Drawing.FontStyle.Bold);
            this.lblProduct.ForeColor = System.Drawing.Color.Teal;
            this.lblProduct.Location = new System.Drawing.Point(12, 30);
            this.lblProduct.Name = "lblProduct";
            this.lblProduct.Size = new System.Drawing.Size(376, 40);
            this.lblProduct.TabIndex = 0;
            this.lblProduct.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblProduct.Click += new System.EventHandler(this.frm000_Startup_Close);
            // 
            // lblVersion
            // 
            this.lblVersion.ForeColor = System.Drawing.Color.Black;
            this.lblVersion.Location = new System.Drawing.Point(12, 90);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(376, 20);
            this.lblVersion.TabIndex = 1;
            this.lblVersion.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblVersion.Click += new System.EventHandler(this.frm000_Startup_Close);
            // 
            // timer1
            // 
            this.timer1.Interval = 2000;
            this.timer1.Tick += new System.EventHandler(this.frm000_Startup_Close);
            // 
            // frm000_Startup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(400, 150);
            this.Controls.Add(this.lblProduct);
            this.Controls.Add(this.lblVersion);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frm000_Startup";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "frm000_Startup";
            this.Load += new System.EventHandler(this.frm000_Startup_Load);
            this.Click += new System.EventHandler(this.frm000_Startup_Close);
            this.ResumeLayout(false);
        }
    }
}
