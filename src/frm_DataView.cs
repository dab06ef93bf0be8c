/*
 * Fills a read-only grid once, when the form loads, from the static arrays in clsGraphLib. Each
 * row pairs the i-th input point with the i-th smoothed point and is numbered from 1. Get_Count
 * decides how many points each series contributes, and the grid gets as many rows as the longer
 * series. Nothing refreshes the grid afterwards, so it shows the data as it stood when the dialog
 * opened.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SignalSmoothing
{
    /// <summary>
    /// Lists the input data (gDataX/gDataY) and the smoothed result (gDataX2/gDataY2) side by side.
    /// </summary>
    public class frm_DataView : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.DataGridViewTextBoxColumn colNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn colX;
        private System.Windows.Forms.DataGridViewTextBoxColumn colY;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSmoothedX;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSmoothedY;
        private System.Windows.Forms.Button button1;

        /// <summary>
        /// Blocks the title-bar close command, so the dialog is closed with the 閉じる button.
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


        public frm_DataView()
        {
            InitializeComponent();
        }

        private void frm_DataView_Load(object sender, EventArgs e)
        {
            this.Text = "  [データ表示]";
            this.WindowState = FormWindowState.Normal;

            // Example: gDataCount 10 with arrays of length 8 gives 8 input rows; a negative count,
            // or a null array, gives 0.
            int count1 = Get_Count(clsGraphLib.gDataCount, clsGraphLib.gDataX, clsGraphLib.gDataY);
            int count2 = Get_Count(clsGraphLib.gDataCount2, clsGraphLib.gDataX2, clsGraphLib.gDataY2);
            // With 8 input and 100 smoothed points the grid has 100 rows, and rows 9 to 100 have
            // blank input cells.
            int rowCount = Math.Max(count1, count2);

            this.dataGridView1.Rows.Clear();
            for (int i = 0; i < rowCount; i++)
            {
                // The shorter list leaves its cells empty.
                string x1 = "";
                string y1 = "";
                string x2 = "";
                string y2 = "";
                if (i < count1)
                {
                    x1 = clsGraphLib.gDataX[i].ToString();
                    y1 = clsGraphLib.gDataY[i].ToString();
                }
                if (i < count2)
                {
                    x2 = clsGraphLib.gDataX2[i].ToString();
                    y2 = clsGraphLib.gDataY2[i].ToString();
                }
                // The values are passed in the same order as the columns added in
                // InitializeComponent: No, X, Y, Smoothed X, Smoothed Y.
                this.dataGridView1.Rows.Add((i + 1).ToString(), x1, y1, x2, y2);
            }
        }

        /// <summary>
        /// The stated count, limited to the lengths of both arrays (0 when either is null).
        /// </summary>
        private static int Get_Count(int aCount, double[] aX, double[] aY)
        {
            if (aX == null || aY == null)
            {
                return 0;
            }
            // Capping at both array lengths keeps the indexing in Load within bounds even when the
            // stated count is larger than the arrays.
            return Math.Max(0, Math.Min(aCount, Math.Min(aX.Length, aY.Length)));
        }

        /// <summary>
        /// 閉じる
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            // Close sends WM_CLOSE rather than WM_SYSCOMMAND, so WndProc lets this path through.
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.colNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colX = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colY = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSmoothedX = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSmoothedY = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.button1 = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colNo,
            this.colX,
            this.colY,
            this.colSmoothedX,
            this.colSmoothedY});
            this.dataGridView1.Location = new System.Drawing.Point(12, 12);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.RowTemplate.Height = 21;
            this.dataGridView1.Size = new System.Drawing.Size(536, 400);
            this.dataGridView1.TabIndex = 0;
            // 
            // colNo
            // 
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colNo.DefaultCellStyle = dataGridViewCellStyle1;
            this.colNo.HeaderText = "No";
            this.colNo.Name = "colNo";
            this.colNo.ReadOnly = true;
            this.colNo.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colNo.Width = 50;
            // 
            // colX
            // 
            this.colX.DefaultCellStyle = dataGridViewCellStyle1;
            this.colX.HeaderText = "X";
            this.colX.Name = "colX";
            this.colX.ReadOnly = true;
            this.colX.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colX.Width = 110;
            // 
            // colY
            // 
            this.colY.DefaultCellStyle = dataGridViewCellStyle1;
            this.colY.HeaderText = "Y";
            this.colY.Name = "colY";
            this.colY.ReadOnly = true;
            this.colY.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colY.Width = 110;
            // 
            // colSmoothedX
            // 
            this.colSmoothedX.DefaultCellStyle = dataGridViewCellStyle1;
            this.colSmoothedX.HeaderText = "Smoothed X";
            this.colSmoothedX.Name = "colSmoothedX";
            this.colSmoothedX.ReadOnly = true;
            this.colSmoothedX.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colSmoothedX.Width = 110;
            // 
            // colSmoothedY
            // 
            this.colSmoothedY.DefaultCellStyle = dataGridViewCellStyle1;
            this.colSmoothedY.HeaderText = "Smoothed Y";
            this.colSmoothedY.Name = "colSmoothedY";
            this.colSmoothedY.ReadOnly = true;
            this.colSmoothedY.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colSmoothedY.Width = 110;
            // 
            // button1
            // 
            this.button1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.button1.Location = new System.Drawing.Point(469, 418);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(79, 31);
            this.button1.TabIndex = 1;
            this.button1.Text = "閉じる";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // frm_DataView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(560, 461);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.button1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frm_DataView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "frm_DataView";
            this.Load += new System.EventHandler(this.frm_DataView_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
