/*
 * Holds one channel's power-on time threshold as a decimal string and converts it to and from an
 * 8-character little-endian hex text. IsEqual compares that text with the receiver or emitter
 * entry for the channel in CIFUData. New instances start at the minimum threshold value.
 */
namespace SDManager3.Common.Data
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using SDManager3.Common.Settings;

    /// <summary>
    /// パワーオン時間データ
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class CPowerOnTime
    {
        /// <summary>
        /// チャンネル
        /// </summary>
        public int DiChannel;

        /// <summary>
        /// システム時間の閾値
        /// </summary>
        public string DstrPowerOnTimeThreshold;

        /// <summary>
        /// 最小閾値
        /// </summary>
        public static string CstrMinPowerOnTimeThreshold = "30000";

        /// <summary>
        /// 最大閾値
        /// </summary>
        public static string CstrMaxPowerOnTimeThreshold = "1000000";

        /// <summary>
        /// CPowerOnTimeクラスのコンストラクタ
        /// </summary>
        /// <param name="DiInChannel">チャンネル</param>
        public CPowerOnTime(int DiInChannel)
        {
            DiChannel = DiInChannel;
            // The default is "30000"; neither the constructor nor the setters check the value
            // against the two limit constants.
            DstrPowerOnTimeThreshold = CstrMinPowerOnTimeThreshold;
        }

        /// <summary>
        /// チャンネルを取得する
        /// </summary>
        /// <returns>チャンネル</returns>
        public int GetChannel()
        {
            return DiChannel;
        }

        /// <summary>
        /// チャンネルを設定する
        /// </summary>
        /// <param name="DiInChannel">チャンネル</param>
        public void SetChannel(int DiInChannel)
        {
            DiChannel = DiInChannel;
        }

        /// <summary>
        /// システム時間の閾値を取得する
        /// </summary>
        /// <returns>システム時間の閾値</returns>
        public string GetPowerOnTimeThreshold()
        {
            return DstrPowerOnTimeThreshold;
        }

        /// <summary>
        /// システム時間の閾値を設定する
        /// </summary>
        /// <param name="DstrInPowerOnTimeThreshold">システム時間の閾値</param>
        public void SetPowerOnTimeThreshold(string DstrInPowerOnTimeThreshold)
        {
            DstrPowerOnTimeThreshold = DstrInPowerOnTimeThreshold;
        }

        /// <summary>
        /// システム時間の閾値計算を計算する
        /// </summary>
        /// <returns>設定値</returns>
        public string GetDataText()
        {
            string strTmp;

            // int.Parse throws FormatException for non-numeric text and OverflowException above
            // int.MaxValue; X8 pads to eight digits, so 30000 becomes "00007530".
            string strWork = int.Parse(DstrPowerOnTimeThreshold).ToString("X8");
            // The byte pairs are emitted in reverse order, turning "00007530" into "30750000".
            strTmp = strWork.Substring(6, 2);
            strTmp += strWork.Substring(4, 2);
            strTmp += strWork.Substring(2, 2);
            strTmp += strWork.Substring(0, 2);

            return strTmp;
        }

        /// <summary>
        /// システム時間の閾値と格納したデータが一致するか確認
        /// </summary>
        /// <param name="DiChannel">チャンネル</param>
        /// <param name="Sensor">センサ種別</param>
        /// <returns>一致（true:一致 / false:不一致）</returns>
        public bool IsEqual(int DiChannel, ESensorPart Sensor)
        {
            // Any sensor part other than RECEIVER uses the emitter table; DiChannel here is the
            // parameter, not the field.
            if (Sensor == ESensorPart.RECEIVER)
            {
                return CIFUData.DstrPowerOnTime[DiChannel].Equals(GetDataText());
            }
            else
            {
                return CIFUData.DstrPowerOnTimeEmt[DiChannel].Equals(GetDataText());
            }
        }

        /// <summary>
        /// データをリフレッシュ
        /// </summary>
        /// <param name="DstrDataText">データ</param>
        public void RefreshData(string DstrDataText)
        {
            // Reverses the pairs back, so "30750000" becomes "0x00007530", which is 30000. At
            // least 8 characters are required, and any extra characters are ignored.
            string strData = "0x" + DstrDataText.Substring(6, 2) + DstrDataText.Substring(4, 2) + DstrDataText.Substring(2, 2) + DstrDataText.Substring(0, 2);
            // Parsed as unsigned, so "FFFFFFFF" reads as 4294967295 rather than a negative number.
            uint irData = Convert.ToUInt32(strData, 16);
            DstrPowerOnTimeThreshold = irData.ToString("D");
        }
    }
}
