/*
 * Builds read-request strings and parses read responses for several parameter areas of a sensor
 * device, one class per area. Every request joins CstrMrcSrcRead, the area's code from
 * CdicParameterType, the start address "0000" and a class-specific item count. Every response goes
 * through three checks in order: the source prefix, the response code mapped by CAnalyzeResCode,
 * and the echoed type, address and count. The data section is parsed only when all three give
 * NORMAL. Any exception while slicing or parsing becomes IFU_PARAM_AREA_SENSOR_BASIC_EX_ERROR, and
 * the two global-parameter classes also copy each parsed slice into static CIFUData fields.
 */
using SDManager3.Common.Data;
using SDManager3.Common.Settings;

namespace SDManager3.IFU.Command
{
    /// <summary>
    /// センサ基本情報コマンド解析
    /// </summary>
    class CSensorBasicInfoCmd : CParamAreaCmd
    {
        /// <summary>
        /// センサ基本情報データ読出要求コマンド作成
        /// </summary>
        public static string GetReadRequestCommand( ECommandType DeCommandType )
        {
            // The request is the read source prefix, the area code for DeCommandType, the start
            // address "0000" and the count "800C". CheckResCommand later expects the same last
            // three parts echoed back, so changing either field here changes both sides.
            return CstrMrcSrcRead + CdicParameterType[DeCommandType] + CstrReadStartAddr + CstrItemCnt;
        }

        /// <summary>
        /// センサ基本情報データ読出応答コマンド解析（センサ情報取得モニタ画面用）
        /// </summary>
        private static CSensorBasicInfo AnalyzeReadResCommand( string DsResCommand, ECommandType DeCommandType, int DiChannel )
        {
            // A new result object is returned on every path, carrying either parsed data or the
            // error code of the first check that failed.
            CSensorBasicInfo dclSensorBasicInfo = new CSensorBasicInfo();

            try
            {
                // Each check runs only when the previous one left NORMAL, so the stored error code
                // is always the first failure found. Data is parsed only after all three pass.
                dclSensorBasicInfo.SetErrorCode( CheckMrcSrc( DsResCommand ) );
                if( dclSensorBasicInfo.GetErrorCode().Equals( EErrorCode.NORMAL ) )
                {
                    dclSensorBasicInfo.SetErrorCode( CheckResponseCode( DsResCommand ) );
                    if( dclSensorBasicInfo.GetErrorCode().Equals( EErrorCode.NORMAL ) )
                    {
                        dclSensorBasicInfo.SetErrorCode( CheckResCommand( DsResCommand, DeCommandType ) );
                        if( dclSensorBasicInfo.GetErrorCode().Equals( EErrorCode.NORMAL ) )
                        {
							// Parsed data goes only into the sensor entry for DiChannel; entries
							// for other channels stay as the new object created them.
							DataAnalyze( DsResCommand, DiChannel, ref dclSensorBasicInfo );
						}
					}
                }
            }
            catch
            {
                // This catch takes any exception, including ArgumentOutOfRangeException from
                // Substring on a short response, and turns it into the exception error code. It
                // never lets the exception reach the caller.
                dclSensorBasicInfo.SetErrorCode( EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_EX_ERROR );
            }

            return dclSensorBasicInfo;
        }

		/// <summary>
		/// 送出元チェック
		/// </summary>
		private static EErrorCode CheckMrcSrc( string DstrCommand )
		{
			EErrorCode deRet = EErrorCode.NORMAL;

			// Substring throws if the response is shorter than CiMrcSrcStart plus CiMrcSrcLen. The
			// caller's catch turns that into the exception error code instead of the analysis
			// error.
			string strMrcSrc = DstrCommand.Substring( CiMrcSrcStart, CiMrcSrcLen );
			if( !strMrcSrc.Equals( CstrMrcSrcRead ) )
			{
				deRet = EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_ANA_ERROR;
			}

			return deRet;
		}

		/// <summary>
		/// 応答コードチェック
		/// </summary>
		private static EErrorCode CheckResponseCode( string DstrCommand )
		{
			string strResCode = DstrCommand.Substring( CiResCodeStart, CiResCodeLen );

			// Mapping the device's response code to an EErrorCode is left entirely to
			// CAnalyzeResCode, so any code it treats as NORMAL lets parsing go on.
			return CAnalyzeResCode.AnalyezResCode( strResCode );
		}

		/// <summary>
		/// 応答コマンドチェック
		/// </summary>
		private static EErrorCode CheckResCommand( string DstrCommand, ECommandType DeCommandType )
		{
			EErrorCode deRet = EErrorCode.NORMAL;

			// The slice spans CiParamTypeLen twice plus CiItemCntLen. The second CiParamTypeLen
			// covers the echoed start address, so a match also needs CstrReadStartAddr to be
			// exactly that long.
			string strResCommand = DstrCommand.Substring( CiParamTypeStart, CiParamTypeLen + CiParamTypeLen + CiItemCntLen );
			string strKeepResCommand = CdicParameterType[DeCommandType] + CstrReadStartAddr + CstrItemCnt;
			if( !strResCommand.Equals( strKeepResCommand ) )
			{
				deRet = EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_ANA_ERROR;
			}

			return deRet;
		}

		/// <summary>
		/// データ部解析
		/// </summary>
		private static void DataAnalyze( string DstrCommand, int DiChannel, ref CSensorBasicInfo DclSensorBasicInfo )
		{
			// The data section runs from CiReadResCmdDataStart to the end of the response, so its
			// length is whatever the device sent.
			string strData = DstrCommand.Substring( CiReadResCmdDataStart );
			DclSensorBasicInfo.GetSensorBasic( DiChannel ).RefreshData( strData );
		}

		/// <summary>
		/// Item count echoed by the device and checked in CheckResCommand. It is private to this
		/// class, so each class below keeps its own count.
		/// </summary>
		private static string CstrItemCnt = "800C";
		private static string CstrReadStartAddr = "0000";
    }

    /// <summary>
    /// センサ情報取得モニタコマンド
    /// </summary>
	public class CSensorBaiscInformationCmd : CParamAreaCmd
	{
		/// <summary>
		/// リクエストコマンド作成処理
		/// </summary>
		public static string GetRequestCommand( ECommandType DeCommandType, int DiChannel )
		{
			// Builds the same request string as CSensorBasicInfoCmd, with count "800C" and start
			// address "0000"; the request text does not depend on DiChannel.
			return CstrMrcSrcRead + CdicParameterType[DeCommandType] + CstrReadStartAddr + CstrItemCnt;
		}

		/// <summary>
		/// リクエストレスポンスコマンド解析処理
		/// </summary>
		public static void AnalyzeResCommand( string DsResCommand, ECommandType DeCommandType, int DiChannel, ref CSensorBasicInfo DclSensorBasicInfo )
		{
			// The sensor entry is built fresh for DiChannel and attached to the caller's object
			// only after every check and RefreshData succeed. On any failure the caller's object
			// gets only a new error code.
			CSensorBasic dclSensorBasic = new CSensorBasic( DiChannel );

			try
			{
				// 送出元チェック
				DclSensorBasicInfo.SetErrorCode( CheckMrcSrc( DsResCommand ) );

				// Checks are chained as in CSensorBasicInfoCmd, but here the caller's object keeps
				// the error code, so a NORMAL code left from an earlier call is overwritten at the
				// first check.
				if( DclSensorBasicInfo.GetErrorCode().Equals( EErrorCode.NORMAL ) )
				{
					// 応答コードチェック
					DclSensorBasicInfo.SetErrorCode( CheckResponseCode( DsResCommand ) );

					if( DclSensorBasicInfo.GetErrorCode().Equals( EErrorCode.NORMAL ) )
					{
						// 応答コマンドチェック
						DclSensorBasicInfo.SetErrorCode( CheckResCommand( DsResCommand, DeCommandType ) );

						if( DclSensorBasicInfo.GetErrorCode().Equals( EErrorCode.NORMAL ) )
						{
							// データ部解析
							DataAnalyze( DsResCommand, ref dclSensorBasic );

							// Attaching the entry is the last step, so an exception thrown by
							// RefreshData skips it and leaves the catch to set the exception code.
							DclSensorBasicInfo.SetSensorBasic( dclSensorBasic );
						}
					}
				}
			}
			catch
			{
				// Like the other classes, this catch takes every exception type and records it
				// only as the exception error code on the caller's object.
				DclSensorBasicInfo.SetErrorCode( EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_EX_ERROR );
			}
		}

		/// <summary>
		/// 送出元チェック
		/// </summary>
		private static EErrorCode CheckMrcSrc( string DstrCommand )
		{
			EErrorCode deRet = EErrorCode.NORMAL;

			string strMrcSrc = DstrCommand.Substring( CiMrcSrcStart, CiMrcSrcLen );
			if( !strMrcSrc.Equals( CstrMrcSrcRead ) )
			{
				deRet = EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_ANA_ERROR;
			}

			return deRet;
		}

		/// <summary>
		/// 応答コードチェック
		/// </summary>
		private static EErrorCode CheckResponseCode( string DstrCommand )
		{
			string strResCode = DstrCommand.Substring( CiResCodeStart, CiResCodeLen );

			return CAnalyzeResCode.AnalyezResCode( strResCode );
		}

		/// <summary>
		/// 本体応答コマンドチェック
		/// </summary>
		private static EErrorCode CheckResCommand( string DstrCommand, ECommandType DeCommandType )
		{
			EErrorCode deRet = EErrorCode.NORMAL;

			// The expected echo is this class's "800C" count with start address "0000". A response
			// for another area or count fails here before any data is read.
			string strResCommand = DstrCommand.Substring( CiParamTypeStart, CiParamTypeLen + CiParamTypeLen + CiItemCntLen );
			string strKeepResCommand = CdicParameterType[DeCommandType] + CstrReadStartAddr + CstrItemCnt;
			if( !strResCommand.Equals( strKeepResCommand ) )
			{
				deRet = EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_ANA_ERROR;
			}

			return deRet;
		}

		/// <summary>
		/// データ部解析
		/// </summary>
		private static void DataAnalyze( string DstrCommand, ref CSensorBasic DclSensorBasic )
		{
			// The whole tail from CiReadResCmdDataStart is handed to RefreshData, which decides
			// how much of it to use.
			string strData = DstrCommand.Substring( CiReadResCmdDataStart );
			DclSensorBasic.RefreshData( strData );
		}

		private static string CstrItemCnt = "800C";
		private static string CstrReadStartAddr = "0000";
	}

    ///<summary>
    ///センサ情報取得モニタコマンド
    ///</summary>
	public class CSensorBasicInformationMonitorCmd : CParamAreaCmd
    {
        /// <summary>
        /// リクエストコマンド作成処理
        /// </summary>
        public static string GetRequestCommand( ECommandType DeCommandType )
        {
            // Same request layout as above, but with count "8048", which asks for a larger block
            // than the single-sensor reads.
            return CstrMrcSrcRead + CdicParameterType[ DeCommandType ] + CstrReadStartAddr + CstrItemCnt;
        }

        /// <summary>
        /// リクエストレスポンスコマンド解析処理
        /// </summary>
        public static EErrorCode AnalyzeResCommand( string DsResCommand, ECommandType DeCommandType, ref CSensorBasicInfo[] SensorBasicInfoList )
        {
            // The result is returned as a code instead of being stored on an object; on failure
            // the caller's array is left unchanged.
            EErrorCode deRet = EErrorCode.NORMAL;

            try
            {
				// 送出元チェック
				deRet = CheckMrcSrc( DsResCommand );

				if( deRet.Equals( EErrorCode.NORMAL ) )
				{
					// 応答コードチェック
					deRet = CheckResponseCode( DsResCommand );

					if( deRet.Equals( EErrorCode.NORMAL ) )
					{
						// 応答コマンドチェック
						deRet = CheckResCommand( DsResCommand, DeCommandType );

						// DataAnalyze runs only after the source, response code and echoed count
						// "8048" have all matched.
						if( deRet.Equals( EErrorCode.NORMAL ) )
						{
							// データ部解析
							DataAnalyze( DsResCommand, ref SensorBasicInfoList );
						}
					}
				}
            }
            catch
            {
                // An exception here can follow partial updates: blocks refreshed before the
                // failing slice keep their new data while the caller gets the exception code.
                deRet = EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_EX_ERROR;
            }

            return deRet;
        }

		/// <summary>
		/// 送出元チェック
		/// </summary>
		private static EErrorCode CheckMrcSrc( string DstrCommand )
		{
			EErrorCode deRet = EErrorCode.NORMAL;

			string strMrcSrc = DstrCommand.Substring( CiMrcSrcStart, CiMrcSrcLen );
			if( !strMrcSrc.Equals( CstrMrcSrcRead ) )
			{
				deRet = EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_ANA_ERROR;
			}

			return deRet;
		}

		/// <summary>
		/// 応答コードチェック
		/// </summary>
		private static EErrorCode CheckResponseCode( string DstrCommand )
		{
			string strResCode = DstrCommand.Substring( CiResCodeStart, CiResCodeLen );

			return CAnalyzeResCode.AnalyezResCode( strResCode );
		}

		/// <summary>
		/// 本体応答コマンドチェック
		/// </summary>
		private static EErrorCode CheckResCommand( string DstrCommand, ECommandType DeCommandType )
		{
			EErrorCode deRet = EErrorCode.NORMAL;

			// The device must echo count "8048" and address "0000"; otherwise the analysis error
			// is returned and nothing is parsed.
			string strResCommand = DstrCommand.Substring( CiParamTypeStart, CiParamTypeLen + CiParamTypeLen + CiItemCntLen );
			string strKeepResCommand = CdicParameterType[DeCommandType] + CstrReadStartAddr + CstrItemCnt;
			if( !strResCommand.Equals( strKeepResCommand ) )
			{
				deRet = EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_ANA_ERROR;
			}

			return deRet;
		}

		/// <summary>
		/// データ部解析
		/// </summary>
		private static void DataAnalyze( string DstrCommand, ref CSensorBasicInfo[] SensorBasicInfoList )
		{
			string strData;

			// Six 24-character blocks start at the fixed offset 20, at 20, 44, 68, 92, 116 and
			// 140, ending at 164. A shorter response throws at the first block that runs past the
			// end.
			strData = DstrCommand.Substring( 20, 24 );
			// The first three blocks fill slots 0 to 2 of the first array entry, and the next
			// three fill slots 0 to 2 of the second. The array therefore needs at least two
			// non-null entries.
			SensorBasicInfoList[0].GetSensorBasic( 0 ).RefreshData( strData );

			strData = DstrCommand.Substring( 44, 24 );
			SensorBasicInfoList[0].GetSensorBasic( 1 ).RefreshData( strData );

			strData = DstrCommand.Substring( 68, 24 );
			SensorBasicInfoList[0].GetSensorBasic( 2 ).RefreshData( strData );

			strData = DstrCommand.Substring( 92, 24 );
			// The second array entry starts here at offset 92, which is 20 plus three blocks of
			// 24.
			SensorBasicInfoList[1].GetSensorBasic( 0 ).RefreshData( strData );

			strData = DstrCommand.Substring( 116, 24 );
			SensorBasicInfoList[1].GetSensorBasic( 1 ).RefreshData( strData );

			strData = DstrCommand.Substring( 140, 24 );
			SensorBasicInfoList[1].GetSensorBasic( 2 ).RefreshData( strData );
		}

		/// <summary>
		/// Count for the two-entry block read.
		/// </summary>
		private static string CstrItemCnt = "8048";
		private static string CstrReadStartAddr = "0000";
	}

    /// <summary>
    /// センサフォームモニタコマンド
    /// </summary>
    public class CSensorFormMonitorCmd : CParamAreaCmd
    {
        /// <summary>
        /// リクエストコマンド作成処理
        /// </summary>
        public static string GetRequestCommand( ECommandType DeCommandType )
        {
	        // Same request layout, with count "801E" for this area.
	        return CstrMrcSrcRead + CdicParameterType[ DeCommandType ] + CstrReadStartAddr + CstrItemCnt;
        }

        /// <summary>
        /// リクエストレスポンスコマンド解析処理
        /// </summary>
        public static EErrorCode AnalyzeResCommand( string DsResCommand, ECommandType DeCommandType, ref string DstrSensorFormString )
        {
            // The caller's string is assigned only when all checks pass, so on any error it keeps
            // the value it had before the call.
            EErrorCode deRet = EErrorCode.NORMAL;

            try
            {
				// 送出元チェック
				deRet = CheckMrcSrc( DsResCommand );

				if( deRet.Equals( EErrorCode.NORMAL ) )
				{
					// 応答コードチェック
					deRet = CheckResponseCode( DsResCommand );

					if( deRet.Equals( EErrorCode.NORMAL ) )
					{
						// 応答コマンドチェック
						deRet = CheckResCommand( DsResCommand, DeCommandType );

						if( deRet.Equals( EErrorCode.NORMAL ) )
						{
							// データ部解析
							DataAnalyze( DsResCommand, ref DstrSensorFormString );
						}
					}
				}
            }
            catch
            {
                // Any exception becomes the exception code, and the ref string is left as it was.
                deRet = EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_EX_ERROR;
            }

            return deRet;
        }

		/// <summary>
		/// 送出元チェック
		/// </summary>
		private static EErrorCode CheckMrcSrc( string DstrCommand )
		{
			EErrorCode deRet = EErrorCode.NORMAL;

			string strMrcSrc = DstrCommand.Substring( CiMrcSrcStart, CiMrcSrcLen );
			if( !strMrcSrc.Equals( CstrMrcSrcRead ) )
			{
				deRet = EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_ANA_ERROR;
			}

			return deRet;
		}

		/// <summary>
		/// 応答コードチェック
		/// </summary>
		private static EErrorCode CheckResponseCode( string DstrCommand )
		{
			string strResCode = DstrCommand.Substring( CiResCodeStart, CiResCodeLen );

			return CAnalyzeResCode.AnalyezResCode( strResCode );
		}

		/// <summary>
		/// 本体応答コマンドチェック
		/// </summary>
		private static EErrorCode CheckResCommand( string DstrCommand, ECommandType DeCommandType )
		{
			EErrorCode deRet = EErrorCode.NORMAL;

			// The echo must match this class's "801E" count; a response to another request of this
			// family fails here.
			string strResCommand = DstrCommand.Substring( CiParamTypeStart, CiParamTypeLen + CiParamTypeLen + CiItemCntLen );
			string strKeepResCommand = CdicParameterType[DeCommandType] + CstrReadStartAddr + CstrItemCnt;
			if( !strResCommand.Equals( strKeepResCommand ) )
			{
				deRet = EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_ANA_ERROR;
			}

			return deRet;
		}

		/// <summary>
		/// データ部解析
		/// </summary>
		private static void DataAnalyze( string DstrCommand, ref string DstrSensorFormString )
		{
			// The data section is passed back raw, with no parsing, from CiReadResCmdDataStart to
			// the end of the response.
			string strData = DstrCommand.Substring( CiReadResCmdDataStart );
			DstrSensorFormString = strData;
		}

		/// <summary>
		/// Count for the form read.
		/// </summary>
		private static string CstrItemCnt = "801E";
		private static string CstrReadStartAddr = "0000";
    }

    ///<summary>
    ///センサ情報取得モニタコマンド
    ///</summary>
    class CSensorGlobalParameter1stMonitorCmd : CParamAreaCmd
    {
        /// <summary>
        /// リクエストコマンド作成処理
        /// </summary>
        public static string GetRequestCommand( ECommandType DeCommandType )
        {
            // Same request layout, with count "8050" for the first global parameter block.
            return CstrMrcSrcRead + CdicParameterType[ DeCommandType ] + CstrReadStartAddr + CstrItemCnt;
        }

        /// <summary>
        /// リクエストレスポンスコマンド解析処理
        /// </summary>
        public static void AnalyzeResCommand( string DsResCommand, ECommandType DeCommandType, ref CSettingParameterInfo DclSettingParameterInfo )
        {
            // Results and the error code both go onto DclSettingParameterInfo; the first check
            // overwrites any code it already held.
            try
            {
				// 送出元チェック
				DclSettingParameterInfo.SetErrorCode( CheckMrcSrc( DsResCommand ) );

				if( DclSettingParameterInfo.GetErrorCode().Equals( EErrorCode.NORMAL ) )
				{
					// 応答コードチェック
					DclSettingParameterInfo.SetErrorCode( CheckResponseCode( DsResCommand ) );

					if( DclSettingParameterInfo.GetErrorCode().Equals( EErrorCode.NORMAL ) )
					{
						// 応答コマンドチェック
						DclSettingParameterInfo.SetErrorCode( CheckResCommand( DsResCommand, DeCommandType ) );

						if( DclSettingParameterInfo.GetErrorCode().Equals( EErrorCode.NORMAL ) )
						{
							// データ部解析
							DataAnalyze( DsResCommand, ref DclSettingParameterInfo );
						}
					}
				}
            }
            catch
            {
                // Fields parsed before an exception keep their new values in both the object and
                // CIFUData, while the code records the exception.
                DclSettingParameterInfo.SetErrorCode( EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_EX_ERROR );
            }
        }

		/// <summary>
		/// 送出元チェック
		/// </summary>
		private static EErrorCode CheckMrcSrc( string DstrCommand )
		{
			EErrorCode deRet = EErrorCode.NORMAL;

			string strMrcSrc = DstrCommand.Substring( CiMrcSrcStart, CiMrcSrcLen );
			if( !strMrcSrc.Equals( CstrMrcSrcRead ) )
			{
				deRet = EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_ANA_ERROR;
			}

			return deRet;
		}

		/// <summary>
		/// 応答コードチェック
		/// </summary>
		private static EErrorCode CheckResponseCode( string DstrCommand )
		{
			string strResCode = DstrCommand.Substring( CiResCodeStart, CiResCodeLen );

			return CAnalyzeResCode.AnalyezResCode( strResCode );
		}

		/// <summary>
		/// 本体応答コマンドチェック
		/// </summary>
		private static EErrorCode CheckResCommand( string DstrCommand, ECommandType DeCommandType )
		{
			EErrorCode deRet = EErrorCode.NORMAL;

			// A match needs the echoed count "8050"; otherwise the analysis error is set and no
			// field is touched.
			string strResCommand = DstrCommand.Substring( CiParamTypeStart, CiParamTypeLen + CiParamTypeLen + CiItemCntLen );
			string strKeepResCommand = CdicParameterType[DeCommandType] + CstrReadStartAddr + CstrItemCnt;
			if( !strResCommand.Equals( strKeepResCommand ) )
			{
				deRet = EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_ANA_ERROR;
			}

			return deRet;
		}

        /// <summary>
        /// データ部解析
        /// </summary>
        private static void DataAnalyze( string DstrCommand, ref CSettingParameterInfo DclSettingParameterInfo )
        {
            // Fields are read one after another by advancing iPos. Interlock sits at 20 to 36, a
            // reset field is skipped at 36 to 44, then PreReset 44 to 52, PsdiFunc 52 to 60, EDM
            // 60 to 76, open/close count 76 to 84 and operating range 84 to 116. Inserting or
            // resizing a field shifts every later offset.
            int iPos = CiInterlockStart;

            //インターロック解除待機時間設定
            string strTemp = DstrCommand.Substring( iPos, CiInterlockSize );
			// Each slice updates the matching object in the setting parameter and is also stored
			// in a static CIFUData field, so those statics always hold the slices from the last
			// successful parse.
			DclSettingParameterInfo.GetSettingParameter().GetInterlockSetting().RefreshData( strTemp );
			CIFUData.DstrInterlockSetting = string.Copy( strTemp );

			//PRERESET要求時の動作
			iPos += CiInterlockSize + CiResetSize;	//Resetを読み飛ばすためにResedSize分ずらす

            // iPos is now 44, past the 16-character interlock and the 8-character reset field.
            strTemp = DstrCommand.Substring( iPos, CiPreResetSize );
			DclSettingParameterInfo.GetSettingParameter().GetPreReset().RefreshData( strTemp );
			CIFUData.DstrPreReset = string.Copy( strTemp );

			//投受光面保護機能
			iPos += CiPreResetSize;
			// iPos is now 52.
			strTemp = DstrCommand.Substring( iPos, CiPsdiFuncSize );
			DclSettingParameterInfo.GetSettingParameter().GetPsdiFunc().RefreshData( strTemp );
			CIFUData.DstrPsdiFunc = string.Copy( strTemp );

			//EDM機能
			iPos += CiPsdiFuncSize;
			// iPos is now 60; the EDM field is 16 characters wide.
			strTemp = DstrCommand.Substring( iPos, CiEDMSettingSize );
			DclSettingParameterInfo.GetSettingParameter().GetEDMSetting().RefreshData( strTemp );
			CIFUData.DstrEDMSetting = string.Copy( strTemp );

			//開閉回数カウンタ設定
			iPos += CiEDMSettingSize;
			// iPos is now 76.
			strTemp = DstrCommand.Substring( iPos, CiLoadOpenCloseCntSize );
			DclSettingParameterInfo.GetSettingParameter().GetLoadOpenCloseCnt().RefreshData( strTemp );
			CIFUData.DstrLoadOpenCloseCnt = string.Copy( strTemp );

			//動作範囲:リファレンスビュー
			iPos += CiLoadOpenCloseCntSize;
			// iPos is now 84; the 32-character slice ends at 116.
			strTemp = DstrCommand.Substring( iPos, CiOperatingRangeSize );
			DclSettingParameterInfo.GetSettingParameter().GetOperatingRange().RefreshData( strTemp );
			CIFUData.DstrOperatingRange = string.Copy( strTemp );

            iPos += CiOperatingRangeSize;

			iPos += CiLightReceptionSize;											//投受光光軸ずれ検出の下限閾値は読み飛ばす
			// With iPos at 124 (116 plus the skipped 8), the rest of the response from there to
			// the end goes to the MutFunc setting unsliced.
			strTemp = DstrCommand.Substring( iPos );
			DclSettingParameterInfo.GetSettingParameter().GetMutFunc().RefreshData( strTemp );
			CIFUData.DstrMutFunc = string.Copy( strTemp );
		}

		private static string CstrItemCnt = "8050";
		private static string CstrReadStartAddr = "0000";
		/// <summary>
		/// Offset and widths of the first global block. Their sum fixes the start of the trailing
		/// MutFunc data.
		/// </summary>
		private static int CiInterlockStart = 20;
		private static int CiInterlockSize = 16;
		private static int CiResetSize = 8;
		private static int CiPreResetSize = 8;
		private static int CiPsdiFuncSize = 8;
		private static int CiEDMSettingSize = 16;
		private static int CiLoadOpenCloseCntSize = 8;
		private static int CiOperatingRangeSize = 32;
		private static int CiLightReceptionSize = 8;
    }

    ///<summary>
    ///センサ情報取得モニタコマンド
    ///</summary>
    class CSensorGlobalParameter2ndMonitorCmd : CParamAreaCmd
    {
        /// <summary>
        /// リクエストコマンド作成処理
        /// </summary>
        public static string GetRequestCommand( ECommandType DeCommandType )
        {
            // Same request layout, with count "8040" for the second global parameter block.
            return CstrMrcSrcRead + CdicParameterType[ DeCommandType ] + CstrReadStartAddr + CstrItemCnt;
        }

        /// <summary>
        /// リクエストレスポンスコマンド解析処理
        /// </summary>
        public static void AnalyzeResCommand( string DsResCommand, ECommandType DeCommandType, ref CSettingParameterInfo DclSettingParameterInfo )
        {
            // Check order and error handling are the same as in
            // CSensorGlobalParameter1stMonitorCmd.
            try
            {
				// 送出元チェック
				DclSettingParameterInfo.SetErrorCode( CheckMrcSrc( DsResCommand ) );

				if( DclSettingParameterInfo.GetErrorCode().Equals( EErrorCode.NORMAL ) )
				{
					// 応答コードチェック
					DclSettingParameterInfo.SetErrorCode( CheckResponseCode( DsResCommand ) );

					if( DclSettingParameterInfo.GetErrorCode().Equals( EErrorCode.NORMAL ) )
					{
						// 応答コマンドチェック
						DclSettingParameterInfo.SetErrorCode( CheckResCommand( DsResCommand, DeCommandType ) );

						if( DclSettingParameterInfo.GetErrorCode().Equals( EErrorCode.NORMAL ) )
						{
							// データ部解析
							DataAnalyze( DsResCommand, ref DclSettingParameterInfo );
						}
					}
				}
            }
            catch
            {
                // Any exception, including a response too short for the fixed offsets in
                // DataAnalyze, becomes the exception code.
                DclSettingParameterInfo.SetErrorCode( EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_EX_ERROR );
            }
        }

		/// <summary>
		/// 送出元チェック
		/// </summary>
		private static EErrorCode CheckMrcSrc( string DstrCommand )
		{
			EErrorCode deRet = EErrorCode.NORMAL;

			string strMrcSrc = DstrCommand.Substring( CiMrcSrcStart, CiMrcSrcLen );
			if( !strMrcSrc.Equals( CstrMrcSrcRead ) )
			{
				deRet = EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_ANA_ERROR;
			}

			return deRet;
		}

		/// <summary>
		/// 応答コードチェック
		/// </summary>
		private static EErrorCode CheckResponseCode( string DstrCommand )
		{
			string strResCode = DstrCommand.Substring( CiResCodeStart, CiResCodeLen );

			return CAnalyzeResCode.AnalyezResCode( strResCode );
		}

		/// <summary>
		/// 本体応答コマンドチェック
		/// </summary>
		private static EErrorCode CheckResCommand( string DstrCommand, ECommandType DeCommandType )
		{
			EErrorCode deRet = EErrorCode.NORMAL;

			// A match needs the echoed count "8040" before any slicing at fixed offsets is done.
			string strResCommand = DstrCommand.Substring( CiParamTypeStart, CiParamTypeLen + CiParamTypeLen + CiItemCntLen );
			string strKeepResCommand = CdicParameterType[DeCommandType] + CstrReadStartAddr + CstrItemCnt;
			if( !strResCommand.Equals( strKeepResCommand ) )
			{
				deRet = EErrorCode.IFU_PARAM_AREA_SENSOR_BASIC_ANA_ERROR;
			}

			return deRet;
		}

        /// <summary>
        /// データ部解析
        /// </summary>
        private static void DataAnalyze( string DstrCommand, ref CSettingParameterInfo DclSettingParameterInfo )
        {
            //補助出力
            string strTemp = DstrCommand.Substring( CiAuxiliaryOutputStart, CiAuxiliaryOutputSize );
            // The auxiliary output takes characters 20 to 52, read directly from the response.
            DclSettingParameterInfo.GetSettingParameter().GetAuxiliaryOutput().RefreshData( strTemp );
			CIFUData.DstrAuxiliaryOutput = string.Copy( strTemp );

            // The lamp data is rebuilt into a new string so that each colour's 32 characters
            // become contiguous. The first 52 characters keep the header and auxiliary output in
            // place, so the lamp offsets 52, 84 and 116 below index the rebuilt string.
            string strEndCapLamp;

            strEndCapLamp = DstrCommand.Substring( 0, 52 );
            // Order of pieces: response 52 to 68, 100 to 116, 68 to 84, 116 to 132, 84 to 100, 132
            // to 148. The result is 52 + 6 × 16 = 148 characters long, so a shorter response
            // throws here.
            strEndCapLamp += DstrCommand.Substring( 52, 16 );
            strEndCapLamp += DstrCommand.Substring( 100, 16 );
            strEndCapLamp += DstrCommand.Substring( 68, 16 );
            strEndCapLamp += DstrCommand.Substring( 116, 16 );
            strEndCapLamp += DstrCommand.Substring( 84, 16 );
            strEndCapLamp += DstrCommand.Substring( 132, 16 );

			// Red is rebuilt 52 to 84, which is response 52 to 68 followed by response 100 to 116.
			strTemp = strEndCapLamp.Substring( CiEndCapLampRedStart, CiEndCapLampSize );
            DclSettingParameterInfo.GetSettingParameter().GetEndCapLampInfo().GetEndCapLampRed().RefreshData( strTemp );
			CIFUData.DstrEndCapLampRed = string.Copy( strTemp );

			// Orange is rebuilt 84 to 116, which is response 68 to 84 followed by response 116 to
			// 132.
			strTemp = strEndCapLamp.Substring( CiEndCapLampOrangeStart, CiEndCapLampSize );
            DclSettingParameterInfo.GetSettingParameter().GetEndCapLampInfo().GetEndCapLampOrange().RefreshData( strTemp );
			CIFUData.DstrEndCapLampOrange = string.Copy( strTemp );

			// Green is rebuilt 116 to 148, which is response 84 to 100 followed by response 132 to
			// 148.
			strTemp = strEndCapLamp.Substring( CiEndCapLampGreenStart, CiEndCapLampSize );
			DclSettingParameterInfo.GetSettingParameter().GetEndCapLampInfo().GetEndCapLampGreen().RefreshData( strTemp );
			CIFUData.DstrEndCapLampGreen = string.Copy( strTemp );
        }

		private static string CstrItemCnt = "8040";
		private static string CstrReadStartAddr = "0000";
		/// <summary>
		/// The auxiliary start and size index the raw response, while the end-cap lamp starts index
		/// the rebuilt strEndCapLamp string.
		/// </summary>
		private static int CiAuxiliaryOutputStart = 20;
		private static int CiAuxiliaryOutputSize = 32;
		private static int CiEndCapLampRedStart = 52;
		private static int CiEndCapLampOrangeStart = 84;
		private static int CiEndCapLampGreenStart = 116;
		private static int CiEndCapLampSize = 32;
    }
}
