using System;

namespace SignalSmoothing
{
    /// <summary>
    /// 全画面で共有する設定値と共通処理です。
    /// </summary>
    public class clsCommon
    {
        //----------------
        //バージョン情報
        //----------------
        public static string SoftWare_String = "Signal Smoothing";
        /// <summary>
        /// The program is the trial until the USB key answers in Check_SirialNumber.
        /// </summary>
        public static bool gVersion_Demo = true;
        public static string gVersion_String = SoftWare_String + " (お試し版)";
        public static string gSubTitle1_String = "お試し版";

        //----------------
        //シリアルＵＳＢキー
        //----------------
        public static string _TyrSirialGrup = "SignalSmoothing";
        public static int _SirialSubNumber = 0;
        public static string _SirialNumberMsg = "";

        //----------------
        //表示するスムージングメニュー
        //----------------
        public static bool gVISIBLE_FFT = true;
        public static bool gVISIBLE_LOESS = true;
        public static bool gVISIBLE_SAVGOL = true;
        public static bool gVISIBLE_SPLINE = true;
        public static bool gVISIBLE_BEZIER = true;
        public static bool gVISIBLE_LSM = true;
        public static bool gVISIBLE_SHIRLEY = true;

        //----------------
        //ファイル (frm_main_Load joins Get_AppPath() in front of each)
        //----------------
        public static string DEF_DATA_FILE = @"\SampleData\SAMPLE_DATA.CSV";
        public static string DEF_WAVEGRAPH_IMAGEFILE = @"\SampleData\SAMPLE_DATA.bmp";
        public static string DEF_OUTPUTFILE = @"\SampleData\SAMPLE_DATA_OUT.CSV";

        public static int SPLINE_HOKANX_FLAG = 0;
        public static string SPLINE_HOKANX_FILE = @"\SampleData\SAMPLE_Spline_XDATA.CSV";
        public static int LSM_HOKANX_FLAG = 0;
        public static string LSM_HOKANX_FILE = @"\SampleData\SAMPLE_LSM_XDATA.CSV";

        //----------------
        //画面状態
        //----------------
        public static int LOAD_DATA_FLAG = 0;
        public static int CHART_TYPE = 0;
        public static int SMOOTHING_TYPE = 0;
        public static int SAVITZKY_GOLAY_SMOOTHING_NUMBER = 0;
        public static bool gForm_OkCancelFlag = false;

        /// <summary>
        /// A stored setting brought into a NumericUpDown's range, since setting Value outside it
        /// throws. NaN becomes the minimum.
        /// </summary>
        public static decimal Get_Range_Value(System.Windows.Forms.NumericUpDown aNum, double aValue)
        {
            if (double.IsNaN(aValue) || aValue < (double)aNum.Minimum) { return aNum.Minimum; }
            if (aValue > (double)aNum.Maximum) { return aNum.Maximum; }
            return (decimal)aValue;
        }

        /// <summary>
        /// The program's folder, without a trailing separator.
        /// </summary>
        public static string Get_AppPath()
        {
            return System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
        }

        /// <summary>
        /// The name after the last "\" or "/".
        /// </summary>
        public static string Get_File_Name(string aPath)
        {
            return aPath.Substring(aPath.LastIndexOfAny(new char[] { '\\', '/' }) + 1);
        }

        /// <summary>
        /// The name after the last "\" or "/", without its extension.
        /// </summary>
        public static string Get_File_Name_Without(string aPath)
        {
            string name = Get_File_Name(aPath);
            int dot = name.LastIndexOf('.');
            return (dot < 0) ? name : name.Substring(0, dot);
        }

        /// <summary>
        /// The folder before the last "\" or "/", without a trailing separator.
        /// </summary>
        public static string Get_Directory_Name(string aPath)
        {
            int sep = aPath.LastIndexOfAny(new char[] { '\\', '/' });
            return (sep < 0) ? "" : aPath.Substring(0, sep);
        }
    }
}
