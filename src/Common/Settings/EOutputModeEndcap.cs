namespace SDManager3.Common.Settings
{
    /// <summary>
    /// 投受光部端面ランプの出力動作モード (the mode code a disabled end cap lamp is given)
    /// </summary>
    public enum EOutputModeEndcap
    {
        ENDCAP_INHIBIT = 0xFF   //出力なし
    }
}
