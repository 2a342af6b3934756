/*
 * Explicit values 0 to 4 fix each pattern's number. PatternZ is 0, so an unset field of this type
 * reads as PatternZ, not PatternA.
 */
namespace SDManager3.Common.Settings
{
    /// <summary>
    /// 設定値/出荷状態パターン序列（ベース機種と機能変更・機能追加を対象）
    /// </summary>
    public enum EParameterVerPattern
    {
        PatternZ = 0,                        //パターンZ(機能変更・機能追加)パラメータファイルVer
        PatternA = 1,                        //パターンA(ベース機種)パラメータファイルVer
        PatternB = 2,                        //パターンB(ベース機種)パラメータファイルVer
        PatternC = 3,                        //パターンC(機能変更・機能追加)パラメータファイルVer
        PatternD = 4                         //パターンD(機能変更・機能追加)パラメータファイルVer
    }
}
