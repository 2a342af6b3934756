/*
 * Keeps one CMutZone per channel together with an error code. The list starts with zones for
 * channels 0, 1 and 2 and error code NORMAL. Lookups and replacements match on each zone's
 * GetChannel value.
 */
namespace SDManager3.Common.Data
{
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using SDManager3.Common.Settings;

    /// <summary>
    /// Muteゾーンデータ情報クラス
    /// </summary>
    [ExcludeFromCodeCoverage]
    internal class CMutZoneInfo
    {
        /// <summary>
        /// チャンネルのMuteゾーン設定データリスト
        /// </summary>
        private List<CMutZone> DlstMutZone;

        /// <summary>
        /// ErrorCode
        /// </summary>
        private EErrorCode DeErrorCode;

        /// <summary>
        /// CMutZoneInfoクラスのコンストラクタ
        /// </summary>
        public CMutZoneInfo()
        {
            // 各ビームのMuteゾーン機能設定
            DlstMutZone = new List<CMutZone>();

            // 初期値を設定
            for (int iIndex = 0; iIndex < 3; iIndex++)
            {
                // Each channel gets its own instance with the default 256 beams set to "1".
                CMutZone item = new CMutZone(iIndex);
                DlstMutZone.Add(item);
            }

            DeErrorCode = EErrorCode.NORMAL;
        }

        /// <summary>
        /// チャンネルのMuteゾーン設定データを取得する
        /// </summary>
        /// <param name="DiInChannel">チャンネル</param>
        /// <returns>チャンネルのMuteゾーン設定データリスト</returns>
        public CMutZone GetMutZone(int DiInChannel)
        {
            // List.Find returns null when no zone has the channel, so callers must check the
            // result.
            CMutZone item = DlstMutZone.Find(target => target.GetChannel() == DiInChannel);

            return item;
        }

        /// <summary>
        /// チャンネルのMuteゾーン設定データを設定する
        /// </summary>
        /// <param name="DclInMutZone">チャンネルのMuteゾーン設定データリスト</param>
        public void SetMutZone(CMutZone DclInMutZone)
        {
            // Replacement removes every zone with the same channel and appends the new one at the
            // end, so list order follows the order of updates; the new object is stored by
            // reference.
            CMutZone item = DlstMutZone.Find(target => target.GetChannel() == DclInMutZone.GetChannel());

            if (item == null)
            {
                DlstMutZone.Add(DclInMutZone);
            }
            else
            {
                DlstMutZone.RemoveAll(target => target.GetChannel() == DclInMutZone.GetChannel());
                DlstMutZone.Add(DclInMutZone);
            }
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
