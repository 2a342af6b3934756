/*
 * DISABLE is fixed at 0; the other two follow as 1 and 2.
 */
namespace SDManager3.Common.Settings
{
    public enum ETeachInMethodSetting
    {
        DISABLE = 0,            //無効
        TEACH_IN_SW,            //教示線入力
        TEACH_IN_SW_AND_WIRED   //教示線及び集中接続線入力
    }
}
