/*
 * Edits two static FFT settings in clsSmoothing: a point count bounded 1 to 16384 and a flag for
 * the Savitzky-Golay pre-pass. Load copies both into the controls. OK copies them back and sets
 * clsCommon.gForm_OkCancelFlag to true. Cancel only sets the flag to false, so the caller learns
 * the outcome from that flag rather than from DialogResult.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SignalSmoothing
{
    /// <summary>
    /// Setup dialog for FFT smoothing: the FFT point count (clsSmoothing.FFT_POINTS) and the
    /// Savitzky-Golay(簡易) pre-pass (clsSmoothing.FFT_SAVGOL_ENABLED).
    /// </summary>
    public class frm_SetupFFT : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label lblMaxPoints;
        private System.Windows.Forms.NumericUpDown numPoints;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox chkSavGol;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;

        // Blocks the title-bar close, so the dialog closes only through OK or Cancel.
        protected override void WndProc(ref Message m)
        {
            const int WM_SYSCOMMAND = 0x0112;
            const int SC_CLOSE = 0xF060;
            if (m.Msg == WM_SYSCOMMAND)
            {
                switch (m.WParam.ToInt32())
                {
                    case SC_CLOSE:
                        return;
                    default:
                        break;
                }
            }
            base.WndProc(ref m);
        }


        public frm_SetupFFT()
        {
            InitializeComponent();
        }

        private void frm_SetupFFT_Load(object sender, EventArgs e)
        {
            this.Text = "  [FFT Smoothing 設定]";
            this.WindowState = FormWindowState.Normal;

            // NumericUpDown throws on an out-of-range Value, so the stored count is clamped first.
            this.numPoints.Value = clsCommon.Get_Range_Value(this.numPoints, clsSmoothing.FFT_POINTS);

            // A check box has no range to enforce, so the stored flag is assigned directly.
            this.chkSavGol.Checked = clsSmoothing.FFT_SAVGOL_ENABLED;
        }

        /// <summary>
        /// OK: stores the settings and reports acceptance to the caller.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            // Unlike the Bezier dialog, there is no fallback here; the spinner bounds alone keep
            // FFT_POINTS within 1 to 16384.
            clsSmoothing.FFT_POINTS = (int)this.numPoints.Value;
            clsSmoothing.FFT_SAVGOL_ENABLED = this.chkSavGol.Checked;
            clsCommon.gForm_OkCancelFlag = true;
            this.Close();
        }

        /// <summary>
        /// Cancel: leaves the settings as they were and reports rejection.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            clsCommon.gForm_OkCancelFlag = false;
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

        /// <summary>
        /// The spinner maximum and the text of lblMaxPoints are kept in step by hand. The initial
        /// Value of 3 set here is replaced by the stored count in Load.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lblMaxPoints = new System.Windows.Forms.Label();
            this.numPoints = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.chkSavGol = new System.Windows.Forms.CheckBox();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numPoints)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chkSavGol);
            this.groupBox1.Controls.Add(this.lblMaxPoints);
            this.groupBox1.Controls.Add(this.numPoints);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox1.Location = new System.Drawing.Point(12, 7);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(332, 90);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "FFT Smoothing 設定";
            // 
            // lblMaxPoints
            // 
            this.lblMaxPoints.AutoSize = true;
            this.lblMaxPoints.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblMaxPoints.ForeColor = System.Drawing.Color.Black;
            this.lblMaxPoints.Location = new System.Drawing.Point(198, 30);
            this.lblMaxPoints.Name = "lblMaxPoints";
            this.lblMaxPoints.Size = new System.Drawing.Size(77, 12);
            this.lblMaxPoints.TabIndex = 2;
            this.lblMaxPoints.Text = "( 1 ～ 16384 )";
            // 
            // numPoints
            // 
            this.numPoints.Location = new System.Drawing.Point(127, 26);
            this.numPoints.Maximum = new decimal(new int[] { 16384, 0, 0, 0 });
            this.numPoints.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numPoints.Name = "numPoints";
            this.numPoints.Size = new System.Drawing.Size(65, 19);
            this.numPoints.TabIndex = 1;
            this.numPoints.Value = new decimal(new int[] { 3, 0, 0, 0 });
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(34, 28);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(87, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "FFT ポイント数：";
            // 
            // chkSavGol
            // 
            this.chkSavGol.AutoSize = true;
            this.chkSavGol.Location = new System.Drawing.Point(36, 58);
            this.chkSavGol.Name = "chkSavGol";
            this.chkSavGol.Size = new System.Drawing.Size(259, 16);
            this.chkSavGol.TabIndex = 3;
            this.chkSavGol.Text = "Savitzky-Golay(簡易) Smoothing を前処理する";
            this.chkSavGol.UseVisualStyleBackColor = true;
            // 
            // button1
            // 
            this.button1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.button1.Location = new System.Drawing.Point(180, 103);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(79, 31);
            this.button1.TabIndex = 1;
            this.button1.Text = "O K";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.button2.Location = new System.Drawing.Point(265, 103);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(79, 31);
            this.button2.TabIndex = 2;
            this.button2.Text = "キャンセル";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // frm_SetupFFT
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(356, 142);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.button2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frm_SetupFFT";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "frm_SetupFFT";
            this.Load += new System.EventHandler(this.frm_SetupFFT_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numPoints)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
