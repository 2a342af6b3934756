namespace SDManager3.Common.Settings
{
    /// <summary>
    /// 設定値
    /// </summary>
    public enum EDestination
    {
        /// <summary>
        /// Values are fixed by hand. Counts of tens group the destinations: 1x are receivers, 2x
        /// are emitters, 4x are the intelligent tap, and 5x and 6x are its backup copies.
        /// </summary>
        NONE = 0x00,         //送信先なし
        IFU = 0x01,          //IFU
        BLUETOOTH = 0x02,     //Bluetooth

        /// <summary>
        /// The unit digit is the unit position; 1 to 3 matches first, second and third.
        /// </summary>
        PRIMARY_RECEIVER = 11,     //1灯受光器
        SECOND_RECEIVER = 12,     //2灯受光器
        THIRD_RECEIVER = 13,     //3灯受光器

        PRIMARY_EMITTER = 21,     //1灯投光器
        SECOND_EMITTER = 22,     //2灯投光器
        THIRD_EMITTER = 23,     //3灯投光器

        /// <summary>
        /// The 9 in the unit place marks a download mode, as INTELLIGENT_TAP_FWDL_MODE = 49 does.
        /// </summary>
        EMITTER_FWDL_MODE = 29,   //Wiring時の投光器ダウンロードモード

        INTELLIGENT_TAP = 41,     //I/Tapハンド
        INTELLIGENT_TAP_FWDL_MODE = 49,     //I/Tapダウンロードモード

        /// <summary>
        /// Backup entries follow the receiver and emitter numbers plus 40, for example 11 becomes
        /// 51 and 21 becomes 61.
        /// </summary>
        ITP_PRM_RECEIVER_BKUP = 51,     //I/Tap 1灯受光器
        ITP_2ND_RECEIVER_BKUP = 52,     //I/Tap 2灯受光器
        ITP_3RD_RECEIVER_BKUP = 53,     //I/Tap 3灯受光器
        ITP_PRM_EMITTER_BKUP = 61,     //I/Tap 1灯投光器
        ITP_2ND_EMITTER_BKUP = 62,     //I/Tap 2灯投光器
        ITP_3RD_EMITTER_BKUP = 63,     //I/Tap 3灯投光器

        /// <summary>
        /// Broadcast uses 99, outside every group.
        /// </summary>
        BLOAD_CAST = 99,    //ブロードキャスト

    }
}
