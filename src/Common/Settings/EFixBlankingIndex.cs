namespace SDManager3.Common.Settings
{
    /// <summary>
    /// 固定ブランキングのエリア番号 (index of the three fixed blanking areas)
    /// </summary>
    public enum EFixBlankingIndex
    {
        EIndex_0,       //エリア1
        EIndex_1,       //エリア2
        EIndex_2        //エリア3
    }
}
