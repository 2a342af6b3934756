using System;
using System.Collections.Generic;
using System.IO;
using SDManager3.Common.Settings;

namespace SDManager3.Common
{
    /// <summary>
    /// ツール設定ファイル (the tool's own settings, an INI file beside the program):
    /// language, COM port, communication timing and the troubleshooting help files.
    /// </summary>
    public class CToolSettingFile
    {
        /// <summary>設定ファイル名</summary>
        public const string CstrFileName = "SDManager3.ini";

        private const string CstrToolSection = "Tool";
        private const string CstrTroubleshootingSection = "Troubleshooting";

        /// <summary>読み込んだファイルの行 (kept so that SaveFile writes back every entry and comment)</summary>
        private List<string> DlstLines = new List<string>();

        private ELangType DeLangType = ELangType.NONE;
        private string DstrCOMPort = "";

        private static string FilePath
        {
            get { return Path.Combine(AppContext.BaseDirectory, CstrFileName); }
        }

        /// <summary>
        /// 設定ファイルを読み込む
        /// </summary>
        /// <returns>NORMAL, or INI_READ_ERROR when the file is missing, unreadable or lacks a valid timing value</returns>
        public EErrorCode LoadData()
        {
            try
            {
                DlstLines = new List<string>(File.ReadAllLines(FilePath));
            }
            catch (Exception)
            {
                return EErrorCode.INI_READ_ERROR;
            }

            foreach (string DstrKey in new[] { "MinCommInterval", "ResTimeout", "ResTimeoutDataEnable", "CommTimeout" })
            {
                if (!int.TryParse(GetValue(CstrToolSection, DstrKey), out _))
                {
                    return EErrorCode.INI_READ_ERROR;
                }
            }
            if (!Enum.TryParse(GetValue(CstrToolSection, "Language"), out DeLangType))
            {
                DeLangType = ELangType.NONE;
            }
            DstrCOMPort = GetValue(CstrToolSection, "COMPort") ?? "";
            return EErrorCode.NORMAL;
        }

        /// <summary>
        /// 設定ファイルに書き込む (the language and the COM port are updated, the rest is written as read)
        /// </summary>
        /// <returns>NORMAL, or INI_WRITE_ERROR</returns>
        public EErrorCode SaveFile()
        {
            SetValue(CstrToolSection, "Language", DeLangType.ToString());
            SetValue(CstrToolSection, "COMPort", DstrCOMPort);
            try
            {
                File.WriteAllLines(FilePath, DlstLines);
            }
            catch (Exception)
            {
                return EErrorCode.INI_WRITE_ERROR;
            }
            return EErrorCode.NORMAL;
        }

        public ELangType GetLangType()
        {
            return DeLangType;
        }

        public void SetLangType(ELangType DeInLangType)
        {
            DeLangType = DeInLangType;
        }

        public string GetCOMPort()
        {
            return DstrCOMPort;
        }

        public void SetCOMPort(string DstrInCOMPort)
        {
            DstrCOMPort = DstrInCOMPort;
        }

        /// <summary>最小通信間隔 [ms]</summary>
        public string GetMinCommInterval()
        {
            return GetValue(CstrToolSection, "MinCommInterval");
        }

        /// <summary>応答タイムアウト [ms]</summary>
        public string GetResTimeout()
        {
            return GetValue(CstrToolSection, "ResTimeout");
        }

        /// <summary>データ有効化の応答タイムアウト [ms]</summary>
        public string GetResTimeoutDataEnable()
        {
            return GetValue(CstrToolSection, "ResTimeoutDataEnable");
        }

        /// <summary>通信タイムアウト [ms]</summary>
        public string GetCommTimeout()
        {
            return GetValue(CstrToolSection, "CommTimeout");
        }

        /// <summary>
        /// トラブルシューティングのファイルパスを取得する
        /// </summary>
        /// <param name="DeInLangType">言語 (NONE is read as English)</param>
        /// <param name="DstrErrCode">エラーコード ({0} of the language's entry)</param>
        /// <param name="DstrSubErrCode">サブエラーコード ({1})</param>
        /// <returns>the full path of the help file, or "" when the language has no entry</returns>
        public string GetTroubleshootingUrl(ELangType DeInLangType, string DstrErrCode, string DstrSubErrCode)
        {
            string DstrFormat = GetValue(CstrTroubleshootingSection, (DeInLangType == ELangType.NONE ? ELangType.EN : DeInLangType).ToString());
            if (string.IsNullOrEmpty(DstrFormat))
            {
                return "";
            }
            return Path.Combine(AppContext.BaseDirectory, string.Format(DstrFormat, DstrErrCode, DstrSubErrCode));
        }

        /// <summary>
        /// 値を取得する (null when the section or key is missing)
        /// </summary>
        private string GetValue(string DstrSection, string DstrKey)
        {
            int DiIndex = FindKey(DstrSection, DstrKey);
            return DiIndex < 0 ? null : DlstLines[DiIndex].Substring(DlstLines[DiIndex].IndexOf('=') + 1).Trim();
        }

        /// <summary>
        /// 値を設定する (a missing key is added at the end of its section, a missing section at the end)
        /// </summary>
        private void SetValue(string DstrSection, string DstrKey, string DstrValue)
        {
            int DiIndex = FindKey(DstrSection, DstrKey);
            if (DiIndex >= 0)
            {
                DlstLines[DiIndex] = DstrKey + "=" + DstrValue;
                return;
            }
            int DiSection = DlstLines.FindIndex(l => l.Trim() == "[" + DstrSection + "]");
            if (DiSection < 0)
            {
                DlstLines.Add("[" + DstrSection + "]");
                DlstLines.Add(DstrKey + "=" + DstrValue);
                return;
            }
            int DiEnd = DiSection + 1;
            while (DiEnd < DlstLines.Count && !DlstLines[DiEnd].Trim().StartsWith("["))
            {
                DiEnd++;
            }
            DlstLines.Insert(DiEnd, DstrKey + "=" + DstrValue);
        }

        /// <summary>
        /// キーの行番号を探す (-1 when missing)
        /// </summary>
        private int FindKey(string DstrSection, string DstrKey)
        {
            bool DbInSection = false;
            for (int i = 0; i < DlstLines.Count; i++)
            {
                string DstrLine = DlstLines[i].Trim();
                if (DstrLine.StartsWith("["))
                {
                    DbInSection = DstrLine == "[" + DstrSection + "]";
                }
                else if (DbInSection && DstrLine.Contains("=") && DstrLine.Substring(0, DstrLine.IndexOf('=')).Trim() == DstrKey)
                {
                    return i;
                }
            }
            return -1;
        }
    }
}
