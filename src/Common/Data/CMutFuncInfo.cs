/*
 * Pairs one muting settings object with an error code so both can be returned together. It starts
 * with default settings and EErrorCode.NORMAL. The accessors read or replace either value as
 * given, and the getter returns the held object itself, so edits made through it change this
 * instance's settings. The class has no access modifier, so it is internal to its assembly.
 */
using SDManager3.Common.Settings;

namespace SDManager3.Common.Data
{
    class CMutFuncInfo
    {
        private CMutFunc DclMutFunc;
        private EErrorCode DeErrorCode;

        public CMutFuncInfo()
        {
            DclMutFunc = new CMutFunc();
            DeErrorCode = EErrorCode.NORMAL;
        }

        /// <summary>
        /// ミュート機能設定を取得
        /// </summary>
        /// <returns>ミュート機能設定情報</returns>
        public CMutFunc GetMutFunc()
        {
            return DclMutFunc;
        }

        /// <summary>
        /// ミュート機能設定を格納
        /// </summary>
        public void SetMutFunc(CMutFunc DclInMutFunc)
        {
            DclMutFunc = DclInMutFunc;
        }

        /// <summary>
        /// エラーコードを取得
        /// </summary>
        /// <returns>エラーコード</returns>
        public EErrorCode GetErrorCode()
        {
            return DeErrorCode;
        }

        /// <summary>
        /// エラーコードを格納
        /// </summary>
        public void SetErrorCode(EErrorCode DeInErrorCode)
        {
            DeErrorCode = DeInErrorCode;
        }
    }
}
