/*
 * Builds the read request for the sensor status parameter area and decodes the device's hex-text
 * reply into a CSensorSttsInfo. GetRequestCommand joins the read MRC/SRC, the parameter type for
 * the command type, the start address and the item count. AnalyzeResCommand runs three checks in a
 * fixed order: MRC/SRC, then response code, then the echoed header. Each check runs only after the
 * previous one returned NORMAL, and only then does DataAnalyze walk the data section. Each data
 * byte is two hex characters: single-byte fields are split into flags by bit masks, and multi-byte
 * fields are little-endian. Any exception becomes IFU_PARAM_AREA_SENSOR_BASIC_EX_ERROR on the
 * returned object.
 */
using System;
using SDManager3.Common.Data;
using SDManager3.Common.Settings;

namespace SDManager3.IFU.Command
{
    /// <summary>
    /// 【イーサ通信】\n
    /// センサステータス情報コマンド処理に関するクラスです。
    /// </summary>
    public class CSensorStatusInformationCmd : CParamAreaCmd
    {
        /// <summary>
        /// 【イーサ通信】\n
        /// 現在の通信コマンドを返却します。
        /// </summary>
        /// <param name="DeCommandType">コマンド種別</param>
        /// <returns>送信コマンド</returns>
        public static string GetRequestCommand(ECommandType DeCommandType)
        {
            // 送信文字列を作成する
            string lstr =
                CstrMrcSrcRead +
                CdicParameterType[DeCommandType] +
                CstrReadStartAddr +
                CstrItemCnt;

            // The request carries no data part. CheckResCommand rebuilds the same three pieces
            // after the MRC/SRC to match the reply's echoed header, so CstrReadStartAddr and
            // CstrItemCnt serve both the request and the check.
            return lstr;
        }

        /// <summary>
        /// 【イーサ通信】\n
        /// 通信結果から対象データを抜き出し、センサステータス情報データクラスを作成して返します。
        /// </summary>
        /// <param name="DsResCommand">受信コマンド</param>
        /// <param name="DeCommandType">コマンド種別</param>
        /// <returns>センサステータス情報データクラス</returns>
        public static CSensorSttsInfo AnalyzeResCommand(string DsResCommand, ECommandType DeCommandType)
        {
            // The result object is created before any check, so every path, including the catch,
            // returns a non-null CSensorSttsInfo. Its error code tells the caller whether the
            // status flags were filled.
            var ldclSensorSttsInfo = new CSensorSttsInfo();
            try
            {
                ldclSensorSttsInfo.SetErrorCode(CheckMrcSrc(DsResCommand));
                // Each check runs only when the previous one left NORMAL, so the first failing
                // check decides the returned code. For example, a reply with the wrong MRC/SRC
                // never has its response code or data examined.
                if (ldclSensorSttsInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                {
                    ldclSensorSttsInfo.SetErrorCode(CheckResponseCode(DsResCommand));

                    if (ldclSensorSttsInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                    {
                        // The header check comes after the response-code check and compares the
                        // echoed parameter type, address and count with what was sent.
                        ldclSensorSttsInfo.SetErrorCode(CheckResCommand(DsResCommand, DeCommandType));
                        if (ldclSensorSttsInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                        {
                            // センサステータス情報の解析
                            DataAnalyze(DsResCommand, ref ldclSensorSttsInfo);
                        }
                    }
                }
            }
            catch
            {
                // Every exception lands here. A reply too short for one of the offsets makes
                // Substring throw, a non-hex pair makes Convert.ToInt32 throw, and a command type
                // missing from CdicParameterType throws in the lookup. Flags that DataAnalyze set
                // before the throw stay on the object, so in this case only the error code should
                // be relied on.
                ldclSensorSttsInfo.SetErrorCode(EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_EX_ERROR);
            }

            return ldclSensorSttsInfo;
        }

        /// <summary>
        /// 【イーサ通信】\n
        /// 応答MRC／SRCから返却値を判別し返却します。
        /// </summary>
        /// <param name="DstrCommand">応答コマンド</param>
        /// <returns>エラーコード</returns>
        private static EErrorCode CheckMrcSrc(string DstrCommand)
        {
            // 返却値
            EErrorCode leResMrcSrc = EErrorCode.NORMAL;

            // MRC／SRC取り出し
            string lstrMrcSrc = DstrCommand.Substring(CiMrcSrcStart, CiMrcSrcLen);

            // MRC／SRCチェック
            if (!lstrMrcSrc.Equals(CstrMrcSrcRead))
            {
                // パラメータ領域(センサ基本情報)情報が読込の時以外のMRC／SRC
                leResMrcSrc = EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_ANA_ERROR;
            }

            // Returns NORMAL only when the reply's MRC/SRC slice equals the read MRC/SRC used in
            // GetRequestCommand. A null or too-short reply throws instead, and AnalyzeResCommand
            // catches it.
            return leResMrcSrc;
        }

        /// <summary>
        /// 【イーサ通信】\n
        /// 応答結果チェックを行い、異常時は異常コードを返します。
        /// </summary>
        /// <param name="DstrCommand">応答コマンド</param>
        /// <returns>正常時 : NORMAL、異常時 : IFU_RESPONSE_*</returns>
        private static EErrorCode CheckResponseCode(string DstrCommand)
        {
            // 返却値
            EErrorCode leResult = EErrorCode.NORMAL;

            // IFU応答結果のチェック
            string lstrResCode = DstrCommand.Substring(CiResCodeStart, CiResCodeLen);

            // IFU通信エラーチェック
            leResult = CAnalyzeResCode.AnalyezResCode(lstrResCode);

            // Whatever CAnalyzeResCode.AnalyezResCode maps the response-code slice to is passed
            // straight through; this method adds no mapping of its own.
            return leResult;

        }


        /// <summary>
        /// 【イーサ通信】\n
        /// 応答パラメータタイプ、応答データ先頭アドレスから要求したセンサステータス情報データか判別し返します。
        /// </summary>
        /// <param name="DstrCommand">応答コマンド</param>
        /// <param name="DeCommandType">コマンド種別</param>
        /// <returns>エラーコード</returns>
        private static EErrorCode CheckResCommand(
            string DstrCommand,
            ECommandType DeCommandType)
        {
            // 返却値
            EErrorCode leResCmdChk = EErrorCode.NORMAL;

            // パラメータタイプ、データ先頭アドレス、データ個数の取り出し
            string lstrResCmdChkCode = DstrCommand.Substring(CiParamTypeStart, CiParamTypeLen + CiParamTypeLen + CiItemCntLen);

            // 要求したセンサステータス情報となっているかチェック
            // CmdIDの確認(レスポンスコードの次の2文字がCmdID)
            string lstrSendCmd = CdicParameterType[DeCommandType] + CstrReadStartAddr + CstrItemCnt;
            // The echoed slice starting at CiParamTypeStart must equal the header text built here.
            // A reply for another parameter type, start address or item count is therefore
            // rejected before DataAnalyze reads any offset.
            if (!lstrResCmdChkCode.Equals(lstrSendCmd))
            {
                // パラメータタイプ、データ先頭アドレス、データ個数がセンサステータス情報ではない
                leResCmdChk = EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_ANA_ERROR;
            }

            return leResCmdChk;
        }

        /// <summary>
        /// 【イーサ通信】\n
        /// 応答データの解析
        /// </summary>
        /// <param name="DstrCommand">応答コマンド</param>
        /// <param name="DclSensorSttsInfo">センサステータス情報</param>
        private static void DataAnalyze(
            string DstrCommand, 
            ref CSensorSttsInfo DclSensorSttsInfo)
        {
            // liData is reused for every field, and each block overwrites it before use, so no
            // value carries over from one block to the next.
            int liData; 

            // 応答文字列から実データを抜き出し
            int liReadResCmdDataStart = 0;

            // センサステータス情報の解析
            string lstrReadResCmdData = DstrCommand.Substring(CiReadResCmdDataStart);


            // DAL5監視（光軸情報：機能情報）
            liReadResCmdDataStart = 0;
            // The data section is walked with a running character offset. Each DAL byte is two hex
            // characters, so offsets go 0, 2, 4 and so on. The block order below follows the reply
            // layout, and moving a block shifts every later one.
            string lstrDAL5Status = lstrReadResCmdData.Substring(liReadResCmdDataStart, 2);
            // A base-16 parse of one byte gives 0–255, and each bit becomes one flag. For example,
            // "A5" is 165 = 0x80|0x20|0x04|0x01, which sets OSSD, Interlock,
            // LoadOpenCloseCntExcess and BottomBeam true and the other four false.
            liData = Convert.ToInt32(lstrDAL5Status, 16);

            // OSSD
            DclSensorSttsInfo.SetOSSD(0 != (liData & 0x01));
            // Aux出力
            DclSensorSttsInfo.SetAuxOutput(0 != (liData & 0x02));
            // インターロック
            DclSensorSttsInfo.SetInterlock(0 != (liData & 0x04));
            // エラーロックアウト
            DclSensorSttsInfo.SetErrorLockout(0 != (liData & 0x08));
            // 電源投入経過
            DclSensorSttsInfo.SetPowerOnTimeElapsed(0 != (liData & 0x10));
            // 負荷開閉回数超過
            DclSensorSttsInfo.SetLoadOpenCloseCntExcess(0 != (liData & 0x20));
            // STABLE
            DclSensorSttsInfo.SetSTABLE(0 != (liData & 0x40));
            // 下部投光器領域
            DclSensorSttsInfo.SetBottomBeam(0 != (liData & 0x80));

            // DAL6監視（光軸情報：機能情報）
            liReadResCmdDataStart += 2;
            // DAL6 is read from offset 2. The variable lstrDAL5Status is reused for every DAL byte
            // from here on, whatever its number.
            lstrDAL5Status = lstrReadResCmdData.Substring(liReadResCmdDataStart, 2);
            liData = Convert.ToInt32(lstrDAL5Status, 16);

            // 投光器上下領域
            DclSensorSttsInfo.SetTopBeam(0 != (liData & 0x01));
            // ミューティング中
            DclSensorSttsInfo.SetMut(0 != (liData & 0x02));
            // 上書き中
            DclSensorSttsInfo.SetOvrd(0 != (liData & 0x04));
            // ミューティング中 & 上書き中
            DclSensorSttsInfo.SetMutOvrd(0 != (liData & 0x08));
            // シーケンスエラー状態
            DclSensorSttsInfo.SetSeqError0(0 != (liData & 0x10));
            // 回路故障上書き発動
            DclSensorSttsInfo.SetSeqError1(0 != (liData & 0x20));
            // 回路故障ロックアウト発動
            DclSensorSttsInfo.SetSeqError2(0 != (liData & 0x40));
            // 受光部全回路点灯中
            DclSensorSttsInfo.SetReceiveLightOnInfo(0 != (liData & 0x80));

            // DAL7監視（光軸情報：機能情報）
            liReadResCmdDataStart += 2;
            // DAL7 is read from offset 4 and decoded with the same mask-per-flag pattern.
            lstrDAL5Status = lstrReadResCmdData.Substring(liReadResCmdDataStart, 2);
            liData = Convert.ToInt32(lstrDAL5Status, 16);

            // リセット操作
            DclSensorSttsInfo.SetResetTrigger(0 != (liData & 0x01));
            // ロックアウト解除
            DclSensorSttsInfo.SetLockoutResetTrigger(0 != (liData & 0x02));
            // センサの全軸遮光
            DclSensorSttsInfo.SetMutBeamInterrupted(0 != (liData & 0x04));
            // 全投光素子破損 (エミッションストップ)
            DclSensorSttsInfo.SetEmissionStop(0 != (liData & 0x08));
            // 無回路
            DclSensorSttsInfo.SetNoise(0 != (liData & 0x20));
            // 干渉発振検出
            DclSensorSttsInfo.SetInterferenceOscillation(0 != (liData & 0x40));
            // 光量診断
            DclSensorSttsInfo.SetLightIntensityDiagnosis(0 != (liData & 0x80));

            // DAL8監視（光軸情報：機能情報）
            liReadResCmdDataStart += 2;
            // DAL8 is read from offset 6.
            lstrDAL5Status = lstrReadResCmdData.Substring(liReadResCmdDataStart, 2);
            liData = Convert.ToInt32(lstrDAL5Status, 16);

            // 警告ゾーン遮光
            DclSensorSttsInfo.SetWarningZoneInterrupted(0 != (liData & 0x01));
            // ティーチイン状態
            DclSensorSttsInfo.SetTeachIn(0 != (liData & 0x02));
            // ティーチイン状態(エラー)
            DclSensorSttsInfo.SetTeachInError(0 != (liData & 0x04));
            // リセット予告信号
            DclSensorSttsInfo.SetPreReset(0 != (liData & 0x08));
            // ＰＳＤＩ検出信号
            DclSensorSttsInfo.SetPSDIStts(0 != (liData & 0x10));
            // ブランキングの光軸間受光
            DclSensorSttsInfo.SetBlankingBeamLightReception(0 != (liData & 0x20));
            // FBブランキング投光器
            DclSensorSttsInfo.SetFltBlankingLockoutDisabled(0 != (liData & 0x40));
            // 情報状態需要
            DclSensorSttsInfo.SetInfoTrigger(0 != (liData & 0x80));

            // DAL9監視（光軸情報：機能情報）
            liReadResCmdDataStart += 2;
            // DAL9 is read from offset 8 and holds the end-cap lamp and teaching flags.
            lstrDAL5Status = lstrReadResCmdData.Substring(liReadResCmdDataStart, 2);
            liData = Convert.ToInt32(lstrDAL5Status, 16);

            // 特定光軸を出力（ロック時以外）
            DclSensorSttsInfo.SetSpecifiedBeam(0 != (liData & 0x01));
            // 終端部表示ランプで
            DclSensorSttsInfo.SetEndCapLampOutput(0 != (liData & 0x02));
            // 終端部表示ランプ赤
            DclSensorSttsInfo.SetEndCapLampRed(0 != (liData & 0x04));
            // 終端部表示ランプ橙
            DclSensorSttsInfo.SetEndCapLampOrange(0 != (liData & 0x08));
            // 終端部表示ランプ緑
            DclSensorSttsInfo.SetEndCapLampGreen(0 != (liData & 0x10));
            // チェック機能実行中
            DclSensorSttsInfo.SetTeachingCheck(0 != (liData & 0x20));
            // 教示面が近接(警告ゾーン内)
            DclSensorSttsInfo.SetTeachingReflect(0 != (liData & 0x40));
            // 動的ミューティング実行中
            DclSensorSttsInfo.SetIsRunDynamicMut(0 != (liData & 0x80));

            // DAL10監視（光軸情報：機能情報
            liReadResCmdDataStart += 2;
            // DAL10 is read from offset 10. Only the seven masks 0x01 to 0x40 are applied to it.
            lstrDAL5Status = lstrReadResCmdData.Substring(liReadResCmdDataStart, 2);
            liData = Convert.ToInt32(lstrDAL5Status, 16);

            // 教示面が近接（動的ミューティングエリア検出範囲内）
            DclSensorSttsInfo.SetDynamicMutAreaReflect(0 != (liData & 0x01));
            // インターロックシーケンスステータス0
            DclSensorSttsInfo.SetInterlockSeq0(0 != (liData & 0x02));
            // インターロックシーケンスステータス1
            DclSensorSttsInfo.SetInterlockSeq1(0 != (liData & 0x04));
            // インターロックシーケンスステータス2
            DclSensorSttsInfo.SetInterlockSeq2(0 != (liData & 0x08));
            // シーケンスエラー状態（NPN OSSD1/2同時ON以外）
            DclSensorSttsInfo.SetSeqError(0 != (liData & 0x10));
            // ミューティング内部フラグ（ミューティング演算中ON）
            DclSensorSttsInfo.SetMutTurn(0 != (liData & 0x20));
            // 上書き内部フラグ（上書き演算中ON）
            DclSensorSttsInfo.SetOvrdTurn(0 != (liData & 0x40));


            // DAL11
            liReadResCmdDataStart += 2;
            // DAL11 is read from offset 12 and holds the input terminal states.
            lstrDAL5Status = lstrReadResCmdData.Substring(liReadResCmdDataStart, 2);
            liData = Convert.ToInt32(lstrDAL5Status, 16);

            // リセット入力状態
            DclSensorSttsInfo.SetResetInput(0 != (liData & 0x01));
            // ミューティング入力状態B
            DclSensorSttsInfo.SetMuteBInput(0 != (liData & 0x02));
            // テスト入力状態
            DclSensorSttsInfo.SetTESTInput(0 != (liData & 0x04));
            // EDM入力状態
            DclSensorSttsInfo.SetEDMInput(0 != (liData & 0x08));
            // ミューティング入力状態A
            DclSensorSttsInfo.SetMuteAInput(0 != (liData & 0x10));
            // 上書き入力状態
            DclSensorSttsInfo.SetOvrdInput(0 != (liData & 0x20));
            // ティーチイン入力状態
            DclSensorSttsInfo.SetTeachInInput(0 != (liData & 0x40));
            // ブランキング設定
            DclSensorSttsInfo.SetBlankingSetting(0 != (liData & 0x80));

            // DAL12予約、DAL13監視（短チャネル1機能情報）
            liReadResCmdDataStart += 2;
            // The increment above steps past DAL11, and this one skips reserved DAL12, so DAL13 is
            // read from offset 16. Dropping either line would shift every later field by one byte.
            liReadResCmdDataStart += 2;
            lstrDAL5Status = lstrReadResCmdData.Substring(liReadResCmdDataStart, 2);
            liData = Convert.ToInt32(lstrDAL5Status, 16);

            // OSSD（短チャネル1）
            DclSensorSttsInfo.SetC1_OSSD(0 != (liData & 0x01));
            // 受光部全回路点灯中（短チャネル1）
            DclSensorSttsInfo.SetC1_ReceiveLightOnInfo(0 != (liData & 0x02));
            // 特定光軸を出力中（短チャネル1）
            DclSensorSttsInfo.SetC1_SpecifiedBeam(0 != (liData & 0x04));
            // 電源投入経過（短チャネル1）
            DclSensorSttsInfo.SetC1_PowerOnTimeElapsed(0 != (liData & 0x08));
            // 光量診断中（短チャネル1）
            DclSensorSttsInfo.SetC1_LightIntensityDiagnosis(0 != (liData & 0x10));

            // STABLE中（短チャネル1）
            DclSensorSttsInfo.SetC1_STABLE(0 != (liData & 0x20));
            // 下部投光器領域遮光（短チャネル1）
            DclSensorSttsInfo.SetC1_BottomBeam(0 != (liData & 0x40));
            // 投光器上下領域遮光（短チャネル1）
            DclSensorSttsInfo.SetC1_TopBeam(0 != (liData & 0x80));

            // DAL14監視（短チャネル2機能情報）
            liReadResCmdDataStart += 2;
            // DAL14 at offset 18 uses the same bit layout as DAL13, for channel 2. DAL15 at offset
            // 20 repeats it for channel 3.
            lstrDAL5Status = lstrReadResCmdData.Substring(liReadResCmdDataStart, 2);
            liData = Convert.ToInt32(lstrDAL5Status, 16);

            // OSSD（短チャネル2）
            DclSensorSttsInfo.SetC2_OSSD(0 != (liData & 0x01));
            // 受光部全回路点灯中（短チャネル2）
            DclSensorSttsInfo.SetC2_ReceiveLightOnInfo(0 != (liData & 0x02));
            // 特定光軸を出力中（短チャネル2）
            DclSensorSttsInfo.SetC2_SpecifiedBeam(0 != (liData & 0x04));
            // 電源投入経過（短チャネル2）
            DclSensorSttsInfo.SetC2_PowerOnTimeElapsed(0 != (liData & 0x08));
            // 光量診断中（短チャネル2）
            DclSensorSttsInfo.SetC2_LightIntensityDiagnosis(0 != (liData & 0x10));

            // STABLE中（短チャネル2）
            DclSensorSttsInfo.SetC2_STABLE(0 != (liData & 0x20));
            // 下部投光器領域遮光（短チャネル2）
            DclSensorSttsInfo.SetC2_BottomBeam(0 != (liData & 0x40));
            // 投光器上下領域遮光（短チャネル2）
            DclSensorSttsInfo.SetC2_TopBeam(0 != (liData & 0x80));

            // DAL15監視（短チャネル3機能情報）
            liReadResCmdDataStart += 2;
            lstrDAL5Status = lstrReadResCmdData.Substring(liReadResCmdDataStart, 2);
            liData = Convert.ToInt32(lstrDAL5Status, 16);

            // OSSD（短チャネル3）
            DclSensorSttsInfo.SetC3_OSSD(0 != (liData & 0x01));
            // 受光部全回路点灯中～短チャネル3）
            DclSensorSttsInfo.SetC3_ReceiveLightOnInfo(0 != (liData & 0x02));
            // 特定光軸を出力中（短チャネル3）
            DclSensorSttsInfo.SetC3_SpecifiedBeam(0 != (liData & 0x04));
            // 電源投入経過（短チャネル3）
            DclSensorSttsInfo.SetC3_PowerOnTimeElapsed(0 != (liData & 0x08));
            // 光量診断中（短チャネル3）
            DclSensorSttsInfo.SetC3_LightIntensityDiagnosis(0 != (liData & 0x10));

            // STABLE中（短チャネル3）
            DclSensorSttsInfo.SetC3_STABLE(0 != (liData & 0x20));
            // 下部投光器領域遮光（短チャネル3）
            DclSensorSttsInfo.SetC3_BottomBeam(0 != (liData & 0x40));
            // 投光器上下領域遮光（短チャネル3）
            DclSensorSttsInfo.SetC3_TopBeam(0 != (liData & 0x80));

            // DAL16監視（短チャネル1機能情報）
            liReadResCmdDataStart += 2;
            // DAL16, DAL17 and DAL18, at offsets 22, 24 and 26, share a second per-channel layout,
            // one byte for each of channels 1–3.
            lstrDAL5Status = lstrReadResCmdData.Substring(liReadResCmdDataStart, 2);
            liData = Convert.ToInt32(lstrDAL5Status, 16);

            // ブランキングの光軸間受光（短チャネル1）
            DclSensorSttsInfo.SetC1_BlankingBeamLightReception(0 != (liData & 0x01));
            // 無回路（短チャネル1）
            DclSensorSttsInfo.SetC1_Noise(0 != (liData & 0x02));
            // 干渉発振検出（短チャネル1）
            DclSensorSttsInfo.SetC1_InterferenceOscillation(0 != (liData & 0x04));
            // 終端部表示ランプ赤
            DclSensorSttsInfo.SetC1_EndCapLampRed(0 != (liData & 0x08));
            // 終端部表示ランプ橙
            DclSensorSttsInfo.SetC1_EndCapLampOrange(0 != (liData & 0x10));
            // 終端部表示ランプ緑
            DclSensorSttsInfo.SetC1_EndCapLampGreen(0 != (liData & 0x20));
            // 警告ゾーン遮光（短チャネル1）
            DclSensorSttsInfo.SetC1_WarningZoneInterrupted(0 != (liData & 0x40));
            // センサの全軸遮光（短チャネル1）
            DclSensorSttsInfo.SetC1_MutBeamInterrupted(0 != (liData & 0x80));

            // DAL17監視（短チャネル2機能情報）
            liReadResCmdDataStart += 2;
            lstrDAL5Status = lstrReadResCmdData.Substring(liReadResCmdDataStart, 2);
            liData = Convert.ToInt32(lstrDAL5Status, 16);

            // ブランキングの光軸間受光（短チャネル2）
            DclSensorSttsInfo.SetC2_BlankingBeamLightReception(0 != (liData & 0x01));
            // 無回路（短チャネル2）
            DclSensorSttsInfo.SetC2_Noise(0 != (liData & 0x02));
            // 干渉発振検出（短チャネル2）
            DclSensorSttsInfo.SetC2_InterferenceOscillation(0 != (liData & 0x04));
            // 終端部表示ランプ赤
            DclSensorSttsInfo.SetC2_EndCapLampRed(0 != (liData & 0x08));
            // 終端部表示ランプ橙
            DclSensorSttsInfo.SetC2_EndCapLampOrange(0 != (liData & 0x10));
            // 終端部表示ランプ緑
            DclSensorSttsInfo.SetC2_EndCapLampGreen(0 != (liData & 0x20));
            // 警告ゾーン遮光（短チャネル2）
            DclSensorSttsInfo.SetC2_WarningZoneInterrupted(0 != (liData & 0x40));
            // センサの全軸遮光（短チャネル2）
            DclSensorSttsInfo.SetC2_MutBeamInterrupted(0 != (liData & 0x80));

            // DAL18監視（短チャネル3機能情報）
            liReadResCmdDataStart += 2;
            lstrDAL5Status = lstrReadResCmdData.Substring(liReadResCmdDataStart, 2);
            liData = Convert.ToInt32(lstrDAL5Status, 16);

            // ブランキングの光軸間受光（短チャネル3）
            DclSensorSttsInfo.SetC3_BlankingBeamLightReception(0 != (liData & 0x01));
            // 無回路（短チャネル3）
            DclSensorSttsInfo.SetC3_Noise(0 != (liData & 0x02));
            // 干渉発振検出（短チャネル3）
            DclSensorSttsInfo.SetC3_InterferenceOscillation(0 != (liData & 0x04));
            // 終端部表示ランプ赤
            DclSensorSttsInfo.SetC3_EndCapLampRed(0 != (liData & 0x08));
            // 終端部表示ランプ橙
            DclSensorSttsInfo.SetC3_EndCapLampOrange(0 != (liData & 0x10));
            // 終端部表示ランプ緑
            DclSensorSttsInfo.SetC3_EndCapLampGreen(0 != (liData & 0x20));
            // 警告ゾーン遮光（短チャネル3）
            DclSensorSttsInfo.SetC3_WarningZoneInterrupted(0 != (liData & 0x40));
            // センサの全軸遮光（短チャネル3）
            DclSensorSttsInfo.SetC3_MutBeamInterrupted(0 != (liData & 0x80));

            // DAL19～22監視（電源電圧（0.01V単位））
            liReadResCmdDataStart += 2;
            // The supply voltage spans four bytes, eight characters, starting at offset 28.
            lstrDAL5Status = lstrReadResCmdData.Substring(liReadResCmdDataStart, 8);
            // The bytes arrive least significant first, so the four two-character pairs are
            // reversed before parsing: "B0040000" becomes "000004B0".
            lstrDAL5Status = lstrDAL5Status.Substring(6, 2)
                           + lstrDAL5Status.Substring(4, 2)
                           + lstrDAL5Status.Substring(2, 2)
                           + lstrDAL5Status.Substring(0, 2);
            // Parsing the reversed text gives 0x4B0 = 1200, that is 12.00 V in the 0.01 V unit
            // noted above. The eight digits fill all 32 bits, so a leading digit of 8 or higher
            // makes Convert.ToInt32 return a negative value.
            liData = Convert.ToInt32(lstrDAL5Status, 16);

            // The raw count is stored as decimal text without scaling, so "1200" rather than
            // "12.00".
            DclSensorSttsInfo.SetPowerSupplyVoltage(liData.ToString());

            // Advances past all four voltage bytes to offset 36, where DAL23 begins.
            liReadResCmdDataStart += 8;

            // DAL23監視（累積通電時間(単位：時間））
            lstrDAL5Status = lstrReadResCmdData.Substring(liReadResCmdDataStart, 2);
            // This field is a single byte, so the accumulated power-on time read here is 0–255.
            liData = Convert.ToInt32(lstrDAL5Status, 16);

            DclSensorSttsInfo.SetPowerOnTime(liData.ToString());

            // DAL24～26 ３バイト予約
            liReadResCmdDataStart += 2;
            // The increment above steps past DAL23 itself. This line and the next two skip the
            // three reserved bytes DAL24–26, leaving the offset at 44 for DAL27.
            liReadResCmdDataStart += 2;
            liReadResCmdDataStart += 2;
            liReadResCmdDataStart += 2;

            // DAL27監視（負荷開閉回数）
            lstrDAL5Status = lstrReadResCmdData.Substring(liReadResCmdDataStart, 2);
            // DAL27 is also a single byte, giving a count of 0–255.
            liData = Convert.ToInt32(lstrDAL5Status, 16);

            DclSensorSttsInfo.SetLoadOpenCloseCnt(liData.ToString());

            // DAL28～30 ３バイト予約
            liReadResCmdDataStart += 2;
            // Same pattern as before: the step above moves past DAL27, and these three skip
            // reserved DAL28–30, ending at offset 52.
            liReadResCmdDataStart += 2;
            liReadResCmdDataStart += 2;
            liReadResCmdDataStart += 2;

            // DAL31監視（応答時間（0.01ms単位））
            lstrDAL5Status = lstrReadResCmdData.Substring(liReadResCmdDataStart, 4);
            // The response time is a two-byte little-endian value at offset 52. Swapping the pairs
            // turns "E803" into "03E8", which parses to 1000, that is 10.00 ms at 0.01 ms per
            // unit.
            lstrDAL5Status = lstrDAL5Status.Substring(2, 2) 
                           + lstrDAL5Status.Substring(0, 2);
            liData = Convert.ToInt32(lstrDAL5Status, 16);

            DclSensorSttsInfo.SetResponseTimeMs(liData.ToString());

            // DAL33監視（応答時間（0.01us単位））
            liReadResCmdDataStart += 4;
            // The second response-time field follows at offset 56. It is also two bytes,
            // little-endian, in 0.01 µs units.
            lstrDAL5Status = lstrReadResCmdData.Substring(liReadResCmdDataStart, 4);
            lstrDAL5Status = lstrDAL5Status.Substring(2, 2) 
                           + lstrDAL5Status.Substring(0, 2);
            liData = Convert.ToInt32(lstrDAL5Status, 16);

            DclSensorSttsInfo.SetResponseTimeUs(liData.ToString());

            // DAL35監視（スイッチ設定：ＣＰＵ－Ａ）
            liReadResCmdDataStart += 4;
            // DAL35 at offset 60 holds the CPU-A switch settings. Besides single-bit flags it
            // carries a two-bit blanking field: bits 2–3 are masked with 0x0C and shifted right by
            // 2, giving 0–3. For example, 0x0B yields 2.
            lstrDAL5Status = lstrReadResCmdData.Substring(liReadResCmdDataStart, 2);
            liData = Convert.ToInt32(lstrDAL5Status, 16);

            // MODE（スイッチ設定：ＣＰＵ－Ａ）
            DclSensorSttsInfo.SetCpuADipSwConf(0 != (liData & 0x01));

            // センサ出力タイプ（スイッチ設定：ＣＰＵ－Ａ）
            DclSensorSttsInfo.SetCpuAPnpNpn(0 != (liData & 0x02));

            // ブランキング設定（スイッチ設定：ＣＰＵ－Ａ）
            DclSensorSttsInfo.SetCpuABlankingSetting((liData & 0x0C) >> 2); 

            // DAL36監視
            liReadResCmdDataStart += 2;
            // DAL36 at offset 62: the low three bits form the interlock setting, passed on as a
            // number from 0 to 7, and bits 3 and 4 are flags.
            lstrDAL5Status = lstrReadResCmdData.Substring(liReadResCmdDataStart, 2);
            liData = Convert.ToInt32(lstrDAL5Status, 16);

            // インターロック設定（スイッチ設定：ＣＰＵ－Ａ）
            DclSensorSttsInfo.SetCpuAInterlockSetting(liData & 0x07);

            // ＥＤＭ設定（スイッチ設定：ＣＰＵ－Ａ）
            DclSensorSttsInfo.SetCpuAEdmSetting(0 != (liData & 0x08));

            // スキャンコード（スイッチ設定：ＣＰＵ－Ａ）
            DclSensorSttsInfo.SetCpuAScanCode(0 != (liData & 0x10));


            // DAL37監視（スイッチ設定：ＣＰＵ－Ｂ）
            liReadResCmdDataStart += 2;
            // DAL37 and DAL38, at offsets 64 and 66, repeat the DAL35 and DAL36 layouts for CPU-B,
            // so each pair of blocks must be edited together.
            lstrDAL5Status = lstrReadResCmdData.Substring(liReadResCmdDataStart, 2);
            liData = Convert.ToInt32(lstrDAL5Status, 16);

            // MODE（スイッチ設定：ＣＰＵ－Ｂ）
            DclSensorSttsInfo.SetCpuBDipSwConf(0 != (liData & 0x01));

            // センサ出力タイプ（スイッチ設定：ＣＰＵ－Ｂ）
            DclSensorSttsInfo.SetCpuBPnpNpn(0 != (liData & 0x02));

            // ブランキング設定（スイッチ設定：ＣＰＵ－Ｂ）
            DclSensorSttsInfo.SetCpuBBlankingSetting((liData & 0x0C) >> 2);

            // DAL38監視
            liReadResCmdDataStart += 2;
            lstrDAL5Status = lstrReadResCmdData.Substring(liReadResCmdDataStart, 2);
            liData = Convert.ToInt32(lstrDAL5Status, 16);

            // インターロック設定（スイッチ設定：ＣＰＵ－Ｂ）
            DclSensorSttsInfo.SetCpuBInterlockSetting(liData & 0x07);

            // ＥＤＭ設定（スイッチ設定：ＣＰＵ－Ｂ）
            DclSensorSttsInfo.SetCpuBEdmSetting(0 != (liData & 0x08));

            // スキャンコード（スイッチ設定：ＣＰＵ－Ｂ）
            DclSensorSttsInfo.SetCpuBScanCode(0 != (liData & 0x10));

            // DAL39監視
            liReadResCmdDataStart += 2;
            // DAL39 at offset 68 yields eight setting-state flags.
            lstrDAL5Status = lstrReadResCmdData.Substring(liReadResCmdDataStart, 2);
            liData = Convert.ToInt32(lstrDAL5Status, 16);


            // インテリジェントタップロック状態
            DclSensorSttsInfo.SetIntelligentTapLockStatus(0 != (liData & 0x01));
            // ＤＩＰスイッチ状態
            DclSensorSttsInfo.SetDipSwitchStatus(0 != (liData & 0x02));
            // ＥＤＭ状態
            DclSensorSttsInfo.SetEDMStatus(0 != (liData & 0x04));
            // インターロック１状態
            DclSensorSttsInfo.SetInterlock1Status(0 != (liData & 0x08));
            // インターロック２状態
            DclSensorSttsInfo.SetInterlock2Status(0 != (liData & 0x10));
            // ブランキング１状態
            DclSensorSttsInfo.SetBlanking1Status(0 != (liData & 0x20));
            // ブランキング２状態
            DclSensorSttsInfo.SetBlanking2Status(0 != (liData & 0x40));
            // 投光器とセンサ間距離状態
            DclSensorSttsInfo.SetRangeStatus(0 != (liData & 0x80));


            // DAL40監視
            liReadResCmdDataStart += 2;
            // DAL40 at offset 70 is the last byte read, so the data section must hold at least 72
            // characters. A shorter one makes Substring throw, and AnalyzeResCommand then reports
            // the exception code. Only bit 0x01 is decoded here.
            lstrDAL5Status = lstrReadResCmdData.Substring(liReadResCmdDataStart, 2);
            liData = Convert.ToInt32(lstrDAL5Status, 16);

            // ＰＮＰ－ＮＰＮ設定
            DclSensorSttsInfo.SetPnpNpn(0 != (liData & 0x01));

            return;
        }

        /// <summary>
        /// Item-count text sent in the request. CheckResCommand also requires it verbatim in the
        /// reply's echoed header.
        /// </summary>
        private static string CstrItemCnt = "8024";
        /// <summary>
        /// Start-address text, used the same way in the request and in the echo check.
        /// </summary>
        private static string CstrReadStartAddr = "0000";

    }
}
