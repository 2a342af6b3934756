/*
 * Keeps warning-zone settings per channel, starting with default entries for channels 0 to 2, plus
 * an error code that starts as NORMAL. Lookup and replacement both match entries by GetChannel.
 * After a set, exactly one entry exists for that channel.
 */
using System.Collections.Generic;
using SDManager3.Common.Settings;

namespace SDManager3.Common.Data
{
    class CWarningZoneFuncInfo
    {
        /// <summary>
        /// 警報ゾーンリスト
        /// </summary>
        private List<CWarningZoneFunc> DlstWarningZoneFunc;
        /// <summary>
        /// エラーコード
        /// </summary>
        private EErrorCode DeErrorCode;
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CWarningZoneFuncInfo()
        {
            this.DlstWarningZoneFunc = new List<CWarningZoneFunc>();
            // Three channels, 0, 1 and 2, each created with the CWarningZoneFunc defaults.
            for (int DiLoop = 0; DiLoop < 3; DiLoop++)                 //Channel数分ループ
            {
                CWarningZoneFunc DclWarningZoneFunc = new CWarningZoneFunc(DiLoop);
                this.DlstWarningZoneFunc.Add(DclWarningZoneFunc);
            }
            this.DeErrorCode = EErrorCode.NORMAL;
        }
        /// <summary>
        /// 警報ゾーンの取得
        /// </summary>
        public CWarningZoneFunc GetWarningZoneFunc(int DiInChannel)
        {
            // Returns null when no entry has the channel, e.g. channel 3 before one is set.
            CWarningZoneFunc DclWarningZoneFunc = this.DlstWarningZoneFunc.Find(target => target.GetChannel() == DiInChannel);
            return DclWarningZoneFunc;
        }
        /// <summary>
        /// 警報ゾーンの設定（同一Channelの場合は上書き）
        /// </summary>
        public void SetWarningZoneFunc(CWarningZoneFunc DclInWarningZoneFunc)
        {
            CWarningZoneFunc DclFuncWarningZoneFunc = this.DlstWarningZoneFunc.Find(target => target.GetChannel() == DclInWarningZoneFunc.GetChannel());
            if (DclFuncWarningZoneFunc == null)     //対象のChannelデータが存在しない
            {
                this.DlstWarningZoneFunc.Add(DclInWarningZoneFunc);
            }
            else                                    //対象のChannelデータが存在する
            {
                // RemoveAll drops every entry with that channel before the new one is appended, so
                // exactly one remains, now at the end of the list. The caller's object itself is
                // stored, so later changes to it show here.
                this.DlstWarningZoneFunc.RemoveAll(target => target.GetChannel() == DclInWarningZoneFunc.GetChannel());
                this.DlstWarningZoneFunc.Add(DclInWarningZoneFunc);
            }
        }
        /// <summary>
        /// エラーコードの取得
        /// </summary>
        /// <returns></returns>
        public EErrorCode GetErrorCode()
        {
            return this.DeErrorCode;
        }

        /// <summary>
        /// エラーコードの設定
        /// </summary>
        /// <returns></returns>
        public void SetErrorCode(EErrorCode DeInErrorCode)
        {
            this.DeErrorCode = DeInErrorCode;
        }
    }
}
