namespace SDManager3.Common.Settings
{
    /// <summary>
    /// 設定値
    /// </summary>
    public enum EFuncMode
    {
        /// <summary>
        /// SEQ_BEAM = 0 and REDUCED_RESOLUTION = 1.
        /// </summary>
        SEQ_BEAM,           // 光軸の機能モード（順次光軸点滅方式）
        REDUCED_RESOLUTION  // 光軸の機能モード（縮小分解能機能）      
    }
}
