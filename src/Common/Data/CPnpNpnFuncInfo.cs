namespace SDManager3.Common.Data
{
    using System.Diagnostics.CodeAnalysis;
    using SDManager3.Common.Settings;

    /// <summary>
    /// PNP/NPNFunc情報クラス
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class CPnpnpnFuncInfo
    {
        /// <summary>
        /// ErrorCode
        /// </summary>
        private EErrorCode DeErrorCode;

        /// <summary>
        /// PNP/NPNFunc機能
        /// </summary>
        private CPnpnpnFunc DclPnpnpnFunc = new CPnpnpnFunc();

        /// <summary>
        /// CPnpnpnFuncInfoクラスのコンストラクタ
        /// </summary>
        public CPnpnpnFuncInfo()
        {
            // The function object starts at the PNP default.
            DeErrorCode = EErrorCode.NORMAL;
        }

        /// <summary>
        /// PNP/NPNFunc機能を取得する
        /// </summary>
        /// <returns>PNP/NPN機能</returns>
        public CPnpnpnFunc GetPnpnpnFunc()
        {
            return DclPnpnpnFunc;
        }

        /// <summary>
        /// PNP/NPNFunc機能を設定する
        /// </summary>
        /// <param name="DclInPnpnpnFunc">PNP/NPN機能</param>
        public void SetPnpnpnFunc(CPnpnpnFunc DclInPnpnpnFunc)
        {
            DclPnpnpnFunc = DclInPnpnpnFunc;
        }

        /// <summary>
        /// ErrorCodeを取得する
        /// </summary>
        /// <returns>ErrorCode</returns>
        public EErrorCode GetErrorCode()
        {
            return DeErrorCode;
        }

        /// <summary>
        /// ErrorCodeを設定する
        /// </summary>
        /// <param name="DeInErrorCode">ErrorCode</param>
        public void SetErrorCode(EErrorCode DeInErrorCode)
        {
            DeErrorCode = DeInErrorCode;
        }
    }
}
