/*
 * Smooths, fits or interpolates one-dimensional spectral data held as parallel x/y arrays, using
 * several independent techniques: an FFT low-pass, locally weighted linear regression, fixed-table
 * and computed Savitzky-Golay convolution, natural cubic spline interpolation, a B-spline curve
 * built from knot recursion, weighted polynomial least squares, and an iterative Shirley
 * background. Each public *_Smoothing entry point returns -1 at once while
 * clsCommon.LOAD_DATA_FLAG is 0, and otherwise returns 0 or -1 and writes its result into the
 * caller's output array. Private helpers do the numeric work: FFT, Y_SPLINE,
 * BezierT/BezierB/BezierX/BezierY, Weight_Least_Squares_Method with MatrixInvert, and sgcoeff with
 * ludcmp and lubksb. Settings, scratch buffers, knot vectors, coefficients and pass counters are
 * static fields shared by every call, so they keep their values between calls and calls must not
 * overlap.
 */
using System;

namespace SignalSmoothing
{
    /*****************************************************************************
    *  
    *   DLL for Spectral Data Analysys -  SIGNAL SMOOTHING -  
    *
    *   Smoothing : FFT, LOESS, SAVITKYGOLAY, CUBIC SPLINE, BEZIER CURVE,WLSM, 
    *                                                  SHIRLEY,SAVITKYGOLAY2
    *
    *****************************************************************************/
    
   public class clsSmoothing  
   {
        // FFT control
        public static int FFT_TYPE = 1;        //  (1=LP, 2=HP, 3=BS
        public static int FFT_POINTS = 3;
        public static float FFT_CUTOFF = 10.0f;
        public static bool FFT_SAVGOL_ENABLED = true; 

        //LOESS control
        public static int LOESS_POINTS = 3;

        // SAVGOL control
        public static int SAVGOL_POINTST = 5;
        public static int SAVGOL_POINTED = 5;
        public static bool SAVGOL_LOGDATA = false;
        public static bool SAVGOL_CUMULATIVE = false;
        public static int SAVGOL_SMOOTHCNT = 0;
        public static int SAVGOL_SMOOTHMAXCNT = 10;

        // SPLINE control
        public static int SPLINE_HOKAN_POINTS = 3;
        public static double[] SPLINE_HOKAN_X=null; // not necessary

        // cspline variables
        static double[] xin=null,yin=null;
        /// <summary>
        /// Spline workspace rebuilt by every Y_SPLINE call; both are 1-based, u holds the
        /// eliminated right-hand side and yt the second derivatives at each knot.
        /// </summary>
        static double[] u=null,yt=null;

        // BEZIER control
        public static int BEZIER_GIGEN = 3;
        public static int BEZIER_POINTS = 3;
        /// <summary>
        /// Knot vector for the Bezier routines, with length equal to the point count plus the
        /// order; BezierT fills it and BezierB reads it.
        /// </summary>
        public static double[] Bt=null;
        /// <summary>
        /// 1 makes BezierT build uniform periodic knots and makes BezierB wrap its parameter;
        /// BEZIER_Smoothing sets it to 0 before it builds knots.
        /// </summary>
        public static int BEZIER_CLOSED = 0; 

        // WLSM control
        public static int WLSM_HOKAN_POINTS = 3;
        public static double[] WLSM_HOKAN_X=null;
        public static int WLSM_GIGEN = 3;
        /// <summary>
        /// When 1, WLSM_Smoothing fits ln(y) and returns exp of the fitted polynomial, so every y
        /// must be positive.
        /// </summary>
        public static int WLSM_LOG_Y=0;
        public static double[] WLSM_WEIGHT_DATA=null;
        /// <summary>
        /// Fitted polynomial coefficients in ascending power order; each successful fit replaces
        /// the array with a new one of length WLSM_GIGEN-style degree plus one.
        /// </summary>
        public static double[] WLSM_ALPHA=null;

        // SHIRLEY control
        public static int SHIRLEY_POINTS = 3;
        /// <summary>
        /// Number of background passes made by the last SHIRLEY_Smoothing call; the loop stops at
        /// 100 at most.
        /// </summary>
        public static int SHIRLEY_ITERATION_COUNTS=0;
        /// <summary>
        /// After a Shirley run, holds the background minus the averaged left-end level, i.e. how
        /// far the background has risen at each point.
        /// </summary>
        public static double[] SHIRLEY_X_SIG1=null;
        public static double[] SHIRLEY_DATA_BKG=null; // not necessary
        /// <summary>
        /// Compared with sqrt(N * sum of squared background changes) / area after each pass; the
        /// ratio must fall below it for the loop to stop early.
        /// </summary>
        public static double SHIRLEY_TOTAL_LIMIT = 0.01f;   // for convargence limit

        // SAVGOL2 control
        public static int SAVGOL2_DEFAULT_NL = 3;
        public static int SAVGOL2_DEFAULT_NR = 3;
        public static int SAVGOL2_DEFAULT_M = 2; // SAVGOL2_DEFAULT_M<=SAVGOL2_DEFAULT_NL+SAVGOL2_DEFAULT_NR
        /// <summary>
        /// 0 selects the path in SAVITZKYGOLAY2_Smoothing that computes coefficients and convolves;
        /// any other value only sizes and clears the output to 2*count+1 slots.
        /// </summary>
        public static int SAVGOL2_NR_CONVLV = 0;
        public static int SAVGOL2_DEFAULT_LD = 0;
        /// <summary>
        /// ludcmp puts this value in place of an exactly zero pivot so the later division stays
        /// finite.
        /// </summary>
        public static double SAVGOL2_EPSILON = 1.0e-20;
        /// <summary>
        /// Savitzky-Golay weights in the wrap-around order produced by sgcoeff: slot 1 is offset 0,
        /// slot 1-n holds offset n for n &lt;= 0, and slot np+1-n holds offset n for n &gt; 0.
        /// </summary>
        public static double[] SAVGOL2_C=null;

        /// <summary>
        /// Count of low-frequency bins at each end of the spectrum that FFT_Smoothing leaves
        /// untouched.
        /// </summary>
        private static int Keep=0;
        /// <summary>
        /// Base-2 logarithm of the transform length; it is static, so it keeps its value from one
        /// FFT_Smoothing call to the next.
        /// </summary>
        private static int Power2 = 0;
        /// <summary>
        /// 1-based real and imaginary buffers for the transform, sized to length + 1 so slot 0 is
        /// never used.
        /// </summary>
        private static double[] Tr=null, Ti=null;
        private static int DataCnt_FFT =0;
        private static double AvgVal = 0.0;
        /// <summary>
        /// The literal carries a float suffix, so the value is rounded to single precision before
        /// it is widened to double.
        /// </summary>
        private static double PI = 3.14159265f;

       //=======================================================================================================


        // ***********************   's FFT Smoothing  ***************************************
        public static int FFT_Smoothing(double[] aDataY, double[] aDataI,int aDataCnt,int aPointValue,ref double[] aSmoothedY,ref int aFFTCnt)
        {
            int i, ret = 0;

            // No outputs are touched when no data has been flagged as loaded.
            if ( clsCommon.LOAD_DATA_FLAG == 0)
                return -1;

            // Finds the smallest exponent i in 1..14 with 2^i >= aDataCnt; for 1000 points the
            // loop stops at i = 10 because 1024 >= 1000.
            for ( i = 1 ; i <= 14 ; i++ )  // Max 14
            {
                if (Math.Pow( 2, i ) >=aDataCnt)
                {            
                    Power2 = i;
                    break;
                }
            }

            DataCnt_FFT = (int)Math.Pow( 2, Power2 );   

            // If that power exceeds the data count, drops one exponent so the transform never
            // reads past the input: 1000 points give 512, while an exact power such as 1024 keeps
            // every sample. Only DataCnt_FFT points are returned, and aFFTCnt reports that count.
            if ( DataCnt_FFT > aDataCnt && Power2 > 0 )   
            {
                Power2--;
                DataCnt_FFT = (int)Math.Pow( 2, Power2 );
            }

            // Gives the transform an imaginary input of zero for every sample.
            Array.Resize<double>(ref aDataI, aDataCnt);
            Array.Clear(aDataI, 0, aDataI.Length);
            
            // Sized DataCnt_FFT + 1 because FFT indexes from 1; the clear leaves nothing from an
            // earlier, longer call.
            Array.Resize<double>(ref Tr,DataCnt_FFT+1);
            Array.Resize<double>(ref Ti, DataCnt_FFT + 1);
            Array.Clear(Tr, 0, Tr.Length);
            Array.Clear(Ti, 0, Ti.Length);


            // An exact power of two copies every sample, shifting 0-based input into the 1-based
            // buffers.
            if ( DataCnt_FFT == aDataCnt )
            {
                for ( i = 0 ; i < aDataCnt ; i++ )  
                {
                    Tr[i+1] = aDataY[i];              
                    Ti[i+1] = aDataI[i];            
                }

            }
            else  
            {
                // Otherwise the first DataCnt_FFT samples are copied, since DataCnt_FFT is at most
                // aDataCnt at this point.
                for ( i = 1 ; i <= DataCnt_FFT ; i++ )    
                {
                    AvgVal = (aDataY[i-1] + aDataY[aDataCnt-1]) / 2;

                    if ( i <= aDataCnt )
                    {
                        Tr[i] = aDataY[i - 1];
                        Ti[i] = 0.0;
                    }
                    else
                    {
                        Tr[i] = AvgVal;
                        Ti[i] = 0.0;
                    }
                }
            }

           
            // aPointValue / 2 rounded half up: 3 gives 2, 4 gives 3, 5 gives 3. A larger value
            // keeps more bins, so less is removed.
            Keep = (int)( aPointValue / 2.0f + 0.5f );

         
            // Forward transform (sign -1) of the buffers in place.
            FFT( ref Tr, ref Ti, Power2, -1.0f );
           
            // Zeroes bins 1+Keep through DataCnt_FFT-Keep, leaving bins 1..Keep at the low end and
            // the last Keep bins at the high end. For 512 points and Keep = 2, bins 3..510 are
            // cleared and 1, 2, 511 and 512 survive.
            for ( i = (1+Keep) ; i <= DataCnt_FFT-Keep ; i++ ) 
            {
                Tr[i] = 0.0;       
                Ti[i] = 0.0;       
            }

           
            // Inverse transform (sign +1); because FFT scales by 1/sqrt(N) in both directions, an
            // untouched spectrum would come back at its original amplitude.
            FFT( ref Tr, ref Ti, Power2, 1.0f );


            // The output is resized to the transform length and only the real part is copied back,
            // shifting from 1-based to 0-based.
            Array.Resize<double>(ref aSmoothedY, DataCnt_FFT);
            Array.Clear(aSmoothedY, 0, aSmoothedY.Length);

            for ( i = 1 ; i <= DataCnt_FFT ; i++ )
            {
                aSmoothedY[i-1] = Tr[i];
            }
            aFFTCnt = DataCnt_FFT;    

            
            return ret;
        }


        /// <summary>
        /// In-place radix-2 complex transform on 1-based arrays that hold at least 2^aLnN + 1
        /// elements; aSign -1 gives the forward and +1 the inverse direction. The result is scaled
        /// by 1/sqrt(n), so a forward pass followed by an inverse pass returns the input.
        /// </summary>
        public static int FFT(ref double[] aFR,ref double[] aFI,int aLnN,double aSign) 
        {
            int ret = 0;

            int nh,n,j,i,k,m,nn;
            int n2 = (int)Math.Pow( 2, aLnN );

            nh = (int)( n2/2.0f + 0.5f );
            j = 1;

            // Bit-reversal reordering: j tracks the bit-reversed partner of i in 1-based form, and
            // a pair is swapped only when i < j so each pair moves once. For n2 = 8, index 2
            // trades with 5 and 4 with 7 (0-based 1 with 4 and 3 with 6).
            for ( i = 1 ; i <= n2-1 ; i++ ) 
            {
                if ( i < j )
                { 
                    double v;
                    v = aFR[i];
                    aFR[i] = aFR[j];
                    aFR[j] = v;
                    v = aFI[i];
                    aFI[i] = aFI[j];
                    aFI[j] = v;
                }
                k = nh;
                // Adds one to j in reversed bit order: high bits already set are cleared from the
                // top down until a clear one is found, and that bit is then added.
                while ( k < j)  
                {
                    j = j - k;
                    k = (int)( k / 2.0f + 0.5f );
                }
                j = j + k;
            }


            // Stage n merges pairs of half-blocks of length nh into blocks of length nn = 2^n, so
            // after aLnN stages the whole array is one transform.
            for ( n = 1 ; n <= aLnN ; n++ )      
            {
                nn = (int)Math.Pow( 2, n );   
                nh = (int)( nn / 2.0f + 0.5f );  
          
                double WR, WI, WRS, WIS, S1, S2,TR,TI;
                WR = 1.0;  //  sin, cos
                WI = 0.0;  //  sin, cos
                // The twiddle factor WR + i*WI starts at 1 and is multiplied by (WRS, WIS), a
                // rotation by PI/nh, after each j; aSign sets the direction of rotation.
                WRS = Math.Cos( PI / nh ); 
                WIS = aSign * Math.Sin( PI / nh );

                for ( j = 1 ; j <= nh ; j++ )
                {
                    // Butterfly: the element nh places ahead is multiplied by the twiddle, then
                    // the pair is replaced by its sum and difference.
                    for ( i = j ; i <= n2 ; i = i + nn )
                    {
                        m = i + nh;
                        TR = aFR[m] * WR - aFI[m] * WI;
                        TI = aFR[m] * WI + aFI[m] * WR;
                        aFR[m] = aFR[i] - TR;
                        aFI[m] = aFI[i] - TI;
                        aFR[i] = aFR[i] + TR;
                        aFI[i] = aFI[i] + TI;
                    }
                    S1 = WR * WRS - WI * WIS;
                    S2 = WR * WIS + WI * WRS;
                    WR = S1;
                    WI = S2;
                }
            }


            // Applies 1/sqrt(n2), so both directions share one scale; for 512 points every value
            // is multiplied by about 0.0442.
            double FACT = 1 / Math.Sqrt( n2 );
            for ( i = 1 ; i <= n2 ; i++ )
            {
                aFR[i] = aFR[i] * FACT;
                aFI[i] = aFI[i] * FACT;
            }

            return ret;
        }



        // ***********************   's LOESS Smoothing  ***************************************
        public static int LOESS_Smoothing(double[] aDataX,double[] aDataY, int aDataCnt, int aPointValue, double[] aSmoothedX, ref double[] aSmoothedY, int aLOESSCnt)
        {
        
            // For each of the first aLOESSCnt x values in aSmoothedX, takes the aPointValue
            // nearest samples, weights them with a tricube kernel, fits a weighted straight line
            // and evaluates it at that x. aSmoothedY is resized to aLOESSCnt.
            int ret = 0;

            if (clsCommon.LOAD_DATA_FLAG == 0)
                return -1;

            int i;
            int PointsL = 0;
            int PointsR = aDataX.Length - 1;

            double SmoothedX = 0;
            double[] dX = null, LOESS_W = null;

            Array.Resize<double>(ref aSmoothedY, aLOESSCnt);   
            Array.Resize<double>(ref dX , aDataCnt);   
            Array.Resize<double>(ref LOESS_W, aDataCnt);   
            Array.Clear(aSmoothedY, 0, aSmoothedY.Length);
            Array.Clear(dX, 0, dX.Length);
            Array.Clear(LOESS_W, 0, LOESS_W.Length);

            double SUMW = 0, SUMXW = 0, SUMXXW = 0, SUMYW = 0;
            double SUMYXW = 0;
            double DRTRM =0, BETA0 =0, BETA1 =0;

            // Each output point is independent; the window and the weights are rebuilt from
            // scratch for every one.
            for ( int sm = 0 ; sm < aLOESSCnt ; sm++ )
            {
                SmoothedX = aSmoothedX[sm];

                PointsL = 0;
                PointsR = aDataX.Length - 1;


                Array.Clear(dX, 0, dX.Length);
                Array.Clear(LOESS_W, 0, LOESS_W.Length);


                // Absolute distance of every sample from the target x.
                for ( i = PointsL ; i <= PointsR ; i++ )
                {
                    dX[i] = Math.Abs( aDataX[i] - SmoothedX );
                }

                // Trims whichever end of the window lies farther from the target, which picks the
                // nearest points only when aDataX is sorted. A tie removes both ends at once, so 4
                // candidates with aPointValue 3 can leave 2. If aPointValue is at least the sample
                // count, every sample is kept.
                while ( PointsR + 1 - PointsL > aPointValue )
                {
                    if ( dX[PointsL] > dX[PointsR] ) 
                    {
                        PointsL++;
                    }
                    else if ( dX[PointsL] < dX[PointsR] )
                    {
                        PointsR--;
                    }
                    else
                    {
                        PointsL++;
                        PointsR--; 
                    }
                }

                // The largest distance in the window scales the weights, so the farthest kept
                // point gets weight 0 and the target point weight 1.
                double dMaxdX = -1;

                for ( i = PointsL ; i <= PointsR ; i++ )   
                {
                    if ( dX[i] > dMaxdX )
                    {
                        dMaxdX = dX[i];
                    }
                }

                for ( i = PointsL ; i <= PointsR ; i++ )
                {
                    // Tricube weight (1 - d^3)^3 with d = dX/dMaxdX in [0, 1]; d = 0.5 gives
                    // 0.875^3, about 0.67.
                    LOESS_W[i] = 
                        /* Triblecube W(i)= */ 
                                   ( 1- (dX[i]/dMaxdX) * (dX[i]/dMaxdX) * (dX[i]/dMaxdX) ) * 
                                   ( 1- (dX[i]/dMaxdX) * (dX[i]/dMaxdX) * (dX[i]/dMaxdX) ) * 
                                   ( 1- (dX[i]/dMaxdX) * (dX[i]/dMaxdX) * (dX[i]/dMaxdX) );
                }

                SUMW = 0;
                SUMXW = 0;
                SUMXXW = 0;
                SUMYW = 0;
                SUMYXW = 0;
            
                // Weighted sums that form the normal equations of y = BETA0 + BETA1 * x.
                for ( i = PointsL ; i <= PointsR ; i++ )
                {
                    SUMW += LOESS_W[i];                      // SUM     W
                    SUMXW += aDataX[i] * LOESS_W[i];   // SUM X    W
                    SUMXXW += aDataX[i] * aDataX[i] * LOESS_W[i];    // SUM     X   X   W
                    SUMYW += aDataY[i] * LOESS_W[i];   // SUM Y    W
                    SUMYXW += aDataX[i] * aDataY[i] * LOESS_W[i];    // SUM X   Y    W
                }

                // Closed-form solution with DRTRM as the determinant, which is zero unless at
                // least two different x values carry weight. For weights 1 at (0,1) and (1,3):
                // SUMW 2, SUMXW 1, SUMXXW 1, SUMYW 4, SUMYXW 3, so DRTRM 1, BETA1 2, BETA0 1, and
                // the line is y = 1 + 2x.
                DRTRM = SUMW * SUMXXW - SUMXW * SUMXW;
                BETA1 = (SUMW * SUMYXW - SUMXW * SUMYW) / DRTRM;
                BETA0 = (SUMXXW * SUMYW - SUMXW * SUMYXW) / DRTRM;

                aSmoothedY[sm] = BETA1 * SmoothedX + BETA0;
            
            }            
        
            return ret;
        }


        // ***********************   's SavitksyGolay Smoothing  ***************************************
        public static int SAVITZKYGOLAY_Smoothing(double[] aDataX, double[] aDataY, int aDataCnt, int aPointValueSt, int aPointValueEd, ref double[] aSmoothedY, int aSAVCnt,bool aCumulativeSmooth)
        {
          
            // i
            //               endpoints                 i                 endpoints
            //
            //       [0]           [SAVGOL_POINTST]               [SAVGOL_POINTED]        [POINTED * 2]
            //       [1+0]             [SPts+1]
            //       [2+0]             [SPts+2]
            //         ..                 a[i] =  ( ..~.. + ..~.. )/ aFactor
            //      [sPts+1]             [Spts+Spts+1]
            //
            //

            int ret = 0;

            if ( clsCommon.LOAD_DATA_FLAG == 0)
                return -1;

            // Turns window sizes into half-widths with integer math, (size - 3) / 2 + 1: 5 gives
            // 2, 7 gives 3, 25 gives 12, and an even size rounds down (6 gives 2).
            aPointValueSt = ( aPointValueSt - 3 ) / 2 - 1 + 2;  
            aPointValueEd = ( aPointValueEd - 3 ) / 2 - 1 + 2;      

            
            int i, j;
            // The larger half-width picks table row aIndex - 2, so rows 0..10 cover half-widths
            // 2..12 (windows of 5..25 points); a smaller or larger half-width falls outside the
            // table.
            int aIndex = aPointValueSt; 

            if ( aPointValueEd > aIndex )
            {
                aIndex = aPointValueEd;
            }

            // A fresh run sizes and clears the output; a cumulative run instead smooths the
            // caller's existing aSmoothedY again, which must already hold aDataCnt values from an
            // earlier pass.
            if (!aCumulativeSmooth)
            {
                Array.Resize<double>(ref aSmoothedY, aSAVCnt);
                Array.Clear(aSmoothedY, 0, aSmoothedY.Length);
            }

            // Each row holds the divisor in column 0, the centre weight in column 1 and, in column
            // j+1, the weight shared by offsets -j and +j. In every row the centre weight plus
            // twice the other weights equals the divisor (row 1: 7 + 2*(6+3-2) = 21), so a
            // constant signal passes through unchanged.
            double[,] aFactor = new double[11, 14];
            Array.Clear(aFactor, 0, aFactor.Length);

            aFactor[0, 0] = 35.0f ;     aFactor[0, 1] = 17.0f ;     aFactor[0, 2] = 12.0f ;     aFactor[0, 3] = ( - 3.0f );
            aFactor[1, 0] = 21.0f ;     aFactor[1, 1] = 7.0f ;     aFactor[1, 2] = 6.0f ;     aFactor[1, 3] = 3.0f ;     aFactor[1, 4] = ( - 2.0f );
            aFactor[2, 0] = 231.0f  ;     aFactor[2, 1] = 59.0f ;     aFactor[2, 2] = 54.0f ;     aFactor[2, 3] = 39.0f ;     aFactor[2, 4] = 14.0f;     aFactor[2, 5] = ( - 21.0f );
            aFactor[3, 1] = 89.0f ;     aFactor[3, 2] = 84.0f ;     aFactor[3, 3] = 69.0f ;     aFactor[3, 4] = 44.0f ;     aFactor[3, 5] = 9.0f ;     aFactor[3, 6] = ( - 36.0f );     aFactor[3, 0] = 429.0f;
            aFactor[4, 0] = 143.0f ;     aFactor[4, 1] = 25.0f ;     aFactor[4, 2] = 24.0f ;     aFactor[4, 3] = 21.0f ;     aFactor[4, 4] = 16.0f ;     aFactor[4, 5] = 9.0f ;     aFactor[4, 6] = 0.0f ;     aFactor[4, 7] = ( - 11.0f );
            aFactor[5, 0] = 1105.0f ;     aFactor[5, 1] = 167.0f ;     aFactor[5, 2] = 162.0f ;     aFactor[5, 3] = 147.0f ;     aFactor[5, 4] = 122.0f ;     aFactor[5, 5] = 87.0f ;     aFactor[5, 6] = 42.0f ;     aFactor[5, 7] = ( - 13.0f );    aFactor[5, 8] = ( - 78.0f );
            aFactor[6, 0] = 323.0f ;     aFactor[6, 1] = 43.0f ;     aFactor[6, 2] = 42.0f ;     aFactor[6, 3] = 39.0f ;     aFactor[6, 4] = 34.0f ;     aFactor[6, 5] = 27.0f ;     aFactor[6, 6] = 18.0f ;     aFactor[6, 7] = 7.0f ;     aFactor[6, 8] = ( - 6.0f );     aFactor[6, 9] = ( - 21.0f );
            aFactor[7, 0] = 2261.0f ;     aFactor[7, 1] = 269.0f ;     aFactor[7, 2] = 264.0f ;     aFactor[7, 3] = 249.0f ;     aFactor[7, 4] = 224.0f ;     aFactor[7, 5] = 189.0f ;     aFactor[7, 6] = 144.0f ;     aFactor[7, 7] = 89.0f ;     aFactor[7, 8] = 24.0f ;     aFactor[7, 9] = ( - 51.0f );     aFactor[7, 10] = ( - 136.0f );
            aFactor[8, 0] = 3059.0f ;     aFactor[8, 1] = 329.0f ;     aFactor[8, 2] = 324.0f ;     aFactor[8, 3] = 309.0f ;     aFactor[8, 4] = 284.0f ;     aFactor[8, 5] = 249.0f ;     aFactor[8, 6] = 204.0f ;     aFactor[8, 7] = 149.0f ;     aFactor[8, 8] = 84.0f ;     aFactor[8, 9] = 9.0f ;     aFactor[8, 10] = ( - 76.0f );     aFactor[8, 11] = ( - 171.0f );
            aFactor[9, 0] = 805.0f ;     aFactor[9, 1] = 79.0f ;     aFactor[9, 2] = 78.0f ;     aFactor[9, 3] = 75.0f ;     aFactor[9, 4] = 70.0f ;     aFactor[9, 5] = 63.0f ;     aFactor[9, 6] = 54.0f ;     aFactor[9, 7] = 43.0f ;     aFactor[9, 8] = 30.0f ;     aFactor[9, 9] = 15.0f ;     aFactor[9, 10] = ( - 2.0f );     aFactor[9, 11] = ( - 21.0f );     aFactor[9, 12] = ( - 42.0f );
            aFactor[10, 0] = 5175.0f ;     aFactor[10, 1] = 467.0f ;     aFactor[10, 2] = 462.0f ;     aFactor[10, 3] = 447.0f ;     aFactor[10, 4] = 422.0f ;     aFactor[10, 5] = 387.0f ;     aFactor[10, 6] = 342.0f ;     aFactor[10, 7] = 287.0f ;     aFactor[10, 8] = 222.0f ;     aFactor[10, 9] = 147.0f ;     aFactor[10, 10] = 62.0f ;     aFactor[10, 11] = ( - 33.0f );     aFactor[10, 12] = ( - 138.0f );     aFactor[10, 13] = ( - 253.0f );
          
            double Yi = 0;
            
            // Log mode smooths ln(y) and exponentiates afterwards; a zero becomes the log of 1e-6
            // first, and the values are expected to be positive.
            if (SAVGOL_LOGDATA)
            {
                if (aCumulativeSmooth)
                {
                    for (i = 0; i < aDataCnt; i++)
                    {
                        if (aSmoothedY[i] != 0.0)
                            aSmoothedY[i] = Math.Log(aSmoothedY[i]);
                        else
                            aSmoothedY[i] = Math.Log(0.000001f);
                    }

                }
                else
                {
                    // Works on a copy so the caller's input array never receives the log values.
                    aDataY = (double[])aDataY.Clone();
                    for (i = 0; i < aDataCnt; i++)
                    {
                        if (aDataY[i] != 0.0)
                            aDataY[i] = Math.Log(aDataY[i]);
                        else
                            aDataY[i] = Math.Log(0.000001f);
                    }
                }
            }
            

            if (!aCumulativeSmooth)
            {
                // The first aPointValueSt outputs lack a full left window and are copied from the
                // input.
                for (i = 1; i <= aPointValueSt; i++)
                {
                    aSmoothedY[i - 1] = aDataY[i - 1];
                }

                // The tail copy starts at 1-based index aDataCnt - aPointValueEd - 1 and overlaps
                // the main loop, which writes over it later, so in the end only the last
                // aPointValueEd values stay raw. With 100 points and half-width 2 it copies
                // 97..100, the loop rewrites 3..98, and 99 and 100 keep their input values.
                for (i = aDataCnt - (aPointValueEd + 1); i <= aDataCnt; i++)
                {
                    aSmoothedY[i - 1] = aDataY[i - 1];
                }

                SAVGOL_SMOOTHCNT = 0;
                
                // Symmetric convolution over offsets up to aPointValueSt with row aIndex-2. For
                // half-width 2 (row 0) each point becomes (17*y[i] + 12*(y[i-1]+y[i+1]) -
                // 3*(y[i-2]+y[i+2])) / 35.
                for (i = 1 + aPointValueSt; i <= aDataCnt - aPointValueEd; i++)
                {
                    Yi = aDataY[i - 1] * aFactor[aIndex - 2, 1];
                    for (j = 1; j <= aPointValueSt; j++)
                    {
                        Yi = Yi + aDataY[i - j - 1] * aFactor[aIndex - 2, j + 1];
                        Yi = Yi + aDataY[i + j - 1] * aFactor[aIndex - 2, j + 1];
                    }
                    aSmoothedY[i - 1] = Yi / aFactor[aIndex - 2, 0];
                }
            }
            else
            {
                // A snapshot of the previous pass is read, so every new value comes from the old
                // neighbours and not from values already rewritten in this pass; the unsmoothed
                // edges keep their earlier values.
                double[] aPassY = (double[])aSmoothedY.Clone();
                for (i = 1 + aPointValueSt; i <= aDataCnt - aPointValueEd; i++)
                {
                    Yi = aPassY[i - 1] * aFactor[aIndex - 2, 1];
                    for (j = 1; j <= aPointValueSt; j++)
                    {
                        Yi = Yi + aPassY[i - j - 1] * aFactor[aIndex - 2, j + 1];
                        Yi = Yi + aPassY[i + j - 1] * aFactor[aIndex - 2, j + 1];
                    }
                    aSmoothedY[i - 1] = Yi / aFactor[aIndex - 2, 0];
                }
            }

            // Undoes the log step for every point, including the copied edges, which therefore
            // return to their original values.
            if (SAVGOL_LOGDATA)
            {
                for (i = 0; i < aDataCnt; i++)
                {
                    aSmoothedY[i] = Math.Exp(aSmoothedY[i]);
                }
            }

            // Counts passes since the last fresh run, which resets it to 0 before adding 1.
            SAVGOL_SMOOTHCNT += 1;
          
            return ret;
        }
        
    
        // ***********************   's SPLINE Smoothing  **************************************
        public static int SPLINE_Smoothing(double[] aDataX, double[] aDataY, int aDataCnt, double[] aSmoothedX, ref double[] aSmoothedY, int aSplineCnt)
        {
    
            // Evaluates the interpolating cubic spline through the samples at each of the first
            // aSplineCnt x values; Y_SPLINE rebuilds the whole spline for each point, so the work
            // grows as aSplineCnt times aDataCnt.
            int ret = 0;

            if (clsCommon.LOAD_DATA_FLAG == 0)
                return -1;

            
            Array.Resize<double>(ref aSmoothedY, aSplineCnt);
            Array.Clear(aSmoothedY, 0, aSmoothedY.Length);

            for (int l = 0; l < aSplineCnt; l++)
            {
                aSmoothedY[l] = Y_SPLINE(aDataX, aDataY, aDataCnt, aSmoothedX[l]);
            }
            
            
            return ret;
        }
        
        /// <summary>
        /// Copies the samples into 1-based static buffers, solves a tridiagonal system for the
        /// second derivatives yt with both ends held at zero curvature, then brackets aHX between
        /// two knots and interpolates. The x values must increase strictly; equal neighbours make a
        /// denominator zero.
        /// </summary>
        public static double Y_SPLINE(double[] aDataX,double[] aDataY,int aDataCnt,double aHX)
        {
            Array.Resize<double>(ref xin, aDataCnt+1);
            Array.Resize<double>(ref yin, aDataCnt+1);
            Array.Clear(xin, 0, xin.Length);
            Array.Clear(yin, 0, yin.Length);


            for (int i = 1; i <= aDataCnt; i++)
            {
                xin[i] = aDataX[i - 1];
                yin[i] = aDataY[i - 1];
            }

            int i_,j;
            int n = 0;    
            double p = 0,qn = 0,sig = 0,un = 0;

            Array.Resize<double>(ref u, aDataCnt+1);
            Array.Resize<double>(ref yt, aDataCnt + 1);
            Array.Clear(u, 0, u.Length);
            Array.Clear(yt, 0, yt.Length);

            n = aDataCnt;

            // Zero second derivative and zero right-hand side at the first knot.
            yt[1] = 0.0;
            u[1] = 0.0;

            // Forward elimination of the tridiagonal system: sig is the left interval's share of
            // the span around knot i_, and u starts as the jump in slope across the knot.
            for (i_ = 2; i_ <= n - 1; i_++)
            {
                sig = (xin[i_] - xin[i_ - 1]) / (xin[i_ + 1] - xin[i_ - 1]);
                p = (sig * yt[i_ - 1] + 2.0);
                yt[i_] = (sig - 1.0)/p;
                u[i_] = (yin[i_ + 1] - yin[i_ ])/(xin[i_+1] - xin[i_]) 
                       - (yin[i_] - yin[i_ - 1])/(xin[i_] - xin[i_ - 1]);
                u[i_] = (6.0 * u[i_]/(xin[i_ + 1] - xin[i_ - 1]) - sig * u[i_ - 1])/p;
            }

            // With qn and un at 0, yt[n] comes out 0, giving the same zero-curvature condition at
            // the last knot.
            qn = 0;
            un = 0;
            yt[n] = (un - qn * u[n - 1])/(qn * yt[n - 1] + 1.0);


            // Back-substitution turns yt into the actual second derivatives, from the right end to
            // the left.
            for (j = n-1; j >= 1; j--)
            {
                yt[j] = yt[j] * yt[j + 1] + u[j];
              
            }

            int klo=0, khi=0;
            double h = 0, a, b;

            klo = 1;
            khi = n;

            // Repeats until khi - klo is 1; klo and khi then give the interval used in the formula
            // below.
            do
            {
                j = (khi - klo);
                if (xin[j] > aHX) 
                {
                    khi = j;
                }
                else
                {
                    klo = j ;
                }
                j = khi - klo;
            } while ( j > 1);
           
            // a and b are linear weights that add up to 1, and the cubic terms vanish at the knots
            // because a^3 - a = 0 when a is 0 or 1. At aHX = xin[klo], a = 1 and b = 0, so Yh is
            // exactly yin[klo] and the curve passes through the samples.
            h = xin[khi] - xin[klo];
            a = (xin[khi] - aHX)/h;
            b = (aHX - xin[klo])/h;

            double Yh = a * yin[klo] + b * yin[khi] + ( (a * a * a - a) * yt[klo] + (b * b * b - b) * yt[khi]) * (h * h) / 6.0;

            return Yh;
        }
        

        // ***********************   's BEZIER CURVE Smoothing  ***************************************
        public static int BEZIER_Smoothing(double[] aDataX,double[] aDataY, int aMaxPt, double[] aSmoothedX, ref double[] aSmoothedY, int aBezierCnt, int aGigen)
        {
            // Samples a curve shaped by the data points as control points at aBezierCnt evenly
            // spaced parameter values and writes both coordinates. aSmoothedX and aSmoothedY are
            // not resized, so they need aBezierCnt slots, and aBezierCnt must be at least 2
            // because the step divides by aBezierCnt - 1.
            int ret = 0;

            if (clsCommon.LOAD_DATA_FLAG == 0)
                return -1;


            // From here on aMaxPt is the index of the last control point.
            aMaxPt = aMaxPt - 1;
            try
            {
                int sm,n;
                double U = 0.0;

                // The knot vector needs one entry per control point plus aGigen more.
                Array.Resize<double>(ref Bt, aMaxPt + aGigen + 1);
                Array.Clear(Bt, 0, Bt.Length);

                double pti = 0.0;

                // Forces the open (clamped) knot vector for this call.
                BEZIER_CLOSED = 0;
                ret = BezierT(aMaxPt, aGigen);

                if (BEZIER_CLOSED == 1)
                {
                    n = aMaxPt + 1;
                }
                else
                {
                    // An open curve runs over parameters 0..n with n = last index - order + 2; 5
                    // points with order 3 give n = 3.
                    n = aMaxPt - aGigen +2;
                }

                // Parameter step between outputs: n = 3 with 7 outputs gives 0.5, producing U = 0,
                // 0.5, ..., 2.5 before the final point.
                pti = n / ((double)aBezierCnt-1);

                aSmoothedX[0] = BezierX(aDataX, 0.0, aMaxPt, aGigen);
                aSmoothedY[0] = BezierY(aDataY, 0.0, aMaxPt, aGigen);

                U = pti;
                for( sm = 1; sm <= aBezierCnt-2; sm++)
                {
                     aSmoothedX[sm] = BezierX(aDataX,U,aMaxPt,aGigen);
                     aSmoothedY[sm] = BezierY(aDataY ,U,aMaxPt,aGigen);
                    U += pti;
                }
                // The final output is copied from the end control point rather than evaluated, so
                // the curve always ends exactly on it.
                if (BEZIER_CLOSED == 1)
                {
                    aSmoothedX[aBezierCnt - 1] = aDataX[0];
                    aSmoothedY[aBezierCnt - 1] = aDataY[0];
                } 
                else
                {
                    aSmoothedX[aBezierCnt - 1] = aDataX[aMaxPt];
                    aSmoothedY[aBezierCnt - 1] = aDataY[aMaxPt];
                }
            }       
            catch (Exception e)
            {
                // Any exception, such as an output array shorter than aBezierCnt, makes the call
                // return -1; outputs already written stay as they are.
                string strMsg = e.Message;
                ret = -1;
            }

            return ret;
        }

        /*----  T  --------*/
        // if closed Ct->1    if opened Ct->C
        public static int BezierT(int aMaxPt,int aBCtrlPt)
        {

            // Fills the knot vector Bt. Closed: 0, 1, 2, ... Open: aBCtrlPt zeros, then one step
            // per interior point, then a repeated top value; last index 4 with order 3 gives
            // [0,0,0,1,2,3,3,3]. The repeated end values clamp the curve to the first and last
            // control points.
            int ret = 0;
            try
            {
                int i = 0;


                if (BEZIER_CLOSED == 1)
                {
                    for (i = 0; i < Bt.Length; i++)
                    {
                        Bt[i] = i;
                    }

                }
                else
                {
                    for (i = 0; i < Bt.Length; i++)
                    {
                        if (i < aBCtrlPt)
                        {
                            Bt[i] = 0.0;
                        }
                        else if (i <= aMaxPt)
                        {
                            Bt[i] = i - aBCtrlPt + 1;
                        }
                        else
                        {
                            Bt[i] = aMaxPt - aBCtrlPt + 2;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                string strMsg = e.Message;
                ret = -1;
            }
            return ret;
        }

        /*----   Bezier's Functions ( B[i,k] )       */
        public static double BezierB(int i, int k, double U, int aMaxPt)
        {
            // Cox-de Boor recursion for basis function i of order k at parameter U. Order 1 is 1
            // on the half-open knot span [Bt[i], Bt[i+1]), and each higher order blends two
            // lower-order functions with linear ramps. A term over a zero-width span counts as 0
            // instead of being divided, and since each level calls itself twice the cost grows as
            // 2^k.
            double ret = 0.0;
            try
            {
                double temp, b, c;
                double Delta, U2;


// if closed   , make U 'virtural U'  0 <= U < aMaxPt+1 
                if ( i > 0 && BEZIER_CLOSED == 1)
                {
                    // Closed mode treats basis i as basis 0 shifted by i: U is moved back by i
                    // plus a full period and wrapped into [0, aMaxPt+1), which makes the basis
                    // periodic.
                    Delta = (i + aMaxPt + 1);
                    U2 = U - Delta;

                    while( U2 >= aMaxPt+1 )
                    {
                        U2 = U2 - (aMaxPt + 1.0);
                    }
                    while( U2 < 0)
                    {
                        U2 = U2 + (aMaxPt + 1.0);
                    }

                    ret = BezierB(0, k, U2, aMaxPt);

                    return ret;
                }

                // Recurrence formula

                if (k == 1)
                {
                    // Lowest order: an indicator of the span that contains U.
                    if ( Bt[i] <= U && U < Bt[i+1] )  
                    {
                        ret = 1.0;
                    }
                    else if (U == aMaxPt && Bt[i]  <= U && U <= Bt[i+1])
                    {
                        // At U equal to aMaxPt the right end of the span is included too, so the
                        // top parameter value still lands in a span.
                        ret  = 1.0;
                    }
                    else
                    {
                        ret = 0.0;
                    }
                    return ret;
                }
                else
                {
                    // Each ramp is divided by the width of its knot span; with the clamped knots,
                    // B(0,3) at U = 0 reduces to B(2,1) at 0, which is 1, so the curve starts on
                    // the first control point.
                    c = Bt[i + k - 1] - Bt[i];
                    if (c == 0)
                    {
                        temp = 0.0;
                    }
                    else
                    {
                        b = (U - Bt[i]) * BezierB(i, k - 1, U, aMaxPt);
                        temp = b / c;
                    }

                    c = Bt[i + k] - Bt[i + 1];
                    if (c == 0)
                    {
                        b = 0.0;
                    }
                    else
                    {

                        b = (Bt[i + k] - U) * BezierB(i + 1, k - 1, U, aMaxPt);
                        b = b / c;
                    }
                    ret = temp + b;
                }
          
            }
            catch (Exception e)
            {
                string strMsg = e.Message;
                ret = 0.0;
            }
            return ret;
        }


    
        public static double BezierX(double[] PtX, double U, int aMaxPt, int aBCtrlPt)
        {
            // Sums PtX[i] * B(i, order, U) over every control point; the basis functions add up to
            // 1 within the parameter range, so the result is a weighted average of the points.
            // Errors give 0.0.
            double ret = 0.0;
            try
            {
                int i;
                double PF;
                double SF = 0.0;
                for (i = 0; i <= aMaxPt; i++)
                {
                    PF = PtX[i] * BezierB(i, aBCtrlPt, U, aMaxPt);
                    SF = SF + PF;
                }
                ret = SF;
            }
            catch (Exception e)
            {
                string strMsg = e.Message;
                ret = 0.0;
            }
            return ret;
        }

        public static double BezierY(double[] PtY, double U, int aMaxPt, int aBCtrlPt)
        {
            // Same weighted sum as BezierX, applied to the y coordinates, so both outputs use the
            // same basis values for a given U.
            double ret = 0.0;
            try
            {
                int i;
                double PF;
                double SF = 0.0;
                for (i = 0; i <= aMaxPt; i++)
                {
                    PF = PtY[i] * BezierB(i, aBCtrlPt, U, aMaxPt);
                    SF = SF + PF;

                }
                ret = SF;
            }
            catch (Exception e)
            {
                string strMsg = e.Message;
                ret = 0.0;
            }
            return ret;
        }

        
        // ***********************   's WEIGHTED LEAST SQUARES MEANS Smoothing  *************************
        public static int WLSM_Smoothing(double[] aDataX,double[] aDataY, double[] aWeight, int aDataCnt, double[] aSmoothedX, ref double[] aSmoothedY, int aLSMCnt, int aGigen)
        {
            
            // Fits one polynomial of degree aGigen to all samples by weighted least squares,
            // optionally on ln(y), and evaluates it at the first aLSMCnt x values; aSmoothedY is
            // not resized and must hold that many slots.
            int ret = 0;

            if (clsCommon.LOAD_DATA_FLAG == 0)
                return -1;

            // Resized before the degree check; a successful fit later replaces it with the
            // fitter's new array.
            Array.Resize<double>(ref WLSM_ALPHA, aGigen+1);
            Array.Clear(WLSM_ALPHA, 0, WLSM_ALPHA.Length);

            // Degree must be at least 1, so the fit is at least a straight line.
            if ( aGigen < 1)
            {

                return -1;
            }


            int m, gg;
            // Design matrix: row m holds x^m for each sample; x = 2 with aGigen 3 gives the column
            // 1, 2, 4, 8.
            double[,] X = new Double[aGigen+1,aDataCnt]; 
            double[] Y = new Double[aDataCnt];
            
            for (gg = 0; gg < aDataCnt ; gg++)
            {

                X[0, gg] = 1;
                double xi = aDataX[gg];

                for (m = 1; m <= aGigen; m++)
                {
                    X[m, gg] = xi;
                    xi *= aDataX[gg];
                }
               
                if (WLSM_LOG_Y==1)
                    Y[gg] = Math.Log(aDataY[gg]);
                else
                    Y[gg] = aDataY[gg];    
             
                // Weights below 1 are raised to 1, and the change is written into the caller's
                // aWeight array.
                if (aWeight[gg] < 1)  
                    aWeight[gg] = 1 ;   
            }

            // Any negative result from the fitter, such as too few points or a singular system, is
            // passed back as -1.
            ret = Weight_Least_Squares_Method(Y, X, aWeight, ref WLSM_ALPHA);

            if (ret < 0)
            {
                ret = -1;
                return ret;
            }

            try
            {
                // sumc ends as ALPHA0 + sum of ALPHA_m * x^m; the output is written after every
                // term, so the final write holds the full sum. With coefficients [2, 3] and x = 4
                // the result is 14, or exp(14) in log mode.
                for (gg = 0; gg < aLSMCnt; gg++)
                {
                    double sumc = 0.0;
                    for (m = 0; m <= aGigen; m++)
                    {
                        if (m == 0)
                            sumc = WLSM_ALPHA[m];      
                        else
                            sumc = sumc + WLSM_ALPHA[m] * Math.Pow(aSmoothedX[gg],m);     
                        aSmoothedY[gg] = (WLSM_LOG_Y == 1) ? Math.Exp(sumc) : sumc;
                    }
                }
            }
            catch (Exception e)
            {
                string strMsg = e.Message;
                ret = -1;
            }

            return ret;
        
        }

        /// <summary>
        /// Solves the weighted normal equations (X W X^T) c = X W Y for the coefficients aC, with X
        /// laid out as coefficient rows by sample columns; only aC and the return flag (0, or -1 on
        /// too few points or a singular matrix) leave the method.
        /// </summary>
        private static int Weight_Least_Squares_Method(double[] Y, double[,] X, double[]W, ref double[] aC)   //loesshold
        {
            #region   ...comment.
            //  Y(i)=a0X;
            //  Y(i)    i(m,i)  W(i)=1 .   
            //     N    N
            //   W ( SUM X0(i)*X0(i))    0
            //                      N           N
            //   8          W ( SUM X0(i)*X1(i))   1
            //                                                                 N           N
            //                                       W ( SUM X0(i)*X2(i))   2
            //                                                                                .
            //                                                                                .
            //                                                                                .
            //                                         N           N
            //                              W ( SUM X0(i)*Xm(i))   m 

           
            //&       N    N    N            N          N }
            //W { SUM  SUM   SUM  X (j)X (k)W (i)}    Z0(m,1)
            //i=0  j=0  k=0       m    m    m            m
            // As (m,1)    . 
            //  W |W(i)*Y(i)&W(i)*X1(i)&W(i)*X2(i)&&&&&&W(i)*Xm(i)| 
            //      &
            //           W(i)*Y(i)
            //           W(i)*X(1i)
            //           W(i)*X(2i)
            //            .
            //            .
            //            .
            //           W(i)*X(mi)
#endregion
   
            int flag=0;

   
            // mi is the number of coefficient rows, valid only when X has exactly as many columns
            // as Y has elements.
            int ni = Y.Length ; //data num
            int mi = X.Length / ni;  // weight num
            int freedom = ni - mi;  // freedom
            double[] YH = null;
            double[] yerr = null;
            double[,] E = null;
            double[] sigma = null;
            YH = new Double[ni];
            yerr = new Double[ni];
            // Needs at least one more sample than coefficients, so a straight line needs three
            // points.
            if (freedom < 1)  
            {
                flag = -1;
                return flag;
            }
            E = new Double[mi, mi];
            // aC is replaced by a new array of length mi, so the caller's reference changes after
            // each fit.
            aC = new Double[mi];
            sigma = new Double[mi];
            double F,SST=0.0, SSE=0.0;
            double[] Z = new Double[mi];   

            int i,j, k,m;
            double sumy;
            double dmean;            
            double wsum;

            for (i = 0; i < mi; i++)
            {
                for (j = 0; j < mi; j++)
                {
                    E[i, j] = 0;
                }
            }

            // E[i,j] = sum of W*x_i*x_j and Z[i] = sum of W*x_i*y. For a line through (0,1),
            // (1,3), (2,5) with unit weights, E = [[3,3],[3,5]] and Z = [9,13].
            for (i = 0; i < mi; i++)
            {
                for (j = 0; j < mi; j++)
                {
                    E[i, j] = 0;

                    for (k = 0; k < ni; k++)
                    {
                        E[i, j] += W[k] * X[i,k] * X[j,k];
                    }

                }
                Z[i] = 0;

                for (m = 0; m < ni; m++)
                {
                    Z[i] = Z[i] + W[m] * X[i,m] * Y[m];
                }

            }

            // E is inverted in place; on failure it is left partly changed and -1 is returned.
            if (MatrixInvert(E) < 0)
            {
                flag = -1;   
                return flag;
            }
 
            // aC = E^-1 * Z; in the example the inverse is [[5,-3],[-3,3]]/6, giving aC = [1, 2],
            // which is y = 1 + 2x.
            for (i = 0; i < mi; i++)
            {
                aC[i] = 0;
  
                for (j = 0; j < mi; j++)
                {
                    aC[i]=aC[i] + E[i,j] * Z[j];
                }
            }

            sumy = 0;
            SSE = 0;
            wsum = 0;
            for (i = 0; i < ni; i++)
            {
                sumy = sumy + W[i] * Y[i];
                wsum = wsum + W[i];
            }
            dmean = sumy / wsum;

            for (i = 0; i < ni; i++)
            {
                YH[i] = 0;

                for (j = 0; j < mi; j++)
                {
                    YH[i] = YH[i] + aC[j] * X[j,i];
                }

                yerr[i] = YH[i] - Y[i];  
                SST = SST + W[i] * (Y[i] - dmean) * (Y[i] - dmean);
                SSE = SSE + W[i] * yerr[i] * yerr[i];
            }

            double smse;   
            double R2;     

            smse = SSE / freedom;
            R2 = 1 - SSE / SST;

            if (R2 >= 0.9999998807907104f)
                F = 1;
            else
                F = R2 / (1 - R2) * freedom / (mi - 1);
    

            double RSME;    

            RSME = Math.Sqrt(smse);

            for (i = 0; i < mi; i++)
            {
                for (j = 0; j < mi; j++)
                {
                    E[i, j] = E[i, j] * smse;
                }
                sigma[i] = System.Math.Sqrt(E[i, i]);
            }

            return flag;
        }


        private static int MatrixInvert(double[,] V)   
        {
            //  FOR NXN, Gauss-Jordan inverse Method   

            int m,n;
            int flag=0;
            // The size comes from the square root of the element count, so V must be square.
            int ni = (int) Math.Sqrt( V.Length );
            
            double[] a = new Double[ni];
            double[] b = new Double[ni];
            double[] e = new Double[ni];
            double V1, VV;


            // e[n] = 1 marks a row whose pivot has not been used yet.
            for (n = 0; n < ni; n++)
            {
                e[n] = 1;
            }

            m = 0;

            // Each pass pivots on the unused diagonal entry of largest magnitude, using the
            // diagonal only, as suits the symmetric matrix built by Weight_Least_Squares_Method.
            for (n = 0; n < ni; n++)
            {
                VV = 0;
                for (int y = 0; y < ni; y++)
                {

                    V1 = Math.Abs(V[y, y]);
                    if (V1 > VV && e[y] != 0)
                    {
                        VV = V1;
                        m = y;
                    }
                }

                // No nonzero diagonal left among unused rows means the matrix cannot be inverted
                // this way, so -1 is returned with V partly changed.
                if (VV == 0)
                {
                    flag = -1;
                    return flag;
                }

                // Marks the pivot used and stores its reciprocal; the pivot row and column are
                // zeroed so the update below writes their new values.
                e[m] = 0;
                b[m] = 1 / V[m,m];
                a[m] = 1;
                V[m, m] = 0;

                // Column entries above the pivot feed the update vectors; their sign depends on
                // whether that row has already been pivoted.
                if ( m != 0 )
                {
                    for ( int w = 0 ; w < m ; w++ )
                    {
                        a[w] = V[w,m];

                        if ( e[w] ==0 )
                            b[w] = V[w,m] * b[m];
                        else
                            b[w] = -V[w,m] * b[m];

                        V[w,m] = 0;
                    }
                }

                // Row entries to the right of the pivot do the same, again with the sign set by
                // each row's pivot state.
                if ( m+1 < ni)
                {
                    for (int z = m + 1; z < ni; z++)
                    {
                        if (e[z] != 0)
                        {
                            a[z] = V[m,z];
                        }
                        else
                        {
                            a[z] = -V[m,z];
                        }
                            
                        b[z] = -V[m,z] * b[m];
                        V[m,z] = 0;
                    }
                }

                // Rank-one update V += a*b^T applied to the upper triangle and diagonal only; the
                // lower triangle is not kept current inside the loop.
                for (int w = 0; w < ni; w++)
                {
                    for (int v = w; v < ni; v++)
                    {
                        V[w,v] = V[w,v] + a[w] * b[v];
                    }
                }
            }

            
            // Copies the upper triangle into the lower one; for a 3x3 matrix, V[2,0] and V[2,1]
            // come from V[0,2] and V[1,2], then V[1,0] from V[0,1].
            n = ni;
            m = ni - 1;

            for (int r = 1; r < ni; r++)
            {
                n--;
                m--;

                for (int u = 0; u <= m; u++)
                {
                    V[n,u] = V[u,n];
                }
            }

            return flag;
        
        }



        // ***********************   's SHIRLEY Smoothing  ***************************************
        public static int SHIRLEY_Smoothing(double[] aDataX,double[] aDataY, int aDataCnt, double[] aSmoothedX, ref double[] aSmoothedY, int aSHIRLEYCnt, int aAvRange)
        {

            // Estimates an iterative Shirley background under the peak rather than smoothing the
            // data: aSmoothedY receives the background and must already hold aDataCnt slots.
            // SHIRLEY_DATA_BKG and SHIRLEY_X_SIG1 keep side results.
            int ret = 0;

            if (clsCommon.LOAD_DATA_FLAG == 0)
                return -1;

            
            SHIRLEY_ITERATION_COUNTS = 0;


            // Shared result arrays are resized and cleared on every call.
            Array.Resize<double>(ref SHIRLEY_X_SIG1, aDataCnt);
            Array.Resize<double>(ref SHIRLEY_DATA_BKG, aDataCnt);
            Array.Clear(SHIRLEY_X_SIG1, 0, SHIRLEY_X_SIG1.Length);
            Array.Clear(SHIRLEY_DATA_BKG, 0, SHIRLEY_DATA_BKG.Length);

            try
            {
                int i = 0;
                int LastPt = aDataCnt;
                double TotalEnergyTest = 0.0;
                double BestY = 0.0;
                double Energy = 0.0;
                double ChangeInK = 0.0;
                double AddInTotal = 0.0;
                double DxBkgd = 0.0;
                double SumLeft = 0.0;
                double SumRight = 0.0;
                double SumArea = 0.0;

                double[] dBkgd = null;
                Array.Resize<double>(ref dBkgd, aDataCnt);
                Array.Clear(dBkgd, 0, dBkgd.Length);

                SumLeft = 0.0;
                SumRight = 0.0;

                // Each end level is the mean of aAvRange points taken from that end, so aAvRange
                // must be between 1 and aDataCnt.
                for (i = 0; i <aAvRange; i++)
                {
                    SumLeft = SumLeft + aDataY[i];
                    SumRight = SumRight + aDataY[LastPt-1-i];
                }

                SumLeft = SumLeft / aAvRange;
                SumRight = SumRight / aAvRange;

                DxBkgd = SumRight - SumLeft;
               
                dBkgd[0] = SumLeft;   


                dBkgd[LastPt-1] = SumRight;  

                Energy = 0.0;
                // Starting background: a straight line from the left level to the right level,
                // never above the data. Left 10, right 20 and 11 points give 15 at index 5.
                for (i = 0; i < LastPt; i++)
                {
                    dBkgd[i] = DxBkgd * (i) / (LastPt - 1) + SumLeft;  

                    if ( dBkgd[i] > aDataY[i])
                        dBkgd[i] = aDataY[i];


                    Energy = Energy + aDataY[i] - dBkgd[i];
                }
              
                // Halving the two end terms turns the plain sum into a trapezoid-rule area with
                // unit spacing.
                Energy = Energy - (aDataY[0] - dBkgd[0] + aDataY[LastPt - 1] - dBkgd[LastPt - 1]) / 2.0;

                for (i = 0; i < LastPt; i++)
                {
                    aSmoothedY[i] = dBkgd[i];
                }

                SHIRLEY_ITERATION_COUNTS = 0;
                // The area estimate starts at the area above the straight line.
                TotalEnergyTest = Energy;

         
                do
                {
                    AddInTotal = 0.0;
                    SumArea = (aDataY[0] - dBkgd[0]) / 2.0;

                    for( i=0; i<LastPt-1; i++)
                    {
                         // Running trapezoid area from the left divided by the total area gives K,
                         // clamped to [0, 1]; the background rises from the left level toward the
                         // right level in proportion to the peak area already passed.
                         SumArea = SumArea + (aDataY[i] - dBkgd[i] + (aDataY[i+1] - dBkgd[i+1])) / 2.0;
                         ChangeInK = SumArea / TotalEnergyTest;

                        if( ChangeInK < 0.0 )
                        ChangeInK = 0.0;

                        if( ChangeInK >  1.0 )
                        ChangeInK = 1.0;

   
                        BestY = dBkgd[i];
                        dBkgd[i] = ChangeInK * DxBkgd + SumLeft;

                        // The new background at i is capped by the data one position to the right;
                        // AddInTotal accumulates the squared change at each point.
                        if( dBkgd[i] > aDataY[i+1] )
                        dBkgd[i] = aDataY[i+1];

                        AddInTotal = AddInTotal + (dBkgd[i] - BestY) * (dBkgd[i]  - BestY);
                    }

                    SHIRLEY_ITERATION_COUNTS ++;

                    Energy = 0.0;

                    for (i = 0; i< LastPt-1; i++)
                    {
                        SHIRLEY_DATA_BKG[i] = aDataY[i+1] - dBkgd[i];
                        Energy = Energy + SHIRLEY_DATA_BKG[i];
                    }

                    // Damped update: the area estimate moves only 10% toward the new area, so 100
                    // followed by a new 80 gives 98.
                    TotalEnergyTest += 0.1f * (Energy - TotalEnergyTest);
                }
                // Stops after 100 passes, or earlier once the relative change falls below
                // SHIRLEY_TOTAL_LIMIT and the last K is within 0.005 of 1, meaning the whole area
                // has been accumulated by the right end.
                while( SHIRLEY_ITERATION_COUNTS != 100  && 
                       ( !(System.Math.Sqrt(LastPt*AddInTotal) / Energy < SHIRLEY_TOTAL_LIMIT) || !(Math.Abs(ChangeInK-1.0) < 0.005f) )  );

                for (i = 0; i< LastPt; i ++)
                {
                    SHIRLEY_X_SIG1[i] = dBkgd[i] - SumLeft;
                    aSmoothedY[i] = dBkgd[i];
                    // The stored data-minus-background values are truncated toward zero to whole
                    // numbers.
                    SHIRLEY_DATA_BKG[i] = (int)SHIRLEY_DATA_BKG[i];
                }

            }
            catch (Exception e)
            {
                string strMsg = e.Message;
                ret = -1;
            }

            return ret;
        }
        
    

        // ***********************   's SavitksyGolay 2nd Smoothing  ***************************************
        public static int SAVITZKYGOLAY2_Smoothing(double[] aDataX,double[] aDataY, int aDataCnt, ref double[] aSmoothedY, int aPointValueNL, int aPointValueNR, int aDefLD, int aGigenM )
        {
            int i;

            int ret = 0;
            // np is the full window size, left points plus centre plus right points.
            int np = aPointValueNL + 1 + aPointValueNR;
            if (clsCommon.LOAD_DATA_FLAG == 0)
                return -1;


            try
            {

                // Output is 1-based with aDataCnt + 1 slots and slot 0 left at 0; aDataY is also
                // read as 1-based at indices 1..aDataCnt, so it needs aDataCnt + 1 elements.
                if (SAVGOL2_NR_CONVLV==0)
                {
                    Array.Resize<double>(ref aSmoothedY, aDataCnt+1);
                    Array.Clear(aSmoothedY, 0, aSmoothedY.Length);
                }
                else
                {
                    Array.Resize<double>(ref aSmoothedY, (2 * aDataCnt) + 1);  
                    Array.Clear(aSmoothedY, 0, aSmoothedY.Length);
                }



                if (SAVGOL2_NR_CONVLV == 0)
                {
                    int n;   
                    // Room for coefficients at slots 1..np, with one slot to spare.
                    int nk = aPointValueNL + aPointValueNR + 3;   
                    Array.Resize<double>(ref SAVGOL2_C, nk);   
                    Array.Clear(SAVGOL2_C, 0, SAVGOL2_C.Length);
                    // The convolution runs only when the coefficients were built; invalid window
                    // or order settings give -1 and an all-zero output.
                    ret = sgcoeff(SAVGOL2_C, np, aPointValueNL, aPointValueNR, aDefLD , aGigenM);
                
                    if (ret == 0)
                    {
                        for (i = 1; i <= aPointValueNL; i++)
                        {
                            aSmoothedY[i] = 0.0f;
                            for (n = -aPointValueNL; n <= aPointValueNR; n++)
                            {
                                // Left edge: neighbours before index 1 are skipped, and the
                                // partial sum is not rescaled to make up for them.
                                if ((i + n) >= 1)
                                {
                                    // Offset n <= 0 reads slot 1 - n and offset n > 0 reads slot
                                    // np + 1 - n, matching sgcoeff's order; with nl = nr = 2 (np =
                                    // 5), n = -2 reads slot 3, n = 0 slot 1, n = 1 slot 5 and n =
                                    // 2 slot 4.
                                    if (n <= 0)
                                    {
                                        aSmoothedY[i] += SAVGOL2_C[1 - n] * aDataY[i + n];
                                    }
                                    else
                                    {
                                        aSmoothedY[i] += SAVGOL2_C[aPointValueNR + aPointValueNL + 2 - n] * aDataY[i + n];
                                    }
                                }
                            }
                        }
                        // Interior points have a full window on both sides.
                        for (i = aPointValueNL + 1; i <= aDataCnt - aPointValueNR; i++)
                        {
                            aSmoothedY[i] = 0.0f;
                            for (n = -aPointValueNL; n <= aPointValueNR; n++)
                            {
                                if (n <= 0)
                                {
                                    aSmoothedY[i] += SAVGOL2_C[1 - n] * aDataY[i + n];
                                }
                                else
                                {
                                    aSmoothedY[i] += SAVGOL2_C[aPointValueNR + aPointValueNL + 2 - n] * aDataY[i + n];
                                }
                            }
                        }
                        // Right edge: neighbours past aDataCnt are skipped, as on the left edge.
                        for (i = aDataCnt - aPointValueNR + 1 ; i <= aDataCnt; i++)
                        {
                            aSmoothedY[i] = 0.0f;
                            for (n = -aPointValueNL; n <= aPointValueNR; n++)
                            {
                                if ((i + n) <= aDataCnt)
                                {
                                    if (n <= 0)
                                    {
                                        aSmoothedY[i] += SAVGOL2_C[1 - n] * aDataY[i + n];
                                    }
                                    else
                                    {
                                        aSmoothedY[i] += SAVGOL2_C[aPointValueNR + aPointValueNL + 2 - n] * aDataY[i + n];
                                    }
                                }
                            }
                        }
                    }
                }


            }
            catch (Exception e)
            {
                string strMsg = e.Message;
                ret = -1;
            }

            return ret;
        }

   
        private static int dvector(int nl, int nh, ref double[] aYY)
        {
            int ret = 0;

            try
            {
                // Returns the new length nh - nl + 2, or -1 if it is below 1; a negative size
                // makes the resize throw, which also gives -1.
                int nn = nh - nl + 2;
                Array.Resize<double>(ref aYY,nn);
                Array.Clear(aYY, 0, aYY.Length);
 
                if (nn < 1)
                {
                    ret = -1;
                    return ret;
                }

                // Indices nl..nh are written directly, so they fit only when nl is at most 1;
                // otherwise the catch returns -1.
                for (int i = nl; i <= nh; i++)
                {
                    aYY[i] = 0;
                }
           
                ret = nn;
            }
            catch (Exception e)
            {
                string strMsg = e.Message;
                ret = -1;
            }
            return ret;
        }

        private static int sgcoeff(double[] c, int np, int nl, int nr, int ld, int m)
        {
            // Builds Savitzky-Golay weights for offsets -nl..nr from a least-squares polynomial of
            // order m and stores them in c in wrap-around order, returning 0, or -1 when the
            // settings are invalid.
            int ret = 0;
            try
            {
                double [] b = null;
                int[] indx = null;

                // Rejects a window smaller than nl + nr + 1, negative sides, ld above m, or fewer
                // neighbours than m, since such a fit could not be solved.
                if ((np < (nl + nr + 1)) || (nl < 0) || (nr < 0) || (ld > m) || ((nl + nr) < m))
                {
                    ret = -1;
                    return ret;
                }

                Array.Resize<int>(ref indx, m+2);
                Array.Clear(indx, 0, indx.Length );
                double[,] a = new Double[(m << 1)+1 , (m << 1)+1];
                Array.Resize<double>(ref b, m+2);
                Array.Clear(b, 0,b.Length);

                double xi,d = 0.0,sum;
                int imj,ipj,kk,mm;
                int j,k;


                // For each power p from 0 to 2m, sum is the sum of k^p over every offset k in the
                // window, with the centre adding 1 only when p is 0.
                for (ipj = 0; ipj <= (m << 1); ipj++)
                {

                   if ( ipj > 0)
                        sum = (0.0);
                   else
                        sum = (1.0);

                   for (imj = 1; imj <= nr; imj++) 
                       sum += System.Math.Pow((double) imj, (double)ipj);
                   
                    for (imj = 1; imj <= nl; imj++)
                        sum += System.Math.Pow((double) -imj, (double)ipj);

                    // mm limits the spread so both indices below stay within 1..m+1.
                    if (ipj < 2 * m - ipj)
                        mm = ipj;
                    else
                        mm = 2 * m - ipj;

                    // Writes the same moment to every entry a[i,j] with i + j - 2 = ipj, giving a
                    // Hankel matrix; with m = 1 and ipj = 1 it fills a[1,2] and a[2,1].
                    for (imj = -mm; imj <= mm; imj += 2)
                        a[1 + (ipj + imj) / 2, 1 + (ipj - imj) / 2] = sum;
                    
                }

               

                // LU-factors the (m+1)x(m+1) moment matrix in place for the solve below.
                ludcmp(ref a, m + 1, indx, ref d);
                for (j = 1; j <= m + 1; j++)
                    b[j] =  0.0;
                // Solving against unit vector e(ld+1) yields row ld of the inverse; with ld = 0
                // the weights reproduce the fitted polynomial's value at offset 0.
                b[ld+1] = 1.0;
                lubksb(a, m + 1, indx, ref b);
                for (kk = 1; kk <= np; kk++)
                    c[kk] = 0.0;
                // Each offset's weight is the polynomial with coefficients b evaluated at k. For
                // nl = nr = 1 and m = 0 the matrix is [3], b[1] = 1/3, and every weight is 1/3, a
                // three-point moving average.
                for (k = -nl; k <= nr; k++) 
                {
                    sum = b[1];
                    xi = 1.0;
                    for (mm = 1; mm <= m; mm++) 
                    {
                        sum += b[mm+1] * (xi *= k);
                    }
                    // Maps offset k to slot (np - k) % np + 1: k = 0 goes to 1, k = -1 to 2, and k
                    // = 1 to np.
                    kk = (np - k) % np + 1;
                    c[kk] = sum;
                }
                ret = 0;

            }
            catch (Exception e)
            {
                string strMsg = e.Message;
                ret = -1;
            }

            return ret;
        }
        
       
        private static void lubksb(double[,] a, int n, int[] indx, ref double[] b)
        {
            int i;
            int ii=0;
            int ip;
            int j;

            // Forward substitution that applies the row permutation in indx; ii marks the first
            // nonzero entry, so leading zeros of b are skipped.
            for (i = 1; i <= n; i++)
            {
	            ip = indx[i];
	            double sum= b[ip];
	            b[ip] = b[i];
	            if (ii != 0)
    	            for (j = ii; j <= i-1; j++) 
                        sum -= a[i,j] * b[j];
	             else if (sum!=0.0)
	                ii = i;
	            b[i] = sum;
            }
            
            // Back substitution with the upper triangle leaves the solution in b, 1-based.
            for (i = n; i >=1; i--) 
            {
                double sum = b[i];
	            for (j = i + 1; j <= n; j++) 
                    sum -= a[i,j] * b[j];
	            b[i] = sum / a[i,i];
            }
        }

        private static int ludcmp(ref double[,] a, int n, int[] indx, ref double d)
        {
            // Crout LU factorization in place with partial pivoting scaled by each row's largest
            // entry; indx records the row swaps and d ends as +1 or -1 for an even or odd number
            // of swaps. Returns -1 if a row is entirely zero.
            int flag=0;
            int i,imax=0,j,k;
            double big,dum,sum,temp;

            double[] vv=null;
            Array.Resize<double>(ref vv, n+1);  
            Array.Clear(vv, 0, vv.Length);


            d = 1.0;
            // vv[i] = 1 / largest magnitude in row i, so pivots are compared relative to their own
            // row's scale.
            for (i = 1; i <= n; i++) 
            {
                big=0.0;
                for (j = 1; j <= n; j++)
                    if ((temp=System.Math.Abs(a[i,j])) > big) big=temp;
                if (big == 0.0)
                {
                    flag = -1;                   
                    return flag;
                }
                vv[i] = 1.0f/big;
            }
            // For column j, entries above the diagonal become U and entries on or below it are
            // reduced before the pivot is chosen.
            for (j = 1; j <= n; j++) {                  
                for (i = 1; i < j; i++) {           
                    sum=a[i,j];
                    for (k=1;k<i;k++) sum -= a[i,k]*a[k,j];
                    a[i,j]=sum;
                }
                big=0.0;
                for (i=j;i<=n;i++) {              
                    sum=a[i,j];
                    for (k=1;k<j;k++)
                        sum -= a[i,k]*a[k,j];
                    a[i,j]=sum;
                    // Picks the row with the largest scaled candidate pivot; >= means a later row
                    // wins a tie.
                    if ( (dum=vv[i]*System.Math.Abs(sum)) >= big) {
                        big=dum;
                        imax=i;
                    }
                }
                // Swaps the pivot row into place, flips the parity in d and carries the row's
                // scale factor with it.
                if (j != imax) {                   
                    for (k=1;k<=n;k++) {
                        dum=a[imax,k];
                        a[imax,k]=a[j,k];
                        a[j,k]=dum;
                    }
                    d = -d;                          
                    vv[imax] = vv[j];
                }
                indx[j]=imax;
                // An exactly zero pivot becomes SAVGOL2_EPSILON so the divisions that follow stay
                // finite.
                if (a[j,j] == 0.0) a[j,j] = SAVGOL2_EPSILON;

                // Divides the entries below the pivot by it, which gives the L multipliers for
                // column j.
                if (j != n) 
                {                               
                    dum=1.0/(a[j,j]);
                    for (i=j+1;i<=n;i++) a[i,j] *= dum;
                }

            }

            return flag;
        }

   }

}
