/*
 * Edits the plot settings held in static fields of clsGraphLib: titles, the style of the input and
 * smoothed series, and the legend. Load copies every setting into a control, passing numbers
 * through clsCommon.Get_Range_Value, turning enums into indexes of LINE_STYLES or BORDER_TYPES,
 * and copying colours into the m*Color fields and onto their swatch buttons. The colour buttons
 * change only those fields, through Select_Color. OK then writes every control and field back in
 * one pass.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SignalSmoothing
{
    /// <summary>
    /// Setup dialog for the plot settings in clsGraphLib. The values are written back only on OK,
    /// and whether OK or Cancel was chosen is reported through clsCommon.gForm_OkCancelFlag.
    /// </summary>
    public class frm_SetupGraph : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtTitle;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtXAxisTitle;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtYAxisTitle;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button btnLineColor1;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.NumericUpDown numLineSize1;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox cmbLineStyle1;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.NumericUpDown numMarkSize1;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Button btnMarkColor1;
        private System.Windows.Forms.CheckBox chkMarkOnOff1;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Button btnLineColor2;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.NumericUpDown numLineSize2;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.ComboBox cmbLineStyle2;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.NumericUpDown numMarkSize2;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Button btnMarkColor2;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.CheckBox chkLegendFlag;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox txtLegendLabel1;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.NumericUpDown numLegendXOffset;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.NumericUpDown numLegendYOffset;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.ComboBox cmbLegendBorderType;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.ColorDialog colorDialog1;

        /// <summary>
        /// Combo box order for the line styles and legend borders. The Items lists in
        /// InitializeComponent must follow the same order.
        /// </summary>
        private static readonly System.Drawing.Drawing2D.DashStyle[] LINE_STYLES = {
            System.Drawing.Drawing2D.DashStyle.Solid,
            System.Drawing.Drawing2D.DashStyle.Dash,
            System.Drawing.Drawing2D.DashStyle.DashDot,
            System.Drawing.Drawing2D.DashStyle.DashDotDot,
            System.Drawing.Drawing2D.DashStyle.Dot };
        /// <summary>
        /// The legend border combo follows the same rule: index 0 is Solid, 1 is None and 2 is
        /// Rounded, matching its Items list.
        /// </summary>
        private static readonly InsPlot2D.LegendBase.BorderType[] BORDER_TYPES = {
            InsPlot2D.LegendBase.BorderType.Solid,
            InsPlot2D.LegendBase.BorderType.None,
            InsPlot2D.LegendBase.BorderType.Rounded };

        // Colours chosen in the ColorDialog, stored only on OK.
        private Color mLineColor1;
        private Color mLineColor2;
        private Color mMarkColor1;
        private Color mMarkColor2;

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


        public frm_SetupGraph()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Each group below mirrors the same group in button1_Click, so a setting added to one must
        /// also be added to the other.
        /// </summary>
        private void frm_SetupGraph_Load(object sender, EventArgs e)
        {
            this.Text = "  [グラフ表示設定]";
            this.WindowState = FormWindowState.Normal;

            //グラフ
            this.txtTitle.Text = clsGraphLib.PLOT2D_LinePlotTitle1;
            this.txtXAxisTitle.Text = clsGraphLib.PLOT2D_LinePlotXAxisTitle;
            this.txtYAxisTitle.Text = clsGraphLib.PLOT2D_LinePlotYAxisTitle;

            //入力データ
            this.mLineColor1 = clsGraphLib.PLOT2D_LinePlotColor1;
            this.mMarkColor1 = clsGraphLib.PLOT2D_LinePlotMarkColor1;
            // The swatches are painted after the fields are filled, so they show exactly the
            // colours that OK would store.
            Show_Color(this.btnLineColor1, this.mLineColor1);
            Show_Color(this.btnMarkColor1, this.mMarkColor1);
            // The width spinner takes 0.1 to 10 in steps of 0.1, so the stored float is brought
            // into that range before it is assigned.
            this.numLineSize1.Value = clsCommon.Get_Range_Value(this.numLineSize1, clsGraphLib.PLOT2D_LinePlotSize1);
            // Array.IndexOf returns -1 for a style that is not in LINE_STYLES, such as
            // DashStyle.Custom. Math.Max turns that into 0, so the combo falls back to Solid.
            this.cmbLineStyle1.SelectedIndex = Math.Max(0, Array.IndexOf(LINE_STYLES, clsGraphLib.PLOT2D_LinePlotStyle1));
            this.numMarkSize1.Value = clsCommon.Get_Range_Value(this.numMarkSize1, clsGraphLib.PLOT2D_LinePlotMarkSize1);
            this.chkMarkOnOff1.Checked = clsGraphLib.PLOT2D_LinePlotMarkOnOff1;

            //Smoothed データ
            this.mLineColor2 = clsGraphLib.PLOT2D_LinePlotColor2;
            this.mMarkColor2 = clsGraphLib.PLOT2D_LinePlotMarkColor2;
            Show_Color(this.btnLineColor2, this.mLineColor2);
            Show_Color(this.btnMarkColor2, this.mMarkColor2);
            this.numLineSize2.Value = clsCommon.Get_Range_Value(this.numLineSize2, clsGraphLib.PLOT2D_LinePlotSize2);
            this.cmbLineStyle2.SelectedIndex = Math.Max(0, Array.IndexOf(LINE_STYLES, clsGraphLib.PLOT2D_LinePlotStyle2));
            this.numMarkSize2.Value = clsCommon.Get_Range_Value(this.numMarkSize2, clsGraphLib.PLOT2D_LinePlotMarkSize2);

            //凡例
            this.chkLegendFlag.Checked = clsGraphLib.PLOT2D_LinePlotLegendFlag;
            this.txtLegendLabel1.Text = clsGraphLib.PLOT2D_LinePlotLegendLabel1;
            // Both legend offsets run from -500 to 500.
            this.numLegendXOffset.Value = clsCommon.Get_Range_Value(this.numLegendXOffset, clsGraphLib.PLOT2D_LinePlotLegendXOffset);
            this.numLegendYOffset.Value = clsCommon.Get_Range_Value(this.numLegendYOffset, clsGraphLib.PLOT2D_LinePlotLegendYOffset);
            // An unknown border type likewise shows as Solid, at index 0.
            this.cmbLegendBorderType.SelectedIndex = Math.Max(0, Array.IndexOf(BORDER_TYPES, clsGraphLib.PLOT2D_LinePlotLegendBorderType));
        }

        /// <summary>
        /// Paints the colour button. It is shown opaque, as the INI keeps only R,G,B.
        /// </summary>
        private static void Show_Color(Button aButton, Color aColor)
        {
            // Only the button is forced opaque. The Color passed in keeps its own alpha, and that
            // colour is what OK stores.
            aButton.BackColor = Color.FromArgb(255, aColor.R, aColor.G, aColor.B);
        }

        /// <summary>
        /// Opens the ColorDialog. The colour changes only when the dialog ends with OK.
        /// </summary>
        private bool Select_Color(ref Color aColor, Button aButton)
        {
            // Seeding the dialog with the current colour makes it open on that colour.
            this.colorDialog1.Color = aColor;
            if (this.colorDialog1.ShowDialog(this) != DialogResult.OK)
            {
                return false;
            }
            // Through the ref parameter, the choice lands in whichever m*Color field the caller
            // named, and it stays there until OK stores it or Cancel drops it.
            aColor = this.colorDialog1.Color;
            Show_Color(aButton, aColor);
            return true;
        }

        private void btnLineColor1_Click(object sender, EventArgs e)
        {
            // The bool result is not used; a cancelled ColorDialog simply leaves mLineColor1
            // unchanged.
            Select_Color(ref this.mLineColor1, this.btnLineColor1);
        }

        private void btnMarkColor1_Click(object sender, EventArgs e)
        {
            Select_Color(ref this.mMarkColor1, this.btnMarkColor1);
        }

        private void btnLineColor2_Click(object sender, EventArgs e)
        {
            Select_Color(ref this.mLineColor2, this.btnLineColor2);
        }

        private void btnMarkColor2_Click(object sender, EventArgs e)
        {
            Select_Color(ref this.mMarkColor2, this.btnMarkColor2);
        }

        /// <summary>
        /// OK: stores every setting and reports acceptance to the caller.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            //グラフ
            clsGraphLib.PLOT2D_LinePlotTitle1 = this.txtTitle.Text;
            clsGraphLib.PLOT2D_LinePlotXAxisTitle = this.txtXAxisTitle.Text;
            clsGraphLib.PLOT2D_LinePlotYAxisTitle = this.txtYAxisTitle.Text;

            //入力データ
            clsGraphLib.PLOT2D_LinePlotColor1 = this.mLineColor1;
            // The spinner's decimal is narrowed to float, and one-decimal widths such as 2.5 come
            // through exactly.
            clsGraphLib.PLOT2D_LinePlotSize1 = (float)this.numLineSize1.Value;
            // Math.Max guards against a SelectedIndex of -1, which a DropDownList combo has when
            // nothing is selected. Load always selects an item, so index 0 (Solid) is only a
            // fallback.
            clsGraphLib.PLOT2D_LinePlotStyle1 = LINE_STYLES[Math.Max(0, this.cmbLineStyle1.SelectedIndex)];
            // The (int) cast truncates toward zero, and the spinner keeps marker sizes within 1 to
            // 20.
            clsGraphLib.PLOT2D_LinePlotMarkSize1 = (int)this.numMarkSize1.Value;
            clsGraphLib.PLOT2D_LinePlotMarkColor1 = this.mMarkColor1;
            // Only the input series has a marker on/off setting; the smoothed series has no
            // matching check box.
            clsGraphLib.PLOT2D_LinePlotMarkOnOff1 = this.chkMarkOnOff1.Checked;

            //Smoothed データ
            clsGraphLib.PLOT2D_LinePlotColor2 = this.mLineColor2;
            clsGraphLib.PLOT2D_LinePlotSize2 = (float)this.numLineSize2.Value;
            // The smoothed series uses the same LINE_STYLES lookup and the same guard against -1.
            clsGraphLib.PLOT2D_LinePlotStyle2 = LINE_STYLES[Math.Max(0, this.cmbLineStyle2.SelectedIndex)];
            clsGraphLib.PLOT2D_LinePlotMarkSize2 = (int)this.numMarkSize2.Value;
            clsGraphLib.PLOT2D_LinePlotMarkColor2 = this.mMarkColor2;

            //凡例
            clsGraphLib.PLOT2D_LinePlotLegendFlag = this.chkLegendFlag.Checked;
            clsGraphLib.PLOT2D_LinePlotLegendLabel1 = this.txtLegendLabel1.Text;
            // The offsets may be negative, from -500 to 500.
            clsGraphLib.PLOT2D_LinePlotLegendXOffset = (int)this.numLegendXOffset.Value;
            clsGraphLib.PLOT2D_LinePlotLegendYOffset = (int)this.numLegendYOffset.Value;
            // The same guard applies here, so a missing selection stores Solid.
            clsGraphLib.PLOT2D_LinePlotLegendBorderType = BORDER_TYPES[Math.Max(0, this.cmbLegendBorderType.SelectedIndex)];

            clsCommon.gForm_OkCancelFlag = true;
            this.Close();
        }

        /// <summary>
        /// Cancel: leaves every setting as it was and reports rejection.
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
        /// The default colours and sizes set here (black lines, blue markers, width 0.1, marker
        /// size 6) show only until Load replaces them with the stored settings. In the decimal
        /// constructor, the fourth element 65536 sets a scale of 1, so {1,0,0,65536} is 0.1. The
        /// value -2147483648 sets the sign bit, so {500,0,0,-2147483648} is -500.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtTitle = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtXAxisTitle = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtYAxisTitle = new System.Windows.Forms.TextBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.btnLineColor1 = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.numLineSize1 = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.cmbLineStyle1 = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.numMarkSize1 = new System.Windows.Forms.NumericUpDown();
            this.label8 = new System.Windows.Forms.Label();
            this.btnMarkColor1 = new System.Windows.Forms.Button();
            this.chkMarkOnOff1 = new System.Windows.Forms.CheckBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label9 = new System.Windows.Forms.Label();
            this.btnLineColor2 = new System.Windows.Forms.Button();
            this.label10 = new System.Windows.Forms.Label();
            this.numLineSize2 = new System.Windows.Forms.NumericUpDown();
            this.label11 = new System.Windows.Forms.Label();
            this.cmbLineStyle2 = new System.Windows.Forms.ComboBox();
            this.label12 = new System.Windows.Forms.Label();
            this.numMarkSize2 = new System.Windows.Forms.NumericUpDown();
            this.label13 = new System.Windows.Forms.Label();
            this.btnMarkColor2 = new System.Windows.Forms.Button();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.chkLegendFlag = new System.Windows.Forms.CheckBox();
            this.label14 = new System.Windows.Forms.Label();
            this.txtLegendLabel1 = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.numLegendXOffset = new System.Windows.Forms.NumericUpDown();
            this.label16 = new System.Windows.Forms.Label();
            this.numLegendYOffset = new System.Windows.Forms.NumericUpDown();
            this.label17 = new System.Windows.Forms.Label();
            this.cmbLegendBorderType = new System.Windows.Forms.ComboBox();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numLineSize1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMarkSize1)).BeginInit();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numLineSize2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMarkSize2)).BeginInit();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numLegendXOffset)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numLegendYOffset)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.txtTitle);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.txtXAxisTitle);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.txtYAxisTitle);
            this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox1.Location = new System.Drawing.Point(12, 7);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(436, 100);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "グラフ";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(20, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "タイトル：";
            // 
            // txtTitle
            // 
            this.txtTitle.Location = new System.Drawing.Point(110, 21);
            this.txtTitle.Name = "txtTitle";
            this.txtTitle.Size = new System.Drawing.Size(310, 19);
            this.txtTitle.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(20, 49);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(71, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "X軸タイトル：";
            // 
            // txtXAxisTitle
            // 
            this.txtXAxisTitle.Location = new System.Drawing.Point(110, 46);
            this.txtXAxisTitle.Name = "txtXAxisTitle";
            this.txtXAxisTitle.Size = new System.Drawing.Size(310, 19);
            this.txtXAxisTitle.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Location = new System.Drawing.Point(20, 74);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(71, 12);
            this.label3.TabIndex = 4;
            this.label3.Text = "Y軸タイトル：";
            // 
            // txtYAxisTitle
            // 
            this.txtYAxisTitle.Location = new System.Drawing.Point(110, 71);
            this.txtYAxisTitle.Name = "txtYAxisTitle";
            this.txtYAxisTitle.Size = new System.Drawing.Size(310, 19);
            this.txtYAxisTitle.TabIndex = 5;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.btnLineColor1);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.numLineSize1);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.cmbLineStyle1);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Controls.Add(this.numMarkSize1);
            this.groupBox2.Controls.Add(this.label8);
            this.groupBox2.Controls.Add(this.btnMarkColor1);
            this.groupBox2.Controls.Add(this.chkMarkOnOff1);
            this.groupBox2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox2.Location = new System.Drawing.Point(12, 113);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(213, 180);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "入力データ";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label4.ForeColor = System.Drawing.Color.Black;
            this.label4.Location = new System.Drawing.Point(15, 24);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 12);
            this.label4.TabIndex = 0;
            this.label4.Text = "線の色：";
            // 
            // btnLineColor1
            // 
            this.btnLineColor1.BackColor = System.Drawing.Color.Black;
            this.btnLineColor1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnLineColor1.Location = new System.Drawing.Point(110, 20);
            this.btnLineColor1.Name = "btnLineColor1";
            this.btnLineColor1.Size = new System.Drawing.Size(60, 20);
            this.btnLineColor1.TabIndex = 1;
            this.btnLineColor1.UseVisualStyleBackColor = false;
            this.btnLineColor1.Click += new System.EventHandler(this.btnLineColor1_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label5.ForeColor = System.Drawing.Color.Black;
            this.label5.Location = new System.Drawing.Point(15, 49);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(59, 12);
            this.label5.TabIndex = 2;
            this.label5.Text = "線の太さ：";
            // 
            // numLineSize1
            // 
            this.numLineSize1.DecimalPlaces = 1;
            this.numLineSize1.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.numLineSize1.Location = new System.Drawing.Point(110, 46);
            this.numLineSize1.Maximum = new decimal(new int[] { 10, 0, 0, 0 });
            this.numLineSize1.Minimum = new decimal(new int[] { 1, 0, 0, 65536 });
            this.numLineSize1.Name = "numLineSize1";
            this.numLineSize1.Size = new System.Drawing.Size(60, 19);
            this.numLineSize1.TabIndex = 3;
            this.numLineSize1.Value = new decimal(new int[] { 1, 0, 0, 65536 });
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label6.ForeColor = System.Drawing.Color.Black;
            this.label6.Location = new System.Drawing.Point(15, 74);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(41, 12);
            this.label6.TabIndex = 4;
            this.label6.Text = "線種：";
            // 
            // cmbLineStyle1
            // 
            this.cmbLineStyle1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLineStyle1.FormattingEnabled = true;
            this.cmbLineStyle1.Items.AddRange(new object[] {
            "Solid",
            "Dash",
            "DashDot",
            "DashDotDot",
            "Dot"});
            this.cmbLineStyle1.Location = new System.Drawing.Point(110, 71);
            this.cmbLineStyle1.Name = "cmbLineStyle1";
            this.cmbLineStyle1.Size = new System.Drawing.Size(90, 20);
            this.cmbLineStyle1.TabIndex = 5;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label7.ForeColor = System.Drawing.Color.Black;
            this.label7.Location = new System.Drawing.Point(15, 99);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(89, 12);
            this.label7.TabIndex = 6;
            this.label7.Text = "マーカーサイズ：";
            // 
            // numMarkSize1
            // 
            this.numMarkSize1.Location = new System.Drawing.Point(110, 96);
            this.numMarkSize1.Maximum = new decimal(new int[] { 20, 0, 0, 0 });
            this.numMarkSize1.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numMarkSize1.Name = "numMarkSize1";
            this.numMarkSize1.Size = new System.Drawing.Size(60, 19);
            this.numMarkSize1.TabIndex = 7;
            this.numMarkSize1.Value = new decimal(new int[] { 6, 0, 0, 0 });
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label8.ForeColor = System.Drawing.Color.Black;
            this.label8.Location = new System.Drawing.Point(15, 124);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(71, 12);
            this.label8.TabIndex = 8;
            this.label8.Text = "マーカー色：";
            // 
            // btnMarkColor1
            // 
            this.btnMarkColor1.BackColor = System.Drawing.Color.Blue;
            this.btnMarkColor1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMarkColor1.Location = new System.Drawing.Point(110, 120);
            this.btnMarkColor1.Name = "btnMarkColor1";
            this.btnMarkColor1.Size = new System.Drawing.Size(60, 20);
            this.btnMarkColor1.TabIndex = 9;
            this.btnMarkColor1.UseVisualStyleBackColor = false;
            this.btnMarkColor1.Click += new System.EventHandler(this.btnMarkColor1_Click);
            // 
            // chkMarkOnOff1
            // 
            this.chkMarkOnOff1.AutoSize = true;
            this.chkMarkOnOff1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkMarkOnOff1.Location = new System.Drawing.Point(17, 150);
            this.chkMarkOnOff1.Name = "chkMarkOnOff1";
            this.chkMarkOnOff1.Size = new System.Drawing.Size(102, 16);
            this.chkMarkOnOff1.TabIndex = 10;
            this.chkMarkOnOff1.Text = "マーカーを表示";
            this.chkMarkOnOff1.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.label9);
            this.groupBox3.Controls.Add(this.btnLineColor2);
            this.groupBox3.Controls.Add(this.label10);
            this.groupBox3.Controls.Add(this.numLineSize2);
            this.groupBox3.Controls.Add(this.label11);
            this.groupBox3.Controls.Add(this.cmbLineStyle2);
            this.groupBox3.Controls.Add(this.label12);
            this.groupBox3.Controls.Add(this.numMarkSize2);
            this.groupBox3.Controls.Add(this.label13);
            this.groupBox3.Controls.Add(this.btnMarkColor2);
            this.groupBox3.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox3.Location = new System.Drawing.Point(235, 113);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(213, 180);
            this.groupBox3.TabIndex = 2;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Smoothed データ";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label9.ForeColor = System.Drawing.Color.Black;
            this.label9.Location = new System.Drawing.Point(15, 24);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(53, 12);
            this.label9.TabIndex = 0;
            this.label9.Text = "線の色：";
            // 
            // btnLineColor2
            // 
            this.btnLineColor2.BackColor = System.Drawing.Color.Black;
            this.btnLineColor2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnLineColor2.Location = new System.Drawing.Point(110, 20);
            this.btnLineColor2.Name = "btnLineColor2";
            this.btnLineColor2.Size = new System.Drawing.Size(60, 20);
            this.btnLineColor2.TabIndex = 1;
            this.btnLineColor2.UseVisualStyleBackColor = false;
            this.btnLineColor2.Click += new System.EventHandler(this.btnLineColor2_Click);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label10.ForeColor = System.Drawing.Color.Black;
            this.label10.Location = new System.Drawing.Point(15, 49);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(59, 12);
            this.label10.TabIndex = 2;
            this.label10.Text = "線の太さ：";
            // 
            // numLineSize2
            // 
            this.numLineSize2.DecimalPlaces = 1;
            this.numLineSize2.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.numLineSize2.Location = new System.Drawing.Point(110, 46);
            this.numLineSize2.Maximum = new decimal(new int[] { 10, 0, 0, 0 });
            this.numLineSize2.Minimum = new decimal(new int[] { 1, 0, 0, 65536 });
            this.numLineSize2.Name = "numLineSize2";
            this.numLineSize2.Size = new System.Drawing.Size(60, 19);
            this.numLineSize2.TabIndex = 3;
            this.numLineSize2.Value = new decimal(new int[] { 1, 0, 0, 65536 });
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label11.ForeColor = System.Drawing.Color.Black;
            this.label11.Location = new System.Drawing.Point(15, 74);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(41, 12);
            this.label11.TabIndex = 4;
            this.label11.Text = "線種：";
            // 
            // cmbLineStyle2
            // 
            this.cmbLineStyle2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLineStyle2.FormattingEnabled = true;
            this.cmbLineStyle2.Items.AddRange(new object[] {
            "Solid",
            "Dash",
            "DashDot",
            "DashDotDot",
            "Dot"});
            this.cmbLineStyle2.Location = new System.Drawing.Point(110, 71);
            this.cmbLineStyle2.Name = "cmbLineStyle2";
            this.cmbLineStyle2.Size = new System.Drawing.Size(90, 20);
            this.cmbLineStyle2.TabIndex = 5;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label12.ForeColor = System.Drawing.Color.Black;
            this.label12.Location = new System.Drawing.Point(15, 99);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(89, 12);
            this.label12.TabIndex = 6;
            this.label12.Text = "マーカーサイズ：";
            // 
            // numMarkSize2
            // 
            this.numMarkSize2.Location = new System.Drawing.Point(110, 96);
            this.numMarkSize2.Maximum = new decimal(new int[] { 20, 0, 0, 0 });
            this.numMarkSize2.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numMarkSize2.Name = "numMarkSize2";
            this.numMarkSize2.Size = new System.Drawing.Size(60, 19);
            this.numMarkSize2.TabIndex = 7;
            this.numMarkSize2.Value = new decimal(new int[] { 6, 0, 0, 0 });
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label13.ForeColor = System.Drawing.Color.Black;
            this.label13.Location = new System.Drawing.Point(15, 124);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(71, 12);
            this.label13.TabIndex = 8;
            this.label13.Text = "マーカー色：";
            // 
            // btnMarkColor2
            // 
            this.btnMarkColor2.BackColor = System.Drawing.Color.Blue;
            this.btnMarkColor2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMarkColor2.Location = new System.Drawing.Point(110, 120);
            this.btnMarkColor2.Name = "btnMarkColor2";
            this.btnMarkColor2.Size = new System.Drawing.Size(60, 20);
            this.btnMarkColor2.TabIndex = 9;
            this.btnMarkColor2.UseVisualStyleBackColor = false;
            this.btnMarkColor2.Click += new System.EventHandler(this.btnMarkColor2_Click);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.chkLegendFlag);
            this.groupBox4.Controls.Add(this.label14);
            this.groupBox4.Controls.Add(this.txtLegendLabel1);
            this.groupBox4.Controls.Add(this.label15);
            this.groupBox4.Controls.Add(this.numLegendXOffset);
            this.groupBox4.Controls.Add(this.label16);
            this.groupBox4.Controls.Add(this.numLegendYOffset);
            this.groupBox4.Controls.Add(this.label17);
            this.groupBox4.Controls.Add(this.cmbLegendBorderType);
            this.groupBox4.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox4.Location = new System.Drawing.Point(12, 299);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(436, 128);
            this.groupBox4.TabIndex = 3;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "凡例";
            // 
            // chkLegendFlag
            // 
            this.chkLegendFlag.AutoSize = true;
            this.chkLegendFlag.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkLegendFlag.Location = new System.Drawing.Point(17, 21);
            this.chkLegendFlag.Name = "chkLegendFlag";
            this.chkLegendFlag.Size = new System.Drawing.Size(90, 16);
            this.chkLegendFlag.TabIndex = 0;
            this.chkLegendFlag.Text = "凡例を表示";
            this.chkLegendFlag.UseVisualStyleBackColor = true;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label14.ForeColor = System.Drawing.Color.Black;
            this.label14.Location = new System.Drawing.Point(20, 49);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(113, 12);
            this.label14.TabIndex = 1;
            this.label14.Text = "ラベル(入力データ)：";
            // 
            // txtLegendLabel1
            // 
            this.txtLegendLabel1.Location = new System.Drawing.Point(140, 46);
            this.txtLegendLabel1.Name = "txtLegendLabel1";
            this.txtLegendLabel1.Size = new System.Drawing.Size(280, 19);
            this.txtLegendLabel1.TabIndex = 2;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label15.ForeColor = System.Drawing.Color.Black;
            this.label15.Location = new System.Drawing.Point(20, 74);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(77, 12);
            this.label15.TabIndex = 3;
            this.label15.Text = "X オフセット：";
            // 
            // numLegendXOffset
            // 
            this.numLegendXOffset.Location = new System.Drawing.Point(140, 71);
            this.numLegendXOffset.Maximum = new decimal(new int[] { 500, 0, 0, 0 });
            this.numLegendXOffset.Minimum = new decimal(new int[] { 500, 0, 0, -2147483648 });
            this.numLegendXOffset.Name = "numLegendXOffset";
            this.numLegendXOffset.Size = new System.Drawing.Size(60, 19);
            this.numLegendXOffset.TabIndex = 4;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label16.ForeColor = System.Drawing.Color.Black;
            this.label16.Location = new System.Drawing.Point(240, 74);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(77, 12);
            this.label16.TabIndex = 5;
            this.label16.Text = "Y オフセット：";
            // 
            // numLegendYOffset
            // 
            this.numLegendYOffset.Location = new System.Drawing.Point(330, 71);
            this.numLegendYOffset.Maximum = new decimal(new int[] { 500, 0, 0, 0 });
            this.numLegendYOffset.Minimum = new decimal(new int[] { 500, 0, 0, -2147483648 });
            this.numLegendYOffset.Name = "numLegendYOffset";
            this.numLegendYOffset.Size = new System.Drawing.Size(60, 19);
            this.numLegendYOffset.TabIndex = 6;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label17.ForeColor = System.Drawing.Color.Black;
            this.label17.Location = new System.Drawing.Point(20, 99);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(41, 12);
            this.label17.TabIndex = 7;
            this.label17.Text = "枠線：";
            // 
            // cmbLegendBorderType
            // 
            this.cmbLegendBorderType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLegendBorderType.FormattingEnabled = true;
            this.cmbLegendBorderType.Items.AddRange(new object[] {
            "Solid",
            "None",
            "Rounded"});
            this.cmbLegendBorderType.Location = new System.Drawing.Point(140, 96);
            this.cmbLegendBorderType.Name = "cmbLegendBorderType";
            this.cmbLegendBorderType.Size = new System.Drawing.Size(90, 20);
            this.cmbLegendBorderType.TabIndex = 8;
            // 
            // button1
            // 
            this.button1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.button1.Location = new System.Drawing.Point(284, 433);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(79, 31);
            this.button1.TabIndex = 4;
            this.button1.Text = "O K";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.button2.Location = new System.Drawing.Point(369, 433);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(79, 31);
            this.button2.TabIndex = 5;
            this.button2.Text = "キャンセル";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // colorDialog1
            // 
            this.colorDialog1.FullOpen = true;
            // 
            // frm_SetupGraph
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(460, 472);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.button2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frm_SetupGraph";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "frm_SetupGraph";
            this.Load += new System.EventHandler(this.frm_SetupGraph_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numLineSize1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMarkSize1)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numLineSize2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMarkSize2)).EndInit();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numLegendXOffset)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numLegendYOffset)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
