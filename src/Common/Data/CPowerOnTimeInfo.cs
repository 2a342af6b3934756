/*
 * Keeps two parallel per-channel lists of power-on time thresholds, one for the receiver and one
 * for the emitter, plus an error code. Both lists start with their own CPowerOnTime objects for
 * channels 0, 1 and 2. Editing a receiver entry therefore does not change the emitter entry for
 * the same channel, unless the same object is later set into both lists. Get methods look up an
 * entry by channel and Set methods replace one by channel, with the same rules on both sides.
 */
namespace SDManager3.Common.Data
{
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using SDManager3.Common.Settings;

    /// <summary>
    /// パワーオン時間データ情報
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class CPowerOnTimeInfo
    {
        /// <summary>
        /// パワーオン時間リスト
        /// </summary>
        private List<CPowerOnTime> DlstPowerOnTime;

        /// <summary>
        /// エミッタ側パワーオン時間リスト
        /// </summary>
        private List<CPowerOnTime> DlstPowerOnTimeEmt;

        /// <summary>
        /// ErrorCode
        /// </summary>
        private EErrorCode DeErrorCode;

        /// <summary>
        /// CPowerOnTimeInfoクラスのコンストラクタ
        /// </summary>
        public CPowerOnTimeInfo()
        {
            DlstPowerOnTime = new List<CPowerOnTime>();
            for (int iIndex = 0; iIndex < 3; iIndex++)
            {
                // Each starts with the default "30000" threshold.
                CPowerOnTime item = new CPowerOnTime(iIndex);
                DlstPowerOnTime.Add(item);
            }

            DlstPowerOnTimeEmt = new List<CPowerOnTime>();
            for (int iIndex = 0; iIndex < 3; iIndex++)
            {
                // This is a separate instance from the receiver entry created above, even though
                // the channel numbers match.
                CPowerOnTime item = new CPowerOnTime(iIndex);
                DlstPowerOnTimeEmt.Add(item);
            }

            DeErrorCode = EErrorCode.NORMAL;
        }

        /// <summary>
        /// パワーオン時間を取得する
        /// </summary>
        /// <param name="DiInChannel">チャンネル</param>
        /// <returns>チャンネルのパワーオン時間データ</returns>
        public CPowerOnTime GetPowerOnTime(int DiInChannel)
        {
            // Returns null when the channel is not in the receiver list.
            CPowerOnTime item = DlstPowerOnTime.Find(target => target.GetChannel() == DiInChannel);

            return item;
        }

        /// <summary>
        /// パワーオン時間を設定する
        /// </summary>
        /// <param name="DclInPowerOnTime">チャンネルのパワーオン時間データ</param>
        public void SetPowerOnTime(CPowerOnTime DclInPowerOnTime)
        {
            // Replacement removes every entry for that channel and then appends the new object at
            // the end; the object is kept by reference, not copied.
            CPowerOnTime item = DlstPowerOnTime.Find(target => target.GetChannel() == DclInPowerOnTime.GetChannel());

            if (item == null)
            {
                DlstPowerOnTime.Add(DclInPowerOnTime);
            }
            else
            {
                DlstPowerOnTime.RemoveAll(target => target.GetChannel() == DclInPowerOnTime.GetChannel());
                DlstPowerOnTime.Add(DclInPowerOnTime);
            }
        }

        /// <summary>
        /// エミッタ側パワーオン時間を取得する
        /// </summary>
        /// <param name="DiInChannel">チャンネル</param>
        /// <returns>チャンネルのパワーオン時間データ</returns>
        public CPowerOnTime GetPowerOnTimeEmt(int DiInChannel)
        {
            // Same lookup as GetPowerOnTime, applied only to the emitter list.
            CPowerOnTime item = DlstPowerOnTimeEmt.Find(target => target.GetChannel() == DiInChannel);

            return item;
        }

        /// <summary>
        /// エミッタ側パワーオン時間を設定する
        /// </summary>
        /// <param name="DclInPowerOnTime">チャンネルのパワーオン時間データ</param>
        public void SetPowerOnTimeEmt(CPowerOnTime DclInPowerOnTime)
        {
            // Same replace-and-append rule as SetPowerOnTime, applied only to the emitter list.
            CPowerOnTime item = DlstPowerOnTimeEmt.Find(target => target.GetChannel() == DclInPowerOnTime.GetChannel());

            if (item == null)
            {
                DlstPowerOnTimeEmt.Add(DclInPowerOnTime);
            }
            else
            {
                DlstPowerOnTimeEmt.RemoveAll(target => target.GetChannel() == DclInPowerOnTime.GetChannel());
                DlstPowerOnTimeEmt.Add(DclInPowerOnTime);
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
