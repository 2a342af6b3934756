/// <summary>
/// Requestⅱ『00-設計書共通仕様』にて定義された列挙型クラス群
/// </summary>
namespace SDManager3.Common.Settings
{
    public enum ELangType
    {
        /// <summary>
        /// NONE is last, so default(ELangType) is JP, not NONE.
        /// </summary>
        JP,         //日本語
        EN,         //英語
        DE,         //ドイツ語
        ITA,        //イタリア語
        ZHCN,       //簡体中国語
        ZHTW,       //繁体中国語
        NONE        //未設定
    }
}
