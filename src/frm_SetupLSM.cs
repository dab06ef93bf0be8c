/*
 * Edits the N-th order least squares settings kept in clsSmoothing: the order WLSM_GIGEN, the
 * point count WLSM_HOKAN_POINTS and, when a file of X values is used, the array WLSM_HOKAN_X. Load
 * copies the stored values and the file choice from clsCommon into the controls. The check box
 * then decides, through Set_XFile_Enabled, whether the count or the file name can be edited. OK
 * reads the file before committing anything, and the outcome is reported in
 * clsCommon.gForm_OkCancelFlag, which Cancel sets to false.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SignalSmoothing
{
    /// <summary>
    /// Setup dialog for N-th order least squares smoothing: the polynomial order, and the point
    /// count of the even grid or the X values read from a file. OK or Cancel is reported through clsCommon.gForm_OkCancelFlag.
    /// </summary>
    public class frm_SetupLSM : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label lblMaxPoints;
        private System.Windows.Forms.NumericUpDown numPoints;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label lblMaxGigen;
        private System.Windows.Forms.NumericUpDown numGigen;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.CheckBox chkXFile;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.TextBox txtXFile;
        private System.Windows.Forms.Button btnXFile;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;

        /// <summary>
        /// Blocks the title-bar close command, so the dialog can only be closed with OK or Cancel.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            // Dropping SC_CLOSE means that, within this form, gForm_OkCancelFlag is set only by
            // the two buttons.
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


        public frm_SetupLSM()
        {
            InitializeComponent();
        }

        private void frm_SetupLSM_Load(object sender, EventArgs e)
        {
            this.Text = "  [N次最小二乗法近似 Smoothing 設定]";
            this.WindowState = FormWindowState.Normal;

            // Clamped into a copy, so that Cancel leaves the stored setting untouched.
            this.numPoints.Value = clsCommon.Get_Range_Value(this.numPoints, clsSmoothing.WLSM_HOKAN_POINTS);

            this.numGigen.Value = clsCommon.Get_Range_Value(this.numGigen, clsSmoothing.WLSM_GIGEN);

            // Only a stored flag of 1 checks the box, and a null file name shows as an empty text
            // box.
            this.chkXFile.Checked = (clsCommon.LSM_HOKANX_FLAG == 1);
            this.txtXFile.Text = (clsCommon.LSM_HOKANX_FILE == null) ? "" : clsCommon.LSM_HOKANX_FILE;
            // This is called here as well as from CheckedChanged, because assigning the unchecked
            // default again raises no CheckedChanged event.
            this.Set_XFile_Enabled();

            this.groupBox1.Text = "N次最小二乗法近似 Smoothing 設定 ( Input " + clsGraphLib.gDataCount.ToString() + " Points )";
        }

        /// <summary>
        /// With the X file in use, the point count comes from the file.
        /// </summary>
        private void Set_XFile_Enabled()
        {
            this.numPoints.Enabled = !this.chkXFile.Checked;
            this.txtXFile.Enabled = this.chkXFile.Checked;
            this.btnXFile.Enabled = this.chkXFile.Checked;
        }

        private void chkXFile_CheckedChanged(object sender, EventArgs e)
        {
            this.Set_XFile_Enabled();
        }

        private void btnXFile_Click(object sender, EventArgs e)
        {
            this.txtXFile.Text = clsDataFile.File_Select_XFile(this, this.txtXFile.Text.Trim());
        }

        /// <summary>
        /// OK: reads the X file first when it is used, then stores the settings. A failed read
        /// keeps every setting and leaves the dialog open.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            // All values are first read into locals, so no stored setting changes until the file
            // read below has succeeded.
            int flag = this.chkXFile.Checked ? 1 : 0;
            string fileName = this.txtXFile.Text.Trim();
            int points = (int)this.numPoints.Value;
            int gigen = (int)this.numGigen.Value;
            double[] dataX = null;

            if (flag == 1)
            {
                try
                {
                    // With the file in use, the count returned here replaces the control value;
                    // for example, a return of 250 stores 250 while the control still shows 100.
                    points = clsDataFile.Get_XFile_Data(fileName, ref dataX);
                }
                catch (Exception)
                {
                    MessageBox.Show("X値ファイルの読み込みに失敗しました。\n" + fileName,
                                    "[N次最小二乗法近似 Smoothing 設定]確認",
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // This return also skips setting gForm_OkCancelFlag, so the dialog stays up
                    // for another try or for Cancel.
                    return;
                }
                // When the file is not used, WLSM_HOKAN_X is not cleared; LSM_HOKANX_FLAG, stored
                // below, records which source was chosen.
                clsSmoothing.WLSM_HOKAN_X = dataX;
            }

            clsSmoothing.WLSM_HOKAN_POINTS = points;
            clsSmoothing.WLSM_GIGEN = gigen;
            clsCommon.LSM_HOKANX_FLAG = flag;
            // The name is kept even when the box is unchecked, so Load shows it again the next
            // time the dialog opens.
            clsCommon.LSM_HOKANX_FILE = fileName;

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
        /// Designer layout: the count runs from 2 to 5000 starting at 100, and the order from 1 to
        /// 10 starting at 3. Load overwrites both values.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lblMaxPoints = new System.Windows.Forms.Label();
            this.numPoints = new System.Windows.Forms.NumericUpDown();
            this.label21 = new System.Windows.Forms.Label();
            this.lblMaxGigen = new System.Windows.Forms.Label();
            this.numGigen = new System.Windows.Forms.NumericUpDown();
            this.label23 = new System.Windows.Forms.Label();
            this.chkXFile = new System.Windows.Forms.CheckBox();
            this.label22 = new System.Windows.Forms.Label();
            this.txtXFile = new System.Windows.Forms.TextBox();
            this.btnXFile = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numPoints)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numGigen)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lblMaxPoints);
            this.groupBox1.Controls.Add(this.numPoints);
            this.groupBox1.Controls.Add(this.label21);
            this.groupBox1.Controls.Add(this.lblMaxGigen);
            this.groupBox1.Controls.Add(this.numGigen);
            this.groupBox1.Controls.Add(this.label23);
            this.groupBox1.Controls.Add(this.chkXFile);
            this.groupBox1.Controls.Add(this.label22);
            this.groupBox1.Controls.Add(this.txtXFile);
            this.groupBox1.Controls.Add(this.btnXFile);
            this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox1.Location = new System.Drawing.Point(12, 7);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(400, 139);
            this.groupBox1.TabIndex = 15;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "N次最小二乗法近似 Smoothing 設定";
            // 
            // lblMaxPoints
            // 
            this.lblMaxPoints.AutoSize = true;
            this.lblMaxPoints.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblMaxPoints.ForeColor = System.Drawing.Color.Black;
            this.lblMaxPoints.Location = new System.Drawing.Point(198, 28);
            this.lblMaxPoints.Name = "lblMaxPoints";
            this.lblMaxPoints.Size = new System.Drawing.Size(77, 12);
            this.lblMaxPoints.TabIndex = 38;
            this.lblMaxPoints.Text = "( 2 ～ 5000 )";
            // 
            // numPoints
            // 
            this.numPoints.Location = new System.Drawing.Point(127, 24);
            this.numPoints.Maximum = new decimal(new int[] { 5000, 0, 0, 0 });
            this.numPoints.Minimum = new decimal(new int[] { 2, 0, 0, 0 });
            this.numPoints.Name = "numPoints";
            this.numPoints.Size = new System.Drawing.Size(65, 19);
            this.numPoints.TabIndex = 37;
            this.numPoints.Value = new decimal(new int[] { 100, 0, 0, 0 });
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label21.ForeColor = System.Drawing.Color.Black;
            this.label21.Location = new System.Drawing.Point(22, 28);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(89, 12);
            this.label21.TabIndex = 36;
            this.label21.Text = "補間ポイント数：";
            // 
            // lblMaxGigen
            // 
            this.lblMaxGigen.AutoSize = true;
            this.lblMaxGigen.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblMaxGigen.ForeColor = System.Drawing.Color.Black;
            this.lblMaxGigen.Location = new System.Drawing.Point(198, 54);
            this.lblMaxGigen.Name = "lblMaxGigen";
            this.lblMaxGigen.Size = new System.Drawing.Size(65, 12);
            this.lblMaxGigen.TabIndex = 45;
            this.lblMaxGigen.Text = "( 1 ～ 10 )";
            // 
            // numGigen
            // 
            this.numGigen.Location = new System.Drawing.Point(127, 50);
            this.numGigen.Maximum = new decimal(new int[] { 10, 0, 0, 0 });
            this.numGigen.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numGigen.Name = "numGigen";
            this.numGigen.Size = new System.Drawing.Size(65, 19);
            this.numGigen.TabIndex = 44;
            this.numGigen.Value = new decimal(new int[] { 3, 0, 0, 0 });
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label23.ForeColor = System.Drawing.Color.Black;
            this.label23.Location = new System.Drawing.Point(22, 54);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(41, 12);
            this.label23.TabIndex = 43;
            this.label23.Text = "次数：";
            // 
            // chkXFile
            // 
            this.chkXFile.AutoSize = true;
            this.chkXFile.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkXFile.Location = new System.Drawing.Point(24, 79);
            this.chkXFile.Name = "chkXFile";
            this.chkXFile.Size = new System.Drawing.Size(163, 16);
            this.chkXFile.TabIndex = 39;
            this.chkXFile.Text = "X値をファイルから読み込む";
            this.chkXFile.UseVisualStyleBackColor = true;
            this.chkXFile.CheckedChanged += new System.EventHandler(this.chkXFile_CheckedChanged);
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label22.ForeColor = System.Drawing.Color.Black;
            this.label22.Location = new System.Drawing.Point(22, 108);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(71, 12);
            this.label22.TabIndex = 40;
            this.label22.Text = "X値ファイル：";
            // 
            // txtXFile
            // 
            this.txtXFile.Location = new System.Drawing.Point(99, 105);
            this.txtXFile.Name = "txtXFile";
            this.txtXFile.Size = new System.Drawing.Size(223, 19);
            this.txtXFile.TabIndex = 41;
            // 
            // btnXFile
            // 
            this.btnXFile.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnXFile.Location = new System.Drawing.Point(328, 103);
            this.btnXFile.Name = "btnXFile";
            this.btnXFile.Size = new System.Drawing.Size(60, 23);
            this.btnXFile.TabIndex = 42;
            this.btnXFile.Text = "参照...";
            this.btnXFile.UseVisualStyleBackColor = true;
            this.btnXFile.Click += new System.EventHandler(this.btnXFile_Click);
            // 
            // button1
            // 
            this.button1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.button1.Location = new System.Drawing.Point(248, 152);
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
            this.button2.Location = new System.Drawing.Point(333, 152);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(79, 31);
            this.button2.TabIndex = 17;
            this.button2.Text = "キャンセル";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // frm_SetupLSM
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(424, 191);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.button2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frm_SetupLSM";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "frm_SetupLSM";
            this.Load += new System.EventHandler(this.frm_SetupLSM_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numPoints)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numGigen)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
