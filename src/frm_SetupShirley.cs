/*
 * Edits the point count stored in clsSmoothing.SHIRLEY_POINTS through a small dialog, and draws up
 * to two line series on an InsPlot2D surface through static helpers. When it loads, the dialog
 * limits its spinner by clsGraphLib.gDataCount if clsCommon.LOAD_DATA_FLAG is non-zero. OK writes
 * the spinner value back and sets clsCommon.gForm_OkCancelFlag to true, while Cancel sets it false
 * and writes nothing. The plotting helpers share state only through public static fields that
 * callers set beforehand. PLOT2D_START clears the surface, so it comes first.
 * PLOT2D_ADD_LINEPLOT_1 and _2 then add the series, and PLOT2D_QUIT adds the grid, legend, axes
 * and title from the same fields and repaints.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SignalSmoothing
{
    public class frm_SetupShirley : Form
    {
        /// <summary>
        /// Dispose releases this container only when it is non-null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label lblMaxPoints;
        private System.Windows.Forms.NumericUpDown numPoints;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;

        /// <summary>
        /// Drops WM_SYSCOMMAND messages whose command is SC_CLOSE, so the title-bar close button
        /// and the system menu's Close do nothing. The dialog can then only be left through OK or
        /// Cancel, and each of those sets gForm_OkCancelFlag first. this.Close() in the button
        /// handlers does not go through WM_SYSCOMMAND, so it still works.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            const int WM_SYSCOMMAND = 0x0112;
            const int SC_CLOSE = 0xF060;
            if (m.Msg == WM_SYSCOMMAND)
            {
                // Any other system command falls through to base.WndProc, so moving and minimizing
                // keep their normal handling.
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


        public frm_SetupShirley()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Sets the caption, lifts the stored count to at least 1, then sets the spinner's range,
        /// label and value from the load state.
        /// </summary>
        private void frm_SetupShirley_Load(object sender, EventArgs e)
        {
            this.Text = "  [基線:Shirley法 Smoothing 設定]";
            this.WindowState = FormWindowState.Normal;

            // The spinner's Minimum is 1, so a stored 0 or a negative value is raised to 1. This
            // is written back to the static field even if the user later presses Cancel.
            if (clsSmoothing.SHIRLEY_POINTS < 1)
            {
                clsSmoothing.SHIRLEY_POINTS = 1;
            }


            // With no data loaded, the upper limit is a fixed 2048 and the range label is left
            // blank. Once data is loaded, the limit becomes the input's point count, since the
            // smoothing averages that many input points at each end.
            if (clsCommon.LOAD_DATA_FLAG == 0)
            {
                // Maximum is set before Value because NumericUpDown throws
                // ArgumentOutOfRangeException when Value is outside Minimum..Maximum. The designer
                // default is only 200.
                this.numPoints.Maximum = 2048;
                // Replaces the designer placeholder text "( 1 - 1024 )" with nothing.
                this.lblMaxPoints.Text = "";
                // The spinner and the stored count both go to clsCommon.Get_Range_Value, and its
                // result becomes the shown value, after the new Maximum is already in place.
                this.numPoints.Value = clsCommon.Get_Range_Value(this.numPoints, clsSmoothing.SHIRLEY_POINTS);
            }
            else
            {
                // For example, with gDataCount = 500 the spinner accepts 1 to 500 and the label
                // reads "( 1 ～ 500 )".
                this.numPoints.Maximum = clsGraphLib.gDataCount;
                this.lblMaxPoints.Text = "( 1 ～ " + clsGraphLib.gDataCount.ToString() + " )";
                // Same call as the no-data branch, now against the data-based Maximum.
                this.numPoints.Value = clsCommon.Get_Range_Value(this.numPoints, clsSmoothing.SHIRLEY_POINTS);
            }
            // The group title shows gDataCount, the first data set's count, which is also the
            // limit above.
            this.groupBox1.Text = "基線:Shirley法 Smoothing 設定 ( Input " + clsGraphLib.gDataCount.ToString() + " Points )";

        }

        /// <summary>
        /// OK handler. Value is a decimal and is cast to int, which drops any fraction. For
        /// example, the designer's 3.0 stores as 3.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            try
            {
                clsSmoothing.SHIRLEY_POINTS = (int)this.numPoints.Value;
            }
            catch (Exception ex)
            {
                string str_error = ex.Message.Trim();
                // If reading or casting the spinner throws, the count falls back to 3, the same as
                // the designer's starting value of 3.0.
                clsSmoothing.SHIRLEY_POINTS = 3;
            }
            // The flag is set before Close so it already holds the choice when the form closes.
            clsCommon.gForm_OkCancelFlag = true;
            this.Close();
        }

        /// <summary>
        /// Cancel handler. It leaves SHIRLEY_POINTS as Load left it, which may include the raise to
        /// 1 above.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            clsCommon.gForm_OkCancelFlag = false;
            this.Close();
        }

        /// <summary>
        /// Standard dispose pattern. Managed components are released only when disposing is true,
        /// then the base form cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the fixed tool-window layout. The spinner starts at Maximum 200 and Value 3.0
        /// (the decimal array has scale 1, so 30 means 3.0), and Load replaces both along with the
        /// label text. This is also where the OK and Cancel Click handlers and the Load handler are
        /// attached.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frm_SetupShirley));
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
            this.groupBox1.Text = "基線 : Shirley法 Smoothing 設定";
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
            this.lblMaxPoints.Text = "( 1 - 1024 )";
            // 
            // numPoints
            // 
            this.numPoints.Location = new System.Drawing.Point(127, 26);
            this.numPoints.Maximum = new decimal(new int[] { 200, 0, 0, 0 });
            this.numPoints.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numPoints.Name = "numPoints";
            this.numPoints.Size = new System.Drawing.Size(55, 19);
            this.numPoints.TabIndex = 37;
            this.numPoints.Value = new decimal(new int[] { 30, 0, 0, 65536 });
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
            // frm_SetupShirley
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(356, 117);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.button2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frm_SetupShirley";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "frm_SetupShirley";
            this.Load += new System.EventHandler(this.frm_SetupShirley_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numPoints)).EndInit();
            this.ResumeLayout(false);
        }
    }


    /// <summary>PLOT2Dを操作するクラスです</summary>
    public class clsGraphLib
    {
        /// <summary>
        /// Resets a surface before a new chart. It sets the serial-number key, clears the surface
        /// and turns on high-quality smoothing and auto-scaling. The title is emptied, so
        /// PLOT2D_QUIT shows one only if PLOT2D_LinePlotTitle1 is non-blank.
        /// </summary>
        public static void PLOT2D_START(InsPlot2D.Windows.PlotSurface2D aPlotSurface2D1,
                                        string aSerialNumberKEY)
        {
            var SerialNumberID = aPlotSurface2D1.SerialNumberID;
            aPlotSurface2D1.SerialNumberKEY = aSerialNumberKEY;
            var SerialNumberEnabled = aPlotSurface2D1.SerialNumberEnabled;
            // Runs after the key is assigned and before any series is added, so series from the
            // previous chart are gone before PLOT2D_ADD_LINEPLOT_1 and _2 add new ones.
            aPlotSurface2D1.Clear();
            aPlotSurface2D1.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            aPlotSurface2D1.AutoScaleAutoGeneratedAxes = true;
            aPlotSurface2D1.AutoScaleTitle = true;
            aPlotSurface2D1.Title = "";
        }


        /// <summary>
        /// Read by PLOT2D_QUIT. When true it adds a fine dashed and dotted grid; when false no grid
        /// is added.
        /// </summary>
        public static bool PLOT2D_LinePlotGridFlag = false;
        public static bool PLOT2D_LinePlotLegendFlag = true;
        /// <summary>
        /// Applied to the legend by PLOT2D_QUIT on every call, relative to its top-right
        /// attachment.
        /// </summary>
        public static int PLOT2D_LinePlotLegendXOffset = -15;
        public static int PLOT2D_LinePlotLegendYOffset = 10;
        public static InsPlot2D.LegendBase.BorderType PLOT2D_LinePlotLegendBorderType = InsPlot2D.LegendBase.BorderType.None;

        /// <summary>
        /// PLOT2D_QUIT trims this, and an empty or whitespace-only value leaves the chart without a
        /// title.
        /// </summary>
        public static string PLOT2D_LinePlotTitle1 = "";
        public static string PLOT2D_LinePlotXAxisTitle = "";
        public static string PLOT2D_LinePlotYAxisTitle = "";
        /// <summary>
        /// Right-axis label, used only when the surface has a YAxis2.
        /// </summary>
        public static string PLOT2D_LinePlotYAxisTitle2 = "";

        public static Color PLOT2D_LinePlotXAxisColor = Color.Black;
        public static Color PLOT2D_LinePlotYAxisColor = Color.Black;
        /// <summary>
        /// Sets the right axis's label and tick text color. The right axis line itself takes
        /// PLOT2D_LinePlotYAxisColor.
        /// </summary>
        public static Color PLOT2D_LinePlotYAxisColor2 = Color.Black;


        /// <summary>
        /// PLOT2D_QUIT widens this range by a fixed 1.0 on each side. For example, the defaults 0
        /// and 10 give an axis from -1 to 11.
        /// </summary>
        public static double PLOT2D_X_MIN = 0.0;
        public static double PLOT2D_X_MAX = 10.0;

        /// <summary>
        /// PLOT2D_QUIT pads the left axis by 10% of the span on each side. For example, 2 and 4
        /// give about 1.8 to 4.2, and equal min and max give a zero-width range. The 0.1f literal
        /// is widened to double, so the pad is a hair over 10%.
        /// </summary>
        public static double PLOT2D_Y_MIN = 0.0;
        public static double PLOT2D_Y_MAX = 10.0;

        /// <summary>
        /// Padded the same way as the left axis, for the right axis.
        /// </summary>
        public static double PLOT2D_Y2_MIN = 0.0;
        public static double PLOT2D_Y2_MAX = 10.0;


        /// <summary>
        /// Flag1 decides both whether PLOT2D_QUIT builds a right axis and which axis series 1 uses.
        /// Flag2 is read only by PLOT2D_ADD_LINEPLOT_2.
        /// </summary>
        public static bool PLOT2D_LinePlotRightYAxisFlag1 = true;
        public static bool PLOT2D_LinePlotRightYAxisFlag2 = true;

        public static Color PLOT2D_LinePlotColor1 = Color.Black;
        /// <summary>
        /// Pen width for the series-1 line. At 0.1 it draws as the thinnest line.
        /// </summary>
        public static float PLOT2D_LinePlotSize1 = 0.1f;
        public static System.Drawing.Drawing2D.DashStyle PLOT2D_LinePlotStyle1 = System.Drawing.Drawing2D.DashStyle.Solid;
        public static string PLOT2D_LinePlotLegendLabel1 = "";//graphLegendPlot1

        public static Color PLOT2D_LinePlotColor2 = Color.Black;
        public static float PLOT2D_LinePlotSize2 = 0.1f;
        public static System.Drawing.Drawing2D.DashStyle PLOT2D_LinePlotStyle2 = System.Drawing.Drawing2D.DashStyle.Solid;
        public static string PLOT2D_LinePlotLegendLabel2 = "";//graphLegendPlot2

        /// <summary>
        /// Turns the marker overlay for series 1 on or off. When on, the marker type, size, outline
        /// color and fill below apply.
        /// </summary>
        public static bool PLOT2D_LinePlotMarkOnOff1 = true;

        public static InsPlot2D.Marker.MarkerType PLOT2D_LinePlotMarkType1 = InsPlot2D.Marker.MarkerType.FilledCircle;
        public static int PLOT2D_LinePlotMarkSize1 = 6;
        public static Color PLOT2D_LinePlotMarkColor1 = Color.Blue;
        public static Color PLOT2D_LinePlotFillBrushColor1 = Color.DarkCyan;

        //color
        public static bool PLOT2D_LinePlotMarkOnOff2 = true;

        public static InsPlot2D.Marker.MarkerType PLOT2D_LinePlotMarkType2 = InsPlot2D.Marker.MarkerType.FilledCircle;
        public static int PLOT2D_LinePlotMarkSize2 = 6;
        public static Color PLOT2D_LinePlotMarkColor2 = Color.Blue;
        public static Color PLOT2D_LinePlotFillBrushColor2 = Color.DarkCyan;

        /// <summary>
        /// When true, the matching add method draws the caller's label strings above each point.
        /// </summary>
        public static bool PLOT2D_LinePlotLabelOnOff1 = false;
        public static bool PLOT2D_LinePlotLabelOnOff2 = false;

        /// <summary>
        /// Finishes a chart after the series are added. It adds the optional grid and legend,
        /// installs new linear axes built from the current ones, sets the title and colors, then
        /// sets the axes again through the surface's axis properties and repaints. The second pass
        /// assigns 8 pt fonts after the 6 pt fonts set on the new axes. The Y ranges are written
        /// twice with the same values.
        /// </summary>
        public static void PLOT2D_QUIT(InsPlot2D.Windows.PlotSurface2D aPlotSurface2D1)
        {
            //grid線
            if (PLOT2D_LinePlotGridFlag)
            {
                // Major lines are light-gray dashes and minor lines dark-gray dots, both 0.1 wide.
                // Fine grid type is used in both directions.
                System.Drawing.Pen majorGridPen = new System.Drawing.Pen(Color.LightGray, 0.1f);
                majorGridPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                System.Drawing.Pen minorGridPen = new System.Drawing.Pen(Color.DarkGray, 0.1f);
                minorGridPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;

                InsPlot2D.Grid grid1 = new InsPlot2D.Grid();
                grid1.MajorGridPen = majorGridPen;
                grid1.MinorGridPen = minorGridPen;
                grid1.VerticalGridType = InsPlot2D.Grid.GridType.Fine;
                grid1.HorizontalGridType = InsPlot2D.Grid.GridType.Fine;
                // A new grid is added on every call. PLOT2D_START's Clear is what keeps repeated
                // charts from stacking grids.
                aPlotSurface2D1.Add(grid1);
            }


            //legend-setting
            if (PLOT2D_LinePlotLegendFlag)
            {

                InsPlot2D.Legend legend1 = new InsPlot2D.Legend();
                // Pinned to the top-right corner and placed inside the plot area.
                legend1.AttachTo(InsPlot2D.PlotSurface2D.XAxisPosition.Top, InsPlot2D.PlotSurface2D.YAxisPosition.Right);
                legend1.VerticalEdgePlacement = InsPlot2D.Legend.Placement.Inside;
                legend1.HorizontalEdgePlacement = InsPlot2D.Legend.Placement.Inside;

                //毎回更新される
                legend1.XOffset = PLOT2D_LinePlotLegendXOffset;
                legend1.YOffset = PLOT2D_LinePlotLegendYOffset;
                legend1.BorderStyle = PLOT2D_LinePlotLegendBorderType;
                legend1.Font = new Font("Arial", 8.0f, FontStyle.Bold);

                // Legend colors come from the general PLOT2D_BackColor and PLOT2D_AxisColor, not
                // from the per-axis colors.
                legend1.BackgroundColor = PLOT2D_BackColor;
                legend1.TextColor = PLOT2D_AxisColor;

                aPlotSurface2D1.Legend = legend1;
                aPlotSurface2D1.LegendZOrder = 1;//+1:both,-1:line,1:sign
            }


            //X1
            InsPlot2D.LinearAxis xBottom1 = new InsPlot2D.LinearAxis(aPlotSurface2D1.XAxis1);
            xBottom1.AutoScaleText = true;
            // Fixed padding of 1.0, not proportional like the Y axes.
            xBottom1.WorldMin = PLOT2D_X_MIN - 1.0;
            xBottom1.WorldMax = PLOT2D_X_MAX + 1.0;
            xBottom1.AxisColor = PLOT2D_LinePlotXAxisColor;
            xBottom1.LabelColor = PLOT2D_LinePlotXAxisColor;
            xBottom1.TickTextColor = PLOT2D_LinePlotXAxisColor;
            xBottom1.StartLabelEnabled = true;
            xBottom1.EndLabelEnabled = true;
            xBottom1.LabelFont = new Font("Arial", 6.0f, FontStyle.Regular);
            xBottom1.TickTextFont = new Font("Arial", 6.0f, FontStyle.Regular);
            aPlotSurface2D1.XAxis1 = xBottom1;


            //Y1
            InsPlot2D.LinearAxis yLeft1 = new InsPlot2D.LinearAxis(aPlotSurface2D1.YAxis1);
            yLeft1.AutoScaleText = true;
            yLeft1.WorldMin = PLOT2D_Y_MIN - (PLOT2D_Y_MAX - PLOT2D_Y_MIN) * 0.1f;
            yLeft1.WorldMax = PLOT2D_Y_MAX + (PLOT2D_Y_MAX - PLOT2D_Y_MIN) * 0.1f;
            yLeft1.AxisColor = PLOT2D_LinePlotYAxisColor;
            yLeft1.LabelColor = PLOT2D_LinePlotYAxisColor;
            yLeft1.TickTextColor = PLOT2D_LinePlotYAxisColor;
            yLeft1.Label = PLOT2D_LinePlotYAxisTitle;
            yLeft1.LabelFont = new Font("Arial", 6.0f, FontStyle.Regular);
            yLeft1.TickTextFont = new Font("Arial", 6.0f, FontStyle.Regular);
            aPlotSurface2D1.YAxis1 = yLeft1;


            //Y2
            if (PLOT2D_LinePlotRightYAxisFlag1)
            {
                InsPlot2D.LinearAxis yRight2 = new InsPlot2D.LinearAxis(aPlotSurface2D1.YAxis2);
                yRight2.AutoScaleText = true;
                yRight2.WorldMin = PLOT2D_Y2_MIN - (PLOT2D_Y2_MAX - PLOT2D_Y2_MIN) * 0.1f;
                yRight2.WorldMax = PLOT2D_Y2_MAX + (PLOT2D_Y2_MAX - PLOT2D_Y2_MIN) * 0.1f;
                yRight2.AxisColor = PLOT2D_LinePlotYAxisColor;
                yRight2.LabelColor = PLOT2D_LinePlotYAxisColor2;
                yRight2.TickTextColor = PLOT2D_LinePlotYAxisColor2;
                yRight2.Label = PLOT2D_LinePlotYAxisTitle2;
                yRight2.LabelFont = new Font("Arial", 6.0f, FontStyle.Regular);
                yRight2.TickTextFont = new Font("Arial", 6.0f, FontStyle.Regular);
                aPlotSurface2D1.YAxis2 = yRight2;
            }


            //graph title
            if ("" != PLOT2D_LinePlotTitle1.Trim())
            {
                aPlotSurface2D1.TitleColor = PLOT2D_AxisColor;
                aPlotSurface2D1.TitleFont = new Font("Arial", 8.0f, FontStyle.Regular);
                aPlotSurface2D1.Title = PLOT2D_LinePlotTitle1.Trim();
            }


            aPlotSurface2D1.ShowCoordinates = false;
            // PLOT2D_BackColor fills both the plot area and the control, matching the legend
            // background set above.
            aPlotSurface2D1.PlotBackColor = PLOT2D_BackColor;
            aPlotSurface2D1.BackColor = PLOT2D_BackColor;

            aPlotSurface2D1.XAxis1.AxisColor = PLOT2D_LinePlotXAxisColor;
            aPlotSurface2D1.XAxis1.LabelFont = new Font("Arial", 8.0f, FontStyle.Regular);
            aPlotSurface2D1.XAxis1.TickTextFont = new Font("Arial", 8.0f, FontStyle.Regular);
            aPlotSurface2D1.XAxis1.LabelBrush = Brushes.Black;
            aPlotSurface2D1.XAxis1.TickTextColor = PLOT2D_LinePlotXAxisColor;
            aPlotSurface2D1.XAxis1.Label = PLOT2D_LinePlotXAxisTitle;
            aPlotSurface2D1.XAxis1.LabelOffset = 5;


            aPlotSurface2D1.YAxis1.AxisColor = PLOT2D_LinePlotYAxisColor;
            aPlotSurface2D1.YAxis1.LabelFont = new Font("Arial", 8.0f, FontStyle.Regular);
            aPlotSurface2D1.YAxis1.TickTextFont = new Font("Arial", 8.0f, FontStyle.Regular);
            aPlotSurface2D1.YAxis1.Label = PLOT2D_LinePlotYAxisTitle;
            aPlotSurface2D1.YAxis1.LabelOffset = 5;
            aPlotSurface2D1.YAxis1.AutoScaleText = true;
            // Same padded range as yLeft1, written again through the surface's YAxis1.
            aPlotSurface2D1.YAxis1.WorldMin = PLOT2D_Y_MIN - (PLOT2D_Y_MAX - PLOT2D_Y_MIN) * 0.1f;
            aPlotSurface2D1.YAxis1.WorldMax = PLOT2D_Y_MAX + (PLOT2D_Y_MAX - PLOT2D_Y_MIN) * 0.1f;

            aPlotSurface2D1.YAxis1.LabelColor = PLOT2D_LinePlotYAxisColor;
            aPlotSurface2D1.YAxis1.TickTextColor = PLOT2D_LinePlotYAxisColor;


            // Runs whenever the surface has a right axis, whether or not the Flag1 block above
            // created it.
            if (aPlotSurface2D1.YAxis2 != null)
            {
                aPlotSurface2D1.YAxis2.AxisColor = PLOT2D_LinePlotYAxisColor;
                aPlotSurface2D1.YAxis2.LabelFont = new Font("Arial", 8.0f, FontStyle.Regular);
                aPlotSurface2D1.YAxis2.TickTextFont = new Font("Arial", 8.0f, FontStyle.Regular);
                aPlotSurface2D1.YAxis2.LabelBrush = Brushes.Black;
                aPlotSurface2D1.YAxis2.TickTextBrush = Brushes.Black;
                aPlotSurface2D1.YAxis2.Label = PLOT2D_LinePlotYAxisTitle2;
                aPlotSurface2D1.YAxis2.LabelOffset = 5;
                aPlotSurface2D1.YAxis2.AutoScaleText = true;
                aPlotSurface2D1.YAxis2.WorldMin = PLOT2D_Y2_MIN - (PLOT2D_Y2_MAX - PLOT2D_Y2_MIN) * 0.1f;
                aPlotSurface2D1.YAxis2.WorldMax = PLOT2D_Y2_MAX + (PLOT2D_Y2_MAX - PLOT2D_Y2_MIN) * 0.1f;

                aPlotSurface2D1.YAxis2.LabelColor = PLOT2D_LinePlotYAxisColor2;
                aPlotSurface2D1.YAxis2.TickTextColor = PLOT2D_LinePlotYAxisColor2;
            }

            // Any exception from Refresh is caught and discarded. A drawing failure therefore
            // leaves the control as it was and does not reach the caller.
            try
            {
                aPlotSurface2D1.Refresh();//強制描画を強制
            }
            catch (Exception ex)
            {
                string str_error = ex.Message.Trim();
            }
        }




        /// <summary>
        /// Adds series 1: a line through the given points, an optional marker overlay and optional
        /// text labels. rightYAxis is read once, so all three parts attach to the same axis pair.
        /// The same X and Y arrays feed every part, so markers and labels sit on the line's points.
        /// aLabelStr is used only when PLOT2D_LinePlotLabelOnOff1 is true.
        /// </summary>
        public static void PLOT2D_ADD_LINEPLOT_1(InsPlot2D.Windows.PlotSurface2D aPlotSurface2D1, double[] aXData, double[] aYData, string[] aLabelStr)
        {
            InsPlot2D.LinePlot LinePlot1_ori = new InsPlot2D.LinePlot();
            LinePlot1_ori.AbscissaData = aXData;
            LinePlot1_ori.OrdinateData = aYData;
            // A new pen is made on each call from the series-1 color and width, and the dash style
            // is set on it next.
            LinePlot1_ori.Pen = new System.Drawing.Pen(PLOT2D_LinePlotColor1, PLOT2D_LinePlotSize1);
            LinePlot1_ori.Pen.DashStyle = PLOT2D_LinePlotStyle1;
            LinePlot1_ori.Label = PLOT2D_LinePlotLegendLabel1.Trim();//81モード　#凡例表示
            bool rightYAxis = PLOT2D_LinePlotRightYAxisFlag1;
            if (rightYAxis == false)
            {
                // Without axis arguments the plot goes to the surface's default axes. The else
                // branch pins it to the bottom and right axes.
                aPlotSurface2D1.Add(LinePlot1_ori);
            }
            else
            {
                aPlotSurface2D1.Add(LinePlot1_ori, InsPlot2D.PlotSurface2D.XAxisPosition.Bottom, InsPlot2D.PlotSurface2D.YAxisPosition.Right);
            }


            if (PLOT2D_LinePlotMarkOnOff1)
            { 
                // The marker outline pen is fixed at 2.5 wide, whatever the line width is.
                InsPlot2D.Marker marker1_ori = new InsPlot2D.Marker(
                                 PLOT2D_LinePlotMarkType1,
                                 PLOT2D_LinePlotMarkSize1,
                                 new System.Drawing.Pen(PLOT2D_LinePlotMarkColor1, 2.5f)
                                                                        );
                InsPlot2D.PointPlot pointPlot1_ori = new InsPlot2D.PointPlot(marker1_ori);
                pointPlot1_ori.AbscissaData = aXData;
                pointPlot1_ori.OrdinateData = aYData;
                pointPlot1_ori.Label = "";//　大きな○　# 凡例表示
                // Kept out of the legend, so the legend shows only the line's label for this
                // series.
                pointPlot1_ori.ShowInLegend = false;
                pointPlot1_ori.Marker.FillBrush = new SolidBrush(PLOT2D_LinePlotFillBrushColor1);
                if (rightYAxis == false)
                {
                    aPlotSurface2D1.Add(pointPlot1_ori);
                }
                else
                {
                    aPlotSurface2D1.Add(pointPlot1_ori, InsPlot2D.PlotSurface2D.XAxisPosition.Bottom, InsPlot2D.PlotSurface2D.YAxisPosition.Right);
                }
            }


            // Processes pending window messages between adding plots, so other event handlers can
            // run at this point.
            Application.DoEvents();
            if (PLOT2D_LinePlotLabelOnOff1)
            { 
                //label 番号表示
                InsPlot2D.LabelPointPlot labelPointPlt1 = new InsPlot2D.LabelPointPlot();
                labelPointPlt1.AbscissaData = aXData;
                labelPointPlt1.OrdinateData = aYData;
                labelPointPlt1.TextData = aLabelStr;
                labelPointPlt1.LabelTextPosition = InsPlot2D.LabelPointPlot.LabelPositions.Above;
                // MarkerType.None draws no marker, so only the label text from aLabelStr appears
                // above each point.
                labelPointPlt1.Marker = new InsPlot2D.Marker(InsPlot2D.Marker.MarkerType.None, 10);
                labelPointPlt1.Marker.Color = PLOT2D_LinePlotColor1;
                labelPointPlt1.Font = new Font("Arial", 10.0f, FontStyle.Bold);
                // Label text is drawn in the series line color, in 10 pt bold Arial.
                labelPointPlt1.LabelBrush = new SolidBrush(PLOT2D_LinePlotColor1);
                labelPointPlt1.ShowInLegend = false;
                if (rightYAxis == false)
                {
                    aPlotSurface2D1.Add(labelPointPlt1);
                }
                else
                {
                    aPlotSurface2D1.Add(labelPointPlt1, InsPlot2D.PlotSurface2D.XAxisPosition.Bottom, InsPlot2D.PlotSurface2D.YAxisPosition.Right);
                }
            }
        }

        /// <summary>
        /// Same as PLOT2D_ADD_LINEPLOT_1, but reads the series-2 fields, including
        /// PLOT2D_LinePlotRightYAxisFlag2, to choose the axis.
        /// </summary>
        public static void PLOT2D_ADD_LINEPLOT_2(InsPlot2D.Windows.PlotSurface2D aPlotSurface2D1, double[] aXData, double[] aYData, string[] aLabelStr)
        {
            InsPlot2D.LinePlot LinePlot2_ori = new InsPlot2D.LinePlot();
            LinePlot2_ori.AbscissaData = aXData;
            LinePlot2_ori.OrdinateData = aYData;
            LinePlot2_ori.Pen = new System.Drawing.Pen(PLOT2D_LinePlotColor2, PLOT2D_LinePlotSize2);
            LinePlot2_ori.Pen.DashStyle = PLOT2D_LinePlotStyle2;
            LinePlot2_ori.Label = PLOT2D_LinePlotLegendLabel2.Trim();//81モード　#凡例表示
            // Series 2 reads its own flag here, unlike PLOT2D_QUIT, which builds the right axis
            // only from Flag1.
            bool rightYAxis = PLOT2D_LinePlotRightYAxisFlag2;
            if (rightYAxis == false)
            {
                aPlotSurface2D1.Add(LinePlot2_ori);
            }
            else
            {
                aPlotSurface2D1.Add(LinePlot2_ori, InsPlot2D.PlotSurface2D.XAxisPosition.Bottom, InsPlot2D.PlotSurface2D.YAxisPosition.Right);
            }


            // Marker overlay for series 2, built from the series-2 marker fields with the same
            // 2.5-wide outline as series 1.
            if (PLOT2D_LinePlotMarkOnOff2)
            {
                InsPlot2D.Marker marker2_ori = new InsPlot2D.Marker(
                                 PLOT2D_LinePlotMarkType2,
                                 PLOT2D_LinePlotMarkSize2,
                                 new System.Drawing.Pen(PLOT2D_LinePlotMarkColor2, 2.5f)
                                                                        );
                InsPlot2D.PointPlot pointPlot2_ori = new InsPlot2D.PointPlot(marker2_ori);
                pointPlot2_ori.AbscissaData = aXData;
                pointPlot2_ori.OrdinateData = aYData;
                pointPlot2_ori.Label = "";//　大きな○　# 凡例表示
                pointPlot2_ori.ShowInLegend = false;
                pointPlot2_ori.Marker.FillBrush = new SolidBrush(PLOT2D_LinePlotFillBrushColor2);
                if (rightYAxis == false)
                {
                    aPlotSurface2D1.Add(pointPlot2_ori);
                }
                else
                {
                    aPlotSurface2D1.Add(pointPlot2_ori, InsPlot2D.PlotSurface2D.XAxisPosition.Bottom, InsPlot2D.PlotSurface2D.YAxisPosition.Right);
                }
            }


            // As in series 1, pending window messages are processed before the label plot is
            // added.
            Application.DoEvents();
            if (PLOT2D_LinePlotLabelOnOff2)
            {
                //label 番号表示
                InsPlot2D.LabelPointPlot labelPointPlt2 = new InsPlot2D.LabelPointPlot();
                labelPointPlt2.AbscissaData = aXData;
                labelPointPlt2.OrdinateData = aYData;
                labelPointPlt2.TextData = aLabelStr;
                labelPointPlt2.LabelTextPosition = InsPlot2D.LabelPointPlot.LabelPositions.Above;
                labelPointPlt2.Marker = new InsPlot2D.Marker(InsPlot2D.Marker.MarkerType.None, 10);
                labelPointPlt2.Marker.Color = PLOT2D_LinePlotColor2;
                labelPointPlt2.Font = new Font("Arial", 10.0f, FontStyle.Bold);
                labelPointPlt2.LabelBrush = new SolidBrush(PLOT2D_LinePlotColor2);
                labelPointPlt2.ShowInLegend = false;
                if (rightYAxis == false)
                {
                    aPlotSurface2D1.Add(labelPointPlt2);
                }
                else
                {
                    aPlotSurface2D1.Add(labelPointPlt2, InsPlot2D.PlotSurface2D.XAxisPosition.Bottom, InsPlot2D.PlotSurface2D.YAxisPosition.Right);
                }
            }

        }



        /// <summary>
        /// Settings for a bar series. Nothing reads them.
        /// </summary>
        public static bool PLOT2D_BarPlotRightYAxisFlag1 = false;
        public static Color PLOT2D_BarPlotColor1 = Color.Cyan;
        public static Color PLOT2D_BarPlotFillBrushColor1 = Color.DarkCyan;
        public static float PLOT2D_BarPlotSize1 = 3.0f;
        public static string PLOT2D_BarPlotLegendLabel1 = "";
        public static bool PLOT2D_BarPlotLabelOnOff1 = false;
        public static float PLOT2D_BarPlotBarWidth1 = 10.0f;
        public static float PLOT2D_BarPlotOffSetX1 = 0.0f;



        public static string PLOT2D_Title1 = "";
        /// <summary>
        /// Used by PLOT2D_QUIT for the plot area, control and legend backgrounds.
        /// </summary>
        public static Color PLOT2D_BackColor = Color.White;
        /// <summary>
        /// Used by PLOT2D_QUIT for the legend text and title color, not for the axis lines.
        /// </summary>
        public static Color PLOT2D_AxisColor = Color.Black;


        public static int gLineCount = 0;
        /// <summary>
        /// The setup dialog uses this as the spinner Maximum and in its range label and group
        /// title.
        /// </summary>
        public static int gDataCount = 0;
        /// <summary>
        /// Starts as a one-element array, so it is never null before data is loaded.
        /// </summary>
        public static double[] gDataX = { 1.0 };
        public static double[] gDataY = { 1.0 };


        /// <summary>
        /// The second data set's count: the number of points in the last smoothing result.
        /// </summary>
        public static int gDataCount2 = 0;
        /// <summary>
        /// One-element arrays, like the first data set, until they are replaced.
        /// </summary>
        public static double[] gDataX2 = { 1.0 };
        public static double[] gDataY2 = { 1.0 };

        /// <summary>
        /// Label arrays that callers can pass as aLabelStr to the add methods. The initial single
        /// empty string draws nothing visible.
        /// </summary>
        public static string[] gLabelStr1 = { "" };
        public static string[] gLabelStr2 = { "" };

        public static int gBarLineCount = 0;
        public static int gBarData_Count = 0;
        public static double[] gBarDataX = { 1.0 };
        public static double[] gBarDataY = { 1.0 };
        /// <summary>
        /// One element holding 0.0, since new double[1] is zero-filled.
        /// </summary>
        public static double[] gBarDataZERO = new double[1];
        public static string[] gBarLabelStr1 = { "" };



    }


}
