/// <summary>
/// Requestⅱ『00-設計書共通仕様』にて定義された列挙型クラス群
/// </summary>
namespace SDManager3.Common.Settings
{
    /// <summary>
    /// Separates the normal range, a range that only the tool treats as an exception, and an
    /// invalid range.
    /// </summary>
    public enum EDataCheck
    {
        RANGE_NORMAL,                           //通常値範囲
        RANGE_TOOL_EX,                          //ツール例外値範囲  
        RANGE_NG                                //異常値範囲
    }
}
