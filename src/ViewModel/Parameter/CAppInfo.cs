/*
 * Holds the application-wide state shared while the program runs: connection and monitoring flags,
 * the selected channel, a mutex and a file path, plus three per-channel slots each for sensor
 * form, settings version, serial number and function list. The constructor sizes those slots and
 * fills the serial numbers and function lists, and the index-based methods depend on that.
 * SetSerialNumbers copies serials from a CSettingParameter for the first DiConnection channels, so
 * DiConnection has to be set before it is called. GetSerialNumberForDisplay cleans a stored serial
 * for display. The function-list getter and setter read and replace one channel's entry by index.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Linq;
using System.Text.RegularExpressions;
using SDManager3.Common.Data;
using SDManager3.Common.Settings;
using SDManager3.SensorDefinition;




namespace SDManager3.ViewModel.Parameter
{
    /// <summary>
    /// アプリ起動中に共有される情報群
    /// </summary>
    public class CAppInfo
    {

        /// <summary>
        /// ミューテックス
        /// </summary>
        public Mutex m_DclMutex = new Mutex();

        /// <summary>
        /// ラスタ受信状態
        /// </summary>
        public ReadState DeReadState = ReadState.INIT;      // 受信状態

        /// <summary>
        /// 直近にラスタ受信を実行したかどうか
        /// </summary>
        public bool DbIsRaunch { get; set; }

        /// <summary>
        /// オフラインで動作しているかどうか
        /// </summary>
        public bool IsOffline { get; set; }

        /// <summary>
        /// Fix機能　誤投入防止エリアの高さ
        /// </summary>
        public int DiProtectiveHeight { get; set; }

        /// <summary>
        /// Fix　保護高さ設定有効
        /// </summary>
        public bool IsFltAdjustment = true;

        /// <summary>
        /// 起動時のビーム設定反映チェック
        /// </summary>
        public bool IsBeamCheckOK = true;

        /// <summary>
        /// 受信した読み込みファイルパス保存用
        /// </summary>
        public string DstrFilePath { get; set; }

        /// <summary>
        /// センサからの検出モード
        /// </summary>
        public ESensorMode DeSensorMode { get; set; }

        /// <summary>
        /// 選択センサチャンネル
        /// </summary>
        public int DISelectChannel { get; set; }

        /// <summary>
        /// HTTP通信接続数
        /// </summary>
        public int DiConnection { get; set; }

        /// <summary>
        /// 現在稼動中かどうか
        /// </summary>
        public bool DbIsMonitoring { get; set; }

        /// <summary>
        /// ファイル読み込みが行われたかどうか
        /// </summary>
        public bool IsFileRead { get; set; }

        /// <summary>
        /// 読込時にコントローラに保存するかどうか
        /// </summary>
        public bool IsSaveLocate { get; set; }

        /// <summary>
        /// センサフォーム要素
        /// </summary>
        public string[] DlstSensorForm { get; set; }

        /// <summary>
        /// 設定バージョン要素
        /// </summary>
        public ESensorVer[] DeSensorVer { get; set; }

        /// <summary>
        /// 機能バージョン要素
        /// </summary>
        public ESensorSysVer DeSensorSysVer { get; set; }

        /// <summary>
        /// シリアルナンバー
        /// </summary>
        public string[] DstrSerialNumber { get; set; }

        /// <summary>
        /// 機能一覧表
        /// </summary>
        public List<FunctionListModel> DeFunctionListModel = new List<FunctionListModel>(3);

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CAppInfo()
        {
            // The three per-channel arrays get length 3 here, and every index-based method in this
            // class relies on that length. DlstSensorForm entries stay null and DeSensorVer
            // entries hold the enum's default zero value until they are assigned.
            DlstSensorForm = new string[3];
            DeSensorVer = new ESensorVer[3];
            DstrSerialNumber = new string[3];

            // Serial numbers start as empty strings, not null. An unset channel therefore shows as
            // "N/A" in GetSerialNumberForDisplay instead of falling into its catch block.
            for (int i = 0; i < DstrSerialNumber.Count(); ++i)
            {
                DstrSerialNumber[i] = "";
            }

            DstrFilePath = "";

            // Three placeholders are added so that indexes 0 to 2 exist. SetFunctionListModel
            // replaces an entry by index and cannot append, so without these entries it would
            // throw ArgumentOutOfRangeException.
            DeFunctionListModel.Add(new FunctionListModel());
            DeFunctionListModel.Add(new FunctionListModel());
            DeFunctionListModel.Add(new FunctionListModel());
        }



        /// <summary>
        /// シリアルナンバーの初期登録
        /// </summary>
        /// <param name="inDclParameter">読みだしたパラメータ</param>
        public void SetSerialNumbers(CSettingParameter inDclParameter)
        {
            // Only channels 0 to DiConnection - 1 are copied. At DiConnection's default of 0
            // nothing is copied, and any value above the array length of 3 throws
            // IndexOutOfRangeException. Slots at or above DiConnection keep their earlier values.
            for (int i = 0; i < DiConnection; ++i)
            {
                DstrSerialNumber[i] = inDclParameter.GetStringArea(i).GetSerialNum();
            }
        }



        /// <summary>
        /// 表示用シリアルナンバーの取得
        /// </summary>
        /// <param name="inDiChannelIndex">チャンネルインデックス</param>
        /// <returns>指定チャンネルのシリアルナンバー</returns>
        public string GetSerialNumberForDisplay(int inDiChannelIndex)
        {
            string strSerialNumber = "";

            // An index outside the array, or a null entry passed to Regex.Replace, throws inside
            // the try. The exception is swallowed and the initial empty string is returned, not
            // "N/A".
            try
            {
                // Every character other than an ASCII letter, a digit, a space or a hyphen is
                // removed; the hyphen at the end of the class is literal. For example, "AB-12#*"
                // becomes "AB-12".
                Regex rgx = new Regex("[^a-zA-Z0-9 -]");
                strSerialNumber = rgx.Replace(DstrSerialNumber[inDiChannelIndex], "");

                // A serial that was empty, or that held only removed characters, is shown as
                // "N/A".
                if (strSerialNumber == "") { strSerialNumber = "N/A"; }
            }
            catch (Exception)
            {
            }

            return strSerialNumber;
        }



        /// <summary>
        /// 指定したチャンネルの機能一覧を設定する
        /// </summary>
        /// <param name="DeInFunctionListModel">機能一覧</param>
        /// <param name="DiTargetChanel">対象チャンネル</param>
        public void SetFunctionListModel(FunctionListModel DeInFunctionListModel, int DiTargetChanel)
        {
            // The valid indexes are the list's existing positions, 0 to 2 after construction. Any
            // other value throws ArgumentOutOfRangeException, because the list's indexer cannot
            // grow it.
            DeFunctionListModel[DiTargetChanel] = DeInFunctionListModel;
        }

        /// <summary>
        /// 指定したチャンネルの機能一覧を取得する
        /// </summary>
        /// <param name="DiTargetChanel">対象チャンネル</param>
        /// <returns>該当チャンネルの機能一覧</returns>
        public FunctionListModel GetFunctionListModel(int DiTargetChanel)
        {
            // This uses the same 0 to 2 index range as the setter. It returns the placeholder from
            // the constructor until a model has been stored for the channel.
            return DeFunctionListModel[DiTargetChanel];
        }
    }
}
