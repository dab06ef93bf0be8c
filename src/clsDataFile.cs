using System;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace SignalSmoothing
{
    /// <summary>
    /// 入力データファイル(CSV)の選択と読込みです。
    /// </summary>
    public class clsDataFile
    {
        /// <summary>
        /// Asks for the input file. OK stores it in DEF_DATA_FILE and returns 0, cancel returns -1.
        /// </summary>
        public static int File_Read_Data()
        {
            OpenFileDialog dlg = new OpenFileDialog();

            dlg.FileName = clsCommon.Get_File_Name(clsCommon.DEF_DATA_FILE);
            dlg.InitialDirectory = clsCommon.Get_Directory_Name(clsCommon.DEF_DATA_FILE);
            dlg.Filter =
            "データファイル(*.CSV;*.csv)|*.CSV;*.csv|すべてのファイル(*.*)|*.*";
            dlg.FilterIndex = 1;
            dlg.Title = "開くファイル(データ)を選択してください";
            dlg.RestoreDirectory = true;
            dlg.CheckFileExists = true;

            if (dlg.ShowDialog() != DialogResult.OK)
            {
                return -1;
            }

            clsCommon.DEF_DATA_FILE = dlg.FileName;
            return 0;
        }

        /// <summary>
        /// Reads one "X,Y" point a line (further columns are ignored) into gDataX, gDataY and
        /// gDataCount, sets the plot ranges from the data and sizes the LSM weights. A line that is
        /// not two numbers throws, and the data loaded before stays as it was.
        /// </summary>
        public static void Get_CSVFile_Data(string aFileName)
        {
            string[] lines = System.IO.File.ReadAllLines(aFileName);
            double[] x = new double[lines.Length];
            double[] y = new double[lines.Length];
            int count = 0;

            foreach (string line in lines)
            {
                if (line.Trim() == "") { continue; }
                string[] b = line.Split(',');
                x[count] = double.Parse(b[0], CultureInfo.InvariantCulture);
                y[count] = double.Parse(b[1], CultureInfo.InvariantCulture);
                count++;
            }
            if (count == 0) { throw new System.IO.InvalidDataException(aFileName); }

            Array.Resize(ref x, count);
            Array.Resize(ref y, count);
            clsGraphLib.gDataX = x;
            clsGraphLib.gDataY = y;
            clsGraphLib.gDataCount = count;

            clsGraphLib.PLOT2D_X_MIN = x.Min();
            clsGraphLib.PLOT2D_X_MAX = x.Max();
            clsGraphLib.PLOT2D_Y_MIN = y.Min();
            clsGraphLib.PLOT2D_Y_MAX = y.Max();

            clsSmoothing.WLSM_WEIGHT_DATA = new double[count];
        }

        /// <summary>
        /// Asks for the X-value file of the spline and LSM dialogs, starting at aFileName. Returns
        /// the choice, or aFileName on cancel.
        /// </summary>
        public static string File_Select_XFile(IWin32Window aOwner, string aFileName)
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.FileName = clsCommon.Get_File_Name(aFileName);
                dlg.InitialDirectory = clsCommon.Get_Directory_Name(aFileName);
                dlg.Filter =
                "X値ファイル(*.CSV;*.csv)|*.CSV;*.csv|すべてのファイル(*.*)|*.*";
                dlg.FilterIndex = 1;
                dlg.Title = "X値ファイルを選択してください";
                dlg.RestoreDirectory = true;
                dlg.CheckFileExists = true;

                return (dlg.ShowDialog(aOwner) == DialogResult.OK) ? dlg.FileName : aFileName;
            }
        }

        /// <summary>
        /// Reads the X values of the spline and LSM X-file mode, one a line, into aDataX and returns
        /// their count. A file that can't be read, or a line that is not a number, throws.
        /// </summary>
        public static int Get_XFile_Data(string aFileName, ref double[] aDataX)
        {
            string[] lines = System.IO.File.ReadAllLines(aFileName);
            double[] x = new double[lines.Length];
            int count = 0;

            foreach (string line in lines)
            {
                if (line.Trim() == "") { continue; }
                x[count] = double.Parse(line.Split(',')[0], CultureInfo.InvariantCulture);
                count++;
            }
            if (count == 0) { throw new System.IO.InvalidDataException(aFileName); }

            Array.Resize(ref x, count);
            aDataX = x;
            return count;
        }
    }
}
