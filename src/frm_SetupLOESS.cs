/*
 * Edits the single point count used by the LOESS smoothing, held in clsSmoothing.LOESS_POINTS. On
 * load the control's upper limit becomes 2048 when no data is loaded; otherwise it is the loaded
 * point count, but never below 3. The stored count is then placed inside that range. OK writes the
 * control back and sets clsCommon.gForm_OkCancelFlag to true. Cancel sets it to false and writes
 * nothing, so the flag is how the dialog reports the choice.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SignalSmoothing
{
    /// <summary>
    /// Setup dialog for the number of points used by 隣接平均法 (LOESS) smoothing.
    /// </summary>
    public class frm_SetupLOESS : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label lblMaxPoints;
        private System.Windows.Forms.NumericUpDown numPoints;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;

        /// <summary>
        /// Blocks the title-bar close command, so the dialog can only be closed with OK or Cancel.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            // The close box and Alt+F4 arrive as WM_SYSCOMMAND with SC_CLOSE. Returning early
            // drops only that command, while other system commands such as move still reach
            // base.WndProc.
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


        public frm_SetupLOESS()
        {
            InitializeComponent();
        }

        private void frm_SetupLOESS_Load(object sender, EventArgs e)
        {
            this.Text = "  [隣接平均法 Smoothing 設定]";
            this.WindowState = FormWindowState.Normal;

            // Fewer than 3 points gives no fit, so 3 is the lower limit.
            int maxPoints;
            if (clsCommon.LOAD_DATA_FLAG == 0)
            {
                maxPoints = 2048;
                this.lblMaxPoints.Text = "";
            }
            else
            {
                // Kept at least 3, since a Maximum below Minimum would lower Minimum.
                maxPoints = Math.Max(3, clsGraphLib.gDataCount);
                // For example, 1000 loaded points give Maximum 1000 and the label ( 3 ～ 1000 ),
                // while 2 points give Maximum 3 and ( 3 ～ 3 ).
                this.lblMaxPoints.Text = "( 3 ～ " + maxPoints.ToString() + " )";
            }

            // NumericUpDown throws if Value is out of range, so the stored value is clamped first.
            this.numPoints.Maximum = maxPoints;
            // Maximum is assigned just above, so the clamp works against the new upper limit
            // rather than the designer's 2048.
            this.numPoints.Value = clsCommon.Get_Range_Value(this.numPoints, clsSmoothing.LOESS_POINTS);

            this.groupBox1.Text = "隣接平均法 Smoothing 設定 ( Input " + clsGraphLib.gDataCount.ToString() + " Points )";
        }

        /// <summary>
        /// OK: stores the chosen point count and reports acceptance to the caller.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            try
            {
                clsSmoothing.LOESS_POINTS = (int)this.numPoints.Value;
            }
            catch (Exception ex)
            {
                string str_error = ex.Message.Trim();
                // If reading the control fails, the lower limit 3 is stored and OK is still
                // reported.
                clsSmoothing.LOESS_POINTS = 3;
            }
            clsCommon.gForm_OkCancelFlag = true;
            this.Close();
        }

        /// <summary>
        /// Cancel: leaves LOESS_POINTS as it was and reports rejection.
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
        /// Designer layout with a range of 3 to 2048 and a value of 3. The Load handler then
        /// replaces the upper limit and the range label.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lblMaxPoints = new System.Windows.Forms.Label();
            this.numPoints = new System.Windows.Forms.NumericUpDown();
            this.label21 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numPoints)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lblMaxPoints);
            this.groupBox1.Controls.Add(this.numPoints);
            this.groupBox1.Controls.Add(this.label21);
            this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox1.Location = new System.Drawing.Point(12, 7);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(332, 65);
            this.groupBox1.TabIndex = 15;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "隣接平均法 Smoothing 設定";
            // 
            // lblMaxPoints
            // 
            this.lblMaxPoints.AutoSize = true;
            this.lblMaxPoints.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblMaxPoints.ForeColor = System.Drawing.Color.Black;
            this.lblMaxPoints.Location = new System.Drawing.Point(188, 30);
            this.lblMaxPoints.Name = "lblMaxPoints";
            this.lblMaxPoints.Size = new System.Drawing.Size(65, 12);
            this.lblMaxPoints.TabIndex = 41;
            this.lblMaxPoints.Text = "( 3 - 2048 )";
            // 
            // numPoints
            // 
            this.numPoints.Location = new System.Drawing.Point(127, 26);
            this.numPoints.Maximum = new decimal(new int[] { 2048, 0, 0, 0 });
            this.numPoints.Minimum = new decimal(new int[] { 3, 0, 0, 0 });
            this.numPoints.Name = "numPoints";
            this.numPoints.Size = new System.Drawing.Size(55, 19);
            this.numPoints.TabIndex = 37;
            this.numPoints.Value = new decimal(new int[] { 3, 0, 0, 0 });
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
            // button1
            // 
            this.button1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.button1.Location = new System.Drawing.Point(180, 78);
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
            this.button2.Location = new System.Drawing.Point(265, 78);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(79, 31);
            this.button2.TabIndex = 17;
            this.button2.Text = "キャンセル";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // frm_SetupLOESS
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(356, 117);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.button2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frm_SetupLOESS";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "frm_SetupLOESS";
            this.Load += new System.EventHandler(this.frm_SetupLOESS_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numPoints)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
