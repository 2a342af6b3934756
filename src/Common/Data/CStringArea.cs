/*
 * Holds one channel's identification strings: serial number, model form, software model, software
 * version and user equipment name. Each string has a getter and setter, and IsEqual compares them
 * field by field together with the channel. Every string starts empty, and the setters store
 * values as given.
 */
namespace SDManager3.Common.Data
{
    using SDManager3.ViewModel;

    /// <summary>
    /// 文字列取得(更新対象：CLR)
    /// </summary>
    public class CStringArea
    {
        #region メンバ変数

        /// <summary>
        /// Channel key. The info class locates and replaces entries by this value.
        /// </summary>
        private int DiChannel;
        private string DstrSerialNum;
        private string DstrForm;
        private string DstrSoftModel;
        private string DstrSoftVer;
        private string DstrUserEquipmentName;

        #endregion メンバ変数

        #region インスタンスメソッド（public）

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="DiInChannel">設定するチャンネル</param>
        public CStringArea( int DiInChannel )
        {
            // 初期化
            this.DiChannel = DiInChannel;
            // Empty strings keep the Equals calls in IsEqual and the Trim in GetForm from throwing
            // on a fresh object.
            this.DstrSerialNum = "";
            this.DstrForm = "";
            this.DstrSoftModel = "";
            this.DstrSoftVer = "";
            this.DstrUserEquipmentName = "";
        }

        /// <summary>
        /// データマッチング
        /// </summary>
        /// <param name="DclDataObj">指定したデータ</param>
        /// <returns>マッチングの結果</returns>
        public bool IsEqual( CStringArea DclDataObj )
        {
            // 戻り値
            bool DbRet = true;

            // Any exception inside the block yields false. That includes a null argument, or a
            // null field on this object when its Equals or Trim is called.
            try
            {
                // チャンネル番号
                if ( DiChannel != DclDataObj.DiChannel )
                {
                    // The channel is part of equality, so identical strings on different channels
                    // compare unequal.
                    DbRet = false;
                }

                // シリアル番号判定
                if ( !DstrSerialNum.Equals( DclDataObj.DstrSerialNum ) )
                {
                    // Ordinal, case-sensitive comparison. A null field on the other object simply
                    // compares unequal rather than throwing.
                    DbRet = false;
                }

                // 型式
                if ( !DstrForm.Equals( DclDataObj.DstrForm ) )
                {
                    // Compared untrimmed, so two values differing only in surrounding spaces are
                    // unequal here even though GetForm returns the same text for both.
                    DbRet = false;
                }

                // ソフト型番
                if ( !DstrSoftModel.Equals( DclDataObj.DstrSoftModel ) )
                {
                    DbRet = false;
                }

                // ソフトバージョン
                if ( !DstrSoftVer.Equals( DclDataObj.DstrSoftVer ) )
                {
                    DbRet = false;
                }

                // ユーザー機器名
                if ( !DstrUserEquipmentName.Equals( DclDataObj.DstrUserEquipmentName ) )
                {
                    // Like every check above, this only clears DbRet. The remaining comparisons
                    // still run.
                    DbRet = false;
                }
            }
            // なんらかの形で異常終了した場合は、falseを返却するように
            catch
            {
                // Swallows every exception type without logging.
                DbRet = false;
            }

            return DbRet;
        }

        /// <summary>
        /// チャンネル取得
        /// </summary>
        /// <returns>チャンネル</returns>
        public int GetChannel()
        {
            return this.DiChannel;
        }

        /// <summary>
        /// チャンネル設定
        /// </summary>
        /// <param name="DiInChannel">設定するチャンネル</param>
        public void SetChannel( int DiInChannel )
        {
            this.DiChannel = DiInChannel;
        }

        /// <summary>
        /// シリアル番号取得
        /// </summary>
        /// <returns>シリアル番号</returns>
        public string GetSerialNum()
        {
            return this.DstrSerialNum;
        }

        /// <summary>
        /// シリアル番号設定
        /// </summary>
        /// <param name="DstrInSerialNum">設定するシリアル番号</param>
        public void SetSerialNum( string DstrInSerialNum )
        {
            this.DstrSerialNum = DstrInSerialNum;
        }

        /// <summary>
        /// 型式取得
        /// </summary>
        /// <returns>型式</returns>
        public string GetForm()
        {
            // Trims only the returned copy; the stored value keeps its spaces. A null stored value
            // makes this throw.
            return this.DstrForm.Trim();
        }

        /// <summary>
        /// 型式設定
        /// </summary>
        /// <param name="DstrInForm">設定する型式</param>
        public void SetForm( string DstrInForm )
        {
            // Stored untrimmed; trimming happens only on read.
            this.DstrForm = DstrInForm;
        }

        /// <summary>
        /// ソフト型番取得
        /// </summary>
        /// <returns>ソフト型番</returns>
        public string GetSoftModel()
        {
            return this.DstrSoftModel;
        }

        /// <summary>
        /// ソフト型番設定
        /// </summary>
        /// <param name="DstrInSoftModel">設定するソフト型番</param>
        public void SetSoftModel( string DstrInSoftModel )
        {
            this.DstrSoftModel = DstrInSoftModel;
        }

        /// <summary>
        /// ソフトバージョン取得
        /// </summary>
        /// <returns>ソフトバージョン</returns>
        public string GetSoftVer()
        {
            return this.DstrSoftVer;
        }

        /// <summary>
        /// ソフトバージョン設定
        /// </summary>
        /// <param name="DstrInSoftVer">設定するソフトバージョン</param>
        public void SetSoftVer( string DstrInSoftVer )
        {
            this.DstrSoftVer = DstrInSoftVer;
        }

        /// <summary>
        /// ユーザ機器名取得
        /// </summary>
        /// <returns>ユーザ機器名</returns>
        public string GetUserEquipmentName()
        {
            return this.DstrUserEquipmentName;
        }

        /// <summary>
        /// ユーザ機器名設定
        /// </summary>
        /// <param name="DstrInUserEquipmentName">設定するユーザ機器名</param>
        public void SetUserEquipmentName( string DstrInUserEquipmentName )
        {
            this.DstrUserEquipmentName = DstrInUserEquipmentName;
        }

        #endregion インスタンスメソッド（public）

    }
}
