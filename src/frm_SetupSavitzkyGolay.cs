/*
 * Lets the user edit three shared Savitzky-Golay settings kept as static fields on clsSmoothing:
 * the left point count, the right point count and the polynomial order. Load copies the current
 * values into three NumericUpDown boxes. OK checks that the order is no larger than the two counts
 * added together, writes the values back and sets clsCommon.gForm_OkCancelFlag to true. Cancel
 * only sets that flag to false. No DialogResult is set, so the flag carries the dialog's outcome,
 * and each button writes it before closing.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SignalSmoothing
{
    /// <summary>
    /// Setup dialog for Savitzky-Golay smoothing: left/right point counts and polynomial order
    /// (clsSmoothing.SAVGOL2_DEFAULT_NL, SAVGOL2_DEFAULT_NR, SAVGOL2_DEFAULT_M).
    /// </summary>
    public class frm_SetupSavitzkyGolay : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown numLeftPoints;
        private System.Windows.Forms.Label lblLeftRange;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown numRightPoints;
        private System.Windows.Forms.Label lblRightRange;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.NumericUpDown numOrder;
        private System.Windows.Forms.Label lblOrderRange;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;

        // Blocks the title-bar close, so the dialog closes only through OK or Cancel.
        protected override void WndProc(ref Message m)
        {
            const int WM_SYSCOMMAND = 0x0112;
            const int SC_CLOSE = 0xF060;
            if (m.Msg == WM_SYSCOMMAND)
            {
                // Only SC_CLOSE is dropped here; minimize, move and every other system command
                // fall through to the base handler.
                switch (m.WParam.ToInt32())
                {
                    case SC_CLOSE:
                        // Returning without calling base.WndProc discards the message, so the
                        // window stays open.
                        return;
                    default:
                        break;
                }
            }
            base.WndProc(ref m);
        }


        public frm_SetupSavitzkyGolay()
        {
            InitializeComponent();
        }

        private void frm_SetupSavitzkyGolay_Load(object sender, EventArgs e)
        {
            this.Text = "  [Savitzky-Golay Smoothing 設定]";
            this.WindowState = FormWindowState.Normal;

            // The stored values go through Get_Range_Value together with their control, because
            // NumericUpDown throws when Value is set outside Minimum..Maximum (0..100, 0..100 and
            // 0..10 here).
            this.numLeftPoints.Value = clsCommon.Get_Range_Value(this.numLeftPoints, clsSmoothing.SAVGOL2_DEFAULT_NL);
            this.numRightPoints.Value = clsCommon.Get_Range_Value(this.numRightPoints, clsSmoothing.SAVGOL2_DEFAULT_NR);
            this.numOrder.Value = clsCommon.Get_Range_Value(this.numOrder, clsSmoothing.SAVGOL2_DEFAULT_M);
        }

        /// <summary>
        /// OK: stores the settings and reports acceptance, unless the order exceeds NL + NR.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            // DecimalPlaces stays at its default of 0, so each Value is a whole number and these
            // casts lose nothing.
            int nl = (int)this.numLeftPoints.Value;
            int nr = (int)this.numRightPoints.Value;
            int m = (int)this.numOrder.Value;

            // The coefficient routine refuses M > NL + NR, so such input is not accepted.
            if (m > nl + nr)
            {
                // Example: nL=1, nR=0, M=2 gives 2 > 1, so the warning shows, nothing is stored
                // and the dialog stays open for correction.
                MessageBox.Show("次数は左右のポイント数の合計以下にしてください。",
                                "[Savitzky-Golay Smoothing 設定]確認",
                                MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            // The statics are overwritten only after the check passes, so a rejected entry leaves
            // the earlier settings untouched.
            clsSmoothing.SAVGOL2_DEFAULT_NL = nl;
            clsSmoothing.SAVGOL2_DEFAULT_NR = nr;
            clsSmoothing.SAVGOL2_DEFAULT_M = m;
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
        /// The designer values 3, 3 and 2 are only a starting state, because Load replaces them
        /// with the stored settings.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.numLeftPoints = new System.Windows.Forms.NumericUpDown();
            this.lblLeftRange = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.numRightPoints = new System.Windows.Forms.NumericUpDown();
            this.lblRightRange = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.numOrder = new System.Windows.Forms.NumericUpDown();
            this.lblOrderRange = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numLeftPoints)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRightPoints)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numOrder)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lblOrderRange);
            this.groupBox1.Controls.Add(this.numOrder);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.lblRightRange);
            this.groupBox1.Controls.Add(this.numRightPoints);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.lblLeftRange);
            this.groupBox1.Controls.Add(this.numLeftPoints);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox1.Location = new System.Drawing.Point(12, 7);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(332, 115);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Savitzky-Golay Smoothing 設定";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(34, 28);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(119, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "左側ポイント数 (nL)：";
            // 
            // numLeftPoints
            // 
            this.numLeftPoints.Location = new System.Drawing.Point(160, 26);
            this.numLeftPoints.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
            this.numLeftPoints.Name = "numLeftPoints";
            this.numLeftPoints.Size = new System.Drawing.Size(55, 19);
            this.numLeftPoints.TabIndex = 1;
            this.numLeftPoints.Value = new decimal(new int[] { 3, 0, 0, 0 });
            // 
            // lblLeftRange
            // 
            this.lblLeftRange.AutoSize = true;
            this.lblLeftRange.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblLeftRange.ForeColor = System.Drawing.Color.Black;
            this.lblLeftRange.Location = new System.Drawing.Point(221, 30);
            this.lblLeftRange.Name = "lblLeftRange";
            this.lblLeftRange.Size = new System.Drawing.Size(65, 12);
            this.lblLeftRange.TabIndex = 2;
            this.lblLeftRange.Text = "( 0 ～ 100 )";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(34, 55);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(119, 12);
            this.label2.TabIndex = 3;
            this.label2.Text = "右側ポイント数 (nR)：";
            // 
            // numRightPoints
            // 
            this.numRightPoints.Location = new System.Drawing.Point(160, 53);
            this.numRightPoints.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
            this.numRightPoints.Name = "numRightPoints";
            this.numRightPoints.Size = new System.Drawing.Size(55, 19);
            this.numRightPoints.TabIndex = 4;
            this.numRightPoints.Value = new decimal(new int[] { 3, 0, 0, 0 });
            // 
            // lblRightRange
            // 
            this.lblRightRange.AutoSize = true;
            this.lblRightRange.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblRightRange.ForeColor = System.Drawing.Color.Black;
            this.lblRightRange.Location = new System.Drawing.Point(221, 57);
            this.lblRightRange.Name = "lblRightRange";
            this.lblRightRange.Size = new System.Drawing.Size(65, 12);
            this.lblRightRange.TabIndex = 5;
            this.lblRightRange.Text = "( 0 ～ 100 )";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Location = new System.Drawing.Point(34, 82);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(77, 12);
            this.label3.TabIndex = 6;
            this.label3.Text = "次数 (M)：";
            // 
            // numOrder
            // 
            this.numOrder.Location = new System.Drawing.Point(160, 80);
            this.numOrder.Maximum = new decimal(new int[] { 10, 0, 0, 0 });
            this.numOrder.Name = "numOrder";
            this.numOrder.Size = new System.Drawing.Size(55, 19);
            this.numOrder.TabIndex = 7;
            this.numOrder.Value = new decimal(new int[] { 2, 0, 0, 0 });
            // 
            // lblOrderRange
            // 
            this.lblOrderRange.AutoSize = true;
            this.lblOrderRange.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblOrderRange.ForeColor = System.Drawing.Color.Black;
            this.lblOrderRange.Location = new System.Drawing.Point(221, 84);
            this.lblOrderRange.Name = "lblOrderRange";
            this.lblOrderRange.Size = new System.Drawing.Size(59, 12);
            this.lblOrderRange.TabIndex = 8;
            this.lblOrderRange.Text = "( 0 ～ 10 )";
            // 
            // button1
            // 
            this.button1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.button1.Location = new System.Drawing.Point(180, 128);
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
            this.button2.Location = new System.Drawing.Point(265, 128);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(79, 31);
            this.button2.TabIndex = 2;
            this.button2.Text = "キャンセル";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // frm_SetupSavitzkyGolay
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(356, 167);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.button2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frm_SetupSavitzkyGolay";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "frm_SetupSavitzkyGolay";
            this.Load += new System.EventHandler(this.frm_SetupSavitzkyGolay_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numLeftPoints)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRightPoints)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numOrder)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
