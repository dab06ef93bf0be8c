/*
 * Edits two static settings in clsSmoothing: the Bezier order, bounded 2 to 20, and the output
 * point count, bounded 2 to 5000. Load copies the stored values into the spinners, OK copies them
 * back and sets clsCommon.gForm_OkCancelFlag to true, and Cancel writes nothing but sets the flag
 * to false. DialogResult is never set, so the flag is the only way the outcome leaves the dialog.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SignalSmoothing
{
    /// <summary>
    /// Setup dialog for N次 Bezier curve smoothing (order and number of output points).
    /// </summary>
    public class frm_SetupBEZIER : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.NumericUpDown numGigen;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.NumericUpDown numPoints;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label24;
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


        public frm_SetupBEZIER()
        {
            InitializeComponent();
        }

        private void frm_SetupBEZIER_Load(object sender, EventArgs e)
        {
            this.Text = "  [N次Bezier曲線近似 Smoothing 設定]";
            this.WindowState = FormWindowState.Normal;

            // NumericUpDown throws if Value is out of range, so the stored values are clamped first.
            this.numGigen.Value = clsCommon.Get_Range_Value(this.numGigen, clsSmoothing.BEZIER_GIGEN);

            this.numPoints.Value = clsCommon.Get_Range_Value(this.numPoints, clsSmoothing.BEZIER_POINTS);
        }

        /// <summary>
        /// OK: stores the order and output point count and reports acceptance to the caller.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            try
            {
                // The spinner bounds keep the stored order within 2 to 20 and the point count
                // within 2 to 5000.
                clsSmoothing.BEZIER_GIGEN = (int)this.numGigen.Value;
                clsSmoothing.BEZIER_POINTS = (int)this.numPoints.Value;
            }
            catch (Exception ex)
            {
                string str_error = ex.Message.Trim();
                // On any failure, both settings fall back to 3 and 100, the same values the
                // spinners start with in InitializeComponent, and OK is still reported.
                clsSmoothing.BEZIER_GIGEN = 3;
                clsSmoothing.BEZIER_POINTS = 100;
            }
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
        /// The spinner limits set here are the ranges that Load clamps to, and the text of label23
        /// and label24 states them, so the limits and the labels must change together.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label21 = new System.Windows.Forms.Label();
            this.numGigen = new System.Windows.Forms.NumericUpDown();
            this.label22 = new System.Windows.Forms.Label();
            this.numPoints = new System.Windows.Forms.NumericUpDown();
            this.label23 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numGigen)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPoints)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label21);
            this.groupBox1.Controls.Add(this.numGigen);
            this.groupBox1.Controls.Add(this.label22);
            this.groupBox1.Controls.Add(this.numPoints);
            this.groupBox1.Controls.Add(this.label23);
            this.groupBox1.Controls.Add(this.label24);
            this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox1.Location = new System.Drawing.Point(12, 7);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(332, 90);
            this.groupBox1.TabIndex = 15;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "N次Bezier曲線近似 Smoothing 設定";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label21.ForeColor = System.Drawing.Color.Black;
            this.label21.Location = new System.Drawing.Point(34, 28);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(41, 12);
            this.label21.TabIndex = 36;
            this.label21.Text = "次数：";
            // 
            // numGigen
            // 
            this.numGigen.Location = new System.Drawing.Point(127, 26);
            this.numGigen.Maximum = new decimal(new int[] { 20, 0, 0, 0 });
            this.numGigen.Minimum = new decimal(new int[] { 2, 0, 0, 0 });
            this.numGigen.Name = "numGigen";
            this.numGigen.Size = new System.Drawing.Size(55, 19);
            this.numGigen.TabIndex = 37;
            this.numGigen.Value = new decimal(new int[] { 3, 0, 0, 0 });
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label22.ForeColor = System.Drawing.Color.Black;
            this.label22.Location = new System.Drawing.Point(34, 58);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(87, 12);
            this.label22.TabIndex = 38;
            this.label22.Text = "出力ポイント数：";
            // 
            // numPoints
            // 
            this.numPoints.Location = new System.Drawing.Point(127, 56);
            this.numPoints.Maximum = new decimal(new int[] { 5000, 0, 0, 0 });
            this.numPoints.Minimum = new decimal(new int[] { 2, 0, 0, 0 });
            this.numPoints.Name = "numPoints";
            this.numPoints.Size = new System.Drawing.Size(55, 19);
            this.numPoints.TabIndex = 39;
            this.numPoints.Value = new decimal(new int[] { 100, 0, 0, 0 });
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label23.ForeColor = System.Drawing.Color.Black;
            this.label23.Location = new System.Drawing.Point(188, 30);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(59, 12);
            this.label23.TabIndex = 40;
            this.label23.Text = "( 2 ～ 20 )";
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label24.ForeColor = System.Drawing.Color.Black;
            this.label24.Location = new System.Drawing.Point(188, 60);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(71, 12);
            this.label24.TabIndex = 41;
            this.label24.Text = "( 2 ～ 5000 )";
            // 
            // button1
            // 
            this.button1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.button1.Location = new System.Drawing.Point(180, 103);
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
            this.button2.Location = new System.Drawing.Point(265, 103);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(79, 31);
            this.button2.TabIndex = 17;
            this.button2.Text = "キャンセル";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // frm_SetupBEZIER
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(356, 142);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.button2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frm_SetupBEZIER";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "frm_SetupBEZIER";
            this.Load += new System.EventHandler(this.frm_SetupBEZIER_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numGigen)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPoints)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
