/*
 * xUnit tests that start the program's main window, open valid and malformed data files,
 * round-trip settings through an ini file, save settings on closing and read them back on a second
 * start, and open the version window. The tests share static state in clsCommon, clsGraphLib,
 * clsSmoothing and clsIniFile, so values one test sets can be seen by the next; the test that
 * starts a second window saves and restores the paths it touches.
 */
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Xunit;

namespace SignalSmoothing.Tests
{
    public class StartTests
    {
        [Fact]
        public void Start_ShowsTheMainWindowAsTheTrial()
        {
            Ui.Run(() => Assert.True(Ui.Main.Visible));

            // The bracket holds "-" before any file is open; after a load the same bracket holds
            // the file name, as the open test checks.
            Assert.Equal("Signal Smoothing (お試し版)  [-]", Ui.StartTitle);
            Assert.True(clsCommon.gVersion_Demo);
            Assert.Equal("シリアルＵＳＢキーが見つかりません。", clsCommon._SirialNumberMsg);
        }

        [Fact]
        public void Open_DrawsTheFileScaledToItsRanges()
        {
            // The expected last sample, 200, is the lambda at 10, which is 20 steps of 0.5 from 0;
            // the expected ranges 0–10 and 100–200 are the span of those points.
            string path = Ui.Open(x => 100 + x * x, 21, 0.5);

            Assert.Equal(1, clsCommon.LOAD_DATA_FLAG);
            Assert.Equal(21, clsGraphLib.gDataCount);
            Assert.Equal(200.0, clsGraphLib.gDataY[20]);
            Assert.Equal(new[] { 0.0, 10.0, 100.0, 200.0 },
                new[] { clsGraphLib.PLOT2D_X_MIN, clsGraphLib.PLOT2D_X_MAX, clsGraphLib.PLOT2D_Y_MIN, clsGraphLib.PLOT2D_Y_MAX });
            Assert.Equal("Signal Smoothing (お試し版)  [" + Path.GetFileName(path) + "]", Ui.Main.Text);
        }

        [Fact]
        public void Open_MalformedFileShowsTheErrorAndKeepsTheData()
        {
            // Ten points are loaded first so that the failed open below can be shown to leave them
            // in place.
            Ui.Open(x => 1.0, 10);
            string path = Path.Combine(Path.GetTempPath(), "malformed.csv");
            // The second line uses a semicolon instead of a comma, which makes the file fail to
            // load.
            File.WriteAllLines(path, new[] { "1,2", "3;4" });
            var messages = new List<string>();

            Ui.Run(() =>
            {
                Ui.AnswerFile(path);
                Ui.AnswerMessage(messages);
                Ui.Call("開くToolStripMenuItem_Click");
            });

            // Exactly one message is expected, and the data count stays at the ten points loaded
            // before.
            Assert.Equal(new[] { "ファイルの読み込みに失敗しました。" }, messages);
            Assert.Equal(10, clsGraphLib.gDataCount);
        }

        [Fact]
        public void IniFile_KeepsWhatIsWrittenAndGivesDefaultsForTheRest()
        {
            // Path.Combine yields "<temp>dir\..\settings.ini" and the Replace strips "dir\..\",
            // leaving "<temp>settings.ini".
            string path = Path.Combine(Path.GetTempPath(), "dir\\..\\settings.ini").Replace("dir\\..\\", "");
            // Deleting first makes the read below see a missing file, so every value comes back as
            // its default; File.Delete does not throw when the file is absent.
            File.Delete(path);
            string a = "", b = "", c = "", d = "", e = "", f = "", g = "", h = "", i = "", j = "";

            clsIniFile.ReadIniData2_Key(path, ref a, ref b, ref c, ref d, ref e, ref f, ref g, ref h, ref i, ref j);
            Assert.Equal(new[] { "100", "0", @"\SampleData\SAMPLE_Spline_XDATA.CSV", "3", "100" }, new[] { a, b, c, d, e });

            clsIniFile.WriteIniSystem_Key(path, "/data/in.csv", "/data/chart.bmp", "/data/out.csv");
            clsIniFile.WriteIniData2_Key(path, "50", "1", "/x.csv", "4", "60", "0", "2", "70", "1", "/y.csv");
            // This second write replaces the first, and its 300-character last value is read back
            // cut to 255 characters.
            clsIniFile.WriteIniData2_Key(path, "51", "0", "/x2.csv", "5", "61", "0", "3", "71", "0", new string('z', 300));

            clsIniFile.ReadIniData2_Key(path, ref a, ref b, ref c, ref d, ref e, ref f, ref g, ref h, ref i, ref j);
            Assert.Equal(new[] { "51", "0", "/x2.csv", "5", "61", "0", "3", "71", "0", new string('z', 255) },
                new[] { a, b, c, d, e, f, g, h, i, j });
            clsIniFile.ReadIniSystem_Key(path, ref a, ref b, ref c);
            Assert.Equal(new[] { "/data/in.csv", "/data/chart.bmp", "/data/out.csv" }, new[] { a, b, c });
            // The key appears once after two writes, so rewriting replaces the entry in place and
            // does not append a copy.
            Assert.Equal(1, Regex.Matches(File.ReadAllText(path), "SPLINEpoints=").Count);
        }

        [Fact]
        public void Closing_SavesTheSettingsBesideTheProgram()
        {
            var messages = new List<string>();
            Ui.Run(() =>
            {
                clsSmoothing.FFT_POINTS = 17;
                Ui.AnswerMessage(messages);
                var closing = new FormClosingEventArgs(CloseReason.UserClosing, false);
                Ui.Call("Form_FormClosing", closing);
                // Closing must not be cancelled for the settings to count as saved.
                Assert.False(closing.Cancel);
            });

            string a = "", b = "", c = "", d = "", e = "", f = "", g = "", h = "", i = "", j = "", k = "", l = "", m = "", n = "", o = "";
            clsIniFile.ReadIniData_Key(Path.Combine(clsCommon.Get_AppPath(), "SignalSmoothing.ini"),
                ref a, ref b, ref c, ref d, ref e, ref f, ref g, ref h, ref i, ref j, ref k, ref l, ref m, ref n, ref o);
            // The third value read back is the 17 set on clsSmoothing.FFT_POINTS before closing.
            Assert.Equal("17", c);
        }

        [Fact]
        public void Start_DrawsWithTheGraphSettingsSavedOnClosing()
        {
            var messages = new List<string>();
            Ui.Run(() =>
            {
                clsGraphLib.PLOT2D_LinePlotColor1 = System.Drawing.Color.FromArgb(0, 160, 0);
                clsGraphLib.PLOT2D_LinePlotYAxisTitle = "Counts";
                Ui.AnswerMessage(messages);
                Ui.Call("Form_FormClosing", new FormClosingEventArgs(CloseReason.UserClosing, false));

                // The second start takes the paths as the program holds them before its first.
                string[] paths = { clsIniFile.INIFILE_NAME, clsCommon.DEF_DATA_FILE, clsCommon.DEF_WAVEGRAPH_IMAGEFILE,
                    clsCommon.DEF_OUTPUTFILE, clsCommon.SPLINE_HOKANX_FILE, clsCommon.LSM_HOKANX_FILE };
                clsIniFile.INIFILE_NAME = @"\SignalSmoothing.ini";
                using (var again = new frm_main())
                {
                    again.Show();
                    // Application.DoEvents processes pending window messages before the assertions
                    // read the graph settings.
                    Application.DoEvents();
                    // The colours are compared by ARGB value because Color equality also compares
                    // the colour's name and known-colour state.
                    Assert.Equal(System.Drawing.Color.FromArgb(0, 160, 0).ToArgb(), clsGraphLib.PLOT2D_LinePlotColor1.ToArgb());
                    Assert.Equal("Counts", clsGraphLib.PLOT2D_LinePlotYAxisTitle);
                    again.Hide();
                }
                // The paths saved before the second start are put back, so later tests run with
                // the values held before this one.
                clsIniFile.INIFILE_NAME = paths[0];
                clsCommon.DEF_DATA_FILE = paths[1];
                clsCommon.DEF_WAVEGRAPH_IMAGEFILE = paths[2];
                clsCommon.DEF_OUTPUTFILE = paths[3];
                clsCommon.SPLINE_HOKANX_FILE = paths[4];
                clsCommon.LSM_HOKANX_FILE = paths[5];
            });
        }

        [Fact]
        public void VersionInformation_Opens()
        {
            string shown = null;
            Ui.Run(() =>
            {
                // The lambda records the version window's title and clicks its button1.
                Ui.Answer<frm_Version>(f => { shown = f.Text; Ui.Get<Button>(f, "button1").PerformClick(); });
                Ui.Call("バージョン情報ToolStripMenuItem_Click");
            });
            Assert.Equal("  [バージョン情報]", shown);
        }
    }
}
