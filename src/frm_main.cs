/*
 * Runs the main window of a signal smoothing tool. It loads XY data from a CSV file into
 * clsGraphLib's shared arrays, applies one of seven clsSmoothing methods, and draws the input and
 * the result on PlotSurface2D1. Every filter handler follows the same path: open a file if none is
 * loaded, set the menu checks, fill gDataX2, gDataY2 and gLabelStr2 with gDataCount2 points, set
 * SMOOTHING_TYPE, then call PUT_GRAPH_CONTROL. Settings live in static fields that frm_main_Load
 * reads from an INI file and that both exit paths write back in the same four sections. Setup
 * dialogs report acceptance through gForm_OkCancelFlag, after which the matching filter reruns,
 * and Check_SirialNumber refreshes the edition state and plot key before drawing.
 */
using System;
using System.Windows.Forms;

namespace SignalSmoothing
{
    /// <summary>
    /// Holds the designer controls and all the event handlers. The data and settings it works on
    /// are static fields of clsCommon, clsSmoothing and clsGraphLib, not instance state, so every
    /// handler sees the same values.
    /// </summary>
    public class frm_main : System.Windows.Forms.Form
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Panel panel1;
        /// <summary>
        /// Every redraw goes through this control, between a PLOT2D_START call and a PLOT2D_QUIT
        /// call, and the image export reads it back through CopyClipboardToFile.
        /// </summary>
        private InsPlot2D.Windows.PlotSurface2D PlotSurface2D1;

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem ファイルToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 新規作成ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 開くToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 保存ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem スムージング結果テキスト保存ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem グラフ画像保存ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem 終了ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem データToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem データ表示ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 解析ToolStripMenuItem;
        /// <summary>
        /// MenuSmooth01 to MenuSmooth07 pick the method. Each filter handler checks its own item
        /// and clears the rest, so at most one of them shows a check at a time.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem MenuSmooth01;
        private System.Windows.Forms.ToolStripMenuItem MenuSmooth02;
        private System.Windows.Forms.ToolStripMenuItem MenuSmooth03;
        private System.Windows.Forms.ToolStripMenuItem 設定ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem MenuSetupGraph;
        private System.Windows.Forms.ToolStripMenuItem ヘルプToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem バージョン情報ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem グラフ表示ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem MenuGraph01;
        private System.Windows.Forms.ToolStripMenuItem MenuGraph02;
        private System.Windows.Forms.ToolStripMenuItem MenuGraph03;
        /// <summary>
        /// The MenuSetup items pair by number with the MenuSmooth items. The exception is
        /// MenuSmooth02, which pairs with MenuSetup08 or MenuSetup02 depending on the
        /// Savitzky-Golay variant in use.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem MenuSetup01;
        private System.Windows.Forms.ToolStripMenuItem MenuSetup02;
        private System.Windows.Forms.ToolStripMenuItem MenuSetup03;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;

        private System.Windows.Forms.StatusStrip statusStrip1;
        /// <summary>
        /// toolMsg1 describes the last smoothing run and toolMsg2 the chart mode. The load, filter
        /// and graph-menu handlers rewrite both of them.
        /// </summary>
        private System.Windows.Forms.ToolStripStatusLabel toolMsg1;
        private System.Windows.Forms.ToolStripStatusLabel toolMsg2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem MenuSmooth04;
        private System.Windows.Forms.ToolStripMenuItem MenuSmooth05;
        private System.Windows.Forms.ToolStripMenuItem MenuSmooth06;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripMenuItem MenuSetup04;
        private System.Windows.Forms.ToolStripMenuItem MenuSetup05;
        private System.Windows.Forms.ToolStripMenuItem MenuSetup06;
        private System.Windows.Forms.ToolStripMenuItem MenuSmooth07;
        private System.Windows.Forms.ToolStripMenuItem MenuSetup07;
        private System.Windows.Forms.ToolStripMenuItem MenuSetup08;

        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // components is never assigned in this form, so it stays null and only the base class
            // disposal runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frm_main));
            this.panel1 = new System.Windows.Forms.Panel();
            this.PlotSurface2D1 = new InsPlot2D.Windows.PlotSurface2D();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.ファイルToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.新規作成ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.開くToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.保存ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.スムージング結果テキスト保存ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.グラフ画像保存ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.終了ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.解析ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuSmooth01 = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuSmooth02 = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuSmooth03 = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuSmooth07 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuSmooth04 = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuSmooth05 = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuSmooth06 = new System.Windows.Forms.ToolStripMenuItem();
            this.グラフ表示ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuGraph01 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuGraph02 = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuGraph03 = new System.Windows.Forms.ToolStripMenuItem();
            this.データToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.データ表示ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.設定ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuSetup01 = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuSetup08 = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuSetup02 = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuSetup03 = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuSetup07 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuSetup04 = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuSetup05 = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuSetup06 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuSetupGraph = new System.Windows.Forms.ToolStripMenuItem();
            this.ヘルプToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.バージョン情報ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolMsg2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolMsg1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.panel1.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.PlotSurface2D1);
            this.panel1.Controls.Add(this.menuStrip1);
            this.panel1.Controls.Add(this.statusStrip1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(784, 562);
            this.panel1.TabIndex = 1;
            // 
            // PlotSurface2D1
            // 
            this.PlotSurface2D1.AutoScaleAutoGeneratedAxes = false;
            this.PlotSurface2D1.AutoScaleTitle = true;
            this.PlotSurface2D1.BackColor = System.Drawing.Color.White;
            this.PlotSurface2D1.DateTimeToolTip = false;
            this.PlotSurface2D1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PlotSurface2D1.Legend = null;
            this.PlotSurface2D1.LegendZOrder = -1;
            this.PlotSurface2D1.Location = new System.Drawing.Point(0, 26);
            this.PlotSurface2D1.Name = "PlotSurface2D1";
            this.PlotSurface2D1.Paddings = 20;
            this.PlotSurface2D1.PlotBackColor = System.Drawing.Color.White;
            this.PlotSurface2D1.RightMenu = null;
            this.PlotSurface2D1.ShowCoordinates = true;
            this.PlotSurface2D1.Size = new System.Drawing.Size(784, 509);
            this.PlotSurface2D1.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;
            this.PlotSurface2D1.TabIndex = 0;
            this.PlotSurface2D1.Text = "plotSurface2D1";
            this.PlotSurface2D1.Title = "Copyright (C) 2011 Sample Corporation. All Rights Reserved.";
            this.PlotSurface2D1.TitleFont = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.PlotSurface2D1.XAxis1 = null;
            this.PlotSurface2D1.XAxis2 = null;
            this.PlotSurface2D1.YAxis1 = null;
            this.PlotSurface2D1.YAxis2 = null;
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ファイルToolStripMenuItem,
            this.解析ToolStripMenuItem,
            this.グラフ表示ToolStripMenuItem,
            this.データToolStripMenuItem,
            this.設定ToolStripMenuItem,
            this.ヘルプToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(784, 26);
            this.menuStrip1.TabIndex = 6;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // ファイルToolStripMenuItem
            // 
            this.ファイルToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.新規作成ToolStripMenuItem,
            this.開くToolStripMenuItem,
            this.toolStripSeparator4,
            this.保存ToolStripMenuItem,
            this.toolStripSeparator5,
            this.終了ToolStripMenuItem});
            this.ファイルToolStripMenuItem.Name = "ファイルToolStripMenuItem";
            this.ファイルToolStripMenuItem.Size = new System.Drawing.Size(68, 22);
            this.ファイルToolStripMenuItem.Text = "ファイル";
            // 
            // 新規作成ToolStripMenuItem
            // 
            this.新規作成ToolStripMenuItem.Name = "新規作成ToolStripMenuItem";
            this.新規作成ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.新規作成ToolStripMenuItem.Text = "新規作成";
            this.新規作成ToolStripMenuItem.Click += new System.EventHandler(this.新規作成ToolStripMenuItem_Click);
            // 
            // 開くToolStripMenuItem
            // 
            this.開くToolStripMenuItem.Name = "開くToolStripMenuItem";
            this.開くToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.開くToolStripMenuItem.Text = "開く";
            this.開くToolStripMenuItem.Click += new System.EventHandler(this.開くToolStripMenuItem_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(149, 6);
            // 
            // 保存ToolStripMenuItem
            // 
            this.保存ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.スムージング結果テキスト保存ToolStripMenuItem,
            this.toolStripSeparator3,
            this.グラフ画像保存ToolStripMenuItem});
            this.保存ToolStripMenuItem.Name = "保存ToolStripMenuItem";
            this.保存ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.保存ToolStripMenuItem.Text = "保存";
            // 
            // スムージング結果テキスト保存ToolStripMenuItem
            // 
            this.スムージング結果テキスト保存ToolStripMenuItem.Name = "スムージング結果テキスト保存ToolStripMenuItem";
            this.スムージング結果テキスト保存ToolStripMenuItem.Size = new System.Drawing.Size(212, 22);
            this.スムージング結果テキスト保存ToolStripMenuItem.Text = "Smoothed テキスト保存";
            this.スムージング結果テキスト保存ToolStripMenuItem.Click += new System.EventHandler(this.スムージング結果テキスト保存ToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(209, 6);
            // 
            // グラフ画像保存ToolStripMenuItem
            // 
            this.グラフ画像保存ToolStripMenuItem.Name = "グラフ画像保存ToolStripMenuItem";
            this.グラフ画像保存ToolStripMenuItem.Size = new System.Drawing.Size(212, 22);
            this.グラフ画像保存ToolStripMenuItem.Text = "グラフ画像保存";
            this.グラフ画像保存ToolStripMenuItem.Click += new System.EventHandler(this.グラフ画像保存ToolStripMenuItem_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(149, 6);
            // 
            // 終了ToolStripMenuItem
            // 
            this.終了ToolStripMenuItem.Name = "終了ToolStripMenuItem";
            this.終了ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.終了ToolStripMenuItem.Text = "終了";
            this.終了ToolStripMenuItem.Click += new System.EventHandler(this.終了ToolStripMenuItem_Click);
            // 
            // 解析ToolStripMenuItem
            // 
            this.解析ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuSmooth01,
            this.MenuSmooth02,
            this.MenuSmooth03,
            this.MenuSmooth07,
            this.toolStripSeparator6,
            this.MenuSmooth04,
            this.MenuSmooth05,
            this.MenuSmooth06});
            this.解析ToolStripMenuItem.Name = "解析ToolStripMenuItem";
            this.解析ToolStripMenuItem.Size = new System.Drawing.Size(44, 22);
            this.解析ToolStripMenuItem.Text = "解析";
            // 
            // MenuSmooth01
            // 
            this.MenuSmooth01.Name = "MenuSmooth01";
            this.MenuSmooth01.Size = new System.Drawing.Size(251, 22);
            this.MenuSmooth01.Text = "FFT Smoothing";
            this.MenuSmooth01.Click += new System.EventHandler(this.フィルタ01ToolStripMenuItem_Click);
            // 
            // MenuSmooth02
            // 
            this.MenuSmooth02.Name = "MenuSmooth02";
            this.MenuSmooth02.Size = new System.Drawing.Size(251, 22);
            this.MenuSmooth02.Text = "Savitzky-Golay Smoothing";
            this.MenuSmooth02.Click += new System.EventHandler(this.フィルタ02ToolStripMenuItem_Click);
            // 
            // MenuSmooth03
            // 
            this.MenuSmooth03.Name = "MenuSmooth03";
            this.MenuSmooth03.Size = new System.Drawing.Size(251, 22);
            this.MenuSmooth03.Text = "隣接平均法 Smoothing ";
            this.MenuSmooth03.Click += new System.EventHandler(this.フィルタ03ToolStripMenuItem_Click);
            // 
            // MenuSmooth07
            // 
            this.MenuSmooth07.Name = "MenuSmooth07";
            this.MenuSmooth07.Size = new System.Drawing.Size(251, 22);
            this.MenuSmooth07.Text = "基線：Shirley法";
            this.MenuSmooth07.Click += new System.EventHandler(this.フィルタ07ToolStripMenuItem_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(248, 6);
            // 
            // MenuSmooth04
            // 
            this.MenuSmooth04.Name = "MenuSmooth04";
            this.MenuSmooth04.Size = new System.Drawing.Size(251, 22);
            this.MenuSmooth04.Text = "スプライン曲線近似 Smoothing";
            this.MenuSmooth04.Click += new System.EventHandler(this.フィルタ04ToolStripMenuItem_Click);
            // 
            // MenuSmooth05
            // 
            this.MenuSmooth05.Name = "MenuSmooth05";
            this.MenuSmooth05.Size = new System.Drawing.Size(251, 22);
            this.MenuSmooth05.Text = "N次Bezier曲線近似 Smoothing";
            this.MenuSmooth05.Click += new System.EventHandler(this.フィルタ05ToolStripMenuItem_Click);
            // 
            // MenuSmooth06
            // 
            this.MenuSmooth06.Name = "MenuSmooth06";
            this.MenuSmooth06.Size = new System.Drawing.Size(251, 22);
            this.MenuSmooth06.Text = "N次最小二乗法近似 Smoothing";
            this.MenuSmooth06.Click += new System.EventHandler(this.フィルタ06ToolStripMenuItem_Click);
            // 
            // グラフ表示ToolStripMenuItem
            // 
            this.グラフ表示ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuGraph01,
            this.toolStripSeparator2,
            this.MenuGraph02,
            this.MenuGraph03});
            this.グラフ表示ToolStripMenuItem.Name = "グラフ表示ToolStripMenuItem";
            this.グラフ表示ToolStripMenuItem.Size = new System.Drawing.Size(80, 22);
            this.グラフ表示ToolStripMenuItem.Text = "グラフ表示";
            // 
            // MenuGraph01
            // 
            this.MenuGraph01.Name = "MenuGraph01";
            this.MenuGraph01.Size = new System.Drawing.Size(176, 22);
            this.MenuGraph01.Text = "すべて";
            this.MenuGraph01.Click += new System.EventHandler(this.すべてToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(173, 6);
            // 
            // MenuGraph02
            // 
            this.MenuGraph02.Name = "MenuGraph02";
            this.MenuGraph02.Size = new System.Drawing.Size(176, 22);
            this.MenuGraph02.Text = "入力データ";
            this.MenuGraph02.Click += new System.EventHandler(this.入力データToolStripMenuItem_Click);
            // 
            // MenuGraph03
            // 
            this.MenuGraph03.Name = "MenuGraph03";
            this.MenuGraph03.Size = new System.Drawing.Size(176, 22);
            this.MenuGraph03.Text = "Smoothed データ";
            this.MenuGraph03.Click += new System.EventHandler(this.スムージングデータToolStripMenuItem_Click);
            // 
            // データToolStripMenuItem
            // 
            this.データToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.データ表示ToolStripMenuItem});
            this.データToolStripMenuItem.Name = "データToolStripMenuItem";
            this.データToolStripMenuItem.Size = new System.Drawing.Size(80, 22);
            this.データToolStripMenuItem.Text = "データ表示";
            // 
            // データ表示ToolStripMenuItem
            // 
            this.データ表示ToolStripMenuItem.Name = "データ表示ToolStripMenuItem";
            this.データ表示ToolStripMenuItem.Size = new System.Drawing.Size(112, 22);
            this.データ表示ToolStripMenuItem.Text = "データ";
            this.データ表示ToolStripMenuItem.Click += new System.EventHandler(this.データ表示ToolStripMenuItem_Click);
            // 
            // 設定ToolStripMenuItem
            // 
            this.設定ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuSetup01,
            this.MenuSetup08,
            this.MenuSetup02,
            this.MenuSetup03,
            this.MenuSetup07,
            this.toolStripSeparator7,
            this.MenuSetup04,
            this.MenuSetup05,
            this.MenuSetup06,
            this.toolStripSeparator1,
            this.MenuSetupGraph});
            this.設定ToolStripMenuItem.Name = "設定ToolStripMenuItem";
            this.設定ToolStripMenuItem.Size = new System.Drawing.Size(44, 22);
            this.設定ToolStripMenuItem.Text = "設定";
            // 
            // MenuSetup01
            // 
            this.MenuSetup01.Name = "MenuSetup01";
            this.MenuSetup01.Size = new System.Drawing.Size(226, 22);
            this.MenuSetup01.Text = "FFT 設定";
            this.MenuSetup01.Click += new System.EventHandler(this.FFTフィルタ設定ToolStripMenuItem_Click);
            // 
            // MenuSetup08
            // 
            this.MenuSetup08.Name = "MenuSetup08";
            this.MenuSetup08.Size = new System.Drawing.Size(226, 22);
            this.MenuSetup08.Text = "Savitzky-Golay 設定";
            this.MenuSetup08.Click += new System.EventHandler(this.MenuSetup08_Click);
            // 
            // MenuSetup02
            // 
            this.MenuSetup02.Name = "MenuSetup02";
            this.MenuSetup02.Size = new System.Drawing.Size(226, 22);
            this.MenuSetup02.Text = "Savitzky-Golay(簡易) 設定";
            this.MenuSetup02.Click += new System.EventHandler(this.MenuSetup02_Click);
            // 
            // MenuSetup03
            // 
            this.MenuSetup03.Name = "MenuSetup03";
            this.MenuSetup03.Size = new System.Drawing.Size(226, 22);
            this.MenuSetup03.Text = "隣接平均法 設定";
            this.MenuSetup03.Click += new System.EventHandler(this.MenuSetup03_Click);
            // 
            // MenuSetup07
            // 
            this.MenuSetup07.Name = "MenuSetup07";
            this.MenuSetup07.Size = new System.Drawing.Size(226, 22);
            this.MenuSetup07.Text = "基線：Shirley法 設定";
            this.MenuSetup07.Click += new System.EventHandler(this.MenuSetup07_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(223, 6);
            // 
            // MenuSetup04
            // 
            this.MenuSetup04.Name = "MenuSetup04";
            this.MenuSetup04.Size = new System.Drawing.Size(226, 22);
            this.MenuSetup04.Text = "スプライン曲線近似 設定";
            this.MenuSetup04.Click += new System.EventHandler(this.スプライン曲線近似設定ToolStripMenuItem_Click);
            // 
            // MenuSetup05
            // 
            this.MenuSetup05.Name = "MenuSetup05";
            this.MenuSetup05.Size = new System.Drawing.Size(226, 22);
            this.MenuSetup05.Text = "N次Bezier曲線近似 設定";
            this.MenuSetup05.Click += new System.EventHandler(this.n次Bezier曲線近似設定ToolStripMenuItem_Click);
            // 
            // MenuSetup06
            // 
            this.MenuSetup06.Name = "MenuSetup06";
            this.MenuSetup06.Size = new System.Drawing.Size(226, 22);
            this.MenuSetup06.Text = "N次最小二乗法近似 設定";
            this.MenuSetup06.Click += new System.EventHandler(this.n次最小二乗法近似設定ToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(223, 6);
            // 
            // MenuSetupGraph
            // 
            this.MenuSetupGraph.Name = "MenuSetupGraph";
            this.MenuSetupGraph.Size = new System.Drawing.Size(226, 22);
            this.MenuSetupGraph.Text = "グラフ表示設定";
            this.MenuSetupGraph.Click += new System.EventHandler(this.グラフ表示設定ToolStripMenuItem_Click);
            // 
            // ヘルプToolStripMenuItem
            // 
            this.ヘルプToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.バージョン情報ToolStripMenuItem});
            this.ヘルプToolStripMenuItem.Name = "ヘルプToolStripMenuItem";
            this.ヘルプToolStripMenuItem.Size = new System.Drawing.Size(56, 22);
            this.ヘルプToolStripMenuItem.Text = "ヘルプ";
            // 
            // バージョン情報ToolStripMenuItem
            // 
            this.バージョン情報ToolStripMenuItem.Name = "バージョン情報ToolStripMenuItem";
            this.バージョン情報ToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.バージョン情報ToolStripMenuItem.Text = "バージョン情報";
            this.バージョン情報ToolStripMenuItem.Click += new System.EventHandler(this.バージョン情報ToolStripMenuItem_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolMsg2,
            this.toolMsg1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 535);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(784, 27);
            this.statusStrip1.TabIndex = 7;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolMsg2
            // 
            this.toolMsg2.AutoSize = false;
            this.toolMsg2.BackColor = System.Drawing.SystemColors.Control;
            this.toolMsg2.ForeColor = System.Drawing.Color.Teal;
            this.toolMsg2.Name = "toolMsg2";
            this.toolMsg2.Size = new System.Drawing.Size(181, 22);
            this.toolMsg2.Text = "グラフ表示:スムージングデータ";
            this.toolMsg2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // toolMsg1
            // 
            this.toolMsg1.BackColor = System.Drawing.SystemColors.Control;
            this.toolMsg1.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left;
            this.toolMsg1.ForeColor = System.Drawing.Color.Teal;
            this.toolMsg1.Name = "toolMsg1";
            this.toolMsg1.Size = new System.Drawing.Size(297, 22);
            this.toolMsg1.Text = " Smoothed 300 times Savitzky-Golay Smoothing";
            this.toolMsg1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // frm_main
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(784, 562);
            this.Controls.Add(this.panel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(400, 292);
            this.Name = "frm_main";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Form1";
            this.Load += new System.EventHandler(this.frm_main_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion



        #region フォームイベント処理
        /// <summary>
        /// 終了処理
        /// </summary>
        private void Form_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {

            //終了ボタン押下時の処理
            if (e.CloseReason == System.Windows.Forms.CloseReason.UserClosing)
            {
                // This prompt only runs for UserClosing. Closes for other reasons skip it and skip
                // the settings save.
                DialogResult dialogResult = MessageBox.Show("終了してもよろしいですか？", "終了確認",
                    MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
                // The OKCancel box returns one of these two results. OK saves every setting before
                // the close goes ahead.
                if (dialogResult == DialogResult.OK)
                {
                    //設定の保存
                    string a0 = clsCommon.DEF_DATA_FILE;
                    // The system section holds three paths in this order: data file, graph image
                    // file, output file. Each was already made absolute during Load.
                    string a1 = clsCommon.DEF_WAVEGRAPH_IMAGEFILE;
                    string a2 = clsCommon.DEF_OUTPUTFILE;

                    // a3 to a20 are scratch slots shared by all four sections. Each block below
                    // overwrites the slots its own write call uses.
                    string a3 = "";
                    string a4 = "";
                    string a5 = "";
                    string a6 = "";
                    string a7 = "";
                    string a8 = "";
                    string a9 = "";
                    string a10 = "";
                    string a11 = "";
                    string a12 = "";
                    string a13 = "";
                    string a14 = "";
                    string a15 = "";
                    string a16 = "";

                    string a17 = "";
                    string a18 = "";
                    string a19 = "";
                    string a20 = "";

                    // This writes the same four sections in the same order as the 終了 menu handler.
                    // Both writers and the reader in frm_main_Load must agree on the order of
                    // fields.
                    clsIniFile.WriteIniSystem_Key(clsIniFile.INIFILE_NAME, a0, a1, a2);

                    // Flags in the data section are written as "0" or "1", the form the load side
                    // compares against.
                    a0 = "0";
                    if (clsSmoothing.FFT_SAVGOL_ENABLED == true)
                    { a0 = "1"; }

                    // FFT_TYPE is stored through int.ToString, and the load side reads it back
                    // with int.Parse.
                    a1 = clsSmoothing.FFT_TYPE.ToString().Trim();

                    a2 = clsSmoothing.FFT_POINTS.ToString().Trim();
                    // The cutoff is written with the current culture's decimal separator, the same
                    // culture that float.Parse uses when it is read back on the next start.
                    a3 = clsSmoothing.FFT_CUTOFF.ToString().Trim();

                    a4 = clsSmoothing.LOESS_POINTS.ToString().Trim();

                    a5 = clsSmoothing.SAVGOL_POINTST.ToString().Trim();
                    // Both Savitzky-Golay point counts are written, the start count first and the
                    // end count second.
                    a6 = clsSmoothing.SAVGOL_POINTED.ToString().Trim();

                    a7 = "0";
                    if (clsSmoothing.SAVGOL_LOGDATA == true)
                    { a7 = "1"; }

                    a8 = "0";
                    if (clsSmoothing.SAVGOL_CUMULATIVE == true)
                    { a8 = "1"; }

                    // SAVGOL_SMOOTHCNT only feeds the status text during cumulative runs, while
                    // SAVGOL_SMOOTHMAXCNT sets how many passes actually run.
                    a9 = clsSmoothing.SAVGOL_SMOOTHCNT.ToString().Trim();

                    a10 = clsSmoothing.SAVGOL_SMOOTHMAXCNT.ToString().Trim();

                    a11 = clsSmoothing.SHIRLEY_POINTS.ToString().Trim();

                    // NL, NR and M drive the SAVITZKYGOLAY2_Smoothing branch. Its LD value is not
                    // part of this section, so LD always comes from its built-in default.
                    a12 = clsSmoothing.SAVGOL2_DEFAULT_NL.ToString().Trim();
                    a13 = clsSmoothing.SAVGOL2_DEFAULT_NR.ToString().Trim();
                    a14 = clsSmoothing.SAVGOL2_DEFAULT_M.ToString().Trim();

                    // Fifteen values go out in a fixed order, and ReadIniData_Key on Load hands
                    // them back in the same a0 to a14 slots.
                    clsIniFile.WriteIniData_Key(clsIniFile.INIFILE_NAME, a0, a1, a2, a3, a4, a5, a6, a7,
                        a8, a9, a10, a11, a12, a13, a14);

                    // The second data section covers the spline grid, the Bezier settings and the
                    // least-squares grid. a1 and a8 are the X-file flags, and a2 and a9 are the
                    // X-file paths.
                    a0 = clsSmoothing.SPLINE_HOKAN_POINTS.ToString().Trim();
                    a1 = clsCommon.SPLINE_HOKANX_FLAG.ToString().Trim();
                    // The X-file path already carries the application folder added on Load, so the
                    // absolute path is what reaches the file.
                    a2 = clsCommon.SPLINE_HOKANX_FILE.Trim();

                    // BEZIER_GIGEN and WLSM_GIGEN are the numbers the Bezier and least-squares
                    // status texts print before 次.
                    a3 = clsSmoothing.BEZIER_GIGEN.ToString().Trim();
                    a4 = clsSmoothing.BEZIER_POINTS.ToString().Trim();
                    a5 = clsSmoothing.BEZIER_CLOSED.ToString().Trim();
                    a6 = clsSmoothing.WLSM_GIGEN.ToString().Trim();
                    a7 = clsSmoothing.WLSM_HOKAN_POINTS.ToString().Trim();
                    a8 = clsCommon.LSM_HOKANX_FLAG.ToString().Trim();
                    a9 = clsCommon.LSM_HOKANX_FILE.Trim();

                    // Ten values, which ReadIniData2_Key returns in the same order on Load.
                    clsIniFile.WriteIniData2_Key(clsIniFile.INIFILE_NAME, a0, a1, a2, a3, a4, a5, a6, a7, a8, a9);

                    // Titles and labels are trimmed before saving and trimmed again on Load, so
                    // leading or trailing spaces never survive a restart.
                    a0 = clsGraphLib.PLOT2D_LinePlotTitle1.Trim();
                    a2 = clsGraphLib.PLOT2D_LinePlotXAxisTitle.Trim();
                    a3 = clsGraphLib.PLOT2D_LinePlotYAxisTitle.Trim();

                    // Line widths are floats written with the current culture. For example, a
                    // width of 1.5 is written as "1.5" under a culture that uses a point.
                    a4 = clsGraphLib.PLOT2D_LinePlotSize1.ToString().Trim();
                    a5 = clsGraphLib.PLOT2D_LinePlotSize2.ToString().Trim();

                    // Only the first series' marker switch is saved, as bool.ToString text. Marker
                    // types and the second marker switch are not part of the section.
                    a6 = clsGraphLib.PLOT2D_LinePlotMarkOnOff1.ToString().Trim();
                    a7 = clsGraphLib.PLOT2D_LinePlotMarkSize1.ToString().Trim();
                    a8 = clsGraphLib.PLOT2D_LinePlotMarkSize2.ToString().Trim();

                    // The legend switch uses the same "True"/"False" text as the marker switch.
                    a9 = clsGraphLib.PLOT2D_LinePlotLegendFlag.ToString().Trim();
                    a10 = clsGraphLib.PLOT2D_LinePlotLegendLabel1.Trim();
                    a11 = clsGraphLib.PLOT2D_LinePlotLegendLabel2.Trim();

                    // Legend offsets are whole numbers and may be negative, as the -15 default
                    // from Init_Screen shows.
                    a12 = clsGraphLib.PLOT2D_LinePlotLegendXOffset.ToString().Trim();
                    a13 = clsGraphLib.PLOT2D_LinePlotLegendYOffset.ToString().Trim();

                    a14 = "";
                    // Legend borders are stored as codes 1=Solid, 2=None, 3=Rounded. Any other
                    // type writes an empty string, and loading then keeps the current value.
                    if (clsGraphLib.PLOT2D_LinePlotLegendBorderType == InsPlot2D.LegendBase.BorderType.Solid)
                    { a14 = "1"; }
                    else if (clsGraphLib.PLOT2D_LinePlotLegendBorderType == InsPlot2D.LegendBase.BorderType.None)
                    { a14 = "2"; }
                    else if (clsGraphLib.PLOT2D_LinePlotLegendBorderType == InsPlot2D.LegendBase.BorderType.Rounded)
                    { a14 = "3"; }

                    // Colours are stored as "R,G,B" with no alpha, and loading rebuilds them as
                    // opaque through FromArgb(r, g, b). For example, red is saved as "255,0,0".
                    a15 = clsGraphLib.PLOT2D_LinePlotColor1.R.ToString().Trim() + "," + clsGraphLib.PLOT2D_LinePlotColor1.G.ToString().Trim() + "," + clsGraphLib.PLOT2D_LinePlotColor1.B.ToString().Trim();
                    // Each colour component is a byte from 0 to 255, so every part fits in three
                    // digits. White, for example, becomes "255,255,255".
                    a16 = clsGraphLib.PLOT2D_LinePlotColor2.R.ToString().Trim() + "," + clsGraphLib.PLOT2D_LinePlotColor2.G.ToString().Trim() + "," + clsGraphLib.PLOT2D_LinePlotColor2.B.ToString().Trim();

                    // Marker colours are saved for both series, even though only the first marker
                    // switch is.
                    a17 = clsGraphLib.PLOT2D_LinePlotMarkColor1.R.ToString().Trim() + "," + clsGraphLib.PLOT2D_LinePlotMarkColor1.G.ToString().Trim() + "," + clsGraphLib.PLOT2D_LinePlotMarkColor1.B.ToString().Trim();
                    // The default orange marker of series 2 is written as "255,165,0".
                    a18 = clsGraphLib.PLOT2D_LinePlotMarkColor2.R.ToString().Trim() + "," + clsGraphLib.PLOT2D_LinePlotMarkColor2.G.ToString().Trim() + "," + clsGraphLib.PLOT2D_LinePlotMarkColor2.B.ToString().Trim();

                    a19 = "";
                    // Dash styles are stored as codes 1 to 5 in the order Dash, DashDot,
                    // DashDotDot, Dot, Solid. Custom is written as an empty string. The load side
                    // must use the same numbering.
                    if (clsGraphLib.PLOT2D_LinePlotStyle1 == System.Drawing.Drawing2D.DashStyle.Dash)
                    { a19 = "1"; }
                    else if (clsGraphLib.PLOT2D_LinePlotStyle1 == System.Drawing.Drawing2D.DashStyle.DashDot)
                    { a19 = "2"; }
                    else if (clsGraphLib.PLOT2D_LinePlotStyle1 == System.Drawing.Drawing2D.DashStyle.DashDotDot)
                    { a19 = "3"; }
                    else if (clsGraphLib.PLOT2D_LinePlotStyle1 == System.Drawing.Drawing2D.DashStyle.Dot)
                    { a19 = "4"; }
                    else if (clsGraphLib.PLOT2D_LinePlotStyle1 == System.Drawing.Drawing2D.DashStyle.Solid)
                    { a19 = "5"; }

                    // The second line style uses the same five codes as the first.
                    a20 = "";
                    if (clsGraphLib.PLOT2D_LinePlotStyle2 == System.Drawing.Drawing2D.DashStyle.Dash)
                    { a20 = "1"; }
                    else if (clsGraphLib.PLOT2D_LinePlotStyle2 == System.Drawing.Drawing2D.DashStyle.DashDot)
                    { a20 = "2"; }
                    else if (clsGraphLib.PLOT2D_LinePlotStyle2 == System.Drawing.Drawing2D.DashStyle.DashDotDot)
                    { a20 = "3"; }
                    else if (clsGraphLib.PLOT2D_LinePlotStyle2 == System.Drawing.Drawing2D.DashStyle.Dot)
                    { a20 = "4"; }
                    else if (clsGraphLib.PLOT2D_LinePlotStyle2 == System.Drawing.Drawing2D.DashStyle.Solid)
                    { a20 = "5"; }

                    // Twenty values go out. Their order must match ReadIniPlot_Key's ref list on
                    // Load slot for slot, or values would be applied to the wrong settings.
                    clsIniFile.WriteIniPlot_Key(clsIniFile.INIFILE_NAME,
                    a0, a2, a3,
                    a4, a5,
                    a6, a7, a8,
                    a9, a10, a11, a12, a13, a14,
                    a15, a16,
                    a17, a18,
                    a19, a20);

                    // Leaving Cancel false lets the close go ahead after the settings are saved.
                    e.Cancel = false;
                }
                else if (dialogResult == DialogResult.Cancel)
                {
                    // Cancel keeps the window open and skips the save.
                    e.Cancel = true;
                }
            }

        }

        #endregion

        //----------------
        //アプリ多重起動防止
        //----------------
        private static System.Threading.Mutex mutex =
        new System.Threading.Mutex(false, "SignalSmoothing");

        /// <summary>
        /// This is the checker that Check_SirialNumber queries. Check_SirialNumber runs in
        /// Init_Screen, on file open and before every PUT_GRAPH_CONTROL redraw.
        /// </summary>
        private SirialNumbers.clsSirialNumbers SirialNumber = new SirialNumbers.clsSirialNumbers();
        /// <summary>
        /// This key is handed to PLOT2D_START on every draw. Check_SirialNumber switches it between
        /// two fixed strings according to the result of the check.
        /// </summary>
        private string SerialNumberKEY = "00000-00000-00000-00000-00000";
        /// <summary>
        /// The first Load sets this and nothing clears it, so later Load events skip the whole
        /// start-up sequence.
        /// </summary>
        private bool mLoaded = false;

        /// <summary>
        /// Builds the controls and hooks FormClosing. The start-up work itself waits for the Load
        /// event.
        /// </summary>
        public frm_main()
        {
            //
            // Windows フォーム デザイナ サポートに必要です。
            //
            InitializeComponent();

            //終了するときのイベント
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_FormClosing);

        }


        //----------------------
        //FormLoadイベント
        //----------------------
        private void frm_main_Load(object sender, EventArgs e)
        {
            // Mono raises Load again each time the window handle is recreated, as a change of
            // ShowInTaskbar does; only the first Load starts the program.
            if (mLoaded == true) { return; }
            // The flag is set before the startup dialog changes ShowInTaskbar, so a Load raised by
            // that change during this same call returns at once.
            mLoaded = true;

            //
            //アプリ多重起動防止
            //
            if (mutex.WaitOne(0, false) == false)
            {
                // A second instance fails to take the named mutex and exits.
                System.Windows.Forms.Application.Exit();
                // Application.Exit does not end this method, so the return keeps the second
                // instance from reading settings or drawing.
                return;
            }

            //
            //起動時のオープニングフォーム
            //
            this.Visible = false;
            // The startup form is shown modally while the main window is hidden and kept off the
            // taskbar. Both are restored afterwards.
            Form frm = new frm000_Startup();
            ShowInTaskbar = false;
            frm.ShowDialog();
            frm.Dispose();
            ShowInTaskbar = true;
            this.Visible = true;
            // Activate and the Normal window state bring the main window back to the front once
            // the startup dialog closes.
            this.Activate();
            WindowState = FormWindowState.Normal;


            // The title shows "-" until a file is opened, and then shows the file name in the
            // brackets.
            this.Text = clsCommon.gVersion_String + "  [" + "-" + "]";
            // Menu visibility is settled before any settings are read. If it throws, Version_Setup
            // ends the process and nothing below runs.
            Version_Setup();

            //----------------
            //設定ファイルの補正
            //----------------
            clsCommon.DEF_DATA_FILE = clsCommon.Get_AppPath() + clsCommon.DEF_DATA_FILE;
            clsCommon.DEF_WAVEGRAPH_IMAGEFILE = clsCommon.Get_AppPath() + clsCommon.DEF_WAVEGRAPH_IMAGEFILE;
            clsCommon.DEF_OUTPUTFILE = clsCommon.Get_AppPath() + clsCommon.DEF_OUTPUTFILE;

            // The two X-file defaults get the same prefix, so the spline and least-squares
            // handlers receive absolute paths.
            clsCommon.SPLINE_HOKANX_FILE = clsCommon.Get_AppPath() + clsCommon.SPLINE_HOKANX_FILE;
            clsCommon.LSM_HOKANX_FILE = clsCommon.Get_AppPath() + clsCommon.LSM_HOKANX_FILE;

            // The INI path must be made absolute before any ReadIni call below.
            clsIniFile.INIFILE_NAME = clsCommon.Get_AppPath() + clsIniFile.INIFILE_NAME;

            // All three state codes start at 0, meaning no data loaded, chart mode all and no
            // smoothing yet. Init_Screen sets them to 0 again.
            clsCommon.LOAD_DATA_FLAG = 0;
            clsCommon.CHART_TYPE = 0;
            clsCommon.SMOOTHING_TYPE = 0;

            //設定ファイルの読込み
            string a0 = "";
            // The checks below treat an empty slot as "keep the current value". A setting with
            // nothing in its slot therefore keeps its built-in value.
            string a1 = "";
            string a2 = "";
            string a3 = "";
            string a4 = "";
            string a5 = "";
            string a6 = "";
            string a7 = "";
            string a8 = "";
            string a9 = "";
            string a10 = "";
            string a11 = "";
            string a12 = "";
            string a13 = "";
            string a14 = "";
            string a15 = "";
            string a16 = "";
            string a17 = "";
            string a18 = "";
            string a19 = "";
            string a20 = "";
            // b receives the comma-split parts of one colour string at a time.
            string[] b = null;

            // The system section comes first, in the order WriteIniSystem_Key writes it: data
            // file, image file, output file.
            clsIniFile.ReadIniSystem_Key(clsIniFile.INIFILE_NAME, ref a0, ref a1, ref a2);

            if (a0.Trim() != "")
            {
                // A saved path is used as is, without the application prefix, because it was
                // stored as an absolute path.
                clsCommon.DEF_DATA_FILE = a0;
            }

            if (a1.Trim() != "")
            {
                clsCommon.DEF_WAVEGRAPH_IMAGEFILE = a1;
            }

            if (a2.Trim() != "")
            {
                clsCommon.DEF_OUTPUTFILE = a2;
            }


            // The fifteen data-section values arrive in the same order that both exit paths write
            // them.
            clsIniFile.ReadIniData_Key(clsIniFile.INIFILE_NAME, ref a0, ref a1, ref a2, ref a3, ref a4, ref a5, ref a6, ref a7,
                ref a8, ref a9, ref a10, ref a11, ref a12, ref a13, ref a14);

            if (a0.Trim() != "")
            {
                clsSmoothing.FFT_SAVGOL_ENABLED = false;
                // The data section stores flags as "0"/"1". An empty value keeps the default, and
                // any text other than "1" means false.
                if (a0.Trim() == "1")
                { clsSmoothing.FFT_SAVGOL_ENABLED = true; }
            }

            if (a1.Trim() != "")
            {
                // int.Parse and float.Parse use the current culture and throw on malformed text.
                // An empty entry is skipped, so the built-in default stays.
                clsSmoothing.FFT_TYPE = int.Parse(a1);
            }

            // FFT_POINTS also builds the series 2 legend and the status text. For example, 64
            // gives "64 points FFT Smoothing of Signal".
            if (a2.Trim() != "")
            {
                clsSmoothing.FFT_POINTS = int.Parse(a2);
            }

            if (a3.Trim() != "")
            {
                // The cutoff is the only float in this section. Text such as "0.5" parses as
                // expected under a culture whose separator is a point.
                clsSmoothing.FFT_CUTOFF = float.Parse(a3);
            }

            if (a4.Trim() != "")
            {
                // LOESS_POINTS is the window that the moving-average handler passes to
                // LOESS_Smoothing and prints in its status text.
                clsSmoothing.LOESS_POINTS = int.Parse(a4);
            }

            if (a5.Trim() != "")
            {
                // SAVGOL_POINTST is the window used by the point-count Savitzky-Golay passes, both
                // in the FFT pre-pass and in the 簡易 branch.
                clsSmoothing.SAVGOL_POINTST = int.Parse(a5);
            }
            // The end point count is always set to match the start count on load. The separately
            // stored end value is read into a6 but never applied.
            clsSmoothing.SAVGOL_POINTED = clsSmoothing.SAVGOL_POINTST;

            if (a7.Trim() != "")
            {
                // The log-data flag follows the same "0"/"1" rule as the FFT pre-pass flag.
                clsSmoothing.SAVGOL_LOGDATA = false;
                if (a7.Trim() == "1")
                { clsSmoothing.SAVGOL_LOGDATA = true; }
            }

            if (a8.Trim() != "")
            {
                // The cumulative flag chooses between one Savitzky-Golay pass and repeated passes,
                // in the FFT pre-pass and in the point-count filter alike.
                clsSmoothing.SAVGOL_CUMULATIVE = false;
                if (a8.Trim() == "1")
                { clsSmoothing.SAVGOL_CUMULATIVE = true; }
            }

            if (a9.Trim() != "")
            {
                // SAVGOL_SMOOTHCNT is only printed in the progress text while cumulative passes
                // run.
                clsSmoothing.SAVGOL_SMOOTHCNT = int.Parse(a9);
            }

            if (a10.Trim() != "")
            {
                // In cumulative mode SAVGOL_SMOOTHMAXCNT is the total pass count, and a value of 0
                // or 1 gives a single pass.
                clsSmoothing.SAVGOL_SMOOTHMAXCNT = int.Parse(a10);
            }

            if (a11.Trim() != "")
            {
                // SHIRLEY_POINTS is passed last to SHIRLEY_Smoothing and shown in the Shirley
                // status text.
                clsSmoothing.SHIRLEY_POINTS = int.Parse(a11);
            }

            if (a12.Trim() != "")
            {
                // NL, NR and M are used by the Savitzky-Golay branch that works on 1-based
                // buffers.
                clsSmoothing.SAVGOL2_DEFAULT_NL = int.Parse(a12);
            }

            if (a13.Trim() != "")
            {
                clsSmoothing.SAVGOL2_DEFAULT_NR = int.Parse(a13);
            }

            if (a14.Trim() != "")
            {
                // M is the number printed before 次 in the status text and legend of the NL/NR/M
                // variant.
                clsSmoothing.SAVGOL2_DEFAULT_M = int.Parse(a14);
            }


            // The second data section reuses a0 to a9 in the order WriteIniData2_Key writes them.
            clsIniFile.ReadIniData2_Key(clsIniFile.INIFILE_NAME, ref a0, ref a1, ref a2, ref a3, ref a4, ref a5, ref a6, ref a7, ref a8, ref a9);

            if (a0.Trim() != "")
            {
                // SPLINE_HOKAN_POINTS is the output length of the spline run. When the even grid
                // is in use, counts below 2 are raised to 100 once data is loaded.
                clsSmoothing.SPLINE_HOKAN_POINTS = int.Parse(a0);
            }

            if (a1.Trim() != "")
            {
                // A flag of 0 makes the spline handler build an even X grid. Any other value takes
                // X from the file named in the next slot.
                clsCommon.SPLINE_HOKANX_FLAG = int.Parse(a1);
            }

            if (a2.Trim() != "")
            {
                // The path is trimmed but otherwise kept whole, so an absolute path from the file
                // is used as is.
                clsCommon.SPLINE_HOKANX_FILE = a2.Trim();
            }

            if (a3.Trim() != "")
            {
                // BEZIER_GIGEN is passed to BEZIER_Smoothing as its last argument and printed
                // before 次 in the Bezier status text.
                clsSmoothing.BEZIER_GIGEN = int.Parse(a3);
            }
            if (a4.Trim() != "")
            {
                // The Bezier handler uses BEZIER_POINTS directly as gDataCount2 and applies no
                // lower bound to it.
                clsSmoothing.BEZIER_POINTS = int.Parse(a4);
            }
            if (a5.Trim() != "")
            {
                clsSmoothing.BEZIER_CLOSED = int.Parse(a5);
            }

            if (a6.Trim() != "")
            {
                // WLSM_GIGEN is passed last to WLSM_Smoothing and printed before 次 in its status
                // text.
                clsSmoothing.WLSM_GIGEN = int.Parse(a6);
            }
            if (a7.Trim() != "")
            {
                // WLSM_HOKAN_POINTS is the least-squares output length. Counts below 2 become 100
                // once data is loaded.
                clsSmoothing.WLSM_HOKAN_POINTS = int.Parse(a7);
            }
            if (a8.Trim() != "")
            {
                // This works like the spline flag: 0 means an even grid, and any other value means
                // X values from LSM_HOKANX_FILE.
                clsCommon.LSM_HOKANX_FLAG = int.Parse(a8);
            }
            if (a9.Trim() != "")
            {
                // The least-squares X-file path is kept whole after trimming, like the spline
                // path.
                clsCommon.LSM_HOKANX_FILE = a9.Trim();
            }

            //----------------
            //画面初期化
            //----------------
            // Init_Screen sets the plot defaults, so it runs before the plot section is read.
            Init_Screen(sender, e);

            // The plot section has no a1 slot. a1 is skipped both here and in WriteIniPlot_Key, so
            // the two argument lists must stay aligned.
            clsIniFile.ReadIniPlot_Key(clsIniFile.INIFILE_NAME,
                ref a0, ref a2, ref a3,
                ref a4, ref a5,
                ref a6, ref a7, ref a8,
                ref a9, ref a10, ref a11, ref a12, ref a13, ref a14,
                ref a15, ref a16, ref a17, ref a18, ref a19, ref a20);



            if (a0.Trim() != "")
            {
                // Text settings replace the Init_Screen defaults only when present, so an empty
                // title slot keeps the current title.
                clsGraphLib.PLOT2D_LinePlotTitle1 = a0.Trim();
            }

            if (a2.Trim() != "")
            {
                clsGraphLib.PLOT2D_LinePlotXAxisTitle = a2.Trim();
            }

            if (a3.Trim() != "")
            {
                // The Y axis title is applied after Init_Screen cleared it, so a saved title
                // survives the start.
                clsGraphLib.PLOT2D_LinePlotYAxisTitle = a3.Trim();
            }

            if (a4.Trim() != "")
            {
                // Widths are parsed with the current culture, matching how the exit paths wrote
                // them.
                clsGraphLib.PLOT2D_LinePlotSize1 = float.Parse(a4);
            }

            if (a5.Trim() != "")
            {
                clsGraphLib.PLOT2D_LinePlotSize2 = float.Parse(a5);
            }

            if (a6.Trim() != "")
            {
                clsGraphLib.PLOT2D_LinePlotMarkOnOff1 = false;
                // Flags in the plot section are written with bool.ToString, so only the exact text
                // "True" turns them on. Any other non-empty text turns them off.
                if (a6.Trim() == "True")
                { clsGraphLib.PLOT2D_LinePlotMarkOnOff1 = true; }
            }

            if (a7.Trim() != "")
            {
                // Marker sizes are whole numbers. When the slot is empty, Init_Screen's default of
                // 6 stays.
                clsGraphLib.PLOT2D_LinePlotMarkSize1 = int.Parse(a7);
            }

            if (a8.Trim() != "")
            {
                clsGraphLib.PLOT2D_LinePlotMarkSize2 = int.Parse(a8);
            }

            if (a9.Trim() != "")
            {
                // The legend switch follows the same "True" rule as the marker switch.
                clsGraphLib.PLOT2D_LinePlotLegendFlag = false;
                if (a9.Trim() == "True")
                { clsGraphLib.PLOT2D_LinePlotLegendFlag = true; }
            }

            if (a10.Trim() != "")
            {
                // Label 1 stays as loaded. Label 2 is rebuilt by PUT_GRAPH_CONTROL on every
                // smoothing run, so a saved label 2 shows only until the first run.
                clsGraphLib.PLOT2D_LinePlotLegendLabel1 = a10.Trim();
            }

            if (a11.Trim() != "")
            {
                clsGraphLib.PLOT2D_LinePlotLegendLabel2 = a11.Trim();
            }

            if (a12.Trim() != "")
            {
                // Offsets may be negative, as the defaults of -15 and 10 show.
                clsGraphLib.PLOT2D_LinePlotLegendXOffset = int.Parse(a12);
            }

            if (a13.Trim() != "")
            {
                clsGraphLib.PLOT2D_LinePlotLegendYOffset = int.Parse(a13);
            }

            if (a14.Trim() != "")
            {
                // Codes other than 1, 2 and 3 leave the border type unchanged.
                if (a14.Trim() == "1")
                { clsGraphLib.PLOT2D_LinePlotLegendBorderType = InsPlot2D.LegendBase.BorderType.Solid; }
                else if (a14.Trim() == "2")
                { clsGraphLib.PLOT2D_LinePlotLegendBorderType = InsPlot2D.LegendBase.BorderType.None; }
                else if (a14.Trim() == "3")
                { clsGraphLib.PLOT2D_LinePlotLegendBorderType = InsPlot2D.LegendBase.BorderType.Rounded; }
            }

            if (a15.Trim() != "")
            {
                // A colour string needs at least three comma-separated integers. Fewer parts, or a
                // non-number, throws here, and nothing in this method catches it.
                b = a15.Split(',');
                clsGraphLib.PLOT2D_LinePlotColor1 = System.Drawing.Color.FromArgb(int.Parse(b[0].Trim()), int.Parse(b[1].Trim()), int.Parse(b[2].Trim()));
            }

            if (a16.Trim() != "")
            {
                b = a16.Split(',');
                // Color.FromArgb with three arguments throws for any component outside 0 to 255,
                // so a string such as "256,0,0" also stops Load here.
                clsGraphLib.PLOT2D_LinePlotColor2 = System.Drawing.Color.FromArgb(int.Parse(b[0].Trim()), int.Parse(b[1].Trim()), int.Parse(b[2].Trim()));
            }

            if (a17.Trim() != "")
            {
                b = a17.Split(',');
                // Marker colours use the same three-part form. Parts after the third are ignored
                // because only b[0] to b[2] are read.
                clsGraphLib.PLOT2D_LinePlotMarkColor1 = System.Drawing.Color.FromArgb(int.Parse(b[0].Trim()), int.Parse(b[1].Trim()), int.Parse(b[2].Trim()));
            }

            if (a18.Trim() != "")
            {
                b = a18.Split(',');
                // The series 2 marker colour is parsed the same way.
                clsGraphLib.PLOT2D_LinePlotMarkColor2 = System.Drawing.Color.FromArgb(int.Parse(b[0].Trim()), int.Parse(b[1].Trim()), int.Parse(b[2].Trim()));
            }

            if (a19.Trim() != "")
            {
                // Codes outside 1 to 5 leave the Solid style that Init_Screen set.
                if (a19.Trim() == "1")
                { clsGraphLib.PLOT2D_LinePlotStyle1 = System.Drawing.Drawing2D.DashStyle.Dash; }
                else if (a19.Trim() == "2")
                { clsGraphLib.PLOT2D_LinePlotStyle1 = System.Drawing.Drawing2D.DashStyle.DashDot; }
                else if (a19.Trim() == "3")
                { clsGraphLib.PLOT2D_LinePlotStyle1 = System.Drawing.Drawing2D.DashStyle.DashDotDot; }
                else if (a19.Trim() == "4")
                { clsGraphLib.PLOT2D_LinePlotStyle1 = System.Drawing.Drawing2D.DashStyle.Dot; }
                else if (a19.Trim() == "5")
                { clsGraphLib.PLOT2D_LinePlotStyle1 = System.Drawing.Drawing2D.DashStyle.Solid; }
            }
            if (a20.Trim() != "")
            {
                // Series 2 uses the same five codes.
                if (a20.Trim() == "1")
                { clsGraphLib.PLOT2D_LinePlotStyle2 = System.Drawing.Drawing2D.DashStyle.Dash; }
                else if (a20.Trim() == "2")
                { clsGraphLib.PLOT2D_LinePlotStyle2 = System.Drawing.Drawing2D.DashStyle.DashDot; }
                else if (a20.Trim() == "3")
                { clsGraphLib.PLOT2D_LinePlotStyle2 = System.Drawing.Drawing2D.DashStyle.DashDotDot; }
                else if (a20.Trim() == "4")
                { clsGraphLib.PLOT2D_LinePlotStyle2 = System.Drawing.Drawing2D.DashStyle.Dot; }
                else if (a20.Trim() == "5")
                { clsGraphLib.PLOT2D_LinePlotStyle2 = System.Drawing.Drawing2D.DashStyle.Solid; }
            }


            //----------------
            //スムージングカウント
            //----------------
            clsCommon.SAVITZKY_GOLAY_SMOOTHING_NUMBER = 0;

            // The status text is reset because SMOOTHING_TYPE was just set to 0, so the switch
            // below takes its default branch.
            toolMsg1.Text = "   -----------------   ";

            //----------------
            //メニュー設定表示
            //----------------
            switch (clsCommon.SMOOTHING_TYPE)
            {
                // Cases 1 to 7 mirror the menu states the filter handlers set. Each case checks
                // one MenuSmooth item and its paired MenuSetup item, and names the method in
                // toolMsg1.
                case 1:
                    MenuSmooth01.Checked = true;
                    MenuSmooth02.Checked = false;
                    MenuSmooth03.Checked = false;
                    MenuSmooth04.Checked = false;
                    MenuSmooth05.Checked = false;
                    MenuSmooth06.Checked = false;
                    MenuSmooth07.Checked = false;
                    MenuSetup01.Checked = true;
                    MenuSetup08.Checked = false;
                    MenuSetup02.Checked = false;
                    MenuSetup03.Checked = false;
                    MenuSetup04.Checked = false;
                    MenuSetup05.Checked = false;
                    MenuSetup06.Checked = false;
                    MenuSetup07.Checked = false;
                    toolMsg1.Text = "FFT Smoothing";
                    break;
                // Case 2 picks MenuSetup08 or MenuSetup02 from the Savitzky-Golay variant number,
                // which was reset to 0 just above.
                case 2:
                    MenuSmooth01.Checked = false;
                    MenuSmooth02.Checked = true;
                    MenuSmooth03.Checked = false;
                    MenuSmooth04.Checked = false;
                    MenuSmooth05.Checked = false;
                    MenuSmooth06.Checked = false;
                    MenuSmooth07.Checked = false;

                    // Variant 0 is the NL/NR/M filter, matching the branch choice in the
                    // Savitzky-Golay handler.
                    if (clsCommon.SAVITZKY_GOLAY_SMOOTHING_NUMBER == 0)
                    {
                        MenuSetup01.Checked = false;
                        MenuSetup08.Checked = true;
                        MenuSetup02.Checked = false;
                        MenuSetup03.Checked = false;
                        MenuSetup04.Checked = false;
                        MenuSetup05.Checked = false;
                        MenuSetup06.Checked = false;
                        MenuSetup07.Checked = false;
                        toolMsg1.Text = "Savitzky-Golay Smoothing";
                    }
                    else
                    {
                        MenuSetup01.Checked = false;
                        MenuSetup08.Checked = false;
                        MenuSetup02.Checked = true;
                        MenuSetup03.Checked = false;
                        MenuSetup04.Checked = false;
                        MenuSetup05.Checked = false;
                        MenuSetup06.Checked = false;
                        MenuSetup07.Checked = false;
                        toolMsg1.Text = "Savitzky-Golay(簡易) Smoothing";
                    }

                    break;
                case 3:
                    MenuSmooth01.Checked = false;
                    MenuSmooth02.Checked = false;
                    MenuSmooth03.Checked = true;
                    MenuSmooth04.Checked = false;
                    MenuSmooth05.Checked = false;
                    MenuSmooth06.Checked = false;
                    MenuSmooth07.Checked = false;
                    MenuSetup01.Checked = false;
                    MenuSetup08.Checked = false;
                    MenuSetup02.Checked = false;
                    MenuSetup03.Checked = true;
                    MenuSetup04.Checked = false;
                    MenuSetup05.Checked = false;
                    MenuSetup06.Checked = false;
                    MenuSetup07.Checked = false;
                    toolMsg1.Text = "隣接平均法 Smoothing ";
                    break;
                case 4:
                    MenuSmooth01.Checked = false;
                    MenuSmooth02.Checked = false;
                    MenuSmooth03.Checked = false;
                    MenuSmooth04.Checked = true;
                    MenuSmooth05.Checked = false;
                    MenuSmooth06.Checked = false;
                    MenuSmooth07.Checked = false;
                    MenuSetup01.Checked = false;
                    MenuSetup08.Checked = false;
                    MenuSetup02.Checked = false;
                    MenuSetup03.Checked = false;
                    MenuSetup04.Checked = true;
                    MenuSetup05.Checked = false;
                    MenuSetup06.Checked = false;
                    MenuSetup07.Checked = false;
                    toolMsg1.Text = "スプライン曲線近似 Smoothing ";
                    break;
                case 5:
                    MenuSmooth01.Checked = false;
                    MenuSmooth02.Checked = false;
                    MenuSmooth03.Checked = false;
                    MenuSmooth04.Checked = false;
                    MenuSmooth05.Checked = true;
                    MenuSmooth06.Checked = false;
                    MenuSmooth07.Checked = false;
                    MenuSetup01.Checked = false;
                    MenuSetup08.Checked = false;
                    MenuSetup02.Checked = false;
                    MenuSetup03.Checked = false;
                    MenuSetup04.Checked = false;
                    MenuSetup05.Checked = true;
                    MenuSetup06.Checked = false;
                    MenuSetup07.Checked = false;
                    toolMsg1.Text = "N次Bezier曲線近似 Smoothing ";
                    break;
                case 6:
                    MenuSmooth01.Checked = false;
                    MenuSmooth02.Checked = false;
                    MenuSmooth03.Checked = false;
                    MenuSmooth04.Checked = false;
                    MenuSmooth05.Checked = false;
                    MenuSmooth06.Checked = true;
                    MenuSmooth07.Checked = false;
                    MenuSetup01.Checked = false;
                    MenuSetup08.Checked = false;
                    MenuSetup02.Checked = false;
                    MenuSetup03.Checked = false;
                    MenuSetup04.Checked = false;
                    MenuSetup05.Checked = false;
                    MenuSetup06.Checked = true;
                    MenuSetup07.Checked = false;
                    toolMsg1.Text = "N次最小二乗法近似 Smoothing ";
                    break;

                // Case 7 is the Shirley baseline. Its menu item sits fourth in the list even
                // though its number is 7.
                case 7:
                    MenuSmooth01.Checked = false;
                    MenuSmooth02.Checked = false;
                    MenuSmooth03.Checked = false;
                    MenuSmooth04.Checked = false;
                    MenuSmooth05.Checked = false;
                    MenuSmooth06.Checked = false;
                    MenuSmooth07.Checked = true;
                    MenuSetup01.Checked = false;
                    MenuSetup08.Checked = false;
                    MenuSetup02.Checked = false;
                    MenuSetup03.Checked = false;
                    MenuSetup04.Checked = false;
                    MenuSetup05.Checked = false;
                    MenuSetup06.Checked = false;
                    MenuSetup07.Checked = true;
                    toolMsg1.Text = "基線 : Shirley法 Smoothing ";
                    break;

                // The default case clears every check, the state a fresh start with no smoothing
                // shows.
                default:
                    MenuSmooth01.Checked = false;
                    MenuSmooth02.Checked = false;
                    MenuSmooth03.Checked = false;
                    MenuSmooth04.Checked = false;
                    MenuSmooth05.Checked = false;
                    MenuSmooth06.Checked = false;
                    MenuSmooth07.Checked = false;
                    MenuSetup01.Checked = false;
                    MenuSetup08.Checked = false;
                    MenuSetup02.Checked = false;
                    MenuSetup03.Checked = false;
                    MenuSetup04.Checked = false;
                    MenuSetup05.Checked = false;
                    MenuSetup06.Checked = false;
                    MenuSetup07.Checked = false;
                    toolMsg1.Text = "   -----------------   ";
                    break;
            }
            // CHART_TYPE is 0 after Init_Screen, so a normal start takes the all-series case.
            switch (clsCommon.CHART_TYPE)
            {
                case 0:
                    MenuGraph01.Checked = true;
                    MenuGraph02.Checked = false;
                    MenuGraph03.Checked = false;
                    toolMsg2.Text = "グラフ表示:すべて";
                    break;
                // Mode 1 shows only the input series.
                case 1:
                    MenuGraph01.Checked = false;
                    MenuGraph02.Checked = true;
                    MenuGraph03.Checked = false;
                    toolMsg2.Text = "グラフ表示:入力データ";
                    break;
                // Mode 2 shows only the smoothed series.
                case 2:
                    MenuGraph01.Checked = false;
                    MenuGraph02.Checked = false;
                    MenuGraph03.Checked = true;
                    toolMsg2.Text = "グラフ表示:Smoothed データ";
                    break;
                default:
                    MenuGraph01.Checked = true;
                    MenuGraph02.Checked = false;
                    MenuGraph03.Checked = false;
                    toolMsg2.Text = "グラフ表示:すべて";
                    // An unknown chart type is normalised to 0 so the menu checks and later
                    // redraws agree.
                    clsCommon.CHART_TYPE = 0;
                    break;
            }

            // The placeholder chart is drawn again with the plot settings read above.
            PUT_GRAPH_DATA1();

        }

        #region "画面初期化処理"


        /// <summary>
        /// 画面初期化処理
        /// </summary>
        private void Init_Screen(object sender, EventArgs e)
        {

            // The license state is refreshed before PLOT2D_START because the key is passed to it.
            Check_SirialNumber();

            // PLOT2D_START opens a drawing cycle on the control with the current key. ADD_LINEPLOT
            // calls must come before the matching PLOT2D_QUIT.
            clsGraphLib.PLOT2D_START(PlotSurface2D1, SerialNumberKEY);


            //---------------
            //線グラフの設定 
            //---------------
            clsGraphLib.gLineCount = 1;
            // This builds a placeholder of 10 zero points so the plot has something to draw before
            // a file is loaded. The Y range is fixed at 0 to 11 to frame it.
            clsGraphLib.gDataCount = 10;
            // The Y axis title is cleared every time this runs. On start, the plot section read
            // after Init_Screen can restore it; after 新規作成 it stays empty.
            clsGraphLib.PLOT2D_LinePlotYAxisTitle = "";

            // Array.Resize keeps existing contents, or allocates a new array when the reference is
            // null. The Clear calls below are what zero the arrays.
            Array.Resize(ref clsGraphLib.gDataX, clsGraphLib.gDataCount);
            Array.Resize(ref clsGraphLib.gDataY, clsGraphLib.gDataCount);
            Array.Resize(ref clsGraphLib.gLabelStr1, clsGraphLib.gDataCount);

            // After these calls every X and Y is 0.0 and every label is null, until the even slots
            // get their text.
            Array.Clear(clsGraphLib.gDataX, 0, clsGraphLib.gDataX.Length);
            Array.Clear(clsGraphLib.gDataY, 0, clsGraphLib.gDataY.Length);
            Array.Clear(clsGraphLib.gLabelStr1, 0, clsGraphLib.gLabelStr1.Length);

            for (int i = 0; i < clsGraphLib.gDataCount; i += 2)
            {

                // The "####" format prints zero as an empty string, so the zeroed placeholder gets
                // blank labels. Only even indices get labels, and odd ones stay null.
                clsGraphLib.gLabelStr1[i] = clsGraphLib.gDataY[i].ToString("####");
            }

            //データ１

            clsGraphLib.PLOT2D_LinePlotRightYAxisFlag1 = false;

            // Series 1 defaults to black, width 0.1 and solid. On start the plot section may
            // replace these, but 新規作成 brings them back.
            clsGraphLib.PLOT2D_LinePlotColor1 = System.Drawing.Color.Black;
            clsGraphLib.PLOT2D_LinePlotSize1 = 0.1f;
            clsGraphLib.PLOT2D_LinePlotStyle1 = System.Drawing.Drawing2D.DashStyle.Solid;

            // Label 1 is fixed here and restored from the plot section only on start.
            clsGraphLib.PLOT2D_LinePlotLegendLabel1 = "Signal";

            clsGraphLib.PLOT2D_LinePlotMarkOnOff1 = false;
            // Marker types are set only here and are never written to the INI file.
            clsGraphLib.PLOT2D_LinePlotMarkType1 = InsPlot2D.Marker.MarkerType.MediumSquare;
            clsGraphLib.PLOT2D_LinePlotMarkSize1 = 6;
            clsGraphLib.PLOT2D_LinePlotMarkColor1 = System.Drawing.Color.Blue;
            // Fill brush colours are not saved either, so they always come from these defaults.
            clsGraphLib.PLOT2D_LinePlotFillBrushColor1 = System.Drawing.Color.Black;

            //データ２

            clsGraphLib.PLOT2D_LinePlotRightYAxisFlag2 = false;

            // Series 2 defaults to red, width 1.5 and solid.
            clsGraphLib.PLOT2D_LinePlotColor2 = System.Drawing.Color.Red;
            clsGraphLib.PLOT2D_LinePlotSize2 = 1.5f;
            clsGraphLib.PLOT2D_LinePlotStyle2 = System.Drawing.Drawing2D.DashStyle.Solid;

            // The legend text follows FFT_POINTS; for example, 64 gives "64 points FFT Smoothing
            // of Signal". PUT_GRAPH_CONTROL rewrites it for each method.
            clsGraphLib.PLOT2D_LinePlotLegendLabel2 = clsSmoothing.FFT_POINTS.ToString().Trim() + " points FFT Smoothing of Signal";

            clsGraphLib.PLOT2D_LinePlotMarkOnOff2 = false;
            clsGraphLib.PLOT2D_LinePlotMarkType2 = InsPlot2D.Marker.MarkerType.MediumSquare;
            clsGraphLib.PLOT2D_LinePlotMarkSize2 = 6;
            clsGraphLib.PLOT2D_LinePlotMarkColor2 = System.Drawing.Color.Orange;
            clsGraphLib.PLOT2D_LinePlotFillBrushColor2 = System.Drawing.Color.Red;
            // Point labels are switched off for series 2 here.
            clsGraphLib.PLOT2D_LinePlotLabelOnOff2 = false;


            //Y_RANGE
            clsGraphLib.PLOT2D_Y_MIN = 0;
            clsGraphLib.PLOT2D_Y_MAX = 11;

            //PLOT描画
            clsGraphLib.PLOT2D_ADD_LINEPLOT_1(PlotSurface2D1, clsGraphLib.gDataX, clsGraphLib.gDataY, clsGraphLib.gLabelStr1);

            // The legend settings are applied after the first draw. They take effect on the next
            // PLOT2D_START cycle.
            clsGraphLib.PLOT2D_LinePlotLegendFlag = true;
            // These offsets are defaults. A saved plot section read after Init_Screen replaces
            // them on start.
            clsGraphLib.PLOT2D_LinePlotLegendXOffset = -15;
            clsGraphLib.PLOT2D_LinePlotLegendYOffset = 10;

            //PLOT描画終了
            clsGraphLib.PLOT2D_QUIT(PlotSurface2D1);





            //スムージングカウント
            clsCommon.CHART_TYPE = 0;
            // The state codes return to their start values. Because LOAD_DATA_FLAG is 0, the next
            // filter run offers the open dialog first.
            clsCommon.SMOOTHING_TYPE = 0;
            clsCommon.LOAD_DATA_FLAG = 0;
            toolMsg1.Text = "   -----------------   ";

        }

        #endregion



        #region "ファイルメニュー"
        /// <summary>
        /// 新規作成処理
        /// </summary>
        private void 新規作成ToolStripMenuItem_Click(object sender, System.EventArgs e)
        {

            // Any exception from Init_Screen is reported with a fixed message, and the handler
            // returns.
            try
            {
                // Init_Screen clears the flag as well. Setting it here first means it is 0 even if
                // Init_Screen fails early.
                clsCommon.LOAD_DATA_FLAG = 0;

                // Init_Screen replaces gDataX and gDataY with the ten-point placeholder, so the
                // loaded input is dropped and the placeholder is drawn.
                Init_Screen(sender, e);
            }
            catch (Exception ex)
            {
                string message = ex.Message;
                // The exception text is not shown. The user only sees a generic failure message.
                MessageBox.Show("新規作成に失敗しました。",
                                "[新規作成]確認",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

        }


        /// <summary>
        /// 開く処理
        /// </summary>
        private void 開くToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // The check runs first so that SerialNumberKEY is current for the redraw below.
            Check_SirialNumber();

            // The flag stays false when the file selection fails or is cancelled. The setup
            // handlers read it to decide whether to rerun their filter.
            clsCommon.gForm_OkCancelFlag = false;

            // A negative result returns before any data changes, so the previous input, window
            // title and LOAD_DATA_FLAG stay as they were.
            if (clsDataFile.File_Read_Data() < 0)
            {
                return;
            }

            // From here on the flag is true, even if the CSV read below fails.
            clsCommon.gForm_OkCancelFlag = true;

            try
            {
                //ファイル読込み
                clsDataFile.Get_CSVFile_Data(clsCommon.DEF_DATA_FILE);

                // LOAD_DATA_FLAG 1 lets the filter handlers skip the open dialog on later runs.
                clsCommon.LOAD_DATA_FLAG = 1;
                // The title keeps the version text and shows Get_File_Name's result for the data
                // path in brackets.
                this.Text = clsCommon.gVersion_String + "  [" + clsCommon.Get_File_Name(clsCommon.DEF_DATA_FILE) + "]";
                // DoEvents lets the new title paint before the redraw.
                Application.DoEvents();

                // The label array follows gDataCount, which Get_CSVFile_Data is expected to have
                // set along with gDataX and gDataY.
                Array.Resize(ref clsGraphLib.gLabelStr1, clsGraphLib.gDataCount);
                Array.Clear(clsGraphLib.gLabelStr1, 0, clsGraphLib.gLabelStr1.Length);

                for (int i = 0; i < clsGraphLib.gDataCount; i += 2)
                {
                    // "####" rounds to a whole number, so 1234.4 becomes "1234", 12.6 becomes
                    // "13", and 0.4 gives an empty label.
                    clsGraphLib.gLabelStr1[i] = clsGraphLib.gDataY[i].ToString("####");
                }
                //----------------
                PUT_GRAPH_DATA1();

                // The chart now shows only the input, so the method text is cleared.
                // SMOOTHING_TYPE keeps its earlier value.
                toolMsg1.Text = "   -----------------   ";
            }

            catch (Exception ex)
            {
                // On a read error, LOAD_DATA_FLAG keeps its earlier value and a fixed message is
                // shown.
                string message = ex.Message;
                MessageBox.Show("ファイルの読み込みに失敗しました。",
                                "[開く]確認",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

        }



        /// <summary>
        /// スムージング結果テキスト保存処理
        /// </summary>
        private void スムージング結果テキスト保存ToolStripMenuItem_Click(object sender, System.EventArgs e)
        {

            // Trial mode blocks text export before any dialog opens.
            if (clsCommon.gVersion_Demo == true)
            {
                // The trial check runs before the file name is built, so DEF_OUTPUTFILE is left
                // untouched in trial mode.
                MessageBox.Show("「お試し版」のため機能制限されております。", "「スムージング結果」テキスト保存確認",
                                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            //ファイル拡張子設定
            string a0 = "_FFT.CSV";
            // Each smoothing type has its own suffix. The list is the same one the image save
            // uses, with .CSV in place of .bmp.
            if (clsCommon.SMOOTHING_TYPE == 1)
            { a0 = "_FFT.CSV"; }
            else if (clsCommon.SMOOTHING_TYPE == 2)
            { a0 = "_Savitzky-Golay.CSV"; }
            else if (clsCommon.SMOOTHING_TYPE == 3)
            { a0 = "_Average.CSV"; }
            else if (clsCommon.SMOOTHING_TYPE == 4)
            { a0 = "_Spline.CSV"; }
            else if (clsCommon.SMOOTHING_TYPE == 5)
            { a0 = "_Bezier.CSV"; }
            else if (clsCommon.SMOOTHING_TYPE == 6)
            { a0 = "_LSM.CSV"; }
            else if (clsCommon.SMOOTHING_TYPE == 7)
            { a0 = "_Shirley.CSV"; }

            // The output name is the data file's base name plus a suffix for the active smoothing
            // type, in the last output folder. For example, data.csv after spline gives
            // data_Spline.CSV. Type 0 falls back to the FFT suffix.
            clsCommon.DEF_OUTPUTFILE = clsCommon.Get_Directory_Name(clsCommon.DEF_OUTPUTFILE) + @"\" + clsCommon.Get_File_Name_Without(clsCommon.DEF_DATA_FILE) + a0;

            // The dialog opens on the folder and name worked out above, and OverwritePrompt asks
            // before an existing file is replaced.
            SaveFileDialog dlg = new SaveFileDialog();

            dlg.FileName = clsCommon.Get_File_Name(clsCommon.DEF_OUTPUTFILE).Trim();
            dlg.InitialDirectory = (clsCommon.Get_Directory_Name(clsCommon.DEF_OUTPUTFILE));
            dlg.Filter =
            "スムージング結果ファイル(*.CSV;*.csv)|*.CSV;*.csv|すべてのファイル(*.*)|*.*";
            dlg.FilterIndex = 1;
            dlg.Title = "保存先のファイル(スムージング結果)を選択してください";
            // RestoreDirectory puts the process's current directory back to what it was once the
            // dialog closes.
            dlg.RestoreDirectory = true;
            dlg.OverwritePrompt = true;
            dlg.CheckPathExists = true;

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                string a1 = "";
                string a2 = "";

                // The chosen path becomes the new default output path, which the exit paths write
                // to the INI file.
                clsCommon.DEF_OUTPUTFILE = dlg.FileName;

                //テキスト保存(スムージング結果CSVファイル)
                System.IO.StreamWriter sw = new System.IO.StreamWriter(clsCommon.DEF_OUTPUTFILE, false, System.Text.Encoding.GetEncoding(932));

                // Only the result series is written: one "X,Y" line per point, no header,
                // gDataCount2 lines in all.
                for (int i = 0; i < clsGraphLib.gDataCount2; i++)
                {
                    // With "#0.#####0", every value gets exactly six decimals and at least one
                    // integer digit. For example, 1.5 is written as "1.500000".
                    a1 = clsGraphLib.gDataX2[i].ToString("#0.#####0");
                    a2 = clsGraphLib.gDataY2[i].ToString("#0.#####0");

                    // For example, X 1.5 and Y 2.25 give the line "1.500000,2.250000".
                    sw.WriteLine(a1 + "," + a2);
                }

                // Closing flushes the buffered text to disk before the success message appears.
                sw.Close();
                sw.Dispose();

                //メッセージ表示


                MessageBox.Show("「スムージング結果」をテキスト保存しました。", "「スムージング結果」テキスト保存確認",
                                        MessageBoxButtons.OK, MessageBoxIcon.Information);

            }

        }


        /// <summary>
        /// 演算結果グラフ保存処理
        /// </summary>
        private void グラフ画像保存ToolStripMenuItem_Click(object sender, System.EventArgs e)
        {

            // Trial mode blocks image export here, including the clipboard copy on the cancel path
            // below.
            if (clsCommon.gVersion_Demo == true)
            {
                MessageBox.Show("「お試し版」のため機能制限されております。", "グラフ画像保存確認",
                                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            //ファイル拡張子設定
            string a0 = "_FFT.bmp";
            // The suffix table matches the text export's, with .bmp in place of .CSV, and type 0
            // also gets _FFT.bmp.
            if (clsCommon.SMOOTHING_TYPE == 1)
            { a0 = "_FFT.bmp"; }
            else if (clsCommon.SMOOTHING_TYPE == 2)
            { a0 = "_Savitzky-Golay.bmp"; }
            else if (clsCommon.SMOOTHING_TYPE == 3)
            { a0 = "_Average.bmp"; }
            else if (clsCommon.SMOOTHING_TYPE == 4)
            { a0 = "_Spline.bmp"; }
            else if (clsCommon.SMOOTHING_TYPE == 5)
            { a0 = "_Bezier.bmp"; }
            else if (clsCommon.SMOOTHING_TYPE == 6)
            { a0 = "_LSM.bmp"; }
            else if (clsCommon.SMOOTHING_TYPE == 7)
            { a0 = "_Shirley.bmp"; }

            SaveFileDialog dlg = new SaveFileDialog();

            // The suggested name is built from the data file, not the last image path, so each
            // input gets its own default name.
            dlg.FileName = clsCommon.Get_File_Name_Without(clsCommon.DEF_DATA_FILE).Trim() + a0;
            // The folder comes from the last saved image path, while the file name comes from the
            // data file.
            dlg.InitialDirectory = (clsCommon.Get_Directory_Name(clsCommon.DEF_WAVEGRAPH_IMAGEFILE));
            dlg.Filter =
            "画像ファイル(*.BMP;*.bmp)|*.BMP;*.bmp|すべてのファイル(*.*)|*.*";
            dlg.FilterIndex = 1;
            dlg.Title = "保存先のファイル(グラフ画像)を選択してください";
            dlg.RestoreDirectory = true;
            dlg.OverwritePrompt = true;
            dlg.CheckPathExists = true;

            // OK writes a file; cancelling falls through to the else branch.
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                //ファイル保存
                clsCommon.DEF_WAVEGRAPH_IMAGEFILE = dlg.FileName;

                // The image is written by the plot control. The success message is shown only when
                // it returns true.
                if (PlotSurface2D1.CopyClipboardToFile(clsCommon.DEF_WAVEGRAPH_IMAGEFILE, 0) == true)
                {
                    MessageBox.Show("グラフを画像保存しました。", "グラフ画像保存確認",
                                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

                // The handler returns whether or not the control reported success.
                return;

            }
            else
            {
                // Cancelling the save dialog still copies the graph to the clipboard.
                PlotSurface2D1.CopyToClipboard();
            }
        }


        /// <summary>
        /// 終了メニュー押下時
        /// </summary>
        private void 終了ToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            //専用の終了確認を呼出し
            DialogResult dialogResult = MessageBox.Show("終了してもよろしいですか？", "終了確認",
                MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);

            // This box uses Yes/No, while Form_FormClosing uses OK/Cancel. Both default to the
            // second button, so a stray Enter does not exit.
            if (dialogResult == DialogResult.No)
            {
                // Choosing No returns without saving and leaves the application running.
                Application.DoEvents();
                // DoEvents lets the box finish closing before the handler returns.
                return;
            }

            //設定の保存
            string a0 = clsCommon.DEF_DATA_FILE;
            // The same three paths, in the same order, as in Form_FormClosing.
            string a1 = clsCommon.DEF_WAVEGRAPH_IMAGEFILE;
            string a2 = clsCommon.DEF_OUTPUTFILE;

            // a3 to a20 are scratch slots reused by each section below.
            string a3 = "";
            string a4 = "";
            string a5 = "";
            string a6 = "";
            string a7 = "";
            string a8 = "";
            string a9 = "";
            string a10 = "";
            string a11 = "";
            string a12 = "";
            string a13 = "";
            string a14 = "";
            string a15 = "";
            string a16 = "";

            string a17 = "";
            string a18 = "";
            string a19 = "";
            string a20 = "";

            // The sections are written system, data, data2, then plot, the same order
            // Form_FormClosing uses.
            clsIniFile.WriteIniSystem_Key(clsIniFile.INIFILE_NAME, a0, a1, a2);

            a0 = "0";
            if (clsSmoothing.FFT_SAVGOL_ENABLED == true)
            { a0 = "1"; }

            a1 = clsSmoothing.FFT_TYPE.ToString().Trim();

            a2 = clsSmoothing.FFT_POINTS.ToString().Trim();
            // Values use the current culture, so the next start must parse them under the same
            // culture.
            a3 = clsSmoothing.FFT_CUTOFF.ToString().Trim();

            a4 = clsSmoothing.LOESS_POINTS.ToString().Trim();

            a5 = clsSmoothing.SAVGOL_POINTST.ToString().Trim();
            a6 = clsSmoothing.SAVGOL_POINTED.ToString().Trim();

            a7 = "0";
            if (clsSmoothing.SAVGOL_LOGDATA == true)
            { a7 = "1"; }

            a8 = "0";
            if (clsSmoothing.SAVGOL_CUMULATIVE == true)
            { a8 = "1"; }

            a9 = clsSmoothing.SAVGOL_SMOOTHCNT.ToString().Trim();

            a10 = clsSmoothing.SAVGOL_SMOOTHMAXCNT.ToString().Trim();

            a11 = clsSmoothing.SHIRLEY_POINTS.ToString().Trim();

            a12 = clsSmoothing.SAVGOL2_DEFAULT_NL.ToString().Trim();
            a13 = clsSmoothing.SAVGOL2_DEFAULT_NR.ToString().Trim();
            a14 = clsSmoothing.SAVGOL2_DEFAULT_M.ToString().Trim();

            // The fifteen values go out in the order ReadIniData_Key returns them on Load.
            clsIniFile.WriteIniData_Key(clsIniFile.INIFILE_NAME, a0, a1, a2, a3, a4, a5, a6, a7,
                a8, a9, a10, a11, a12, a13, a14);


            a0 = clsSmoothing.SPLINE_HOKAN_POINTS.ToString().Trim();
            a1 = clsCommon.SPLINE_HOKANX_FLAG.ToString().Trim();
            a2 = clsCommon.SPLINE_HOKANX_FILE.Trim();

            a3 = clsSmoothing.BEZIER_GIGEN.ToString().Trim();
            a4 = clsSmoothing.BEZIER_POINTS.ToString().Trim();
            a5 = clsSmoothing.BEZIER_CLOSED.ToString().Trim();
            a6 = clsSmoothing.WLSM_GIGEN.ToString().Trim();
            a7 = clsSmoothing.WLSM_HOKAN_POINTS.ToString().Trim();
            a8 = clsCommon.LSM_HOKANX_FLAG.ToString().Trim();
            a9 = clsCommon.LSM_HOKANX_FILE.Trim();

            // Ten values, in the order ReadIniData2_Key returns them.
            clsIniFile.WriteIniData2_Key(clsIniFile.INIFILE_NAME, a0, a1, a2, a3, a4, a5, a6, a7, a8, a9);


            // Plot texts are trimmed before they are saved.
            a0 = clsGraphLib.PLOT2D_LinePlotTitle1.Trim();
            a2 = clsGraphLib.PLOT2D_LinePlotXAxisTitle.Trim();
            a3 = clsGraphLib.PLOT2D_LinePlotYAxisTitle.Trim();

            a4 = clsGraphLib.PLOT2D_LinePlotSize1.ToString().Trim();
            a5 = clsGraphLib.PLOT2D_LinePlotSize2.ToString().Trim();

            a6 = clsGraphLib.PLOT2D_LinePlotMarkOnOff1.ToString().Trim();
            a7 = clsGraphLib.PLOT2D_LinePlotMarkSize1.ToString().Trim();
            a8 = clsGraphLib.PLOT2D_LinePlotMarkSize2.ToString().Trim();

            a9 = clsGraphLib.PLOT2D_LinePlotLegendFlag.ToString().Trim();
            a10 = clsGraphLib.PLOT2D_LinePlotLegendLabel1.Trim();
            a11 = clsGraphLib.PLOT2D_LinePlotLegendLabel2.Trim();

            a12 = clsGraphLib.PLOT2D_LinePlotLegendXOffset.ToString().Trim();
            a13 = clsGraphLib.PLOT2D_LinePlotLegendYOffset.ToString().Trim();

            a14 = "";
            // Border codes 1 to 3 match the load side, and any other border type writes an empty
            // slot.
            if (clsGraphLib.PLOT2D_LinePlotLegendBorderType == InsPlot2D.LegendBase.BorderType.Solid)
            { a14 = "1"; }
            else if (clsGraphLib.PLOT2D_LinePlotLegendBorderType == InsPlot2D.LegendBase.BorderType.None)
            { a14 = "2"; }
            else if (clsGraphLib.PLOT2D_LinePlotLegendBorderType == InsPlot2D.LegendBase.BorderType.Rounded)
            { a14 = "3"; }

            // Colours go out as "R,G,B". For example, the black default of series 1 is written as
            // "0,0,0".
            a15 = clsGraphLib.PLOT2D_LinePlotColor1.R.ToString().Trim() + "," + clsGraphLib.PLOT2D_LinePlotColor1.G.ToString().Trim() + "," + clsGraphLib.PLOT2D_LinePlotColor1.B.ToString().Trim();
            a16 = clsGraphLib.PLOT2D_LinePlotColor2.R.ToString().Trim() + "," + clsGraphLib.PLOT2D_LinePlotColor2.G.ToString().Trim() + "," + clsGraphLib.PLOT2D_LinePlotColor2.B.ToString().Trim();

            a17 = clsGraphLib.PLOT2D_LinePlotMarkColor1.R.ToString().Trim() + "," + clsGraphLib.PLOT2D_LinePlotMarkColor1.G.ToString().Trim() + "," + clsGraphLib.PLOT2D_LinePlotMarkColor1.B.ToString().Trim();
            a18 = clsGraphLib.PLOT2D_LinePlotMarkColor2.R.ToString().Trim() + "," + clsGraphLib.PLOT2D_LinePlotMarkColor2.G.ToString().Trim() + "," + clsGraphLib.PLOT2D_LinePlotMarkColor2.B.ToString().Trim();

            a19 = "";
            // Style codes 1 to 5 follow the same order as Form_FormClosing and the load side.
            if (clsGraphLib.PLOT2D_LinePlotStyle1 == System.Drawing.Drawing2D.DashStyle.Dash)
            { a19 = "1"; }
            else if (clsGraphLib.PLOT2D_LinePlotStyle1 == System.Drawing.Drawing2D.DashStyle.DashDot)
            { a19 = "2"; }
            else if (clsGraphLib.PLOT2D_LinePlotStyle1 == System.Drawing.Drawing2D.DashStyle.DashDotDot)
            { a19 = "3"; }
            else if (clsGraphLib.PLOT2D_LinePlotStyle1 == System.Drawing.Drawing2D.DashStyle.Dot)
            { a19 = "4"; }
            else if (clsGraphLib.PLOT2D_LinePlotStyle1 == System.Drawing.Drawing2D.DashStyle.Solid)
            { a19 = "5"; }

            a20 = "";
            if (clsGraphLib.PLOT2D_LinePlotStyle2 == System.Drawing.Drawing2D.DashStyle.Dash)
            { a20 = "1"; }
            else if (clsGraphLib.PLOT2D_LinePlotStyle2 == System.Drawing.Drawing2D.DashStyle.DashDot)
            { a20 = "2"; }
            else if (clsGraphLib.PLOT2D_LinePlotStyle2 == System.Drawing.Drawing2D.DashStyle.DashDotDot)
            { a20 = "3"; }
            else if (clsGraphLib.PLOT2D_LinePlotStyle2 == System.Drawing.Drawing2D.DashStyle.Dot)
            { a20 = "4"; }
            else if (clsGraphLib.PLOT2D_LinePlotStyle2 == System.Drawing.Drawing2D.DashStyle.Solid)
            { a20 = "5"; }

            // Twenty values go out in the order ReadIniPlot_Key expects, with a1 left out.
            clsIniFile.WriteIniPlot_Key(clsIniFile.INIFILE_NAME,
                a0, a2, a3,
                a4, a5,
                a6, a7, a8,
                a9, a10, a11, a12, a13, a14,
                a15, a16,
                a17, a18,
                a19, a20);

            // Environment.Exit does not raise FormClosing, so this handler saves the settings
            // itself. The closing prompt and save in Form_FormClosing do not run on this path.
            System.Environment.Exit(0);

        }
        #endregion


        #region "解析メニュー"




        /// <summary>
        /// FFT Smoothing 処理
        /// </summary>
        private void フィルタ01ToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // With no data loaded, the open dialog is offered first. If it is cancelled, the run
            // continues on whatever gDataX and gDataY hold, which after start is the ten-point
            // placeholder.
            if (clsCommon.LOAD_DATA_FLAG == 0)
            {
                開くToolStripMenuItem_Click(sender, e);
            }

            // The FFT item and its setup item are checked, and the other methods are cleared.
            MenuSmooth01.Checked = true;
            MenuSmooth02.Checked = false;
            MenuSmooth03.Checked = false;
            MenuSmooth04.Checked = false;
            MenuSmooth05.Checked = false;
            MenuSmooth06.Checked = false;
            MenuSmooth07.Checked = false;
            MenuSetup01.Checked = true;
            MenuSetup08.Checked = false;
            MenuSetup02.Checked = false;
            MenuSetup03.Checked = false;
            MenuSetup04.Checked = false;
            MenuSetup05.Checked = false;
            MenuSetup06.Checked = false;
            MenuSetup07.Checked = false;

            // Any exception in this block is caught below without a message, so the chart keeps
            // its previous drawing.
            try
            {
                // b is passed as the second input of FFT_Smoothing, and b2 receives the smoothed
                // values by ref.
                double[] b = null;
                double[] b2 = null;

                // Array.Resize on a null reference allocates a new zeroed array of gDataCount
                // elements.
                Array.Resize(ref b, clsGraphLib.gDataCount);
                Array.Resize(ref b2, clsGraphLib.gDataCount);

                Array.Clear(b2, 0, b2.Length);
                Array.Clear(b, 0, b.Length);

                //事前処理
                if (clsSmoothing.FFT_SAVGOL_ENABLED == true)
                {

                    // b0 receives the Savitzky-Golay output, which replaces the raw Y data as the
                    // FFT input.
                    double[] b0 = null;

                    Array.Resize(ref b0, clsGraphLib.gDataCount);
                    Array.Clear(b0, 0, b0.Length);

                    // The first pass always runs with cumulativePass false.
                    bool cumulativePass = false;

                    // In single-pass mode there is one Savitzky-Golay pass, then the FFT.
                    if (clsSmoothing.SAVGOL_CUMULATIVE == false)
                    {

                        // The start and end point counts go in separately. Load sets them equal,
                        // so after start both are SAVGOL_POINTST.
                        clsSmoothing.SAVITZKYGOLAY_Smoothing(clsGraphLib.gDataX, clsGraphLib.gDataY, clsGraphLib.gDataCount,
                            clsSmoothing.SAVGOL_POINTST, clsSmoothing.SAVGOL_POINTED, ref b0, clsGraphLib.gDataCount, cumulativePass);
                        // For example, 7 points with 64 FFT points give "Smoothed 7 points
                        // Savitzky-Golay Smoothing + 64 points FFT Smoothing".
                        toolMsg1.Text = "Smoothed " + clsSmoothing.SAVGOL_POINTST.ToString().Trim() + " points Savitzky-Golay Smoothing" + " + " + clsSmoothing.FFT_POINTS.ToString().Trim() + " points FFT Smoothing";

                    }
                    else
                    {

                        // The first pass of cumulative mode uses the same arguments as single-pass
                        // mode.
                        clsSmoothing.SAVITZKYGOLAY_Smoothing(clsGraphLib.gDataX, clsGraphLib.gDataY, clsGraphLib.gDataCount,
                                  clsSmoothing.SAVGOL_POINTST, clsSmoothing.SAVGOL_POINTED, ref b0, clsGraphLib.gDataCount, cumulativePass);
                        // This text counts with SAVGOL_SMOOTHCNT, not the pass count, and "####"
                        // prints an empty count when it is 0.
                        toolMsg1.Text = "Smoothed " + clsSmoothing.SAVGOL_SMOOTHCNT.ToString("####").Trim() + " times Savitzky-Golay Smoothing" + " + " + clsSmoothing.FFT_POINTS.ToString().Trim() + " points FFT Smoothing";
                        // DoEvents lets the status strip repaint between passes.
                        Application.DoEvents();

                        cumulativePass = true;
                        // The loop starts at 1 because the first pass ran just above, giving
                        // SAVGOL_SMOOTHMAXCNT passes in total. From here on cumulativePass is
                        // true, while the first pass runs with it false. With a maximum count of
                        // 0 or 1, only the single pass runs.
                        for (int i = 1; i < clsSmoothing.SAVGOL_SMOOTHMAXCNT; i++)
                        {
                            // Each later pass writes into the same b0.
                            clsSmoothing.SAVITZKYGOLAY_Smoothing(clsGraphLib.gDataX, clsGraphLib.gDataY, clsGraphLib.gDataCount,
                                    clsSmoothing.SAVGOL_POINTST, clsSmoothing.SAVGOL_POINTED, ref b0, clsGraphLib.gDataCount, cumulativePass);
                            toolMsg1.Text = "Smoothed " + clsSmoothing.SAVGOL_SMOOTHCNT.ToString("####").Trim() + " times Savitzky-Golay Smoothing" + " + " + clsSmoothing.FFT_POINTS.ToString().Trim() + " points FFT Smoothing";
                            Application.DoEvents();
                        }
                    }

                    // With the pre-pass enabled, the FFT runs on the Savitzky-Golay output b0
                    // rather than on the raw Y data. The FFT also decides gDataCount2.
                    clsSmoothing.FFT_Smoothing(b0, b, clsGraphLib.gDataCount, clsSmoothing.FFT_POINTS, ref b2, ref clsGraphLib.gDataCount2);
                }
                else
                {
                    // Without the pre-pass, the raw Y data goes straight into the FFT, which also
                    // sets gDataCount2.
                    clsSmoothing.FFT_Smoothing(clsGraphLib.gDataY, b, clsGraphLib.gDataCount, clsSmoothing.FFT_POINTS, ref b2, ref clsGraphLib.gDataCount2);
                    // For example, 64 FFT points give "Smoothed 64 points FFT Smoothing".
                    toolMsg1.Text = "Smoothed " + clsSmoothing.FFT_POINTS.ToString().Trim() + " points FFT Smoothing";
                }


                // The result arrays are sized from gDataCount2 as FFT_Smoothing left it, which can
                // differ from gDataCount.
                Array.Resize(ref clsGraphLib.gDataX2, clsGraphLib.gDataCount2);
                Array.Resize(ref clsGraphLib.gDataY2, clsGraphLib.gDataCount2);

                Array.Clear(clsGraphLib.gDataX2, 0, clsGraphLib.gDataX2.Length);
                Array.Clear(clsGraphLib.gDataY2, 0, clsGraphLib.gDataY2.Length);

                Application.DoEvents();

                // CopyTo throws if b2 is longer than gDataY2, so b2 must hold at most gDataCount2
                // values.
                b2.CopyTo(clsGraphLib.gDataY2, 0);

                // The label array follows the result length, with text only at even indices.
                Array.Resize(ref clsGraphLib.gLabelStr2, clsGraphLib.gDataCount2);
                Array.Clear(clsGraphLib.gLabelStr2, 0, clsGraphLib.gLabelStr2.Length);

                for (int i = 0; i < clsGraphLib.gDataCount2; i++)
                {
                    // X values are taken from the input by index, so this needs gDataCount2 to be
                    // no larger than gDataCount.
                    clsGraphLib.gDataX2[i] = clsGraphLib.gDataX[i];
                }

                for (int i = 0; i < clsGraphLib.gDataCount2; i += 2)
                {
                    clsGraphLib.gLabelStr2[i] = clsGraphLib.gDataY2[i].ToString("####");
                }

                // SMOOTHING_TYPE is set only after the result arrays are complete, so exports and
                // the legend switch to FFT only after a finished run.
                clsCommon.SMOOTHING_TYPE = 1;
                // PUT_GRAPH_CONTROL refreshes the licence state, builds legend 2 from FFT_POINTS
                // and redraws for the current chart mode.
                PUT_GRAPH_CONTROL();


            }
            catch (Exception ex)
            {
                // The exception is held in a local only, and no message box appears.
                string message = ex.Message;
            }
        }




        /// <summary>
        /// Savitzky-Golay Smoothing 処理
        /// </summary>
        private void フィルタ02ToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // This is the same open-on-demand step the other filter handlers use.
            if (clsCommon.LOAD_DATA_FLAG == 0)
            {
                開くToolStripMenuItem_Click(sender, e);
            }

            // MenuSmooth02 is checked here. Which setup item is checked depends on the variant
            // chosen below.
            MenuSmooth01.Checked = false;
            MenuSmooth02.Checked = true;
            MenuSmooth03.Checked = false;
            MenuSmooth04.Checked = false;
            MenuSmooth05.Checked = false;
            MenuSmooth06.Checked = false;
            MenuSmooth07.Checked = false;

            // SAVITZKY_GOLAY_SMOOTHING_NUMBER selects the filter: 0 is the NL/NR/M Savitzky-Golay
            // filter, and any other value is the point-count (簡易) filter. The two setup menus set
            // this number before calling here.
            if (clsCommon.SAVITZKY_GOLAY_SMOOTHING_NUMBER == 0)
            {
                // Variant 0 checks MenuSetup08 and clears the other setup items.
                MenuSetup01.Checked = false;
                MenuSetup08.Checked = true;
                MenuSetup02.Checked = false;
                MenuSetup03.Checked = false;
                MenuSetup04.Checked = false;
                MenuSetup05.Checked = false;
                MenuSetup06.Checked = false;
                MenuSetup07.Checked = false;

                // Failures in this branch are caught below and leave the previous chart in place.
                try
                {
                    double[] XX1 = null;
                    double[] YY1 = null;
                    double[] YY2 = null;

                    // These buffers hold one slot more than the point count because
                    // SAVITZKYGOLAY2_Smoothing is fed 1-based data. Slot 0 stays zero, and point i
                    // is copied into slot i+1.
                    Array.Resize(ref XX1, clsGraphLib.gDataCount + 1);
                    Array.Resize(ref YY1, clsGraphLib.gDataCount + 1);
                    Array.Resize(ref YY2, clsGraphLib.gDataCount + 1);

                    Array.Clear(XX1, 0, XX1.Length);
                    Array.Clear(YY1, 0, YY1.Length);
                    Array.Clear(YY2, 0, YY2.Length);

                    // For example, input point 0 goes to slot 1 and the last input point to slot
                    // gDataCount.
                    for (int i = 0; i < clsGraphLib.gDataCount; i++)
                    {
                        XX1[i + 1] = clsGraphLib.gDataX[i];
                        YY1[i + 1] = clsGraphLib.gDataY[i];
                    }

                    // The point count passed is gDataCount, not the buffer length. LD comes from
                    // SAVGOL2_DEFAULT_LD, which is not stored in the INI file.
                    clsSmoothing.SAVITZKYGOLAY2_Smoothing(XX1, YY1, clsGraphLib.gDataCount, ref YY2, clsSmoothing.SAVGOL2_DEFAULT_NL, clsSmoothing.SAVGOL2_DEFAULT_NR,
                        clsSmoothing.SAVGOL2_DEFAULT_LD, clsSmoothing.SAVGOL2_DEFAULT_M);

                    // This variant keeps the input length, so the results line up with the input X
                    // values.
                    clsGraphLib.gDataCount2 = clsGraphLib.gDataCount;

                    Array.Resize(ref clsGraphLib.gDataX2, clsGraphLib.gDataCount2);
                    Array.Resize(ref clsGraphLib.gDataY2, clsGraphLib.gDataCount2);

                    Array.Clear(clsGraphLib.gDataX2, 0, clsGraphLib.gDataX2.Length);
                    Array.Clear(clsGraphLib.gDataY2, 0, clsGraphLib.gDataY2.Length);

                    Application.DoEvents();

                    for (int i = 0; i < clsGraphLib.gDataCount2; i++)
                    {
                        // This undoes the 1-based shift, so output slot i+1 becomes result index
                        // i.
                        clsGraphLib.gDataY2[i] = YY2[i + 1];
                    }

                    Array.Resize(ref clsGraphLib.gLabelStr2, clsGraphLib.gDataCount2);
                    Array.Clear(clsGraphLib.gLabelStr2, 0, clsGraphLib.gLabelStr2.Length);

                    // X values come from the input by index, which works because the two lengths
                    // are equal here.
                    for (int i = 0; i < clsGraphLib.gDataCount2; i++)
                    {
                        clsGraphLib.gDataX2[i] = clsGraphLib.gDataX[i];
                    }

                    for (int i = 0; i < clsGraphLib.gDataCount2; i += 2)
                    {
                        clsGraphLib.gLabelStr2[i] = clsGraphLib.gDataY2[i].ToString("####");
                    }

                    // The type is set before the redraw so that the legend uses the NL/NR/M
                    // wording.
                    clsCommon.SMOOTHING_TYPE = 2;
                    PUT_GRAPH_CONTROL();
                    // The status is set after the redraw. For example, NL 5, NR 5 and M 2 give
                    // "Smoothed 5,5 points 2次 Savitzky-Golay Smoothing".
                    toolMsg1.Text = "Smoothed " + clsSmoothing.SAVGOL2_DEFAULT_NL.ToString().Trim() + "," + clsSmoothing.SAVGOL2_DEFAULT_NR.ToString().Trim() + " points " + clsSmoothing.SAVGOL2_DEFAULT_M.ToString().Trim() + "次 Savitzky-Golay Smoothing";

                }
                catch (Exception ex)
                {
                    string message = ex.Message;

                }
            }
            else
            {
                // Any nonzero variant number checks MenuSetup02.
                MenuSetup01.Checked = false;
                MenuSetup08.Checked = false;
                MenuSetup02.Checked = true;
                MenuSetup03.Checked = false;
                MenuSetup04.Checked = false;
                MenuSetup05.Checked = false;
                MenuSetup06.Checked = false;
                MenuSetup07.Checked = false;

                try
                {
                    // b0 receives the point-count Savitzky-Golay output, one value per input
                    // point.
                    double[] b0 = null;

                    Array.Resize(ref b0, clsGraphLib.gDataCount);
                    Array.Clear(b0, 0, b0.Length);

                    // As in the FFT pre-pass, only the passes after the first run with
                    // cumulativePass true.
                    bool cumulativePass = false;

                    if (clsSmoothing.SAVGOL_CUMULATIVE == false)
                    {

                        // This is the single pass. Its status text is written after the redraw
                        // below.
                        clsSmoothing.SAVITZKYGOLAY_Smoothing(clsGraphLib.gDataX, clsGraphLib.gDataY, clsGraphLib.gDataCount,
                            clsSmoothing.SAVGOL_POINTST, clsSmoothing.SAVGOL_POINTED, ref b0, clsGraphLib.gDataCount, cumulativePass);

                    }
                    else
                    {

                        clsSmoothing.SAVITZKYGOLAY_Smoothing(clsGraphLib.gDataX, clsGraphLib.gDataY, clsGraphLib.gDataCount,
                                  clsSmoothing.SAVGOL_POINTST, clsSmoothing.SAVGOL_POINTED, ref b0, clsGraphLib.gDataCount, cumulativePass);
                        // The progress text counts with SAVGOL_SMOOTHCNT, while the final text
                        // below uses SAVGOL_SMOOTHMAXCNT.
                        toolMsg1.Text = "Smoothed " + clsSmoothing.SAVGOL_SMOOTHCNT.ToString("####").Trim() + " times Savitzky-Golay Smoothing";
                        Application.DoEvents();

                        cumulativePass = true;
                        // The loop starts at 1 because the first pass already ran, so
                        // SAVGOL_SMOOTHMAXCNT passes run in total.
                        for (int i = 1; i < clsSmoothing.SAVGOL_SMOOTHMAXCNT; i++)
                        {
                            clsSmoothing.SAVITZKYGOLAY_Smoothing(clsGraphLib.gDataX, clsGraphLib.gDataY, clsGraphLib.gDataCount,
                                    clsSmoothing.SAVGOL_POINTST, clsSmoothing.SAVGOL_POINTED, ref b0, clsGraphLib.gDataCount, cumulativePass);
                            toolMsg1.Text = "Smoothed " + clsSmoothing.SAVGOL_SMOOTHCNT.ToString("####").Trim() + " times Savitzky-Golay Smoothing";
                            Application.DoEvents();
                        }

                    }

                    // For this variant the output length equals the input length.
                    clsGraphLib.gDataCount2 = clsGraphLib.gDataCount;

                    Array.Resize(ref clsGraphLib.gDataX2, clsGraphLib.gDataCount2);
                    Array.Resize(ref clsGraphLib.gDataY2, clsGraphLib.gDataCount2);

                    Array.Clear(clsGraphLib.gDataX2, 0, clsGraphLib.gDataX2.Length);
                    Array.Clear(clsGraphLib.gDataY2, 0, clsGraphLib.gDataY2.Length);

                    Application.DoEvents();

                    // b0 and gDataY2 both hold gDataCount values, so the copy fills the result
                    // exactly.
                    b0.CopyTo(clsGraphLib.gDataY2, 0);

                    Array.Resize(ref clsGraphLib.gLabelStr2, clsGraphLib.gDataCount2);
                    Array.Clear(clsGraphLib.gLabelStr2, 0, clsGraphLib.gLabelStr2.Length);

                    for (int i = 0; i < clsGraphLib.gDataCount2; i++)
                    {
                        clsGraphLib.gDataX2[i] = clsGraphLib.gDataX[i];
                    }

                    for (int i = 0; i < clsGraphLib.gDataCount2; i += 2)
                    {
                        clsGraphLib.gLabelStr2[i] = clsGraphLib.gDataY2[i].ToString("####");
                    }

                    // Type 2 with a nonzero variant makes the legend read "N points Savitzky-Golay
                    // Smoothing of Signal".
                    clsCommon.SMOOTHING_TYPE = 2;
                    PUT_GRAPH_CONTROL();
                    // The status text reports points in single-pass mode and passes in cumulative
                    // mode, matching the branch taken above.
                    if (clsSmoothing.SAVGOL_CUMULATIVE == false)
                    {
                        // For example, 7 points give "Smoothed 7 points Savitzky-Golay Smoothing".
                        toolMsg1.Text = "Smoothed " + clsSmoothing.SAVGOL_POINTST.ToString().Trim() + " points Savitzky-Golay Smoothing";
                    }
                    else
                    {
                        // For example, 300 passes give "Smoothed 300 times Savitzky-Golay
                        // Smoothing".
                        toolMsg1.Text = "Smoothed " + clsSmoothing.SAVGOL_SMOOTHMAXCNT.ToString().Trim() + " times Savitzky-Golay Smoothing";
                    }



                }
                catch (Exception ex)
                {
                    string message = ex.Message;

                }

            }
        }


        /// <summary>
        /// 隣接平均法 Smoothing 処理
        /// </summary>
        private void フィルタ03ToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // This is the same open-on-demand step the other filter handlers use.
            if (clsCommon.LOAD_DATA_FLAG == 0)
            {
                開くToolStripMenuItem_Click(sender, e);
            }

            // The moving-average item and its setup item are checked.
            MenuSmooth01.Checked = false;
            MenuSmooth02.Checked = false;
            MenuSmooth03.Checked = true;
            MenuSmooth04.Checked = false;
            MenuSmooth05.Checked = false;
            MenuSmooth06.Checked = false;
            MenuSmooth07.Checked = false;
            MenuSetup01.Checked = false;
            MenuSetup08.Checked = false;
            MenuSetup02.Checked = false;
            MenuSetup03.Checked = true;
            MenuSetup04.Checked = false;
            MenuSetup05.Checked = false;
            MenuSetup06.Checked = false;
            MenuSetup07.Checked = false;


            try
            {
                double[] b = null;

                // b receives one averaged value per output point.
                Array.Resize(ref b, clsGraphLib.gDataCount);

                Array.Clear(b, 0, b.Length);

                // Moving average and Shirley keep the input length and X values, so the result
                // lines up point for point with the input.
                clsGraphLib.gDataCount2 = clsGraphLib.gDataCount;

                Array.Resize(ref clsGraphLib.gDataX2, clsGraphLib.gDataCount2);
                Array.Resize(ref clsGraphLib.gDataY2, clsGraphLib.gDataCount2);

                Array.Clear(clsGraphLib.gDataX2, 0, clsGraphLib.gDataX2.Length);
                Array.Clear(clsGraphLib.gDataY2, 0, clsGraphLib.gDataY2.Length);

                Application.DoEvents();

                // X is copied before smoothing because LOESS_Smoothing takes gDataX2 as the X
                // positions it evaluates.
                for (int i = 0; i < clsGraphLib.gDataCount2; i++)
                {
                    clsGraphLib.gDataX2[i] = clsGraphLib.gDataX[i];
                }

                // The window is LOESS_POINTS, and the output has gDataCount2 values, equal to the
                // input count.
                clsSmoothing.LOESS_Smoothing(clsGraphLib.gDataX, clsGraphLib.gDataY, clsGraphLib.gDataCount, clsSmoothing.LOESS_POINTS, clsGraphLib.gDataX2, ref b, clsGraphLib.gDataCount2);

                b.CopyTo(clsGraphLib.gDataY2, 0);

                Array.Resize(ref clsGraphLib.gLabelStr2, clsGraphLib.gDataCount2);
                Array.Clear(clsGraphLib.gLabelStr2, 0, clsGraphLib.gLabelStr2.Length);

                for (int i = 0; i < clsGraphLib.gDataCount2; i += 2)
                {
                    clsGraphLib.gLabelStr2[i] = clsGraphLib.gDataY2[i].ToString("####");
                }

                // Type 3 makes the legend read, for example, "5 points Average Smoothing of
                // Signal", and selects the _Average file suffix.
                clsCommon.SMOOTHING_TYPE = 3;
                PUT_GRAPH_CONTROL();
                // The moving-average status reports the window size in points.
                toolMsg1.Text = clsSmoothing.LOESS_POINTS.ToString().Trim() + " points 隣接平均法 Smoothing ";

            }
            catch (Exception ex)
            {
                // Failures are caught without a message, as in the other filter handlers.
                string message = ex.Message;
            }
        }


        /// <summary>
        /// Shirley Smoothing 処理
        /// </summary>
        private void フィルタ07ToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // This is the same open-on-demand step the other filter handlers use.
            if (clsCommon.LOAD_DATA_FLAG == 0)
            {
                開くToolStripMenuItem_Click(sender, e);
            }

            MenuSmooth01.Checked = false;
            MenuSmooth02.Checked = false;
            MenuSmooth03.Checked = false;
            MenuSmooth04.Checked = false;
            MenuSmooth05.Checked = false;
            MenuSmooth06.Checked = false;
            // The Shirley item and its setup item are checked.
            MenuSmooth07.Checked = true;
            MenuSetup01.Checked = false;
            MenuSetup08.Checked = false;
            MenuSetup02.Checked = false;
            MenuSetup03.Checked = false;
            MenuSetup04.Checked = false;
            MenuSetup05.Checked = false;
            MenuSetup06.Checked = false;
            MenuSetup07.Checked = true;


            try
            {
                double[] b = null;

                Array.Resize(ref b, clsGraphLib.gDataCount);

                Array.Clear(b, 0, b.Length);

                // The output keeps the input length, as in the moving-average handler.
                clsGraphLib.gDataCount2 = clsGraphLib.gDataCount;

                Array.Resize(ref clsGraphLib.gDataX2, clsGraphLib.gDataCount2);
                Array.Resize(ref clsGraphLib.gDataY2, clsGraphLib.gDataCount2);

                Array.Clear(clsGraphLib.gDataX2, 0, clsGraphLib.gDataX2.Length);
                Array.Clear(clsGraphLib.gDataY2, 0, clsGraphLib.gDataY2.Length);

                Application.DoEvents();

                // X is copied first because SHIRLEY_Smoothing receives gDataX2 as its output
                // positions.
                for (int i = 0; i < clsGraphLib.gDataCount2; i++)
                {
                    clsGraphLib.gDataX2[i] = clsGraphLib.gDataX[i];
                }

                // Here the output array and count come before SHIRLEY_POINTS, whereas
                // LOESS_Smoothing takes its window before them.
                clsSmoothing.SHIRLEY_Smoothing(clsGraphLib.gDataX, clsGraphLib.gDataY, clsGraphLib.gDataCount, clsGraphLib.gDataX2, ref b, clsGraphLib.gDataCount2, clsSmoothing.SHIRLEY_POINTS);

                b.CopyTo(clsGraphLib.gDataY2, 0);

                Array.Resize(ref clsGraphLib.gLabelStr2, clsGraphLib.gDataCount2);
                Array.Clear(clsGraphLib.gLabelStr2, 0, clsGraphLib.gLabelStr2.Length);

                for (int i = 0; i < clsGraphLib.gDataCount2; i += 2)
                {
                    clsGraphLib.gLabelStr2[i] = clsGraphLib.gDataY2[i].ToString("####");
                }

                // Type 7 gives the " Shirley Smoothing of Signal" legend and the _Shirley file
                // suffix.
                clsCommon.SMOOTHING_TYPE = 7;
                PUT_GRAPH_CONTROL();
                // The Shirley status reports the SHIRLEY_POINTS setting.
                toolMsg1.Text = clsSmoothing.SHIRLEY_POINTS.ToString().Trim() + " points Shirley Smoothing ";

            }
            catch (Exception ex)
            {
                // Failures are caught without a message.
                string message = ex.Message;
            }
        }


        /// <summary>
        /// SPLINE Smoothing 処理
        /// </summary>
        private void フィルタ04ToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // This is the same open-on-demand step. The fallback below needs LOAD_DATA_FLAG 1, so
            // it is skipped if the open was cancelled.
            if (clsCommon.LOAD_DATA_FLAG == 0)
            {
                開くToolStripMenuItem_Click(sender, e);

            }

            // The fallback of 100 points applies only after data is loaded and, for the spline,
            // only when the even grid is in use. A count below 2 would make the grid divisor zero.
            if (clsCommon.LOAD_DATA_FLAG == 1 && clsCommon.SPLINE_HOKANX_FLAG == 0 && clsSmoothing.SPLINE_HOKAN_POINTS < 2)
            {
                // 100 is the fallback grid size used whenever the stored count is below 2.
                clsSmoothing.SPLINE_HOKAN_POINTS = 100;

                if (clsSmoothing.SPLINE_HOKAN_POINTS > 5000)
                {
                    clsSmoothing.SPLINE_HOKAN_POINTS = 5000;
                }
            }

            MenuSmooth01.Checked = false;
            MenuSmooth02.Checked = false;
            MenuSmooth03.Checked = false;
            // The spline item and its setup item are checked.
            MenuSmooth04.Checked = true;
            MenuSmooth05.Checked = false;
            MenuSmooth06.Checked = false;
            MenuSmooth07.Checked = false;
            MenuSetup01.Checked = false;
            MenuSetup08.Checked = false;
            MenuSetup02.Checked = false;
            MenuSetup03.Checked = false;
            MenuSetup04.Checked = true;
            MenuSetup05.Checked = false;
            MenuSetup06.Checked = false;
            MenuSetup07.Checked = false;


            try
            {
                // The X-file mode restored from SignalSmoothing.ini reads its X values on first use.
                if (clsCommon.SPLINE_HOKANX_FLAG != 0 && clsSmoothing.SPLINE_HOKAN_X == null)
                { clsSmoothing.SPLINE_HOKAN_POINTS = clsDataFile.Get_XFile_Data(clsCommon.SPLINE_HOKANX_FILE, ref clsSmoothing.SPLINE_HOKAN_X); }

                // b2 receives the spline values at the X positions in gDataX2.
                double[] b2 = null;

                // The output length is the grid size, not the input size. For example, 50 input
                // points can give 101 output points.
                clsGraphLib.gDataCount2 = clsSmoothing.SPLINE_HOKAN_POINTS;

                Array.Resize(ref b2, clsGraphLib.gDataCount2);

                Array.Clear(b2, 0, b2.Length);

                Array.Resize(ref clsGraphLib.gDataX2, clsGraphLib.gDataCount2);
                Array.Resize(ref clsGraphLib.gDataY2, clsGraphLib.gDataCount2);

                Array.Clear(clsGraphLib.gDataX2, 0, clsGraphLib.gDataX2.Length);
                Array.Clear(clsGraphLib.gDataY2, 0, clsGraphLib.gDataY2.Length);

                Application.DoEvents();

                // The grid runs from the first input X to the last one, in input order.
                double firstX = clsGraphLib.gDataX[0];

                // This is the spacing of an evenly spaced X grid from the first to the last input
                // X. For example, X from 0 to 10 with 101 points gives a step of 0.1. A point
                // count of 1 makes the divisor zero, which is why counts below 2 are raised to 100
                // above.
                double xStep = (clsGraphLib.gDataX[clsGraphLib.gDataCount - 1] - firstX) / (clsGraphLib.gDataCount2 - 1);

                // Flag 0 builds the grid. For example, firstX 0 and step 0.1 put point 5 at 0.5,
                // and the last index lands on the last input X.
                if (clsCommon.SPLINE_HOKANX_FLAG == 0)
                {
                    for (int i = 0; i < clsGraphLib.gDataCount2; i++)
                    {
                        clsGraphLib.gDataX2[i] = firstX + xStep * i;
                    }
                }
                else
                {
                    // In X-file mode the step computed above goes unused.
                    for (int i = 0; i < clsGraphLib.gDataCount2; i++)
                    {

                        // With the flag set, X comes from SPLINE_HOKAN_X, which must hold at least
                        // gDataCount2 entries.
                        clsGraphLib.gDataX2[i] = clsSmoothing.SPLINE_HOKAN_X[i];
                    }
                }
                // The spline is fitted to all gDataCount input points and evaluated at each
                // gDataX2 position, writing into b2.
                clsSmoothing.SPLINE_Smoothing(clsGraphLib.gDataX, clsGraphLib.gDataY, clsGraphLib.gDataCount, clsGraphLib.gDataX2, ref b2, clsGraphLib.gDataCount2);

                b2.CopyTo(clsGraphLib.gDataY2, 0);

                Array.Resize(ref clsGraphLib.gLabelStr2, clsGraphLib.gDataCount2);
                Array.Clear(clsGraphLib.gLabelStr2, 0, clsGraphLib.gLabelStr2.Length);

                for (int i = 0; i < clsGraphLib.gDataCount2; i += 2)
                {
                    clsGraphLib.gLabelStr2[i] = clsGraphLib.gDataY2[i].ToString("####");
                }

                // Type 4 gives the " Spline Smoothing of Signal" legend and the _Spline suffix.
                clsCommon.SMOOTHING_TYPE = 4;
                PUT_GRAPH_CONTROL();
                // Unlike the other filters, the spline status text has no count in it.
                toolMsg1.Text = "スプライン曲線近似 Smoothing ";

            }
            catch (Exception ex)
            {
                string message = ex.Message;
            }
        }


        /// <summary>
        /// N次Bezier Smoothing 処理
        /// </summary>
        private void フィルタ05ToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // This is the same open-on-demand step the other filter handlers use.
            if (clsCommon.LOAD_DATA_FLAG == 0)
            {
                開くToolStripMenuItem_Click(sender, e);
            }

            MenuSmooth01.Checked = false;
            MenuSmooth02.Checked = false;
            MenuSmooth03.Checked = false;
            MenuSmooth04.Checked = false;
            // The Bezier item and its setup item are checked.
            MenuSmooth05.Checked = true;
            MenuSmooth06.Checked = false;
            MenuSmooth07.Checked = false;
            MenuSetup01.Checked = false;
            MenuSetup08.Checked = false;
            MenuSetup02.Checked = false;
            MenuSetup03.Checked = false;
            MenuSetup04.Checked = false;
            MenuSetup05.Checked = true;
            MenuSetup06.Checked = false;
            MenuSetup07.Checked = false;


            try
            {

                // The Bezier output length comes straight from the setting. X2 is left zeroed here
                // for BEZIER_Smoothing to fill.
                clsGraphLib.gDataCount2 = clsSmoothing.BEZIER_POINTS;

                double[] b2 = null;
                // b2 and gDataX2 both hold BEZIER_POINTS values, zeroed before the call.
                Array.Resize(ref b2, clsGraphLib.gDataCount2);

                Array.Clear(b2, 0, b2.Length);

                Array.Resize(ref clsGraphLib.gDataX2, clsGraphLib.gDataCount2);
                Array.Resize(ref clsGraphLib.gDataY2, clsGraphLib.gDataCount2);

                Array.Clear(clsGraphLib.gDataX2, 0, clsGraphLib.gDataX2.Length);
                Array.Clear(clsGraphLib.gDataY2, 0, clsGraphLib.gDataY2.Length);

                Application.DoEvents();

                // gDataX2 is passed without ref, so the method can fill its elements but cannot
                // replace the array. b2 is passed by ref.
                clsSmoothing.BEZIER_Smoothing(clsGraphLib.gDataX, clsGraphLib.gDataY, clsGraphLib.gDataCount, clsGraphLib.gDataX2, ref b2, clsGraphLib.gDataCount2, clsSmoothing.BEZIER_GIGEN);

                // The copy needs b2 to hold no more than gDataCount2 values.
                b2.CopyTo(clsGraphLib.gDataY2, 0);

                Array.Resize(ref clsGraphLib.gLabelStr2, clsGraphLib.gDataCount2);
                Array.Clear(clsGraphLib.gLabelStr2, 0, clsGraphLib.gLabelStr2.Length);

                for (int i = 0; i < clsGraphLib.gDataCount2; i += 2)
                {
                    clsGraphLib.gLabelStr2[i] = clsGraphLib.gDataY2[i].ToString("####");
                }

                // Type 5 gives the " Bezier Smoothing of Signal" legend and the _Bezier suffix.
                clsCommon.SMOOTHING_TYPE = 5;
                PUT_GRAPH_CONTROL();
                // For example, BEZIER_GIGEN 3 gives "3次 Bezier曲線近似 Smoothing ".
                toolMsg1.Text = clsSmoothing.BEZIER_GIGEN.ToString().Trim() + "次 Bezier曲線近似 Smoothing ";

            }
            catch (Exception ex)
            {
                // Failures are caught without a message.
                string message = ex.Message;
            }
        }


        /// <summary>
        /// LSM Smoothing 処理
        /// </summary>
        private void フィルタ06ToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // This is the same open-on-demand step the other filter handlers use.
            if (clsCommon.LOAD_DATA_FLAG == 0)
            {
                開くToolStripMenuItem_Click(sender, e);
            }

            // A count below 2 is replaced by 100 so the grid spacing divides by at least 1.
            if (clsCommon.LOAD_DATA_FLAG == 1 && clsSmoothing.WLSM_HOKAN_POINTS < 2)
            {
                // 100 is the fallback output count used when the stored count is below 2.
                clsSmoothing.WLSM_HOKAN_POINTS = 100;

                if (clsSmoothing.WLSM_HOKAN_POINTS > 5000)
                {
                    clsSmoothing.WLSM_HOKAN_POINTS = 5000;
                }
            }

            MenuSmooth01.Checked = false;
            MenuSmooth02.Checked = false;
            MenuSmooth03.Checked = false;
            MenuSmooth04.Checked = false;
            MenuSmooth05.Checked = false;
            // The least-squares item and its setup item are checked.
            MenuSmooth06.Checked = true;
            MenuSmooth07.Checked = false;
            MenuSetup01.Checked = false;
            MenuSetup08.Checked = false;
            MenuSetup02.Checked = false;
            MenuSetup03.Checked = false;
            MenuSetup04.Checked = false;
            MenuSetup05.Checked = false;
            MenuSetup06.Checked = true;
            MenuSetup07.Checked = false;


            try
            {
                // As in the spline handler, the X file is read on first use, and its point count
                // replaces WLSM_HOKAN_POINTS.
                if (clsCommon.LSM_HOKANX_FLAG != 0 && clsSmoothing.WLSM_HOKAN_X == null)
                { clsSmoothing.WLSM_HOKAN_POINTS = clsDataFile.Get_XFile_Data(clsCommon.LSM_HOKANX_FILE, ref clsSmoothing.WLSM_HOKAN_X); }

                // The output length follows the grid size: either the stored count or the number
                // of X values from the file.
                clsGraphLib.gDataCount2 = clsSmoothing.WLSM_HOKAN_POINTS;

                double[] b2 = null;
                Array.Resize(ref b2, clsGraphLib.gDataCount2);

                Array.Clear(b2, 0, b2.Length);

                Array.Resize(ref clsGraphLib.gDataX2, clsGraphLib.gDataCount2);
                Array.Resize(ref clsGraphLib.gDataY2, clsGraphLib.gDataCount2);

                Array.Clear(clsGraphLib.gDataX2, 0, clsGraphLib.gDataX2.Length);
                Array.Clear(clsGraphLib.gDataY2, 0, clsGraphLib.gDataY2.Length);

                Application.DoEvents();

                // The grid runs from the first input X to the last one, in input order.
                double firstX = clsGraphLib.gDataX[0];

                // This uses the same even-grid spacing as the spline path, for example 0 to 10
                // over 101 points gives steps of 0.1.
                double xStep = (clsGraphLib.gDataX[clsGraphLib.gDataCount - 1] - firstX) / (clsGraphLib.gDataCount2 - 1);
                if (clsCommon.LSM_HOKANX_FLAG == 0)
                {
                    for (int i = 0; i < clsGraphLib.gDataCount2; i++)
                    {
                        // For example, firstX 2 and step 0.5 put point 4 at 4.0.
                        clsGraphLib.gDataX2[i] = firstX + xStep * i;
                    }
                }
                else
                {
                    for (int i = 0; i < clsGraphLib.gDataCount2; i++)
                    {
                        // With the flag set, X comes from WLSM_HOKAN_X, which must hold at least
                        // gDataCount2 entries.
                        clsGraphLib.gDataX2[i] = clsSmoothing.WLSM_HOKAN_X[i];
                    }
                }

                // WLSM_WEIGHT_DATA goes in after the Y data and WLSM_GIGEN last, and the results
                // land in b2 at each gDataX2 position.
                clsSmoothing.WLSM_Smoothing(clsGraphLib.gDataX, clsGraphLib.gDataY, clsSmoothing.WLSM_WEIGHT_DATA, clsGraphLib.gDataCount, clsGraphLib.gDataX2, ref b2, clsGraphLib.gDataCount2, clsSmoothing.WLSM_GIGEN);

                b2.CopyTo(clsGraphLib.gDataY2, 0);

                Array.Resize(ref clsGraphLib.gLabelStr2, clsGraphLib.gDataCount2);
                Array.Clear(clsGraphLib.gLabelStr2, 0, clsGraphLib.gLabelStr2.Length);

                for (int i = 0; i < clsGraphLib.gDataCount2; i += 2)
                {
                    clsGraphLib.gLabelStr2[i] = clsGraphLib.gDataY2[i].ToString("####");
                }

                // Type 6 gives the " LSM Smoothing of Signal" legend and the _LSM suffix.
                clsCommon.SMOOTHING_TYPE = 6;
                PUT_GRAPH_CONTROL();
                // For example, WLSM_GIGEN 2 gives "2次 最小二乗法近似 Smoothing ".
                toolMsg1.Text = clsSmoothing.WLSM_GIGEN.ToString().Trim() + "次 最小二乗法近似 Smoothing ";

            }
            catch (Exception ex)
            {
                // Failures are caught without a message.
                string message = ex.Message;
            }
        }


        #endregion

        #region "グラフ表示メニュー"


        /// <summary>
        /// すべて
        /// </summary>
        private void すべてToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // The three graph items act as a radio group, with one checked and two cleared.
            MenuGraph01.Checked = true;
            MenuGraph02.Checked = false;
            MenuGraph03.Checked = false;

            // Mode 0 draws the input and the result together.
            clsCommon.CHART_TYPE = 0;
            // This draws directly rather than through PUT_GRAPH_CONTROL, so the serial state and
            // the legend 2 text are not refreshed here.
            PUT_GRAPH_ALL();

            toolMsg2.Text = "グラフ表示:すべて";
        }

        /// <summary>
        /// 入力データ
        /// </summary>
        private void 入力データToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            MenuGraph01.Checked = false;
            MenuGraph02.Checked = true;
            MenuGraph03.Checked = false;

            // The next PUT_GRAPH_CONTROL call resets mode 1 to 0, so it lasts only until the next
            // smoothing run or graph-settings change.
            clsCommon.CHART_TYPE = 1;
            // Only the input series is drawn.
            PUT_GRAPH_DATA1();

            toolMsg2.Text = "グラフ表示:入力データ";
        }

        /// <summary>
        /// スムージングデータ
        /// </summary>
        private void スムージングデータToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            MenuGraph01.Checked = false;
            MenuGraph02.Checked = false;
            MenuGraph03.Checked = true;

            // Mode 2 stays across smoothing runs, which then draw only the result.
            clsCommon.CHART_TYPE = 2;
            // Only the result series is drawn.
            PUT_GRAPH_DATA2();

            toolMsg2.Text = "グラフ表示:Smoothed データ";
        }

        #endregion


        #region "データ表示メニュー"




        /// <summary>
        /// データ表示
        /// </summary>
        private void データ表示ToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // Trial mode blocks the data view before the dialog is created.
            if (clsCommon.gVersion_Demo == true)
            {
                MessageBox.Show("「お試し版」のため機能制限されております。", "[データ表示]確認",
                                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            try
            {
                // The data view is modal, and the taskbar state is restored on both the success
                // and failure paths.
                Form frm = new frm_DataView();
                // The main window leaves the taskbar while the modal dialog is open.
                ShowInTaskbar = false;
                frm.ShowDialog();
                frm.Dispose();
                ShowInTaskbar = true;
            }
            catch (Exception ex)
            {
                // On failure a fixed message is shown, and the taskbar entry is restored.
                string message = ex.Message;
                this.Activate();
                MessageBox.Show("データ表示に失敗しました。",
                                "[データ表示]確認",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                ShowInTaskbar = true;
            }

            // Focus returns to the main window on both paths.
            this.Activate();
        }
        #endregion


        #region "設定メニュー"


        /// <summary>
        /// FFT Smoothing 設定
        /// </summary>
        private void FFTフィルタ設定ToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Each setup handler shows its dialog modally. On acceptance it reruns its filter,
                // so the graph reflects the new settings at once.
                Form frm = new frm_SetupFFT();
                ShowInTaskbar = false;
                frm.ShowDialog();
                frm.Dispose();
                ShowInTaskbar = true;

                // The filter reruns only when the setup dialog left gForm_OkCancelFlag true.
                if (clsCommon.gForm_OkCancelFlag == true) { フィルタ01ToolStripMenuItem_Click(sender, e); }
            }
            catch (Exception ex)
            {
                // A failure in the dialog, or one that escapes the rerun, gets a fixed message.
                // The filter handlers catch their own exceptions.
                string message = ex.Message;
                this.Activate();
                MessageBox.Show("FFT Smoothing 設定に失敗しました。",
                                "[FFT Smoothing 設定]確認",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                ShowInTaskbar = true;
            }

            // Focus returns to the main window after the dialog and any rerun.
            this.Activate();
        }


        /// <summary>
        /// Savitzky-Golay Smoothing 設定
        /// </summary>
        private void MenuSetup08_Click(object sender, EventArgs e)
        {
            try
            {
                // Opens the NL/NR/M Savitzky-Golay settings.
                Form frm = new frm_SetupSavitzkyGolay();
                ShowInTaskbar = false;
                frm.ShowDialog();
                frm.Dispose();
                ShowInTaskbar = true;

                if (clsCommon.gForm_OkCancelFlag == true)
                {
                    // The filter variant is chosen before rerunning, so the shared handler takes
                    // the NL/NR/M branch.
                    clsCommon.SAVITZKY_GOLAY_SMOOTHING_NUMBER = 0;
                    フィルタ02ToolStripMenuItem_Click(sender, e);
                }
            }
            catch (Exception ex)
            {
                string message = ex.Message;
                this.Activate();
                MessageBox.Show("Savitzky-Golay Smoothing 設定に失敗しました。",
                                "[Savitzky-Golay Smoothing 設定]確認",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                ShowInTaskbar = true;
            }

            this.Activate();
        }

        /// <summary>
        /// Savitzky-Golay(簡易) Smoothing 設定
        /// </summary>
        private void MenuSetup02_Click(object sender, EventArgs e)
        {
            try
            {
                // Opens the point-count Savitzky-Golay settings.
                Form frm = new frm_SetupSavitzkyGolay2();
                ShowInTaskbar = false;
                frm.ShowDialog();
                frm.Dispose();
                ShowInTaskbar = true;

                if (clsCommon.gForm_OkCancelFlag == true)
                {
                    // A nonzero number selects the point-count branch of the shared handler.
                    clsCommon.SAVITZKY_GOLAY_SMOOTHING_NUMBER = 1;
                    フィルタ02ToolStripMenuItem_Click(sender, e);
                }
            }
            catch (Exception ex)
            {
                string message = ex.Message;
                this.Activate();
                MessageBox.Show("Savitzky-Golay(簡易) Smoothing 設定に失敗しました。",
                                "[Savitzky-Golay(簡易) Smoothing 設定]確認",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                ShowInTaskbar = true;
            }

            this.Activate();

        }


        /// <summary>
        /// 隣接平均法 Smoothing 設定
        /// </summary>
        private void MenuSetup03_Click(object sender, EventArgs e)
        {
            try
            {
                // Opens the moving-average settings, and acceptance reruns that filter.
                Form frm = new frm_SetupLOESS();
                ShowInTaskbar = false;
                frm.ShowDialog();
                frm.Dispose();
                ShowInTaskbar = true;

                if (clsCommon.gForm_OkCancelFlag == true) { フィルタ03ToolStripMenuItem_Click(sender, e); }
            }
            catch (Exception ex)
            {
                string message = ex.Message;
                this.Activate();
                MessageBox.Show("隣接平均法 Smoothing 設定に失敗しました。",
                                "[隣接平均法 Smoothing 設定]確認",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                ShowInTaskbar = true;
            }
            this.Activate();

        }


        /// <summary>
        /// スプライン曲線近似設定処理
        /// </summary>
        private void スプライン曲線近似設定ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Opens the spline settings, and acceptance reruns the spline filter with them.
                Form frm = new frm_SetupSPLINE();
                ShowInTaskbar = false;
                frm.ShowDialog();
                frm.Dispose();
                ShowInTaskbar = true;

                if (clsCommon.gForm_OkCancelFlag == true) { フィルタ04ToolStripMenuItem_Click(sender, e); }
            }
            catch (Exception ex)
            {
                string message = ex.Message;
                this.Activate();
                MessageBox.Show("スプライン曲線近似 Smoothing 設定に失敗しました。",
                                "[スプライン曲線近似 Smoothing 設定]確認",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                ShowInTaskbar = true;
            }
            this.Activate();
        }


        /// <summary>
        /// N次Bezier曲線近似設定処理
        /// </summary>
        private void n次Bezier曲線近似設定ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Opens the Bezier settings, and acceptance reruns the Bezier filter.
                Form frm = new frm_SetupBEZIER();
                ShowInTaskbar = false;
                frm.ShowDialog();
                frm.Dispose();
                ShowInTaskbar = true;

                if (clsCommon.gForm_OkCancelFlag == true) { フィルタ05ToolStripMenuItem_Click(sender, e); }
            }
            catch (Exception ex)
            {
                string message = ex.Message;
                this.Activate();
                MessageBox.Show("N次Bezier曲線近似 Smoothing 設定に失敗しました。",
                                "[N次Bezier曲線近似 Smoothing 設定]確認",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                ShowInTaskbar = true;
            }
            this.Activate();
        }


        /// <summary>
        /// N次最小二乗法近似設定処理
        /// </summary>
        private void n次最小二乗法近似設定ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Opens the least-squares settings, and acceptance reruns that filter.
                Form frm = new frm_SetupLSM();
                ShowInTaskbar = false;
                frm.ShowDialog();
                frm.Dispose();
                ShowInTaskbar = true;

                if (clsCommon.gForm_OkCancelFlag == true) { フィルタ06ToolStripMenuItem_Click(sender, e); }
            }
            catch (Exception ex)
            {
                string message = ex.Message;
                this.Activate();
                MessageBox.Show("N次最小二乗法近似 Smoothing 設定に失敗しました。",
                                "[N次最小二乗法近似 Smoothing 設定]確認",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                ShowInTaskbar = true;
            }
            this.Activate();
        }

        /// <summary>
        /// 基線:Shirley法 Smoothing 設定
        /// </summary>
        private void MenuSetup07_Click(object sender, EventArgs e)
        {
            try
            {
                // Opens the Shirley settings, and acceptance reruns the Shirley filter.
                Form frm = new frm_SetupShirley();
                ShowInTaskbar = false;
                frm.ShowDialog();
                frm.Dispose();
                ShowInTaskbar = true;

                if (clsCommon.gForm_OkCancelFlag == true) { フィルタ07ToolStripMenuItem_Click(sender, e); }
            }
            catch (Exception ex)
            {
                string message = ex.Message;
                this.Activate();
                MessageBox.Show("基線:Shirley法 Smoothing 設定に失敗しました。",
                                "[基線:Shirley法 Smoothing 設定]確認",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                ShowInTaskbar = true;
            }
            this.Activate();
        }

        /// <summary>
        /// グラフ表示設定
        /// </summary>
        private void グラフ表示設定ToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // Trial mode blocks graph settings before the dialog opens.
            if (clsCommon.gVersion_Demo == true)
            {
                MessageBox.Show("「お試し版」のため機能制限されております。", "[グラフ表示設定]確認",
                                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            try
            {
                // Opens the graph settings dialog, hidden from the taskbar like the others.
                Form frm = new frm_SetupGraph();
                ShowInTaskbar = false;
                frm.ShowDialog();
                frm.Dispose();
                ShowInTaskbar = true;

                // After graph settings change, the current result is redrawn without recomputing
                // the smoothing.
                if (clsCommon.gForm_OkCancelFlag == true) { PUT_GRAPH_CONTROL(); }
            }
            catch (Exception ex)
            {
                string message = ex.Message;
                this.Activate();
                MessageBox.Show("グラフ表示設定に失敗しました。",
                                "[グラフ表示設定]確認",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                ShowInTaskbar = true;
            }
            this.Activate();

        }


        #endregion


        #region "ヘルプメニュー"




        /// <summary>
        /// バージョン情報
        /// </summary>
        private void バージョン情報ToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // The About dialog is not blocked in trial mode. It shows the strings that
            // Check_SirialNumber last set.
            Form frm = new frm_Version();
            // The main window is kept off the taskbar while the modal dialog is open, then
            // restored.
            ShowInTaskbar = false;
            frm.ShowDialog();
            frm.Dispose();
            ShowInTaskbar = true;
        }
        #endregion


        #region "グラフエリア表示処理"

        /// <summary>
        ///グラフエリア表示制御処理
        /// </summary>
        private void PUT_GRAPH_CONTROL()
        {
            // The check runs on each call, so SerialNumberKEY and the edition strings are current
            // before drawing.
            Check_SirialNumber();

            //レジェンド-2の文言設定
            switch (clsCommon.SMOOTHING_TYPE)
            {
                // For example, FFT_POINTS 64 gives "64 points FFT Smoothing of Signal".
                case 1:
                    clsGraphLib.PLOT2D_LinePlotLegendLabel2 = clsSmoothing.FFT_POINTS.ToString().Trim() + " points FFT Smoothing of Signal";

                    break;
                case 2:
                    // The wording follows the Savitzky-Golay variant. For example, NL 5, NR 5 and
                    // M 2 give "5,5 points 2次 Savitzky-Golay Smoothing".
                    if (clsCommon.SAVITZKY_GOLAY_SMOOTHING_NUMBER == 0)
                    {
                        clsGraphLib.PLOT2D_LinePlotLegendLabel2 = clsSmoothing.SAVGOL2_DEFAULT_NL.ToString().Trim() + "," + clsSmoothing.SAVGOL2_DEFAULT_NR.ToString().Trim() + " points " + clsSmoothing.SAVGOL2_DEFAULT_M.ToString().Trim() + "次 Savitzky-Golay Smoothing";
                    }
                    else
                    {
                        // For example, 7 points give "7 points Savitzky-Golay Smoothing of
                        // Signal".
                        clsGraphLib.PLOT2D_LinePlotLegendLabel2 = clsSmoothing.SAVGOL_POINTST.ToString().Trim() + " points Savitzky-Golay Smoothing of Signal";
                    }
                    break;
                case 3:
                    // For example, a window of 5 gives "5 points Average Smoothing of Signal".
                    clsGraphLib.PLOT2D_LinePlotLegendLabel2 = clsSmoothing.LOESS_POINTS.ToString().Trim() + " points Average Smoothing of Signal";
                    break;
                case 4:
                    // The curve-fit and baseline labels start with a space and carry no count.
                    clsGraphLib.PLOT2D_LinePlotLegendLabel2 = " Spline Smoothing of Signal";
                    break;
                case 5:
                    clsGraphLib.PLOT2D_LinePlotLegendLabel2 = " Bezier Smoothing of Signal";
                    break;
                case 6:
                    clsGraphLib.PLOT2D_LinePlotLegendLabel2 = " LSM Smoothing of Signal";
                    break;
                case 7:
                    clsGraphLib.PLOT2D_LinePlotLegendLabel2 = " Shirley Smoothing of Signal";
                    break;

                // Type 0, or an unknown type, clears the legend text for series 2.
                default:
                    clsGraphLib.PLOT2D_LinePlotLegendLabel2 = "";
                    break;
            }

            // A chart mode of 1 (input only) is switched back to 0 here, so a fresh result is
            // always drawn together with the input instead of staying hidden; the menu checks and
            // status text follow.
            if (clsCommon.CHART_TYPE == 1)
            {
                clsCommon.CHART_TYPE = 0;
                MenuGraph01.Checked = true;
                MenuGraph02.Checked = false;
                toolMsg2.Text = "グラフ表示:すべて";
            }

            // Mode 2 draws only the result. Mode 0 and any unknown value draw both series.
            switch (clsCommon.CHART_TYPE)
            {
                case 0:
                    PUT_GRAPH_ALL();
                    break;
                case 1:
                    PUT_GRAPH_DATA1();
                    break;
                case 2:
                    PUT_GRAPH_DATA2();
                    break;
                default:
                    PUT_GRAPH_ALL();
                    break;
            }

        }

        /// <summary>
        ///グラフエリア表示(データ１)処理
        /// </summary>
        private void PUT_GRAPH_DATA1()
        {

            // Drawing errors are caught and dropped, so the control keeps whatever it showed
            // before.
            try
            {

                //----------------
                //グラフ表示処理
                //----------------
                clsGraphLib.PLOT2D_START(PlotSurface2D1, SerialNumberKEY);

                //プロット描画開始
                clsGraphLib.PLOT2D_ADD_LINEPLOT_1(PlotSurface2D1, clsGraphLib.gDataX, clsGraphLib.gDataY, clsGraphLib.gLabelStr1);

                //プロット描画終了
                clsGraphLib.PLOT2D_QUIT(PlotSurface2D1);

                // DoEvents lets the control repaint before the caller continues.
                Application.DoEvents();
            }
            catch (Exception ex)
            {
                string message = ex.Message;
            }
        }

        /// <summary>
        ///グラフエリア表示（データ２）処理
        /// </summary>
        private void PUT_GRAPH_DATA2()
        {

            // Draws only the result arrays, which the filter handlers size to gDataCount2.
            try
            {

                //----------------
                //グラフ表示処理
                //----------------
                clsGraphLib.PLOT2D_START(PlotSurface2D1, SerialNumberKEY);

                //プロット描画開始
                clsGraphLib.PLOT2D_ADD_LINEPLOT_2(PlotSurface2D1, clsGraphLib.gDataX2, clsGraphLib.gDataY2, clsGraphLib.gLabelStr2);

                //プロット描画終了
                clsGraphLib.PLOT2D_QUIT(PlotSurface2D1);

                // DoEvents lets the control repaint before the caller continues.
                Application.DoEvents();
            }
            catch (Exception ex)
            {
                string message = ex.Message;
            }
        }

        /// <summary>
        ///グラフエリア全表示処理
        /// </summary>
        private void PUT_GRAPH_ALL()
        {

            // Both series are added inside one PLOT2D_START/PLOT2D_QUIT cycle.
            try
            {

                //----------------
                //グラフ表示処理
                //----------------
                clsGraphLib.PLOT2D_START(PlotSurface2D1, SerialNumberKEY);

                //プロット描画開始
                clsGraphLib.PLOT2D_ADD_LINEPLOT_1(PlotSurface2D1, clsGraphLib.gDataX, clsGraphLib.gDataY, clsGraphLib.gLabelStr1);
                // The result is drawn after the input, so it lies on top.
                clsGraphLib.PLOT2D_ADD_LINEPLOT_2(PlotSurface2D1, clsGraphLib.gDataX2, clsGraphLib.gDataY2, clsGraphLib.gLabelStr2);

                //プロット描画終了
                clsGraphLib.PLOT2D_QUIT(PlotSurface2D1);

                Application.DoEvents();
            }
            catch (Exception ex)
            {
                string message = ex.Message;
            }
        }


        #endregion

        #region "サブルーチン処理"
        /// <summary>
        /// シリアルナンバーチェック巡回処理
        /// </summary>
        private void Check_SirialNumber()
        {
            try
            {
                // The results handled below are 1, 0 and -1. Any other value leaves the current
                // state unchanged.
                int SirialFLag = 0;
                // _TyrSirialGrup is passed in, and _SirialSubNumber is passed by ref, so the
                // checker may update it.
                SirialFLag = SirialNumber.Sirial_Numbers(clsCommon._TyrSirialGrup, ref clsCommon._SirialSubNumber);
                // Once gVersion_Demo is false, the serial check result is overridden. A session
                // that was validated stays licensed on later checks.
                if (clsCommon.gVersion_Demo == false)
                {
                    SirialFLag = 1;
                }

                if (SirialFLag == 1)
                {
                    // Result 1 sets the full edition: demo limits off, the plain version text and
                    // the other fixed key string.
                    clsCommon.gVersion_Demo = false;
                    clsCommon.gSubTitle1_String = "Professional";
                    clsCommon.gVersion_String = clsCommon.SoftWare_String.Trim();
                    clsCommon._SirialNumberMsg = "認証されております。";
                    SerialNumberKEY = "XXXXX-XXXXX-XXXXX-XXXXX-XXXXX";
                }
                else if (SirialFLag == 0)
                {
                    // Result 0 turns on trial mode, which blocks exports, the data view and the
                    // graph settings.
                    clsCommon.gVersion_Demo = true;
                    clsCommon.gSubTitle1_String = "お試し版";
                    clsCommon.gVersion_String = clsCommon.SoftWare_String.Trim() + " (お試し版)";
                    clsCommon._SirialNumberMsg = "認証されませんでした。";
                    SerialNumberKEY = "00000-00000-00000-00000-00000";
                }
                else if (SirialFLag == -1)
                {
                    // Result -1 also turns on trial mode, with a message naming the missing USB
                    // key.
                    clsCommon.gVersion_Demo = true;
                    clsCommon.gSubTitle1_String = "お試し版";
                    clsCommon.gVersion_String = clsCommon.SoftWare_String.Trim() + " (お試し版)";
                    clsCommon._SirialNumberMsg = "シリアルＵＳＢキーが見つかりません。";
                    SerialNumberKEY = "00000-00000-00000-00000-00000";
                }
            }
            catch (Exception ex)
            {
                string message = ex.Message;
                // On an exception trial mode is set, but SerialNumberKEY keeps its previous value.
                clsCommon.gVersion_Demo = true;
                clsCommon.gSubTitle1_String = "お試し版";
                clsCommon.gVersion_String = clsCommon.SoftWare_String.Trim() + " (お試し版)";
                clsCommon._SirialNumberMsg = "認証されませんでした。";
            }
        }

        /// <summary>
        /// バージョン管理
        /// </summary>
        private void Version_Setup()
        {
            // Any exception in this block is treated as fatal by the catch below.
            try
            {

                // Everything starts hidden, and the gVISIBLE_ flags then reveal menu and setup
                // pairs together. MenuSetup08 is not controlled here.
                MenuSmooth01.Visible = false;
                MenuSmooth02.Visible = false;
                MenuSmooth03.Visible = false;
                MenuSmooth04.Visible = false;
                MenuSmooth05.Visible = false;
                MenuSmooth06.Visible = false;
                MenuSmooth07.Visible = false;
                // The separator between the two method groups also starts hidden.
                toolStripSeparator6.Visible = false;

                MenuSetup01.Visible = false;
                MenuSetup02.Visible = false;
                MenuSetup03.Visible = false;
                MenuSetup04.Visible = false;
                MenuSetup05.Visible = false;
                MenuSetup06.Visible = false;
                MenuSetup07.Visible = false;

                // gVISIBLE_FFT reveals the FFT pair, MenuSmooth01 and MenuSetup01.
                if (clsCommon.gVISIBLE_FFT == true)
                {
                    MenuSmooth01.Visible = true;
                    MenuSetup01.Visible = true;
                }

                // gVISIBLE_LOESS controls MenuSmooth02 and MenuSetup02, the items whose menu text
                // names Savitzky-Golay.
                if (clsCommon.gVISIBLE_LOESS == true)
                {
                    MenuSmooth02.Visible = true;
                    MenuSetup02.Visible = true;
                }

                // gVISIBLE_SAVGOL controls MenuSmooth03 and MenuSetup03, the items whose menu text
                // names 隣接平均法.
                if (clsCommon.gVISIBLE_SAVGOL == true)
                {
                    MenuSmooth03.Visible = true;
                    MenuSetup03.Visible = true;
                }

                // gVISIBLE_SPLINE reveals the spline pair.
                if (clsCommon.gVISIBLE_SPLINE == true)
                {
                    MenuSmooth04.Visible = true;
                    MenuSetup04.Visible = true;
                }

                // gVISIBLE_BEZIER reveals the Bezier pair.
                if (clsCommon.gVISIBLE_BEZIER == true)
                {
                    MenuSmooth05.Visible = true;
                    MenuSetup05.Visible = true;
                }

                // gVISIBLE_LSM reveals the least-squares pair.
                if (clsCommon.gVISIBLE_LSM == true)
                {
                    MenuSmooth06.Visible = true;
                    MenuSetup06.Visible = true;
                }

                // gVISIBLE_SHIRLEY reveals the Shirley pair, whose menu item sits in the first
                // group.
                if (clsCommon.gVISIBLE_SHIRLEY == true)
                {
                    MenuSmooth07.Visible = true;
                    MenuSetup07.Visible = true;
                }

                // The first group is FFT, LOESS, SAVGOL and SHIRLEY. The second is SPLINE, BEZIER
                // and LSM.
                if (clsCommon.gVISIBLE_FFT == true || clsCommon.gVISIBLE_LOESS == true || clsCommon.gVISIBLE_SAVGOL == true || clsCommon.gVISIBLE_SHIRLEY == true)
                {
                    if (clsCommon.gVISIBLE_SPLINE == true || clsCommon.gVISIBLE_BEZIER == true || clsCommon.gVISIBLE_LSM == true)
                    {
                        // The separator shows only when both a filter group item and a curve-fit
                        // group item are visible, so it never sits at the top or bottom of the
                        // menu.
                        toolStripSeparator6.Visible = true;
                    }
                }
            }
            catch (Exception ex)
            {
                string message = ex.Message;
                // The catch hides every method and setup item again before showing the message,
                // the same state the try block starts from.
                MenuSmooth01.Visible = false;
                MenuSmooth02.Visible = false;
                MenuSmooth03.Visible = false;
                MenuSmooth04.Visible = false;
                MenuSmooth05.Visible = false;
                MenuSmooth06.Visible = false;
                MenuSmooth07.Visible = false;
                toolStripSeparator6.Visible = false;

                MenuSetup01.Visible = false;
                MenuSetup02.Visible = false;
                MenuSetup03.Visible = false;
                MenuSetup04.Visible = false;
                MenuSetup05.Visible = false;
                MenuSetup06.Visible = false;
                MenuSetup07.Visible = false;

                // Any exception while applying visibility hides all smoothing menus and ends the
                // process.
                MessageBox.Show("不正なソフトウェアと判断されました。", "ソフトウェアの確認",
                                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Environment.Exit ends the process without raising FormClosing, so no settings
                // are saved on this path.
                System.Environment.Exit(0);
            }

        }

        #endregion

    }

}
