/*
 * Shows a fixed-size About dialog. On Load its four labels take the product name, version text,
 * edition subtitle and serial message from clsCommon, and the OK button, which is also the form's
 * accept button, closes it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SignalSmoothing
{
    /// <summary>
    /// バージョン情報: the product, its version, the edition and the serial key's state.
    /// </summary>
    public class frm_Version : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblProduct;
        private System.Windows.Forms.Label lblVersion;
        private System.Windows.Forms.Label lblSubTitle;
        private System.Windows.Forms.Label lblSirialMsg;
        private System.Windows.Forms.Button button1;

        public frm_Version()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs after InitializeComponent has created the labels and reads the clsCommon strings
        /// each time the dialog opens, so it shows whatever the last serial check stored.
        /// </summary>
        private void frm_Version_Load(object sender, EventArgs e)
        {
            this.Text = "  [バージョン情報]";
            this.lblProduct.Text = clsCommon.SoftWare_String;
            this.lblVersion.Text = clsCommon.gVersion_String;
            this.lblSubTitle.Text = clsCommon.gSubTitle1_String;
            this.lblSirialMsg.Text = clsCommon._SirialNumberMsg;
        }

        private void button1_Click(object sender, EventArgs e)
        {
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
            this.lblProduct = new System.Windows.Forms.Label();
            this.lblVersion = new System.Windows.Forms.Label();
            this.lblSubTitle = new System.Windows.Forms.Label();
            this.lblSirialMsg = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblProduct
            // 
            this.lblProduct.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold);
            this.lblProduct.Location = new System.Drawing.Point(12, 12);
            this.lblProduct.Name = "lblProduct";
            this.lblProduct.Size = new System.Drawing.Size(320, 26);
            this.lblProduct.TabIndex = 0;
            // 
            // lblVersion
            // 
            this.lblVersion.Location = new System.Drawing.Point(14, 46);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(318, 16);
            this.lblVersion.TabIndex = 1;
            // 
            // lblSubTitle
            // 
            this.lblSubTitle.Location = new System.Drawing.Point(14, 68);
            this.lblSubTitle.Name = "lblSubTitle";
            this.lblSubTitle.Size = new System.Drawing.Size(318, 16);
            this.lblSubTitle.TabIndex = 2;
            // 
            // lblSirialMsg
            // 
            this.lblSirialMsg.Location = new System.Drawing.Point(14, 90);
            this.lblSirialMsg.Name = "lblSirialMsg";
            this.lblSirialMsg.Size = new System.Drawing.Size(318, 16);
            this.lblSirialMsg.TabIndex = 3;
            // 
            // button1
            // 
            this.button1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.button1.Location = new System.Drawing.Point(253, 116);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(79, 31);
            this.button1.TabIndex = 4;
            this.button1.Text = "O K";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // frm_Version
            // 
            this.AcceptButton = this.button1;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(344, 157);
            this.Controls.Add(this.lblProduct);
            this.Controls.Add(this.lblVersion);
            this.Controls.Add(this.lblSubTitle);
            this.Controls.Add(this.lblSirialMsg);
            this.Controls.Add(this.button1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frm_Version";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "frm_Version";
            this.Load += new System.EventHandler(this.frm_Version_Load);
            this.ResumeLayout(false);
        }
    }
}
