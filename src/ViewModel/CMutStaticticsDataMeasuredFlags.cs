////////////////////////////////////////////////////////////////////////////////
/// <summary>名前空間定義</summary>
namespace SDManager3.ViewModel
{
    ////////////////////////////////////////////////////////////////////////////////
    /// <summary>
    /// Records which muting statistics times (T1, T4, T5) have been measured since the last
    /// hand-over to the analysis view. The main window's statistics poll sets the flags when a
    /// muting sequence ends, passes the gathered sample on once IsFinished() is true, and then
    /// calls Clear() to start the next measurement.
    /// </summary>
    public class CMutStaticticsDataMeasuredFlags
    {
        #region プロパティ

        //----------
        /// <summary>T1 has been measured</summary>
        //----------
        public bool WasMeasuredT1 { get; set; }

        //----------
        /// <summary>T4 has been measured</summary>
        //----------
        public bool WasMeasuredT4 { get; set; }

        //----------
        /// <summary>T5 has been measured</summary>
        //----------
        public bool WasMeasuredT5 { get; set; }

        #endregion

        #region メソッド

        ////////////////////////////////////////////////////////////////////////////////
        /// <summary>One measurement is complete only when all three times have been measured.</summary>
        //--------------
        /// <returns>true when T1, T4 and T5 are all measured</returns>
        //--------------
        public bool IsFinished()
        {
            return WasMeasuredT1 && WasMeasuredT4 && WasMeasuredT5;
        }

        ////////////////////////////////////////////////////////////////////////////////
        /// <summary>Clears all three flags for the next measurement.</summary>
        //--------------
        public void Clear()
        {
            WasMeasuredT1 = false;
            WasMeasuredT4 = false;
            WasMeasuredT5 = false;
        }

        #endregion
    }
}
