/*
 * Drives each 設定 dialog through frm_main's menu handlers inside Ui.Run. The dialog is answered by
 * a handler given to Ui.Answer before the menu call. The test then checks the public static
 * settings in clsSmoothing and clsCommon and the result arrays in clsGraphLib. Every test shares
 * those static settings, so each test first writes the values it depends on, and tests that set an
 * X-file flag put it back to 0. Dialogs supplies one row per dialog, so the same OK and Cancel
 * theories cover all eight. Further facts pin the Savitzky-Golay order check, the Shirley point
 * limit and the X-file loading.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace SignalSmoothing.Tests
{
    /// <summary>The 設定 dialogs as frm_main opens them: OK stores and reruns, Cancel changes nothing.</summary>
    public class DialogTests
    {
        /// <summary>
        /// Reads every public static field of clsSmoothing and clsCommon into one array, in field
        /// order, so two snapshots can be compared element by element to show that a dialog changed
        /// no setting.
        /// </summary>
        static object[] Settings()
        {
            return typeof(clsSmoothing).GetFields(BindingFlags.Public | BindingFlags.Static)
                .Concat(typeof(clsCommon).GetFields(BindingFlags.Public | BindingFlags.Static))
                .Select(f => f.GetValue(null)).ToArray();
        }

        /// <summary>
        /// Puts value into the named control as a user would. A NumericUpDown takes it as its Value
        /// and a ComboBox as its SelectedIndex. Any other control is cast to CheckBox and checked
        /// for any nonzero value, so a control of another type throws InvalidCastException.
        /// </summary>
        static void Set(Form form, string control, int value)
        {
            Control c = Ui.Get<Control>(form, control);
            if (c is NumericUpDown) { ((NumericUpDown)c).Value = value; }
            else if (c is ComboBox) { ((ComboBox)c).SelectedIndex = value; }
            else { ((CheckBox)c).Checked = value != 0; }
        }

        /// <summary>
        /// Each row holds the frm_main handler that opens the dialog, the control to change and the
        /// value put in it. It also holds the clsSmoothing field that should receive the value, the
        /// value expected there after OK, and the SMOOTHING_TYPE the rerun should leave. Only for
        /// the combo box does the stored value differ from the entered one: index 2 stores 9, and
        /// SavitzkyGolaySimple_OkSetsBothEndsToTheChosenOddSize shows index 10 storing 25.
        /// </summary>
        public static IEnumerable<object[]> Dialogs()
        {
            yield return new object[] { "FFTフィルタ設定ToolStripMenuItem_Click", "numPoints", 12, "FFT_POINTS", 12, 1 };
            // Both Savitzky-Golay dialogs expect SMOOTHING_TYPE 2, so either one reruns the same
            // job.
            yield return new object[] { "MenuSetup08_Click", "numLeftPoints", 4, "SAVGOL2_DEFAULT_NL", 4, 2 };
            yield return new object[] { "MenuSetup02_Click", "cmbPoints", 2, "SAVGOL_POINTED", 9, 2 };
            yield return new object[] { "MenuSetup03_Click", "numPoints", 6, "LOESS_POINTS", 6, 3 };
            yield return new object[] { "スプライン曲線近似設定ToolStripMenuItem_Click", "numPoints", 33, "SPLINE_HOKAN_POINTS", 33, 4 };
            yield return new object[] { "n次Bezier曲線近似設定ToolStripMenuItem_Click", "numPoints", 44, "BEZIER_POINTS", 44, 5 };
            yield return new object[] { "n次最小二乗法近似設定ToolStripMenuItem_Click", "numGigen", 3, "WLSM_GIGEN", 3, 6 };
            yield return new object[] { "MenuSetup07_Click", "numPoints", 5, "SHIRLEY_POINTS", 5, 7 };
        }

        [Theory]
        [MemberData(nameof(Dialogs))]
        public void Ok_StoresTheValueAndRerunsTheSmoothing(string menu, string control, int value, string setting, int stored, int smoothing)
        {
            Ui.Open(x => Math.Sin(x / 3), 50);
            // With both X-file flags at 0, the spline and least-squares reruns use their even grid
            // instead of reading a file that another test left set.
            clsCommon.SPLINE_HOKANX_FLAG = clsCommon.LSM_HOKANX_FLAG = 0;
            clsSmoothing.SAVGOL_CUMULATIVE = false;
            // The Shirley count and SMOOTHING_TYPE are reset because other tests leave them
            // changed. Starting the type at 0 means the assert on it can only pass if OK really
            // reran the job.
            clsSmoothing.SHIRLEY_POINTS = 3;
            clsCommon.SMOOTHING_TYPE = 0;

            Ui.Run(() =>
            {
                // The answer is registered before the menu call so it is waiting when the dialog
                // opens; button1 is OK here and button2 is Cancel.
                Ui.Answer(f => f.Name.StartsWith("frm_Setup"), f => { Set(f, control, value); Ui.Click(f, "button1"); });
                Ui.Call(menu);
            });

            // GetValue boxes the int, so the expected int is compared through object equality.
            Assert.Equal(stored, typeof(clsSmoothing).GetField(setting).GetValue(null));
            Assert.Equal(smoothing, clsCommon.SMOOTHING_TYPE);
            Assert.True(clsCommon.gForm_OkCancelFlag);
        }

        [Theory]
        [MemberData(nameof(Dialogs))]
        public void Cancel_ChangesNothingAndDoesNotRerun(string menu, string control, int value, string setting, int stored, int smoothing)
        {
            Ui.Open(x => Math.Sin(x / 3), 50);
            clsSmoothing.SHIRLEY_POINTS = 3;
            // The snapshot is taken after the Shirley reset, so the comparison below sees only
            // what the dialog does.
            object[] before = Settings();
            // Holds the result array itself; Assert.Same below fails if any rerun put a new array
            // in gDataY2.
            double[] result = clsGraphLib.gDataY2;

            Ui.Run(() =>
            {
                Ui.Answer(f => f.Name.StartsWith("frm_Setup"), f => { Set(f, control, value); Ui.Click(f, "button2"); });
                Ui.Call(menu);
            });

            // Every bool is mapped to true before comparing, so flags such as gForm_OkCancelFlag,
            // which the dialog is expected to change, do not count. Every other field must match.
            Assert.Equal(before.Select(v => v is bool ? true : v), Settings().Select(v => v is bool ? true : v));
            Assert.Same(result, clsGraphLib.gDataY2);
            Assert.False(clsCommon.gForm_OkCancelFlag);
        }

        [Fact]
        public void SavitzkyGolay_OrderAboveTheWindowKeepsTheDialogOpen()
        {
            Ui.Open(x => x, 30);
            // Order 2 is stored first so the final assert proves the rejected order 3 was never
            // written.
            clsSmoothing.SAVGOL2_DEFAULT_M = 2;
            var messages = new List<string>();

            Ui.Run(() =>
            {
                Ui.Answer<frm_SetupSavitzkyGolay>(f =>
                {
                    // One point on each side gives a window of 1 + 1 + 1 = 3 points, too few for
                    // order 3. OK must therefore warn and leave the dialog visible, and Cancel
                    // then closes it.
                    Set(f, "numLeftPoints", 1);
                    Set(f, "numRightPoints", 1);
                    Set(f, "numOrder", 3);
                    // Registered before OK, so the warning shown on OK is collected into messages.
                    Ui.AnswerMessage(messages);
                    Ui.Click(f, "button1");
                    Assert.True(f.Visible);
                    Ui.Click(f, "button2");
                });
                Ui.Call("MenuSetup08_Click");
            });

            Assert.Single(messages);
            Assert.Equal(2, clsSmoothing.SAVGOL2_DEFAULT_M);
        }

        [Fact]
        public void SavitzkyGolaySimple_OkSetsBothEndsToTheChosenOddSize()
        {
            Ui.Open(x => x, 30);
            Ui.Run(() =>
            {
                Ui.Answer<frm_SetupSavitzkyGolay2>(f => { Set(f, "cmbPoints", 10); Ui.Click(f, "button1"); });
                Ui.Call("MenuSetup02_Click");
            });
            Assert.Equal(new[] { 25, 25 }, new[] { clsSmoothing.SAVGOL_POINTST, clsSmoothing.SAVGOL_POINTED });
        }

        [Fact]
        public void Shirley_LimitIsTheInputCountEvenAfterAnotherResult()
        {
            // A Gaussian bump on a level of 1 over 100 points. The FFT run first cuts the result
            // to 64 points, the largest power of two not above 100.
            Ui.Open(x => 1 + Math.Exp(-(x - 50) * (x - 50) / 50), 100);
            clsSmoothing.FFT_SAVGOL_ENABLED = false;
            Ui.Run(() => Ui.Call("フィルタ01ToolStripMenuItem_Click"));
            Assert.Equal(64, clsGraphLib.gDataCount2);
            string range = null;

            Ui.Run(() =>
            {
                Ui.Answer<frm_SetupShirley>(f =>
                {
                    // The range label is read before anything changes, so it shows the limit the
                    // dialog computes on open. That limit is the input count 100, not the 64
                    // points of the last result, which is why 80 is accepted.
                    range = Ui.Get<Label>(f, "lblMaxPoints").Text;
                    Set(f, "numPoints", 80);
                    Ui.Click(f, "button1");
                });
                Ui.Call("MenuSetup07_Click");
            });

            Assert.Equal("( 1 ～ 100 )", range);
            Assert.Equal(80, clsSmoothing.SHIRLEY_POINTS);
            Assert.Equal(7, clsCommon.SMOOTHING_TYPE);
        }

        [Fact]
        public void Shirley_StoredCountAboveTheNewFilesCountOpensAtThatCount()
        {
            // The stored count 150 exceeds this 50-point file. The dialog opens at 50, and OK
            // stores 50 and reruns Shirley over all 50 points.
            Ui.Open(x => x, 50);
            clsSmoothing.SHIRLEY_POINTS = 150;
            decimal shown = 0;

            Ui.Run(() =>
            {
                Ui.Answer<frm_SetupShirley>(f =>
                {
                    shown = Ui.Get<NumericUpDown>(f, "numPoints").Value;
                    Ui.Click(f, "button1");
                });
                Ui.Call("MenuSetup07_Click");
            });

            Assert.Equal(50, shown);
            Assert.Equal(50, clsSmoothing.SHIRLEY_POINTS);
            Assert.Equal(new[] { 7, 50 }, new[] { clsCommon.SMOOTHING_TYPE, clsGraphLib.gDataCount2 });
        }

        [Fact]
        public void Shirley_StoredCountAboveTheNoDataLimitOpensAt2048()
        {
            clsSmoothing.SHIRLEY_POINTS = 2500;
            decimal shown = 0;

            Ui.Run(() =>
            {
                frm_main main = Ui.Main;
                int loaded = clsCommon.LOAD_DATA_FLAG;
                // LOAD_DATA_FLAG is cleared inside Ui.Run so the menu sees no file loaded, and it
                // is restored afterwards. With no data, the stored 2500 is shown as 2048, and
                // Cancel keeps that value from being saved.
                clsCommon.LOAD_DATA_FLAG = 0;
                Ui.Answer<frm_SetupShirley>(f =>
                {
                    shown = Ui.Get<NumericUpDown>(f, "numPoints").Value;
                    Ui.Click(f, "button2");
                });
                Ui.Call("MenuSetup07_Click");
                clsCommon.LOAD_DATA_FLAG = loaded;
            });

            Assert.Equal(2048, shown);
        }

        /// <summary>
        /// Writes the lines to a new file with a unique name in the temp folder and returns its
        /// path, so each test reads only its own X values.
        /// </summary>
        static string XFile(params string[] lines)
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".csv");
            File.WriteAllLines(path, lines);
            return path;
        }

        [Fact]
        public void XFile_OkReadsTheXValuesForTheSpline()
        {
            // The input is the line y = 2x + 1 at x 0 to 10, so the spline at the file's X values
            // 0.5, 2.5 and 7.25 should give 2, 6 and 15.5.
            Ui.Open(x => 2 * x + 1, 11);
            string path = XFile("0.5", "2.5", "7.25");

            Ui.Run(() =>
            {
                Ui.Answer<frm_SetupSPLINE>(f =>
                {
                    Set(f, "chkXFile", 1);
                    // The path is queued for the file dialog that btnXFile opens, so the click
                    // fills in the file without user input.
                    Ui.AnswerFile(path);
                    Ui.Click(f, "btnXFile");
                    Ui.Click(f, "button1");
                });
                Ui.Call("スプライン曲線近似設定ToolStripMenuItem_Click");
            });

            Assert.Equal(new[] { 0.5, 2.5, 7.25 }, clsGraphLib.gDataX2);
            // Rounded to nine places because the spline returns the line's values only to within
            // rounding.
            Assert.Equal(new[] { 2.0, 6.0, 15.5 }, clsGraphLib.gDataY2.Select(v => Math.Round(v, 9)));
            // The spline X-file flag set through the dialog goes back to 0 so later tests use the
            // even grid.
            clsCommon.SPLINE_HOKANX_FLAG = 0;
        }

        [Fact]
        public void XFile_RestoredFromTheIniIsReadBeforeTheLeastSquaresRuns()
        {
            Ui.Open(x => 2 * x + 1, 11);
            // The flag, the file name and a null WLSM_HOKAN_X mimic settings restored from the ini
            // with no X values read yet, so the run must read the file itself. A degree-1 fit of
            // 2x + 1 at x 1 and 3 gives 3 and 7, and two output points.
            clsCommon.LSM_HOKANX_FLAG = 1;
            clsCommon.LSM_HOKANX_FILE = XFile("1", "3");
            clsSmoothing.WLSM_HOKAN_X = null;
            clsSmoothing.WLSM_GIGEN = 1;

            Ui.Run(() => Ui.Call("フィルタ06ToolStripMenuItem_Click"));

            Assert.Equal(2, clsSmoothing.WLSM_HOKAN_POINTS);
            Assert.Equal(new[] { 3.0, 7.0 }, clsGraphLib.gDataY2.Select(v => Math.Round(v, 9)));
            clsCommon.LSM_HOKANX_FLAG = 0;
        }

        [Fact]
        public void XFile_ThatCannotBeReadKeepsTheDialogOpenAndTheSettings()
        {
            Ui.Open(x => x, 11);
            clsCommon.LSM_HOKANX_FLAG = 0;
            object[] before = Settings();
            var messages = new List<string>();

            Ui.Run(() =>
            {
                Ui.Answer<frm_SetupLSM>(f =>
                {
                    Set(f, "chkXFile", 1);
                    // A path that does not exist: OK must report exactly one message and keep the
                    // dialog visible, and Cancel then closes it.
                    Ui.Get<TextBox>(f, "txtXFile").Text = "/no/such/file.csv";
                    Ui.AnswerMessage(messages);
                    Ui.Click(f, "button1");
                    Assert.True(f.Visible);
                    Ui.Click(f, "button2");
                });
                Ui.Call("n次最小二乗法近似設定ToolStripMenuItem_Click");
            });

            Assert.Single(messages);
            Assert.Equal(before.Select(v => v is bool ? true : v), Settings().Select(v => v is bool ? true : v));
        }
    }
}
