namespace SDManager3.Common.Settings
{
    /// <summary>
    /// 補助出力の出力動作モード (the mode code a disabled auxiliary output is given)
    /// </summary>
    public enum EOutputModeAux
    {
        AUX_INHIBIT = 0xFF      //出力なし
    }
}
