/*
 * Runs each smoothing job through its frm_main menu handler on data opened by Ui.Open. It compares
 * the result arrays clsGraphLib.gDataX2 and gDataY2 with the function that made the data. Other
 * tests change the static clsSmoothing and clsCommon fields each job reads, so every test sets
 * them first. The inputs are chosen so the job's result is known exactly: a line, a quadratic, a
 * constant, or a signal whose smoothed form is known. Status reads the status-bar text the job
 * leaves, and SMOOTHING_TYPE records which job ran.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SignalSmoothing.Tests
{
    /// <summary>Each 解析 job through frm_main's own handler, on a file opened with 開く.</summary>
    public class SmoothingTests
    {
        static double Line(double x) { return 2 * x + 1; }

        static void Smooth(string handler)
        {
            Ui.Run(() => Ui.Call(handler));
        }

        /// <summary>
        /// Checks the points from index from up to but not including to. At each, gDataY2 is
        /// compared with expected at the same gDataX2, to digits decimal places. Points outside the
        /// range, such as window edges, are not checked.
        /// </summary>
        static void AssertResult(Func<double, double> expected, int from, int to, int digits = 6)
        {
            for (int i = from; i < to; i++)
            {
                Assert.Equal(expected(clsGraphLib.gDataX2[i]), clsGraphLib.gDataY2[i], digits);
            }
        }

        static string Status()
        {
            return Ui.Get<ToolStripStatusLabel>(Ui.Main, "toolMsg1").Text;
        }

        [Fact]
        public void FFT_KeepsTheLowFrequencyOnTheLargestPowerOfTwo()
        {
            // Two cosines at 2 and 20 cycles per 64 samples. With 100 points the FFT works on 64,
            // the largest power of two not above 100. Keeping 10 points should pass the 2-cycle
            // wave and drop the 20-cycle one.
            Ui.Open(x => Math.Cos(2 * Math.PI * 2 * x / 64) + Math.Cos(2 * Math.PI * 20 * x / 64), 100);
            clsSmoothing.FFT_SAVGOL_ENABLED = false;
            clsSmoothing.FFT_POINTS = 10;

            Smooth("フィルタ01ToolStripMenuItem_Click");

            Assert.Equal(64, clsGraphLib.gDataCount2);
            AssertResult(x => Math.Cos(2 * Math.PI * 2 * x / 64), 0, 64, 4);
            Assert.Equal(1, clsCommon.SMOOTHING_TYPE);
        }

        [Fact]
        public void FFT_WithThePrePassRunsSavitzkyGolayFirst()
        {
            // A constant survives both the five-point Savitzky-Golay pre-pass and the FFT, so the
            // test can check both the values and the status text that names the two passes.
            Ui.Open(x => 5.0, 64);
            clsSmoothing.FFT_SAVGOL_ENABLED = true;
            clsSmoothing.SAVGOL_CUMULATIVE = false;
            clsSmoothing.SAVGOL_LOGDATA = false;
            clsSmoothing.SAVGOL_POINTST = clsSmoothing.SAVGOL_POINTED = 5;
            clsSmoothing.FFT_POINTS = 10;

            Smooth("フィルタ01ToolStripMenuItem_Click");

            Assert.Equal("Smoothed 5 points Savitzky-Golay Smoothing + 10 points FFT Smoothing", Status());
            AssertResult(x => 5.0, 0, 64);
        }

        [Theory]
        [InlineData(3, 3)]
        [InlineData(4, 1)]
        public void SavitzkyGolay_KeepsAQuadraticInsideTheWindowEdges(int left, int right)
        {
            Ui.Open(x => x * x - 4 * x, 30);
            // SAVITZKY_GOLAY_SMOOTHING_NUMBER 0 selects the job that reads NL, NR and M; 1 selects
            // the odd-size job used in the tests below.
            clsCommon.SAVITZKY_GOLAY_SMOOTHING_NUMBER = 0;
            clsSmoothing.SAVGOL2_DEFAULT_NL = left;
            clsSmoothing.SAVGOL2_DEFAULT_NR = right;
            clsSmoothing.SAVGOL2_DEFAULT_M = 2;

            Smooth("フィルタ02ToolStripMenuItem_Click");

            Assert.Equal(30, clsGraphLib.gDataCount2);
            // A second-order fit reproduces a quadratic wherever the full window fits. The first
            // left and last right points are skipped, so with left 4 and right 1 only indices 4 to
            // 28 are checked.
            AssertResult(x => x * x - 4 * x, left, 30 - right);
        }

        [Theory]
        [InlineData(false, 1, 7, "Smoothed 7 points Savitzky-Golay Smoothing")]
        [InlineData(false, 1, 25, "Smoothed 25 points Savitzky-Golay Smoothing")]
        [InlineData(true, 4, 7, "Smoothed 4 times Savitzky-Golay Smoothing")]
        public void SavitzkyGolaySimple_KeepsAQuadratic(bool cumulative, int passes, int points, string status)
        {
            Ui.Open(x => x * x - 4 * x, 40);
            clsCommon.SAVITZKY_GOLAY_SMOOTHING_NUMBER = 1;
            // Both ends get the same odd size. With cumulative on, the status counts passes; with
            // it off, the status names the window size; in both cases SAVGOL_SMOOTHCNT must equal
            // passes.
            clsSmoothing.SAVGOL_POINTST = clsSmoothing.SAVGOL_POINTED = points;
            clsSmoothing.SAVGOL_CUMULATIVE = cumulative;
            clsSmoothing.SAVGOL_SMOOTHMAXCNT = passes;
            clsSmoothing.SAVGOL_LOGDATA = false;

            Smooth("フィルタ02ToolStripMenuItem_Click");

            AssertResult(x => x * x - 4 * x, 0, 40);
            Assert.Equal(passes, clsSmoothing.SAVGOL_SMOOTHCNT);
            Assert.Equal(status, Status());
        }

        [Fact]
        public void SavitzkyGolaySimple_EachCumulativePassSmoothsThePreviousPass()
        {
            // A unit spike at index 20 of 41 points, far enough from both ends that two five-point
            // passes never reach an edge.
            Ui.Open(x => x == 20 ? 1.0 : 0.0, 41);
            clsCommon.SAVITZKY_GOLAY_SMOOTHING_NUMBER = 1;
            clsSmoothing.SAVGOL_POINTST = clsSmoothing.SAVGOL_POINTED = 5;
            clsSmoothing.SAVGOL_CUMULATIVE = true;
            clsSmoothing.SAVGOL_SMOOTHMAXCNT = 2;
            clsSmoothing.SAVGOL_LOGDATA = false;

            Smooth("フィルタ02ToolStripMenuItem_Click");

            // The spike through (-3, 12, 17, 12, -3) / 35 twice.
            Assert.Equal((17.0 * 17 + 2 * 12 * 12 + 2 * 3 * 3) / (35 * 35), clsGraphLib.gDataY2[20], 9);
            // The kernel is symmetric, so the points two places either side of the spike must be
            // equal.
            Assert.Equal(clsGraphLib.gDataY2[18], clsGraphLib.gDataY2[22], 9);
        }

        [Fact]
        public void SavitzkyGolaySimple_OnLogDataKeepsAZeroAndTheInput()
        {
            // y = x makes the first value 0, which has no logarithm. The job must keep the stored
            // input at 0 and give a result near 0, while the last point, 19, comes back to nine
            // places.
            Ui.Open(x => x, 20);
            clsCommon.SAVITZKY_GOLAY_SMOOTHING_NUMBER = 1;
            clsSmoothing.SAVGOL_POINTST = clsSmoothing.SAVGOL_POINTED = 5;
            clsSmoothing.SAVGOL_CUMULATIVE = false;
            clsSmoothing.SAVGOL_LOGDATA = true;

            Smooth("フィルタ02ToolStripMenuItem_Click");
            // Reset before the asserts so a failing assert does not leave log mode on for later
            // tests.
            clsSmoothing.SAVGOL_LOGDATA = false;

            Assert.Equal(0.0, clsGraphLib.gDataY[0]);
            Assert.Equal(0.0, clsGraphLib.gDataY2[0], 4);
            Assert.Equal(19.0, clsGraphLib.gDataY2[19], 9);
        }

        [Fact]
        public void AdjacentAveraging_KeepsALine()
        {
            Ui.Open(Line, 20);
            clsSmoothing.LOESS_POINTS = 5;

            Smooth("フィルタ03ToolStripMenuItem_Click");

            AssertResult(Line, 0, 20);
            Assert.Equal(3, clsCommon.SMOOTHING_TYPE);
        }

        [Fact]
        public void Shirley_BaselineRisesFromTheLeftLevelToTheRightLevel()
        {
            // A step from 1 to 3 at x = 20 under a Gaussian peak of height 10. The Shirley
            // background should start at 1, end at 3, never fall by more than 1e-9 and sit between
            // the two levels at the peak.
            Ui.Open(x => (x < 20 ? 1.0 : 3.0) + 10 * Math.Exp(-(x - 20) * (x - 20) / 8), 41);
            clsSmoothing.SHIRLEY_POINTS = 3;

            Smooth("フィルタ07ToolStripMenuItem_Click");

            double[] b = clsGraphLib.gDataY2;
            Assert.Equal(1.0, b[0], 3);
            Assert.Equal(3.0, b[40], 3);
            Assert.True(b.Zip(b.Skip(1), (p, q) => q >= p - 1e-9).All(up => up));
            Assert.InRange(b[20], 1.5, 2.5);
        }

        [Fact]
        public void Spline_OnAnEvenGridKeepsALine()
        {
            // 21 points 0.5 apart span x 0 to 10, so 11 output points on an even grid fall on the
            // whole numbers 0 to 10.
            Ui.Open(Line, 21, 0.5);
            clsCommon.SPLINE_HOKANX_FLAG = 0;
            clsSmoothing.SPLINE_HOKAN_POINTS = 11;

            Smooth("フィルタ04ToolStripMenuItem_Click");

            Assert.Equal(Enumerable.Range(0, 11).Select(i => (double)i), clsGraphLib.gDataX2);
            AssertResult(Line, 0, 11);
        }

        [Fact]
        public void Bezier_OfALineLiesOnTheLine()
        {
            Ui.Open(Line, 12);
            clsSmoothing.BEZIER_GIGEN = 3;
            // A cubic Bezier curve over 20 points: its ends are the first and last inputs, x 0 and
            // 11, and for a line every point stays on y = 2x + 1.
            clsSmoothing.BEZIER_POINTS = 20;

            Smooth("フィルタ05ToolStripMenuItem_Click");

            Assert.Equal(20, clsGraphLib.gDataCount2);
            Assert.Equal(new[] { 0.0, 11.0 }, new[] { clsGraphLib.gDataX2[0], clsGraphLib.gDataX2[19] });
            AssertResult(Line, 0, 20);
        }

        [Fact]
        public void LeastSquares_FitsAQuadraticExactly()
        {
            Ui.Open(x => x * x - 3 * x + 2, 15);
            clsCommon.LSM_HOKANX_FLAG = 0;
            clsSmoothing.WLSM_GIGEN = 2;
            // Eight output points over x 0 to 14 lie 14 / 7 = 2 apart, so the second is at 2; a
            // degree-2 fit reproduces the quadratic there exactly.
            clsSmoothing.WLSM_HOKAN_POINTS = 8;

            Smooth("フィルタ06ToolStripMenuItem_Click");

            Assert.Equal(2.0, clsGraphLib.gDataX2[1], 9);
            AssertResult(x => x * x - 3 * x + 2, 0, 8);
        }

        [Fact]
        public void LeastSquares_OnLogYGivesAnExponentialBack()
        {
            Ui.Open(x => Math.Exp(0.5 * x + 1), 15);
            clsCommon.LSM_HOKANX_FLAG = 0;
            clsSmoothing.WLSM_GIGEN = 1;
            clsSmoothing.WLSM_HOKAN_POINTS = 8;
            clsSmoothing.WLSM_LOG_Y = 1;

            try { Smooth("フィルタ06ToolStripMenuItem_Click"); }
            finally { clsSmoothing.WLSM_LOG_Y = 0; }

            AssertResult(x => Math.Exp(0.5 * x + 1), 0, 8, 4);
        }
    }
}
