/*
 * Saves and loads the program's settings in a Windows INI file through the kernel32 profile-string
 * functions. The settings fall into three sections: a System section of directories, a Smoothing
 * section of filter parameters and a Plot section of chart appearance. Each public method is
 * static, takes the file path first, and handles every value as a string: writers trim each
 * argument and store it under a fixed key, while readers fill ref arguments with trimmed text or a
 * per-key default. A method returns 0, or -1 after showing a warning dialog when a .NET exception
 * is caught. The Smoothing section is shared by two writer/reader pairs whose key sets do not
 * overlap, so the pairs can run in either order without overwriting each other.
 */
using System.Text;

namespace SignalSmoothing
{
    /// <summary>
    /// Has no instance state: every method works only from its arguments and the constants declared
    /// here, so the methods can be called in any combination without setup.
    /// </summary>
    public class clsIniFile
    {
// Start of Constant Defining *******************************************************
        public static string INIFILE_NAME = @"\SignalSmoothing.ini";

        /// <summary>
        /// Character capacity of each read buffer, passed to GetPrivateProfileString as nSize. The
        /// API always writes a terminating NUL, so a stored value longer than 255 characters comes
        /// back cut to its first 255.
        /// </summary>
        const int BUFF_LEN = 256;
// End of Constant Defining *********************************************************
//*************************************************
// Windows API
// GetPrivateProfileString
// WritePrivateProfileString
//*************************************************
        [System.Runtime.InteropServices.DllImport("kernel32.dll")]
        private static extern uint GetPrivateProfileString(
           string lpApplicationName,
           string lpKeyName,
           string lpDefault,
           StringBuilder StringBuilder,
           uint nSize,
           string lpFileName);

        /// <summary>
        /// Declared without a CharSet, so strings are marshalled as ANSI. The function reports
        /// failure only through a zero return value, not by throwing, and it creates the file when
        /// the path names a file that does not exist yet.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("kernel32.dll")]
        private static extern uint WritePrivateProfileString(
           string lpApplicationName,
           string lpEntryName,
           string lpEntryString,
           string lpFileName);
// ini file(System) - 
        const string DESEC_SDF = "System";
        /// <summary>
        /// Keys of the System section. Each one holds a directory path, and each is read back with
        /// an empty-string default, so a missing entry shows up as "".
        /// </summary>
        const string DESEC_KEY_LOADDIR = "DataDir";
        const string DESEC_KEY_SAVE_WAVEGRAPHDIR = "SaveWaveGraphDir";
        const string DESEC_KEY_DEF_OUTPUTDIR = "OutputDir";
// ini file(Data) - 
        const string DESEC_DAT = "Smoothing";
        /// <summary>
        /// Keys of the Smoothing section, shared by two method pairs. The constants up to
        /// SAVGOLgigen, plus SHIRLEYpoints, go through WriteIniData_Key and ReadIniData_Key; the
        /// SPLINE, BEZIER and LSM keys go through the Data2 pair. The string values are the literal
        /// key text in the file, so changing one leaves settings saved under the old text unread.
        /// </summary>
        const string DESEC_KEY_FFT_SAVGOL_ENABLED = "FFTSavGolEnabled";
        const string DESEC_KEY_FFT_TYPE = "FFTtype";
        const string DESEC_KEY_FFT_POINTS = "FFTpoints";
        const string DESEC_KEY_FFT_CUTOFF = "FFTcutoff";
        /// <summary>
        /// The stored key text is AVGpoints, and so are the parameter names of both Data1 methods;
        /// only this constant's name differs.
        /// </summary>
        const string DESEC_KEY_LOESS_POINTS = "AVGpoints";
        const string DESEC_KEY_SAVGOL_POINTST = "SAVGOLpointSt";
        const string DESEC_KEY_SAVGOL_POINTED = "SAVGOLpointEd"; 
        const string DESEC_KEY_SAVGOL_LOGDATA = "SAVGOLlogData";
        const string DESEC_KEY_SAVGOL_CUMULATIVE = "SAVGOLcumulative";
        const string DESEC_KEY_SAVGOL_SMOOTHCNT = "SAVGOLsmoothcnt";
        const string DESEC_KEY_SAVGOL_SMOOTHMAXCNT = "SAVGOLsmoothmaxcnt";
        const string DESEC_KEY_SAVGOL_POINTL = "SAVGOLpointL";
        const string DESEC_KEY_SAVGOL_POINTR = "SAVGOLpointR";
        const string DESEC_KEY_SAVGOL_GIGEN = "SAVGOLgigen";
 
        const string DESEC_KEY_SPLINE_POINT = "SPLINEpoints";
        const string DESEC_KEY_SPLINE_HOKANXFLAG = "SPLINEhokanXflag";
        /// <summary>
        /// The value under this key is read with a CSV file path as its default.
        /// </summary>
        const string DESEC_KEY_SPLINE_HOKANFILE = "SPLINEhokanDir";
 
        const string DESEC_KEY_BEZIER_GIGEN = "BEZIERgigen";
        const string DESEC_KEY_BEZIER_POINT = "BEZIERpoints";
        const string DESEC_KEY_BEZIER_CLOSED = "BEZIERclosed";
 
        const string DESEC_KEY_LSM_GIGEN = "LSMgigen";
        const string DESEC_KEY_LSM_POINT = "LSMpoints"; 
        const string DESEC_KEY_LSM_HOKANXFLAG = "LSMhokanXflag";
        const string DESEC_KEY_LSM_HOKANFILE = "LSMhokanDir";
 
        /// <summary>
        /// Although declared after the LSM keys, this key is written and read by the Data1 pair,
        /// between SAVGOLsmoothmaxcnt and SAVGOLpointL.
        /// </summary>
        const string DESEC_KEY_SHIRLEY_POINTS = "SHIRLEYpoints";

// ini file(Plot) - 
        const string DESEC_PLOT = "Plot";    
        /// <summary>
        /// Keys of the Plot section. None of them has a read default, so each missing key comes
        /// back as an empty string.
        /// </summary>
        const string DESEC_KEY_GRAPH_TITLE1 = "Graph_Title1";
        const string DESEC_KEY_XAXISTITLE = "XAxisTitle";
        const string DESEC_KEY_YAXISTITLE = "YAxisTitle";
        const string DESEC_KEY_LINECOLOR1 = "LineColor1";
        const string DESEC_KEY_LINECOLOR2 = "LineColor2";
        const string DESEC_KEY_LINESIZE1 = "LineSize1";
        const string DESEC_KEY_LINESIZE2 = "LineSize2";
        const string DESEC_KEY_LINESTYLE1 = "LineStyle1";
        const string DESEC_KEY_LINESTYLE2 = "LineStyle2";
        const string DESEC_KEY_MARKPLOTFLAG = "MarkPlotFlag";
        const string DESEC_KEY_MARKCOLOR1 = "MarkColor1";
        const string DESEC_KEY_MARKCOLOR2 = "MarkColor2";
        const string DESEC_KEY_MARKSIZE1 = "MarkSize1";
        const string DESEC_KEY_MARKSIZE2 = "MarkSize2";
        const string DESEC_KEY_LEGENDFLAG = "LegendFlag";
        const string DESEC_KEY_LEGENDLABEL1 = "LegendLabel1";
        const string DESEC_KEY_LEGENDLABEL2 = "LegendLabel2";
        const string DESEC_KEY_LEGENDXOFFSET = "LegendXOffset";
        const string DESEC_KEY_LEGENDYOFFSET = "LegendYOffset";
        const string DESEC_KEY_LEGENDBORDERTYPE = "LegendBorderType";
        
//*************************************************
// WriteIni
//*************************************************
//*************************
// System
//*************************
        public static int WriteIniSystem_Key(
            string aFilePath,
            string aDataDir,
            string aSaveWaveGraphDir,
            string aOutputDir)
        {
            // Stays 0 unless a .NET exception is thrown inside the try block, for example Trim on
            // a null argument. The uint result of each API call is not inspected, so a write the
            // API rejects still leaves the result at 0.
            int mError = 0;

            try
            {
                // Each value is trimmed before storing, so leading and trailing blanks never reach
                // the file. The three keys are written one by one, so an exception on the second
                // call leaves the first key already saved.
                WritePrivateProfileString(DESEC_SDF, DESEC_KEY_LOADDIR, aDataDir.Trim(), aFilePath);
                WritePrivateProfileString(DESEC_SDF, DESEC_KEY_SAVE_WAVEGRAPHDIR, aSaveWaveGraphDir.Trim(), aFilePath);
                WritePrivateProfileString(DESEC_SDF, DESEC_KEY_DEF_OUTPUTDIR, aOutputDir.Trim(), aFilePath);
            }
            catch (System.Exception e)
            {
                string strErrMessage = e.Message;
                mError = -1;
                // The warning dialog is modal, and the caught exception's text is not shown in it.
                // The exception is not rethrown either; the caller learns of the failure only
                // through the -1 result.
                System.Windows.Forms.MessageBox.Show("File error '-291':" + System.Environment.NewLine + "It failed in writing .ini file.", "File write error",
                                    System.Windows.Forms.MessageBoxButtons.OK,
                                    System.Windows.Forms.MessageBoxIcon.Warning);
            }

            // A 0 result means all three values were handed to the API, not that the file was
            // verified afterwards.
            return mError;
        }

//*************************
// Data1
//*************************
        public static int WriteIniData_Key(
            string aFilePath,
            string aFFTSavGolEnabled,
            string aFFTtype,
            string aFFTpoints,
            string aFFTcutoff,
            string aAVGpoints,
            string aSAVGOLpointSt,
            string aSAVGOLpointEd,
            string aSAVGOLlogData,
            string aSAVGOLcumulative,
            string aSAVGOLsmoothcnt,
            string aSAVGOLsmoothmaxcnt,
            string aSHIRLEYpoints,
            string aSAVGOLpointL,
            string aSAVGOLpointR,
            string aSAVGOLgigen)
         {
             // Writes fifteen Smoothing keys. All arguments are strings, so numeric text such as
             // the FFT cutoff is stored exactly as the caller formatted it, after trimming.
             int mError = 0;
 
             try
             {
                // Keys are written in parameter order, with SHIRLEYpoints between
                // SAVGOLsmoothmaxcnt and SAVGOLpointL. The API changes an existing key's value in
                // place and adds a new key to the end of its section.
                WritePrivateProfileString(DESEC_DAT, DESEC_KEY_FFT_SAVGOL_ENABLED, aFFTSavGolEnabled.Trim(), aFilePath);
                 WritePrivateProfileString(DESEC_DAT, DESEC_KEY_FFT_TYPE, aFFTtype.Trim(), aFilePath);
                 WritePrivateProfileString(DESEC_DAT, DESEC_KEY_FFT_POINTS, aFFTpoints.Trim(), aFilePath);
                 WritePrivateProfileString(DESEC_DAT, DESEC_KEY_FFT_CUTOFF, aFFTcutoff.Trim(), aFilePath);
                 WritePrivateProfileString(DESEC_DAT, DESEC_KEY_LOESS_POINTS, aAVGpoints.Trim(), aFilePath);
                 WritePrivateProfileString(DESEC_DAT, DESEC_KEY_SAVGOL_POINTST, aSAVGOLpointSt.Trim(), aFilePath);
                 WritePrivateProfileString(DESEC_DAT, DESEC_KEY_SAVGOL_POINTED, aSAVGOLpointEd.Trim(), aFilePath);
                 WritePrivateProfileString(DESEC_DAT, DESEC_KEY_SAVGOL_LOGDATA, aSAVGOLlogData.Trim(), aFilePath);
                 WritePrivateProfileString(DESEC_DAT, DESEC_KEY_SAVGOL_CUMULATIVE, aSAVGOLcumulative.Trim(), aFilePath);
                 WritePrivateProfileString(DESEC_DAT, DESEC_KEY_SAVGOL_SMOOTHCNT, aSAVGOLsmoothcnt.Trim(), aFilePath);
                 WritePrivateProfileString(DESEC_DAT, DESEC_KEY_SAVGOL_SMOOTHMAXCNT, aSAVGOLsmoothmaxcnt.Trim(), aFilePath);
                WritePrivateProfileString(DESEC_DAT, DESEC_KEY_SHIRLEY_POINTS, aSHIRLEYpoints.Trim(), aFilePath);
                 WritePrivateProfileString(DESEC_DAT, DESEC_KEY_SAVGOL_POINTL, aSAVGOLpointL.Trim(), aFilePath);
                 WritePrivateProfileString(DESEC_DAT, DESEC_KEY_SAVGOL_POINTR, aSAVGOLpointR.Trim(), aFilePath);
                 // This is the last Data1 key. Any other key already in the Smoothing section,
                 // including the Data2 keys, is left untouched by this method.
                 WritePrivateProfileString(DESEC_DAT, DESEC_KEY_SAVGOL_GIGEN, aSAVGOLgigen.Trim(), aFilePath);

             }
             catch (System.Exception e)
             {
                 string strErrMessage = e.Message;
                 mError = -1;
                 // The code '-291-1' tells this group's write failure apart from the System and
                 // Data2 writers in the dialog text.
                 System.Windows.Forms.MessageBox.Show("File error '-291-1':" + System.Environment.NewLine + "It failed in writing .ini file.", "File write error",
                           System.Windows.Forms.MessageBoxButtons.OK,
                           System.Windows.Forms.MessageBoxIcon.Warning);
             }
 
             return mError;
         }
//*************************
// Data 2
//*************************
        public static int WriteIniData2_Key(
            string aFilePath,
            string aSPLINEpoints,
            string aSPLINEhokanXflag,
            string aSPLINEhokanDir,
            string aBEZIERgigen,
            string aBEZIERpoints,
            string aBEZIERclosed,
            string aLSMgigen,
            string aLSMpoints,
            string aLSMhokanXflag,
            string aLSMhokanDir)
 
        {
            // Writes the ten SPLINE, BEZIER and LSM keys into the same Smoothing section that
            // WriteIniData_Key uses. Because the two key sets do not overlap, running both methods
            // in either order gives the same file content.
            int mError = 0;
 
            try
            {
                 WritePrivateProfileString(DESEC_DAT, DESEC_KEY_SPLINE_POINT, aSPLINEpoints.Trim(), aFilePath);
                 WritePrivateProfileString(DESEC_DAT, DESEC_KEY_SPLINE_HOKANXFLAG, aSPLINEhokanXflag.Trim(), aFilePath);
                 // The path argument is stored as given after trimming. Nothing here checks that
                 // the path exists or is well formed.
                 WritePrivateProfileString(DESEC_DAT, DESEC_KEY_SPLINE_HOKANFILE, aSPLINEhokanDir.Trim(), aFilePath);

                 WritePrivateProfileString(DESEC_DAT, DESEC_KEY_BEZIER_GIGEN, aBEZIERgigen.Trim(), aFilePath);
                 WritePrivateProfileString(DESEC_DAT, DESEC_KEY_BEZIER_POINT, aBEZIERpoints.Trim(), aFilePath);
                 WritePrivateProfileString(DESEC_DAT, DESEC_KEY_BEZIER_CLOSED, aBEZIERclosed.Trim(), aFilePath);

                 WritePrivateProfileString(DESEC_DAT, DESEC_KEY_LSM_GIGEN, aLSMgigen.Trim(), aFilePath);
                 WritePrivateProfileString(DESEC_DAT, DESEC_KEY_LSM_POINT, aLSMpoints.Trim(), aFilePath);
                 WritePrivateProfileString(DESEC_DAT, DESEC_KEY_LSM_HOKANXFLAG, aLSMhokanXflag.Trim(), aFilePath);
                 // If an exception stops the sequence before this point, the keys written before
                 // it keep their new values while the rest keep whatever the file held before.
                 WritePrivateProfileString(DESEC_DAT, DESEC_KEY_LSM_HOKANFILE, aLSMhokanDir.Trim(), aFilePath);
            }
            catch (System.Exception e)
            {
                string strErrMessage = e.Message;
                mError = -1;
                // The code '-291-2' identifies a failure in this method.
                System.Windows.Forms.MessageBox.Show("File error '-291-2':" + System.Environment.NewLine + "It failed in writing .ini file.", "File write error",
                                    System.Windows.Forms.MessageBoxButtons.OK,
                                    System.Windows.Forms.MessageBoxIcon.Warning);
            }
 
            return mError;
        }

//*************************
// Plot
//*************************
        public static int WriteIniPlot_Key(
            string aFilePath,
            string aGraph_Title1, 
            string aXAxisTitle, 
            string aYAxisTitle, 
            string aLineSize1,
            string aLineSize2,
            string aMarkPlotFlag,
            string aMarkSize1,
            string aMarkSize2,
            string aLegendFlag,
            string aLegendLabel1,
            string aLegendLabel2,
            string aLegendXOffset,
            string aLegendYOffset,
            string aLegendBorderType,
            string aLineColor1,
            string aLineColor2,
            string aMarkColor1,
            string aMarkColor2,
            string aLineStyle1,
            string aLineStyle2)

        {
            // The signature lists the line sizes first and the colours and styles last, but the
            // writes below put the colours right after the axis titles. Callers must match
            // arguments to the signature, not to the file layout.
            int mError = 0;

            try
            {
                // Twenty Plot keys are written, one per parameter, each trimmed. Empty strings are
                // stored as empty values rather than being skipped.
                WritePrivateProfileString(DESEC_PLOT, DESEC_KEY_GRAPH_TITLE1, aGraph_Title1.Trim(), aFilePath);
                WritePrivateProfileString(DESEC_PLOT, DESEC_KEY_XAXISTITLE, aXAxisTitle.Trim(), aFilePath);
                WritePrivateProfileString(DESEC_PLOT, DESEC_KEY_YAXISTITLE, aYAxisTitle.Trim(), aFilePath);
                WritePrivateProfileString(DESEC_PLOT, DESEC_KEY_LINECOLOR1, aLineColor1.Trim(), aFilePath);
                WritePrivateProfileString(DESEC_PLOT, DESEC_KEY_LINECOLOR2, aLineColor2.Trim(), aFilePath);
                WritePrivateProfileString(DESEC_PLOT, DESEC_KEY_LINESIZE1, aLineSize1.Trim(), aFilePath);
                WritePrivateProfileString(DESEC_PLOT, DESEC_KEY_LINESIZE2, aLineSize2.Trim(), aFilePath);
                WritePrivateProfileString(DESEC_PLOT, DESEC_KEY_LINESTYLE1, aLineStyle1.Trim(), aFilePath);
                WritePrivateProfileString(DESEC_PLOT, DESEC_KEY_LINESTYLE2, aLineStyle2.Trim(), aFilePath);
                WritePrivateProfileString(DESEC_PLOT, DESEC_KEY_MARKPLOTFLAG, aMarkPlotFlag.Trim(), aFilePath);
                WritePrivateProfileString(DESEC_PLOT, DESEC_KEY_MARKCOLOR1, aMarkColor1.Trim(), aFilePath);
                WritePrivateProfileString(DESEC_PLOT, DESEC_KEY_MARKCOLOR2, aMarkColor2.Trim(), aFilePath);
                WritePrivateProfileString(DESEC_PLOT, DESEC_KEY_MARKSIZE1, aMarkSize1.Trim(), aFilePath);
                WritePrivateProfileString(DESEC_PLOT, DESEC_KEY_MARKSIZE2, aMarkSize2.Trim(), aFilePath);
                WritePrivateProfileString(DESEC_PLOT, DESEC_KEY_LEGENDFLAG, aLegendFlag.Trim(), aFilePath);
                WritePrivateProfileString(DESEC_PLOT, DESEC_KEY_LEGENDLABEL1, aLegendLabel1.Trim(), aFilePath);
                WritePrivateProfileString(DESEC_PLOT, DESEC_KEY_LEGENDLABEL2, aLegendLabel2.Trim(), aFilePath);
                WritePrivateProfileString(DESEC_PLOT, DESEC_KEY_LEGENDXOFFSET, aLegendXOffset.Trim(), aFilePath);
                WritePrivateProfileString(DESEC_PLOT, DESEC_KEY_LEGENDYOFFSET, aLegendYOffset.Trim(), aFilePath);
                // Keys in the Plot section that are not among these twenty stay in the file,
                // because nothing here removes entries.
                WritePrivateProfileString(DESEC_PLOT, DESEC_KEY_LEGENDBORDERTYPE, aLegendBorderType.Trim(), aFilePath); 
 
            }
            catch (System.Exception e)
            {
                string strErrMessage = e.Message;
                mError = -1;
                // This reuses the '-291' code of WriteIniSystem_Key, so the dialog alone does not
                // say which of the two writers failed.
                System.Windows.Forms.MessageBox.Show("File error '-291':" + System.Environment.NewLine + "It failed in writing .ini file.", "File write error",
                                    System.Windows.Forms.MessageBoxButtons.OK,
                                    System.Windows.Forms.MessageBoxIcon.Warning);
            }

            return mError;
        }

//*************************************************
// ReadIni
//*************************************************
//*************************
// System
//*************************
        public static int ReadIniSystem_Key(string aFilePath,
                                  ref string aDataDir,
                                  ref string aSaveWaveGraphDir,
                                  ref string aOutputDir)

         {
             // A fresh builder of BUFF_LEN capacity is created for each key below, so every read
             // starts from an empty buffer whose capacity is exactly the nSize passed to the API.
             StringBuilder wBuffVarItem = null;
             int mError = 0;

             try
             {
                 string strBuff = "";
  
                 wBuffVarItem = new StringBuilder(BUFF_LEN);
                 // A missing file, section or key gives the default argument (here an empty
                 // string) without an exception. The returned character count is not examined, so
                 // these cases still end with result 0.
                 GetPrivateProfileString(DESEC_SDF, DESEC_KEY_LOADDIR, "", wBuffVarItem, System.Convert.ToUInt32(wBuffVarItem.Capacity), aFilePath);
                 strBuff = wBuffVarItem.ToString();
                // Any NUL character in the text becomes a space, which the Trim below drops when
                // it sits at either end. A NUL between other characters would stay as an inner
                // space.
                strBuff = strBuff.Replace(System.Convert.ToChar(0), ' ');
                 // Each ref argument is assigned only after its own read finishes. If an exception
                 // stops the sequence, earlier arguments already hold file values while later ones
                 // keep what the caller passed in.
                 aDataDir = strBuff.Trim();

                 wBuffVarItem = new StringBuilder(BUFF_LEN);
                 GetPrivateProfileString(DESEC_SDF, DESEC_KEY_SAVE_WAVEGRAPHDIR, "", wBuffVarItem, System.Convert.ToUInt32(wBuffVarItem.Capacity), aFilePath);
                 strBuff = wBuffVarItem.ToString();
                strBuff = strBuff.Replace(System.Convert.ToChar(0), ' ');
                 aSaveWaveGraphDir = strBuff.Trim();
  
                 wBuffVarItem = new StringBuilder(BUFF_LEN);
                 GetPrivateProfileString(DESEC_SDF, DESEC_KEY_DEF_OUTPUTDIR, "", wBuffVarItem, System.Convert.ToUInt32(wBuffVarItem.Capacity), aFilePath);
                 strBuff = wBuffVarItem.ToString();
                strBuff = strBuff.Replace(System.Convert.ToChar(0), ' ');
                 aOutputDir = strBuff.Trim();

             }
             catch (System.Exception e)
             {
                 string strErrMessage = e.Message;
                 mError = -1;
                 // The code '-290' marks a read failure here; ReadIniPlot_Key shows the same code.
                 System.Windows.Forms.MessageBox.Show("File error '-290':" + System.Environment.NewLine + "It failed in reading .ini file.", "File read error",
                                     System.Windows.Forms.MessageBoxButtons.OK,
                                     System.Windows.Forms.MessageBoxIcon.Warning);
             }

             return mError;
         }

//*************************
// Data1 
//*************************
         public static int ReadIniData_Key(string aFilePath, ref string aFFTSavGolEnabled, ref string aFFTtype, ref string aFFTpoints, ref string aFFTcutoff,
                                    ref string aAVGpoints, ref string aSAVGOLpointSt, ref string aSAVGOLpointEd, 
                                    ref string aSAVGOLlogData, ref string aSAVGOLcumulative, ref string aSAVGOLsmoothcnt, ref string aSAVGOLsmoothmaxcnt,
                                    ref string aSHIRLEYpoints,
                                    ref string aSAVGOLpointL, ref string aSAVGOLpointR, ref string aSAVGOLgigen)

         {
             // Reads the fifteen keys that WriteIniData_Key writes, with the same parameter order.
             // Each key has its own default, so a new or partial file still yields non-empty
             // strings for every argument.
             StringBuilder wBuffVarItem = null;
             int mError = 0;

             try
             {
                 string strBuff = "";

                 wBuffVarItem = new StringBuilder(BUFF_LEN);
                // Defaults apply key by key. For example, a file holding only FFTtype=2 returns
                // "2" for FFTtype, "1" for FFTSavGolEnabled, "10" for FFTpoints and "10.0" for
                // FFTcutoff.
                GetPrivateProfileString(DESEC_DAT, DESEC_KEY_FFT_SAVGOL_ENABLED, "1", wBuffVarItem, System.Convert.ToUInt32(wBuffVarItem.Capacity), aFilePath);
                 strBuff = wBuffVarItem.ToString();
                strBuff = strBuff.Replace(System.Convert.ToChar(0), ' ');
                aFFTSavGolEnabled = strBuff.Trim();

                wBuffVarItem = new StringBuilder(BUFF_LEN);
                GetPrivateProfileString(DESEC_DAT, DESEC_KEY_FFT_TYPE, "1", wBuffVarItem, System.Convert.ToUInt32(wBuffVarItem.Capacity), aFilePath);
                 strBuff = wBuffVarItem.ToString();
                strBuff = strBuff.Replace(System.Convert.ToChar(0), ' ');
                aFFTtype = strBuff.Trim();

                wBuffVarItem = new StringBuilder(BUFF_LEN);
                 GetPrivateProfileString(DESEC_DAT, DESEC_KEY_FFT_POINTS, "10", wBuffVarItem, System.Convert.ToUInt32(wBuffVarItem.Capacity), aFilePath);
                 strBuff = wBuffVarItem.ToString();
                strBuff = strBuff.Replace(System.Convert.ToChar(0), ' ');
                 aFFTpoints = strBuff.Trim();

                 wBuffVarItem = new StringBuilder(BUFF_LEN);
                 // The cutoff default is the text "10.0"; converting it, or a stored value, to a
                 // number is left to the caller.
                 GetPrivateProfileString(DESEC_DAT, DESEC_KEY_FFT_CUTOFF, "10.0", wBuffVarItem, System.Convert.ToUInt32(wBuffVarItem.Capacity), aFilePath);
                 strBuff = wBuffVarItem.ToString();
                strBuff = strBuff.Replace(System.Convert.ToChar(0), ' ');
                 aFFTcutoff = strBuff.Trim();

                wBuffVarItem = new StringBuilder(BUFF_LEN);
                 GetPrivateProfileString(DESEC_DAT, DESEC_KEY_LOESS_POINTS, "10", wBuffVarItem, System.Convert.ToUInt32(wBuffVarItem.Capacity), aFilePath);
                 strBuff = wBuffVarItem.ToString();
                strBuff = strBuff.Replace(System.Convert.ToChar(0), ' ');
                 aAVGpoints = strBuff.Trim();
 
                 wBuffVarItem = new StringBuilder(BUFF_LEN);
                 GetPrivateProfileString(DESEC_DAT, DESEC_KEY_SAVGOL_POINTST, "5", wBuffVarItem, System.Convert.ToUInt32(wBuffVarItem.Capacity), aFilePath);
                 strBuff = wBuffVarItem.ToString();
                strBuff = strBuff.Replace(System.Convert.ToChar(0), ' ');
                 aSAVGOLpointSt = strBuff.Trim();

                 wBuffVarItem = new StringBuilder(BUFF_LEN);
                 GetPrivateProfileString(DESEC_DAT, DESEC_KEY_SAVGOL_POINTED, "5", wBuffVarItem, System.Convert.ToUInt32(wBuffVarItem.Capacity), aFilePath);
                 strBuff = wBuffVarItem.ToString();
                strBuff = strBuff.Replace(System.Convert.ToChar(0), ' ');
                 aSAVGOLpointEd = strBuff.Trim();
 
                 wBuffVarItem = new StringBuilder(BUFF_LEN);
                 // The log-data and cumulative entries default to "0", so an absent key reads as
                 // "0" rather than as an empty string.
                 GetPrivateProfileString(DESEC_DAT, DESEC_KEY_SAVGOL_LOGDATA, "0", wBuffVarItem, System.Convert.ToUInt32(wBuffVarItem.Capacity), aFilePath);
                 strBuff = wBuffVarItem.ToString();
                strBuff = strBuff.Replace(System.Convert.ToChar(0), ' ');
                 aSAVGOLlogData = strBuff.Trim();

                 wBuffVarItem = new StringBuilder(BUFF_LEN);
                 GetPrivateProfileString(DESEC_DAT, DESEC_KEY_SAVGOL_CUMULATIVE, "0", wBuffVarItem, System.Convert.ToUInt32(wBuffVarItem.Capacity), aFilePath);
                 strBuff = wBuffVarItem.ToString();
                strBuff = strBuff.Replace(System.Convert.ToChar(0), ' ');
                 aSAVGOLcumulative = strBuff.Trim();

                 wBuffVarItem = new StringBuilder(BUFF_LEN);
                 GetPrivateProfileString(DESEC_DAT, DESEC_KEY_SAVGOL_SMOOTHCNT, "0", wBuffVarItem, System.Convert.ToUInt32(wBuffVarItem.Capacity), aFilePath);
                 strBuff = wBuffVarItem.ToString();
                strBuff = strBuff.Replace(System.Convert.ToChar(0), ' ');
                 aSAVGOLsmoothcnt = strBuff.Trim();

                 wBuffVarItem = new StringBuilder(BUFF_LEN);
                 // SAVGOLsmoothmaxcnt defaults to "200" and SAVGOLsmoothcnt to "0". No relation
                 // between the two values is checked here, whether they come from the file or from
                 // the defaults.
                 GetPrivateProfileString(DESEC_DAT, DESEC_KEY_SAVGOL_SMOOTHMAXCNT, "200", wBuffVarItem, System.Convert.ToUInt32(wBuffVarItem.Capacity), aFilePath);
                 strBuff = wBuffVarItem.ToString();
                strBuff = strBuff.Replace(System.Convert.ToChar(0), ' ');
                 aSAVGOLsmoothmaxcnt = strBuff.Trim();

                 wBuffVarItem = new StringBuilder(BUFF_LEN);
                // SHIRLEYpoints defaults to "3" and is read in the same position it holds in the
                // parameter list.
                GetPrivateProfileString(DESEC_DAT, DESEC_KEY_SHIRLEY_POINTS, "3", wBuffVarItem, System.Convert.ToUInt32(wBuffVarItem.Capacity), aFilePath);
                 strBuff = wBuffVarItem.ToString();
                strBuff = strBuff.Replace(System.Convert.ToChar(0), ' ');
                 aSHIRLEYpoints = strBuff.Trim();

                 wBuffVarItem = new StringBuilder(BUFF_LEN);
                 GetPrivateProfileString(DESEC_DAT, DESEC_KEY_SAVGOL_POINTL, "10", wBuffVarItem, System.Convert.ToUInt32(wBuffVarItem.Capacity), aFilePath);
                 strBuff = wBuffVarItem.ToString();
                strBuff = strBuff.Replace(System.Convert.ToChar(0), ' ');
                 aSAVGOLpointL = strBuff.Trim();
 
                 wBuffVarItem = new StringBuilder(BUFF_LEN);
                 GetPrivateProfileString(DESEC_DAT, DESEC_KEY_SAVGOL_POINTR, "10", wBuffVarItem, System.Convert.ToUInt32(wBuffVarItem.Capacity), aFilePath);
                 strBuff = wBuffVarItem.ToString();
                strBuff = strBuff.Replace(System.Convert.ToChar(0), ' ');
                 aSAVGOLpointR = strBuff.Trim();
 
                 wBuffVarItem = new StringBuilder(BUFF_LEN);
                 // SAVGOLgigen defaults to "2", whereas BEZIERgigen and LSMgigen in
                 // ReadIniData2_Key default to "3".
                 GetPrivateProfileString(DESEC_DAT, DESEC_KEY_SAVGOL_GIGEN, "2", wBuffVarItem, System.Convert.ToUInt32(wBuffVarItem.Capacity), aFilePath);
                 strBuff = wBuffVarItem.ToString();
                strBuff = strBuff.Replace(System.Convert.ToChar(0), ' ');
                 aSAVGOLgigen = strBuff.Trim();
 
             }
             catch (System.Exception e)
             {
                 string strErrMessage = e.Message;
                 mError = -1;
                 // The code '-290-1' identifies a failure in this method.
                 System.Windows.Forms.MessageBox.Show("File error '-290-1':" + System.Environment.NewLine + "It failed in reading .ini file.", "File read error",
                                     System.Windows.Forms.MessageBoxButtons.OK,
                                     System.Windows.Forms.MessageBoxIcon.Warning);
             }

             return mError;
         }
//*************************
// Data 2
//*************************
         public static int ReadIniData2_Key(string aFilePath, 
            ref string aSPLINEpoints,
            ref string aSPLINEhokanXflag,
            ref string aSPLINEhokanDir,
            ref string aBEZIERgigen,
            ref string aBEZIERpoints,
            ref string aBEZIERclosed,
            ref string aLSMgigen,
            ref string aLSMpoints,
            ref string aLSMhokanXflag,
            ref string aLSMhokanDir)
        {
             // Reads the ten SPLINE, BEZIER and LSM keys from the Smoothing section, in the same
             // order as WriteIniData2_Key writes them and with matching parameters.
             StringBuilder wBuffVarItem = null;
             int mError = 0;

             try
             {
                 string strBuff = "";

                 wBuffVarItem = new StringBuilder(BUFF_LEN);
                 // The point counts default to "100" for SPLINE, BEZIER and LSM alike. The two X
                 // flags and BEZIERclosed default to "0".
                 GetPrivateProfileString(DESEC_DAT, DESEC_KEY_SPLINE_POINT, "100", wBuffVarItem, System.Convert.ToUInt32(wBuffVarItem.Capacity), aFilePath);
                 strBuff = wBuffVarItem.ToString();
                strBuff = strBuff.Replace(System.Convert.ToChar(0), ' ');
                 aSPLINEpoints = strBuff.Trim();

                 wBuffVarItem = new StringBuilder(BUFF_LEN);
                 GetPrivateProfileString(DESEC_DAT, DESEC_KEY_SPLINE_HOKANXFLAG, "0", wBuffVarItem, System.Convert.ToUInt32(wBuffVarItem.Capacity), aFilePath);
                 strBuff = wBuffVarItem.ToString();
                strBuff = strBuff.Replace(System.Convert.ToChar(0), ' ');
                 aSPLINEhokanXflag = strBuff.Trim();
 
                 wBuffVarItem = new StringBuilder(BUFF_LEN);
                 // The default here is a path beginning with a backslash. A stored value replaces
                 // it completely, and a stored value longer than 255 characters is cut at 255 by
                 // the buffer size.
                 GetPrivateProfileString(DESEC_DAT, DESEC_KEY_SPLINE_HOKANFILE, @"\SampleData\SAMPLE_Spline_XDATA.CSV", wBuffVarItem, System.Convert.ToUInt32(wBuffVarItem.Capacity), aFilePath);
                 strBuff = wBuffVarItem.ToString();
                strBuff = strBuff.Replace(System.Convert.ToChar(0), ' ');
                 aSPLINEhokanDir = strBuff.Trim();

                 wBuffVarItem = new StringBuilder(BUFF_LEN);
                 GetPrivateProfileString(DESEC_DAT, DESEC_KEY_BEZIER_GIGEN, "3", wBuffVarItem, System.Convert.ToUInt32(wBuffVarItem.Capacity), aFilePath);
                 strBuff = wBuffVarItem.ToString();
                strBuff = strBuff.Replace(System.Convert.ToChar(0), ' ');
                 aBEZIERgigen = strBuff.Trim();

                 wBuffVarItem = new StringBuilder(BUFF_LEN);
                 GetPrivateProfileString(DESEC_DAT, DESEC_KEY_BEZIER_POINT, "100", wBuffVarItem, System.Convert.ToUInt32(wBuffVarItem.Capacity), aFilePath);
                 strBuff = wBuffVarItem.ToString();
                strBuff = strBuff.Replace(System.Convert.ToChar(0), ' ');
                 aBEZIERpoints = strBuff.Trim();

                 wBuffVarItem = new StringBuilder(BUFF_LEN);
                 GetPrivateProfileString(DESEC_DAT, DESEC_KEY_BEZIER_CLOSED, "0", wBuffVarItem, System.Convert.ToUInt32(wBuffVarItem.Capacity), aFilePath);
                 strBuff = wBuffVarItem.ToString();
                strBuff = strBuff.Replace(System.Convert.ToChar(0), ' ');
                 aBEZIERclosed = strBuff.Trim();

                 wBuffVarItem = new StringBuilder(BUFF_LEN);
                 GetPrivateProfileString(DESEC_DAT, DESEC_KEY_LSM_GIGEN, "3", wBuffVarItem, System.Convert.ToUInt32(wBuffVarItem.Capacity), aFilePath);
                 strBuff = wBuffVarItem.ToString();
                strBuff = strBuff.Replace(System.Convert.ToChar(0), ' ');
                 aLSMgigen = strBuff.Trim();

                 wBuffVarItem = new StringBuilder(BUFF_LEN);
                 GetPrivateProfileString(DESEC_DAT, DESEC_KEY_LSM_POINT, "100", wBuffVarItem, System.Convert.ToUInt32(wBuffVarItem.Capacity), aFilePath);
                 strBuff = wBuffVarItem.ToString();
                strBuff = strBuff.Replace(System.Convert.ToChar(0), ' ');
                 aLSMpoints = strBuff.Trim();

                 wBuffVarItem = new StringBuilder(BUFF_LEN);
                 GetPrivateProfileString(DESEC_DAT, DESEC_KEY_LSM_HOKANXFLAG, "0", wBuffVarItem, System.Convert.ToUInt32(wBuffVarItem.Capacity), aFilePath);
                 strBuff = wBuffVarItem.ToString();
                strBuff = strBuff.Replace(System.Convert.ToChar(0), ' ');
                 aLSMhokanXflag = strBuff.Trim();
 
                 wBuffVarItem = new StringBuilder(BUFF_LEN);
                 // The LSM path default follows the same pattern as the SPLINE one, naming a
                 // different CSV file.
                 GetPrivateProfileString(DESEC_DAT, DESEC_KEY_LSM_HOKANFILE, @"\SampleData\SAMPLE_LSM_XDATA.CSV", wBuffVarItem, System.Convert.ToUInt32(wBuffVarItem.Capacity), aFilePath);
                 strBuff = wBuffVarItem.ToString();
                strBuff = strBuff.Replace(System.Convert.ToChar(0), ' ');
                 aLSMhokanDir = strBuff.Trim();

             }
             catch (System.Exception e)
             {
                 string strErrMessage = e.Message;
                 mError = -1;
                 // The code '-290-2' identifies a failure in this method.
                 System.Windows.Forms.MessageBox.Show("File error '-290-2':" + System.Environment.NewLine + "It failed in reading .ini file.", "File read error",
                                     System.Windows.Forms.MessageBoxButtons.OK,
                                     System.Windows.Forms.MessageBoxIcon.Warning);
             }

             return mError;
         }
//*************************
// Plot
//*************************
      public static int ReadIniPlot_Key(string aFilePath,
                               ref string aGraph_Title1,
                               ref string aXAxisTitle,
                               ref string aYAxisTitle,
                               ref string aLineSize1,
                               ref string aLineSize2,
                               ref string aMarkPlotFlag,
                               ref string aMarkSize1,
                               ref string aMarkSize2,
                               ref string aLegendFlag,
                               ref string aLegendLabel1,
                               ref string aLegendLabel2,
                               ref string aLegendXOffset,
                               ref string aLegendYOffset,
                               ref string aLegendBorderType,
                               ref string aLineColor1,
                               ref string aLineColor2,
                               ref string aMarkColor1,
                               ref string aMarkColor2,
                               ref string aLineStyle1,
                               ref string aLineStyle2)
        {
            // Reads the twenty Plot keys in signature order, which differs from the order
            // WriteIniPlot_Key writes them. Order has no effect on the result because each value
            // is fetched by its key.
            StringBuilder wBuffVarItem = null;
            int mError = 0;

            try
            {
                string strBuff = "";

                wBuffVarItem = new StringBuilder(BUFF_LEN);
                 // Every Plot default is empty, so on a new file all twenty ref arguments come
                 // back as "" with result 0. A caller converting sizes, offsets or colours to
                 // numbers has to allow for empty text.
                 GetPrivateProfileString(DESEC_PLOT, DESEC_KEY_GRAPH_TITLE1, "", wBuffVarItem, System.Convert.ToUInt32(wBuffVarItem.Capacity), aFilePath);
                 strBuff = wBuffVarItem.ToString();
                strBuff = strBuff.Replace(System.Convert.ToChar(0), ' ');
                 aGraph_Title1 = strBuff.Trim();

                wBuffVarItem = new StringBuilder(BUFF_LEN);
                GetPrivateProfileString(DESEC_PLOT, DESEC_KEY_XAXISTITLE, "", wBuffVarItem, System.Convert.ToUInt32(wBuffVarItem.Capacity), aFilePath);
                strBuff = wBuffVarItem.ToString();
                strBuff = strBuff.Replace(System.Convert.ToChar(0), ' ');
                aXAxisTitle = strBuff.Trim();

                wBuffVarItem = new StringBuilder(BUFF_LEN);
                GetPrivateProfileString(DESEC_PLOT, DESEC_KEY_YAXISTITLE, "", wBuffVarItem, System.Convert.ToUInt32(wBuffVarItem.Capacity), aFilePath);
                strBuff = wBuffVarItem.ToString();
                strBuff = strBuff.Replace(System.Convert.ToChar(0), ' ');
                aYAxisTitle = strBuff.Trim();

                wBuffVarItem = new StringBuilder(BUFF_LEN);
                GetPrivateProfileString(DESEC_PLOT, DESEC_KEY_LINESIZE1, "", wBuffVarItem, System.Convert.ToUInt32(wBuffVarItem.Capacity), aFilePath);
                strBuff = wBuffVarItem.ToString();
                strBuff = strBuff.Replace(System.Convert.ToChar(0), ' ');
                aLineSize1 = strBuff.Trim();

                wBuffVarItem = new StringBuilder(BUFF_LEN);
                GetPrivateProfileString(DESEC_PLOT, DESEC_KEY_LINESIZE2, "", wBuffVarItem, System.Convert.ToUInt32(wBuffVarItem.Capacity), aFilePath);
                strBuff = wBuffVarItem.ToString();
                strBuff = strBuff.Replace(System.Convert.ToChar(0), ' ');
                aLineSize2 = strBuff.Trim();

                wBuffVarItem = new StringBuilder(BUFF_LEN);
                GetPrivateProfileString(DESEC_PLOT, DESEC_KEY_MARKPLOTFLAG, "", wBuffVarItem, System.Convert.ToUInt32(wBuffVarItem.Capacity), aFilePath);
                strBuff = wBuffVarItem.ToString();
                strBuff = strBuff.Replace(System.Convert.ToChar(0), ' ');
                aMarkPlotFlag = strBuff.Trim();

                wBuffVarItem = new StringBuilder(BUFF_LEN);
                GetPrivateProfileString(DESEC_PLOT, DESEC_KEY_MARKSIZE1, "", wBuffVarItem, System.Convert.ToUInt32(wBuffVarItem.Capacity), aFilePath);
                strBuff = wBuffVarItem.ToString();
                strBuff = strBuff.Replace(System.Convert.ToChar(0), ' ');
                aMarkSize1 = strBuff.Trim();

                wBuffVarItem = new StringBuilder(BUFF_LEN);
                GetPrivateProfileString(DESEC_PLOT, DESEC_KEY_MARKSIZE2, "", wBuffVarItem, System.Convert.ToUInt32(wBuffVarItem.Capacity), aFilePath);
                strBuff = wBuffVarItem.ToString();
                strBuff = strBuff.Replace(System.Convert.ToChar(0), ' ');
                aMarkSize2 = strBuff.Trim();

                wBuffVarItem = new StringBuilder(BUFF_LEN);
                GetPrivateProfileString(DESEC_PLOT, DESEC_KEY_LEGENDFLAG, "", wBuffVarItem, System.Convert.ToUInt32(wBuffVarItem.Capacity), aFilePath);
                strBuff = wBuffVarItem.ToString();
                strBuff = strBuff.Replace(System.Convert.ToChar(0), ' ');
                aLegendFlag = strBuff.Trim();

                wBuffVarItem = new StringBuilder(BUFF_LEN);
                GetPrivateProfileString(DESEC_PLOT, DESEC_KEY_LEGENDLABEL1, "", wBuffVarItem, System.Convert.ToUInt32(wBuffVarItem.Capacity), aFilePath);
                strBuff = wBuffVarItem.ToString();
                strBuff = strBuff.Replace(System.Convert.ToChar(0), ' ');
                aLegendLabel1 = strBuff.Trim();

                wBuffVarItem = new StringBuilder(BUFF_LEN);
                GetPrivateProfileString(DESEC_PLOT, DESEC_KEY_LEGENDLABEL2, "", wBuffVarItem, System.Convert.ToUInt32(wBuffVarItem.Capacity), aFilePath);
                strBuff = wBuffVarItem.ToString();
                strBuff = strBuff.Replace(System.Convert.ToChar(0), ' ');
                aLegendLabel2 = strBuff.Trim();

                wBuffVarItem = new StringBuilder(BUFF_LEN);
                GetPrivateProfileString(DESEC_PLOT, DESEC_KEY_LEGENDXOFFSET, "", wBuffVarItem, System.Convert.ToUInt32(wBuffVarItem.Capacity), aFilePath);
                strBuff = wBuffVarItem.ToString();
                strBuff = strBuff.Replace(System.Convert.ToChar(0), ' ');
                aLegendXOffset = strBuff.Trim();

                wBuffVarItem = new StringBuilder(BUFF_LEN);
                GetPrivateProfileString(DESEC_PLOT, DESEC_KEY_LEGENDYOFFSET, "", wBuffVarItem, System.Convert.ToUInt32(wBuffVarItem.Capacity), aFilePath);
                strBuff = wBuffVarItem.ToString();
                strBuff = strBuff.Replace(System.Convert.ToChar(0), ' ');
                aLegendYOffset = strBuff.Trim();

                wBuffVarItem = new StringBuilder(BUFF_LEN);
                GetPrivateProfileString(DESEC_PLOT, DESEC_KEY_LEGENDBORDERTYPE, "", wBuffVarItem, System.Convert.ToUInt32(wBuffVarItem.Capacity), aFilePath);
                strBuff = wBuffVarItem.ToString();
                strBuff = strBuff.Replace(System.Convert.ToChar(0), ' ');
                aLegendBorderType = strBuff.Trim();

                wBuffVarItem = new StringBuilder(BUFF_LEN);
                // Colours come back as the stored text, in whatever form WriteIniPlot_Key was
                // given, after NUL replacement and trimming.
                GetPrivateProfileString(DESEC_PLOT, DESEC_KEY_LINECOLOR1, "", wBuffVarItem, System.Convert.ToUInt32(wBuffVarItem.Capacity), aFilePath);
                strBuff = wBuffVarItem.ToString();
                strBuff = strBuff.Replace(System.Convert.ToChar(0), ' ');
                aLineColor1 = strBuff.Trim();

                wBuffVarItem = new StringBuilder(BUFF_LEN);
                GetPrivateProfileString(DESEC_PLOT, DESEC_KEY_LINECOLOR2, "", wBuffVarItem, System.Convert.ToUInt32(wBuffVarItem.Capacity), aFilePath);
                strBuff = wBuffVarItem.ToString();
                strBuff = strBuff.Replace(System.Convert.ToChar(0), ' ');
                aLineColor2 = strBuff.Trim();

                wBuffVarItem = new StringBuilder(BUFF_LEN);
                GetPrivateProfileString(DESEC_PLOT, DESEC_KEY_MARKCOLOR1, "", wBuffVarItem, System.Convert.ToUInt32(wBuffVarItem.Capacity), aFilePath);
                strBuff = wBuffVarItem.ToString();
                strBuff = strBuff.Replace(System.Convert.ToChar(0), ' ');
                aMarkColor1 = strBuff.Trim();

                wBuffVarItem = new StringBuilder(BUFF_LEN);
                GetPrivateProfileString(DESEC_PLOT, DESEC_KEY_MARKCOLOR2, "", wBuffVarItem, System.Convert.ToUInt32(wBuffVarItem.Capacity), aFilePath);
                strBuff = wBuffVarItem.ToString();
                strBuff = strBuff.Replace(System.Convert.ToChar(0), ' ');
                aMarkColor2 = strBuff.Trim();

                wBuffVarItem = new StringBuilder(BUFF_LEN);
                GetPrivateProfileString(DESEC_PLOT, DESEC_KEY_LINESTYLE1, "", wBuffVarItem, System.Convert.ToUInt32(wBuffVarItem.Capacity), aFilePath);
                strBuff = wBuffVarItem.ToString();
                strBuff = strBuff.Replace(System.Convert.ToChar(0), ' ');
                aLineStyle1 = strBuff.Trim();

                wBuffVarItem = new StringBuilder(BUFF_LEN);
                GetPrivateProfileString(DESEC_PLOT, DESEC_KEY_LINESTYLE2, "", wBuffVarItem, System.Convert.ToUInt32(wBuffVarItem.Capacity), aFilePath);
                strBuff = wBuffVarItem.ToString();
                strBuff = strBuff.Replace(System.Convert.ToChar(0), ' ');
                aLineStyle2 = strBuff.Trim();

            }
            catch (System.Exception e)
            {
                string strErrMessage = e.Message;
                mError = -1;
                // This shares '-290' with ReadIniSystem_Key, so the dialog alone does not tell the
                // two readers apart.
                System.Windows.Forms.MessageBox.Show("File error '-290':" + System.Environment.NewLine + "It failed in reading .ini file.", "File read error",
                                    System.Windows.Forms.MessageBoxButtons.OK,
                                    System.Windows.Forms.MessageBoxIcon.Warning);
            }

            // On 0, every ref argument has been assigned, from the file or from the empty default.
            // On -1, only the arguments read before the exception were changed.
            return mError;
        }
    }
}
