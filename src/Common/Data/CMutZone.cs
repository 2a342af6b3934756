/*
 * Holds one channel's per-beam mute settings as a list of "1"/"0" strings and converts them to and
 * from a hex text in which each byte carries eight beams. GetDataText packs the list, RefreshData
 * unpacks such a text back into the list, and IsEqual compares the packed form with the text
 * stored for the channel in CIFUData.DstrMutZone. Both directions put the first beam of each group
 * of eight in the lowest bit.
 */
namespace SDManager3.Common.Data
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using SDManager3.Common.Settings;

    /// <summary>
    /// Muteゾーンデータクラス
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class CMutZone
    {
        /// <summary>
        /// チャンネル
        /// </summary>
        public int DiChannel;

        /// <summary>
        /// 各ビームのMute機能設定
        /// </summary>
        public List<string> DlstSettingBeamMutFunc;

        /// <summary>
        /// CMutZoneクラスのコンストラクタ
        /// </summary>
        /// <param name="DiInChannel">チャンネル</param>
        /// <param name="DeSensorSpecial">センサ種別</param>
        public CMutZone(int DiInChannel, ESensorSpecial DeSensorSpecial = ESensorSpecial.STANDARD)
        {
            // Every zone starts with 256 beams set to "1", which GetDataText packs into 32 "FF"
            // pairs, 64 characters in all.
            DiChannel = DiInChannel;

            // Muteゾーンのデータ
            DlstSettingBeamMutFunc = new List<string>();

            // 初期値を設定
            for (int iIndex = 0; iIndex < 256; iIndex++)
            {
                DlstSettingBeamMutFunc.Add("1");
            }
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
        /// 各ビームのMute機能設定を取得する
        /// </summary>
        /// <returns>各ビームのMute機能設定</returns>
        public List<string> GetSettingBeamMutFunc()
        {
            // Returns the live list, not a copy, so edits made by the caller change this zone's
            // data and its packed text.
            return DlstSettingBeamMutFunc;
        }

        /// <summary>
        /// 各ビームのMute機能設定を設定する
        /// </summary>
        /// <param name="DlstInSettingBeamMutFunc">各ビームのMute機能設定</param>
        public void SetSettingBeamMutFunc(List<string> DlstInSettingBeamMutFunc)
        {
            // Stores the caller's list by reference; later changes to that list show up here.
            DlstSettingBeamMutFunc = DlstInSettingBeamMutFunc;
        }

        /// <summary>
        /// ミュートゾーン設定値を計算する
        /// </summary>
        /// <returns>設定値</returns>
        public string GetDataText()
        {
            string strTmp = string.Empty;

            // 各ビームのミュートゾーン機能設定
            int maskChar = 0;
            int bitPtrn = 0x01;
            int index = 0;

            foreach (var item in DlstSettingBeamMutFunc)
            {
                // A byte is written only when the next item arrives or after the loop, so items
                // past the last full group of eight are dropped: ten items produce one byte, and
                // an empty list produces an empty string.
                if (index == 8)
                {
                    strTmp += maskChar.ToString("X2");
                    maskChar = 0;
                    index = 0;
                }

                // Only the exact string "1" sets a bit; any other value counts as 0. Example:
                // "1","0","1","1","0","0","0","0" sets bits 0, 2 and 3, giving 0x0D, written as
                // "0D".
                if (item == "1")
                {
                    maskChar |= bitPtrn << index;
                }

                index++;
            }

            // Writes the final group, but only when it holds a full eight items.
            if (index == 8)
            {
                strTmp += maskChar.ToString("X2");
            }

            return strTmp;
        }

        /// <summary>
        /// ミュートゾーン設定値と格納したデータが一致するか確認
        /// </summary>
        /// <param name="DiChannel">チャンネル</param>
        /// <returns>true:一致 false:不一致</returns>
        public bool IsEqual(int DiChannel)
        {
            // Uses the parameter, not the field DiChannel; the comparison is ordinal and
            // case-sensitive, and GetDataText writes uppercase hex.
            return CIFUData.DstrMutZone[DiChannel].Equals(GetDataText());
        }

        /// <summary>
        /// データをリフレッシュ
        /// </summary>
        /// <param name="DstrDataText">データ</param>
        public void RefreshData(string DstrDataText)
        {
            int bitPtrn = 0x01;

            // The list is cleared first, so a FormatException on a bad pair leaves only the beams
            // decoded before that pair.
            DlstSettingBeamMutFunc.Clear();

            byte[] strBit = System.Text.Encoding.ASCII.GetBytes(DstrDataText);

            // Each two characters become eight beams; an odd trailing character is ignored by the
            // integer division.
            for (int iLoop = 0; iLoop < (strBit.Length / 2); iLoop++)
            {
                string strData = "0x" + System.Text.Encoding.ASCII.GetString(strBit, iLoop * 2, 2);
                int irData = Convert.ToInt16(strData, 16);

                for (int index = 0; index < 8; index++)
                {
                    // The bit index runs from 0 upward, so "0D" yields
                    // "1","0","1","1","0","0","0","0", the inverse of GetDataText.
                    int iData = irData >> index;

                    iData &= bitPtrn;
                    if (iData == bitPtrn)
                    {
                        DlstSettingBeamMutFunc.Add("1");
                    }
                    else
                    {
                        DlstSettingBeamMutFunc.Add("0");
                    }
                }
            }
        }
    }
}
