namespace SDManager3.Common.Settings
{
    /// <summary>
    /// 設定値
    /// </summary>
    public enum EErrorCode
    {
        /// <summary>
        /// NORMAL = 0 is the only value meaning success; the constructor of CWarningZoneFuncInfo
        /// starts with it.
        /// </summary>
        NORMAL,                                 //正常系
        INI_READ_ERROR,                         //IFU-an-0101：INIファイル読込エラー
        INI_WRITE_ERROR,                        //IFU-an-0201：INIファイル書込エラー
        /// <summary>
        /// The response code checks run in one sequence up to IFU_RES_CD_NONE, which covers any
        /// code not listed.
        /// </summary>
        IFU_RES_CD_UNSP_CMD,                    //IFU-an-0301：「2-1-1-1-4　応答コード」=0x5示の2-1-1-1-10応答コードが飛来した場合
        IFU_RES_CD_CMD_LEN_OVER,                //IFU-an-0302：「2-1-1-1-4　応答コード」=0x8示の2-1-1-1-10応答コードが飛来した場合
        IFU_RES_CD_CMD_LEN_SHORT,               //IFU-an-0303：「2-1-1-1-4　応答コード」=0x9示の2-1-1-1-10応答コードが飛来した場合
        IFU_RES_CD_NUM_OF_ELE,                  //IFU-an-0304：「2-1-1-1-4　応答コード」=0xA示の2-1-1-1-10応答コードが飛来した場合
        IFU_RES_CD_AREA_TYPE_ERR,               //IFU-an-0305：「2-1-1-1-4　応答コード」=0xB示の2-1-1-1-10応答コードが飛来した場合
        IFU_RES_CD_START_ADDR_OUT_RANGE,        //IFU-an-0306：「2-1-1-1-4　応答コード」=0xC示の2-1-1-1-10応答コードが飛来した場合
        IFU_RES_CD_END_ADDR_OUT_RANGE,          //IFU-an-0307：「2-1-1-1-4　応答コード」=0xD示の2-1-1-1-10応答コードが飛来した場合
        IFU_RES_CD_OTHER_PARAM_ERR,             //IFU-an-0308：「2-1-1-1-4　応答コード」=0xE示の2-1-1-1-10応答コードが飛来した場合
        IFU_RES_CD_OPE_ERR,                     //IFU-an-0309：「2-1-1-1-4　応答コード」=0xF示の2-1-1-1-10応答コードが飛来した場合
        /// <summary>
        /// Raised from the local CRC check, not from a device response code.
        /// </summary>
        IFU_RES_CD_CRC_CALC_ERR,                //IFU-at-0310：CRC演算結果不一致
        IFU_RES_CD_NONE,                        //IFU-at-0311：「2-1-1-1-4　応答コード」が指定したどの値にも一致しない
        /// <summary>
        /// The end code checks follow the same pattern and end at IFU_EXIT_CD_NONE for unknown
        /// codes.
        /// </summary>
        IFU_EXIT_CD_FINS_CMD_ERROR,             //IFU-an-0401：「2-1-1-1-5　終了コード」=0x0B 示の2-1-1-2-1終了コードが飛来した場合
        IFU_EXIT_CD_PARITY_ERROR,               //IFU-an-0402：「2-1-1-1-5　終了コード」=0x12 示の2-1-1-2-1終了コードが飛来した場合
        IFU_EXIT_CD_FARMING_ERROR,              //IFU-an-0403：「2-1-1-1-5　終了コード」=0x13 示の2-1-1-2-1終了コードが飛来した場合
        IFU_EXIT_CD_OVERRUN_ERROR,              //IFU-an-0404：「2-1-1-1-5　終了コード」=0x14 示の2-1-1-2-1終了コードが飛来した場合
        IFU_EXIT_CD_BCC_ERROR,                  //IFU-an-0405：「2-1-1-1-5　終了コード」=0x15 示の2-1-1-2-1終了コードが飛来した場合
        IFU_EXIT_CD_FORMAT_ERROR,               //IFU-an-0406：「2-1-1-1-5　終了コード」=0x16 示の2-1-1-2-1終了コードが飛来した場合
        IFU_EXIT_CD_SUBADDRESS_ERROR,           //IFU-an-0407：「2-1-1-1-5　終了コード」=0x1A 示の2-1-1-2-1終了コードが飛来した場合
        IFU_EXIT_CD_FARM_LENGTH_ERROR,          //IFU-an-0408：「2-1-1-1-5　終了コード」=0x1D 示の2-1-1-2-1終了コードが飛来した場合
        IFU_EXIT_CD_NONE,                       //IFU-at-0409：「2-1-1-1-5　終了コード」が指定したどの値にも一致しない
        IFU_CTRL_STTS_ANA_ERROR,                //IFU-an-0801：「2-1-1-1-10　ACK 返信データ：取得コード」の結果が「0x00 示の応答」でない
        IFU_CTRL_STTS_EX_ERROR,                 //IFU-ex-0801：通信異常確認の例外
        IFU_CTRL_INFO_EX_ERROR,                 //IFU-ex-0901：IC-IFU間通信タイムアウト
        IFU_CTRL_INFO_ANA_ERROR,                //IFU-an-0901：「2-1-1-1-7 INSアドレス（2-1-1-1-7-2 下位バイト）」が「0x13」示でない又は、「2-1-1-1-11 応答データ(SP)」(2-1-1-1-11-1データ低位)が「0x0027」示でない
        /// <summary>
        /// Shares the code label with IFU_CTRL_INFO_ANA_ERROR, but is a separate enum value.
        /// </summary>
        IFU_ECHO_BACK_TEST_ANA_ERROR,           //IFU-an-0901：「2-1-1-1-10　応答コード」=0xA 非0x0示の2-2-1-1-10応答コードが飛来した場合、または、2-1-1-1-16：RESの値があらかじめ存在している正常応答の値と一致しない
        IFU_ECHO_BACK_TEST_EX_ERROR,            //IFU-ex-0901：「2-1-1-1-10　応答コード」=0x0 若しくは0xA示ではない
        /// <summary>
        /// Per its label, communication counts as failed after two or more mismatches or on an
        /// error.
        /// </summary>
        IFU_ECHO_BACK_TEST_DATA_MISMATCH,       //IFU-ex-0902：データ不一致.データ不一致が２回以上或いはエラーが出た場合、通信異常と判断
        IFU_OPE_CMD_ANA_ERROR,                  //IFU-an-1001：「2-1-1-1-10　応答コード」≠「0x0」，2-1-1-1-16 ：RESの値があらかじめ存在している正常応答の値と一致しない
        IFU_OPE_CMD_EX_ERROR,                   //IFU-ex-1001：「2-1-1-1-11-1 応答データ(SP)」(「2-1-1-1-11-1データ低位」+「2-1-1-1-11-2 データ高位」)≠「0」
        IFU_STRING_WRITE_ANA_ERROR,             //IFU-an-1002：「2-1-1-1-10　応答コード」≠「0x0」，2-1-1-1-16 ：RESの値があらかじめ存在している正常応答の値と一致しない。
        IFU_STRING_WRITE_EX_ERROR,              //IFU-ex-1002：「2-1-1-1-12　不定長応答データ長」の値が一致せず
        IFU_PARAM_AREA_SENSOR_BASIC_ANA_ERROR,  //IFU-an-1201：「2-1-1-1-16：RES」の値があらかじめ存在している正常応答の値と一致しない
        IFU_PARAM_AREA_SENSOR_BASIC_EX_ERROR,   //IFU-ex-1201：設定開始アドレスのデータを返さない
        IFU_COMM_TIME_OUT,                      //IFU-at-0501：IFU通信タイムアウト
        IFU_BCC_CHECK_ERROR,                    //IFU-at-0701：電文受信時のBCCがOFF
        /// <summary>
        /// Serial port and command errors come from the local port, not from the device reply.
        /// </summary>
        COM_PORT_OPEN_ERROR,                    //CSR-ex-0101：シリアルポートのOPEN失敗
        COM_PORT_CLOSE_ERROR,                   //CSR-ex-0102：シリアルポートのCLOSE失敗
        SERIAL_COMMAND_SEND_ERROR,              //CSR-ex-0103：コマンドの送信失敗
        SERIAL_COMMAND_RESPONSE_ERROR,          //CSR-ex-0104：コマンドの応答異常
        COM_PORT_NOT_OPEN,                      //CSR-ex-0105：シリアルポートがOPEN出来ていない
        /// <summary>
        /// Errors raised while checking a settings parameter file against the connected sensor.
        /// </summary>
        SETTING_PARAM_CRC_ERROR,                //PSR-io-0201：設定パラメータのCRC不正
        SETTING_PARAM_VER_ERROR,                //PSR-io-0202：設定パラメータファイルVerの異なる場合
        SETTING_PARAM_SENSOR_BASIC_ERROR,       //PSR-io-0203：接続センサ情報と相違する場合
        SETTING_PARAM_WRITE_FILE_ERROR,         //PSR-io-0301：設定ファイルの書込失敗
        SETTING_PARAM_READ_FILE_ERROR,          //PSR-io-0401：設定ファイルの読込失敗
        /// <summary>
        /// Raised when the connected model or special specification is not found in
        /// ConnectableSensorInfo.xml.
        /// </summary>
        SENSORINFO_UNCONNECTABLE_FORM,          //ConnectableSensorInfo.xmlで接続IFUファイルの型式に存在しない
        SENSORINFO_UNCONNECTABLE_SPECIAL,       //ConnectableSensorInfo.xmlで接続IFUファイルの特殊仕様存在しない
        CSV_File_FORMAT_ERROR,                  //SLP-io-0501：フォルダー選択が誤り
        LOGIN_DIP_SETTING_ADMIN_ERROR,          //管理者権限が無い状態でDIPスイッチの設定が行われた
        /// <summary>
        /// Both XML_READ_FILE_ERROR and XML_FILE_NOTFOUND_ERROR carry a read failure label, but
        /// they are separate values.
        /// </summary>
        XML_READ_FILE_ERROR,                    //XML-io-0101：XMLファイルの読込失敗
        XML_CRC_ERROR,                          //XML-io-0102：XMLファイルのCRCが一致しない
        XML_FILE_NOTFOUND_ERROR                 //XML-io-0103：XMLファイルの読込失敗
    }
}
