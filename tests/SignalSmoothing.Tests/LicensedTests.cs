/*
 * Checks the jobs guarded by the trial flag clsCommon.gVersion_Demo. With the flag left set, each
 * menu handler only shows the trial notice; wrapped in Licensed, each job runs for real. Licensed
 * clears the flag and sets it back in finally, so a failing test still leaves the trial in force
 * for every other test. The licensed tests first smooth a six-point line with adjacent averaging,
 * which leaves the line unchanged, so each job's output can be checked against y = 2x + 1.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SignalSmoothing.Tests
{
    /// <summary>
    /// The jobs behind the trial check. The trial stays in force from the menu; the other tests
    /// go behind it by their own call and put it back.
    /// </summary>
    public class LicensedTests
    {
        /// <summary>
        /// All four handlers must produce exactly the one notice and nothing else, and the flag
        /// must still be set afterwards.
        /// </summary>
        [Theory]
        [InlineData("データ表示ToolStripMenuItem_Click")]
        [InlineData("グラフ表示設定ToolStripMenuItem_Click")]
        [InlineData("スムージング結果テキスト保存ToolStripMenuItem_Click")]
        [InlineData("グラフ画像保存ToolStripMenuItem_Click")]
        public void Trial_ShowsTheNoticeInsteadOfTheJob(string menu)
        {
            var messages = new List<string>();
            Ui.Run(() =>
            {
                Ui.AnswerMessage(messages);
                Ui.Call(menu);
            });
            Assert.True(clsCommon.gVersion_Demo);
            Assert.Equal(new[] { "「お試し版」のため機能制限されております。" }, messages);
        }

        static void Licensed(Action test)
        {
            clsCommon.gVersion_Demo = false;
            try { test(); }
            finally { clsCommon.gVersion_Demo = true; }
        }

        static void SmoothALine()
        {
            Ui.Open(x => 2 * x + 1, 6);
            // LOESS_POINTS is static and other tests change it, so it is set here before each run.
            clsSmoothing.LOESS_POINTS = 5;
            Ui.Run(() => Ui.Call("フィルタ03ToolStripMenuItem_Click"));
        }

        [Fact]
        public void DataView_ListsTheInputAndTheResult() => Licensed(() =>
        {
            SmoothALine();
            var rows = new List<string>();
            Ui.Run(() =>
            {
                Ui.Answer<frm_DataView>(f =>
                {
                    foreach (DataGridViewRow row in Ui.Get<DataGridView>(f, "dataGridView1").Rows)
                    {
                        // Each row becomes its cell values joined by '|'; Convert.ToString turns
                        // null cells into empty text.
                        rows.Add(string.Join("|", row.Cells.Cast<DataGridViewCell>().Select(c => Convert.ToString(c.Value))));
                    }
                    Ui.Click(f, "button1");
                });
                Ui.Call("データ表示ToolStripMenuItem_Click");
            });
            Assert.Equal(6, rows.Count);
            // The last row reads 6, then x 5 and y 11 twice, once for the input and once for the
            // result; StartsWith leaves room for further cells.
            Assert.StartsWith("6|5|11|5|11", rows[5]);
        });

        [Fact]
        public void GraphSettings_OkRedrawsWithTheNewSettings() => Licensed(() =>
        {
            SmoothALine();
            Ui.Run(() =>
            {
                Ui.Answer<frm_SetupGraph>(f =>
                {
                    Ui.Get<TextBox>(f, "txtTitle").Text = "Spectrum";
                    Ui.Get<TextBox>(f, "txtXAxisTitle").Text = "Energy";
                    // Line style and size 2 are checked in clsGraphLib, while title and axis label
                    // are checked on the plot itself, so OK must both store the settings and
                    // redraw.
                    Ui.Get<ComboBox>(f, "cmbLineStyle2").SelectedItem = "Dot";
                    Ui.Get<NumericUpDown>(f, "numLineSize2").Value = 3;
                    Ui.Click(f, "button1");
                });
                Ui.Call("グラフ表示設定ToolStripMenuItem_Click");
            });
            Assert.Equal(System.Drawing.Drawing2D.DashStyle.Dot, clsGraphLib.PLOT2D_LinePlotStyle2);
            Assert.Equal(3f, clsGraphLib.PLOT2D_LinePlotSize2);
            var plot = Ui.Get<InsPlot2D.Windows.PlotSurface2D>(Ui.Main, "PlotSurface2D1");
            Assert.Equal("Spectrum", plot.Title);
            Assert.Equal("Energy", plot.XAxis1.Label);
            // The titles go back to empty so later tests draw without them.
            clsGraphLib.PLOT2D_LinePlotTitle1 = clsGraphLib.PLOT2D_LinePlotXAxisTitle = "";
        });

        [Fact]
        public void TextSave_WritesTheResultWithSixDecimals() => Licensed(() =>
        {
            SmoothALine();
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".CSV");
            var messages = new List<string>();
            Ui.Run(() =>
            {
                Ui.AnswerFile(path);
                Ui.AnswerMessage(messages);
                Ui.Call("スムージング結果テキスト保存ToolStripMenuItem_Click");
            });
            Assert.Equal(new[] { "「スムージング結果」をテキスト保存しました。" }, messages);
            // One line per point, x and y with six decimals; for i = 2 the line is
            // 2.000000,5.000000.
            Assert.Equal(Enumerable.Range(0, 6).Select(i => string.Format("{0}.000000,{1}.000000", i, 2 * i + 1)), File.ReadAllLines(path));
        });

        [Fact]
        public void ImageSave_WritesTheChartAsABitmap() => Licensed(() =>
        {
            SmoothALine();
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".bmp");
            // The default image file points at the same temp path that the file dialog is answered
            // with.
            clsCommon.DEF_WAVEGRAPH_IMAGEFILE = path;
            var messages = new List<string>();
            Ui.Run(() =>
            {
                Ui.AnswerFile(path);
                Ui.AnswerMessage(messages);
                Ui.Call("グラフ画像保存ToolStripMenuItem_Click");
            });
            Assert.Equal(new[] { "グラフを画像保存しました。" }, messages);
            // The using block disposes the image so the file is not left open.
            using (var image = System.Drawing.Image.FromFile(path))
            {
                Assert.Equal(System.Drawing.Imaging.ImageFormat.Bmp, image.RawFormat);
            }
        });
    }
}
