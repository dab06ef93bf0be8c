/*
 * Lets the user edit the simple Savitzky-Golay settings kept as static fields on clsSmoothing: the
 * window size, cumulative repeated smoothing, the repeat count and smoothing on log data. Load
 * maps the stored window size onto an index in a fixed list of odd sizes from 5 to 25 and fills
 * the other controls. OK maps the index back, copies the result to both the start and the end
 * point counts, and sets clsCommon.gForm_OkCancelFlag to true. Cancel only sets the flag to false.
 * The title-bar close is swallowed, so the dialog ends through one of the buttons.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SignalSmoothing
{
    /// <summary>
    /// Setup dialog for the simple Savitzky-Golay smoothing (point count, cumulative passes, log data).
    /// </summary>
    public class frm_SetupSavitzkyGolay2 : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.ComboBox cmbPoints;
        private System.Windows.Forms.CheckBox chkCumulative;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.NumericUpDown numSmoothMaxCnt;
        private System.Windows.Forms.CheckBox chkLogData;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;

        /// <summary>
        /// Blocks the title-bar close command, so the dialog can only be closed with OK or Cancel.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            const int WM_SYSCOMMAND = 0x0112;
            const int SC_CLOSE = 0xF060;
            if (m.Msg == WM_SYSCOMMAND)
            {
                // Only SC_CLOSE is intercepted; all other system commands reach the base handler.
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


        public frm_SetupSavitzkyGolay2()
        {
            InitializeComponent();
        }

        private void frm_SetupSavitzkyGolay2_Load(object sender, EventArgs e)
        {
            this.Text = "  [Savitzky-Golay(簡易) Smoothing 設定]";
            this.WindowState = FormWindowState.Normal;

            // The factor table holds odd sizes 5 to 25 only; other values go to the nearest one
            // (an even value goes up).
            int points = clsSmoothing.SAVGOL_POINTST;
            // Example: 4 becomes 5 and 30 becomes 25. 12 becomes 13, which gives index (13-5)/2 =
            // 4, the item "13". Because 25 is odd, the increment can never go past 25, so the
            // index stays within 0..10, one for each of the 11 items.
            if (points < 5)
            {
                points = 5;
            }
            if (points > 25)
            {
                points = 25;
            }
            if (points % 2 == 0)
            {
                points++;
            }
            this.cmbPoints.SelectedIndex = (points - 5) / 2;

            // NumericUpDown throws if Value is out of range, so the count is clamped to 1..1000.
            this.numSmoothMaxCnt.Value = clsCommon.Get_Range_Value(this.numSmoothMaxCnt, clsSmoothing.SAVGOL_SMOOTHMAXCNT);

            this.chkCumulative.Checked = clsSmoothing.SAVGOL_CUMULATIVE;
            this.chkLogData.Checked = clsSmoothing.SAVGOL_LOGDATA;
        }

        /// <summary>
        /// OK: stores the settings and reports acceptance to the caller.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            try
            {
                // This reverses the Load mapping: index 4 gives 5 + 2×4 = 13. Load always selects
                // an item, and the DropDownList style accepts no typed text.
                clsSmoothing.SAVGOL_POINTST = 5 + 2 * this.cmbPoints.SelectedIndex;
                clsSmoothing.SAVGOL_SMOOTHMAXCNT = (int)this.numSmoothMaxCnt.Value;
            }
            catch (Exception ex)
            {
                string str_error = ex.Message.Trim();
                // If anything throws, the values fall back to 5 points and 10 passes, and the
                // dialog still closes as accepted.
                clsSmoothing.SAVGOL_POINTST = 5;
                clsSmoothing.SAVGOL_SMOOTHMAXCNT = 10;
            }
            // The end point count always follows the start count, as in frm_main_Load.
            clsSmoothing.SAVGOL_POINTED = clsSmoothing.SAVGOL_POINTST;
            // The check boxes are copied whether or not the try block succeeded.
            clsSmoothing.SAVGOL_CUMULATIVE = this.chkCumulative.Checked;
            clsSmoothing.SAVGOL_LOGDATA = this.chkLogData.Checked;
            // The flag is set before Close, so it already holds the outcome when the form closes.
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
        /// cmbPoints gets no selection here, so the item shown first comes from Load. The count
        /// box's range of 1 to 1000 and its starting value of 10 match the fallback in
        /// button1_Click.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label21 = new System.Windows.Forms.Label();
            this.cmbPoints = new System.Windows.Forms.ComboBox();
            this.chkCumulative = new System.Windows.Forms.CheckBox();
            this.label22 = new System.Windows.Forms.Label();
            this.numSmoothMaxCnt = new System.Windows.Forms.NumericUpDown();
            this.chkLogData = new System.Windows.Forms.CheckBox();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numSmoothMaxCnt)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label21);
            this.groupBox1.Controls.Add(this.cmbPoints);
            this.groupBox1.Controls.Add(this.chkCumulative);
            this.groupBox1.Controls.Add(this.label22);
            this.groupBox1.Controls.Add(this.numSmoothMaxCnt);
            this.groupBox1.Controls.Add(this.chkLogData);
            this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox1.Location = new System.Drawing.Point(12, 7);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(332, 140);
            this.groupBox1.TabIndex = 15;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Savitzky-Golay(簡易) Smoothing 設定";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label21.ForeColor = System.Drawing.Color.Black;
            this.label21.Location = new System.Drawing.Point(34, 28);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(87, 12);
            this.label21.TabIndex = 36;
            this.label21.Text = "データポイント数：";
            // 
            // cmbPoints
            // 
            this.cmbPoints.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPoints.FormattingEnabled = true;
            this.cmbPoints.Items.AddRange(new object[] {
            "5",
            "7",
            "9",
            "11",
            "13",
            "15",
            "17",
            "19",
            "21",
            "23",
            "25"});
            this.cmbPoints.Location = new System.Drawing.Point(160, 25);
            this.cmbPoints.Name = "cmbPoints";
            this.cmbPoints.Size = new System.Drawing.Size(55, 20);
            this.cmbPoints.TabIndex = 37;
            // 
            // chkCumulative
            // 
            this.chkCumulative.AutoSize = true;
            this.chkCumulative.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkCumulative.Location = new System.Drawing.Point(36, 56);
            this.chkCumulative.Name = "chkCumulative";
            this.chkCumulative.Size = new System.Drawing.Size(104, 17);
            this.chkCumulative.TabIndex = 38;
            this.chkCumulative.Text = "累積 Smoothing";
            this.chkCumulative.UseVisualStyleBackColor = true;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label22.ForeColor = System.Drawing.Color.Black;
            this.label22.Location = new System.Drawing.Point(34, 84);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(120, 12);
            this.label22.TabIndex = 39;
            this.label22.Text = "累積 Smoothing 回数：";
            // 
            // numSmoothMaxCnt
            // 
            this.numSmoothMaxCnt.Location = new System.Drawing.Point(160, 82);
            this.numSmoothMaxCnt.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.numSmoothMaxCnt.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numSmoothMaxCnt.Name = "numSmoothMaxCnt";
            this.numSmoothMaxCnt.Size = new System.Drawing.Size(55, 19);
            this.numSmoothMaxCnt.TabIndex = 40;
            this.numSmoothMaxCnt.Value = new decimal(new int[] { 10, 0, 0, 0 });
            // 
            // chkLogData
            // 
            this.chkLogData.AutoSize = true;
            this.chkLogData.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkLogData.Location = new System.Drawing.Point(36, 112);
            this.chkLogData.Name = "chkLogData";
            this.chkLogData.Size = new System.Drawing.Size(170, 17);
            this.chkLogData.TabIndex = 41;
            this.chkLogData.Text = "対数(Log)データで Smoothing";
            this.chkLogData.UseVisualStyleBackColor = true;
            // 
            // button1
            // 
            this.button1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.button1.Location = new System.Drawing.Point(180, 153);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(79, 31);
            this.button1.TabIndex = 16;
            this.button1.Text = "O K";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.button2.Location = new System.Drawing.Point(265, 153);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(79, 31);
            this.button2.TabIndex = 17;
            this.button2.Text = "キャンセル";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // frm_SetupSavitzkyGolay2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(356, 192);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.button2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frm_SetupSavitzkyGolay2";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "frm_SetupSavitzkyGolay2";
            this.Load += new System.EventHandler(this.frm_SetupSavitzkyGolay2_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numSmoothMaxCnt)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
