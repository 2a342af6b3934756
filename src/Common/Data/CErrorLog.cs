using System.Collections.Generic;
using SDManager3.Common.Settings;

namespace SDManager3.Common.Data
{
    /**
    *@brief エラーログクラス
    */
    public class CErrorLog
    {
        //! CPUAEアンプ側エラーログ
        private List<CErrorLogDtl> DlstErrorLogDtl_CPUA;

        //! CPUBEアンプ側エラーログ
        private List<CErrorLogDtl> DlstErrorLogDtl_CPUB;

        //! EMT側エラーログ
        private List<CErrorLogDtl> DlstErrorLogDtl_EMT;

        //! アンプ側エラーログ
        private List<CErrorLogDtl> DlstErrorLogDtl_ITP;

        #region コンストラクタ
        /**
        * @brief コンストラクタ
        * @param[in]    なし
        */
        public CErrorLog()
        {
            // Each processor side keeps its own list, so the getters below never return null until
            // a null list is passed to a SetAll method.
            DlstErrorLogDtl_CPUA = new List<CErrorLogDtl>();
            DlstErrorLogDtl_CPUB = new List<CErrorLogDtl>();
            DlstErrorLogDtl_EMT = new List<CErrorLogDtl>();
            DlstErrorLogDtl_ITP = new List<CErrorLogDtl>();
        }
        #endregion


        #region メソッド
        /**
          * @brief    エラー発生順番のエラーログを取得する
          * @param[in]    DiInErrorSeq = 取得対象間のエラーログSEQ
          * @return   エラーログ
          */
        public CErrorLogDtl GetErrorLogDtl_CPUA(int DiInErrorSeq)
        {
            // Find returns null when no entry has this sequence number, and the first match when
            // several do.
            CErrorLogDtl DclOutErrorLogDtl = DlstErrorLogDtl_CPUA.Find((target => target.GetErrorSeq() == DiInErrorSeq));

            return DclOutErrorLogDtl;
        }

        /**
          * @brief    エラー発生順番のエラーログを設定する
          * @param[in]    DclInErrorLogDtl = エラーログ設定対象のエラーログ
          * @return   なし
          */
        public void SetErrorLogDtl_CPUA(CErrorLogDtl DclInErrorLogDtl)
        {
            // Entries with the same sequence number are removed before the new entry is added.
            DlstErrorLogDtl_CPUA.RemoveAll(target => target.GetErrorSeq() == DclInErrorLogDtl.GetErrorSeq());
            DlstErrorLogDtl_CPUA.Add(DclInErrorLogDtl);
        }

        /**
          * @brief    エラーログ一覧を取得する
          * @param[in]    なし
          * @return   エラーログ一覧
          */
        public List<CErrorLogDtl> GetAllErrorLogDtl_CPUA()
        {
            // This returns the stored list itself, so changes made by the caller show up in this
            // log.
            return DlstErrorLogDtl_CPUA;
        }

        /**
          * @brief    エラーログ一覧を設定する
          * @param[in]    DlstInErrorLogDtl_CPUA = エラーログ一覧
          * @return   なし
          */
        public void SetAllErrorLogDtl_CPUA(List<CErrorLogDtl> DlstInErrorLogDtl_CPUA)
        {
            // The list is stored as given, not copied, and may be null.
            DlstErrorLogDtl_CPUA = DlstInErrorLogDtl_CPUA;
        }



        /**
        * @brief    エラー発生順番のエラーログを取得する
        * @param[in]    DiErrorSeq = 取得対象間のエラーログSEQ
        * @return   エラーログ
        */
        public CErrorLogDtl GetErrorLogDtl_CPUB(int DiErrorSeq)
        {
            // Find returns null when no entry has this sequence number.
            CErrorLogDtl DclOutErrorLogDtl = DlstErrorLogDtl_CPUB.Find((target => target.GetErrorSeq() == DiErrorSeq));

            return DclOutErrorLogDtl;
        }

         /**
          * @brief    エラー発生順番のエラーログを設定する
          * @param[in]    DclInErrorLogDtl = エラーログ設定対象のエラーログ
          * @return   なし
          */
        public void SetErrorLogDtl_CPUB(CErrorLogDtl DclInErrorLogDtl)
        {
            // As on the CPUA side, entries with the same sequence number are removed first. The new
            // entry is always appended at the end.
            DlstErrorLogDtl_CPUB.RemoveAll(target => target.GetErrorSeq() == DclInErrorLogDtl.GetErrorSeq());
            DlstErrorLogDtl_CPUB.Add(DclInErrorLogDtl);
        }

        /**
          * @brief    エラーログ一覧を取得する
          * @param[in]    なし
          * @return   エラーログ一覧
          */
        public List<CErrorLogDtl> GetAllErrorLogDtl_CPUB()
        {
            return DlstErrorLogDtl_CPUB;
        }

        /**
          * @brief    エラーログ一覧を設定する
          * @param[in]    DlstInErrorLogDtl_CPUB = エラーログ一覧
          * @return   なし
          */
        public void SetAllErrorLogDtl_CPUB(List<CErrorLogDtl> DlstInErrorLogDtl_CPUB)
        {
            DlstErrorLogDtl_CPUB = DlstInErrorLogDtl_CPUB;
        }



        /**
          * @brief    エラー発生順番のエラーログを取得する
          * @param[in]    DiInErrorSeq = 取得対象間のエラーログSEQ
          * @return   エラーログ
          */
        public CErrorLogDtl GetErrorLogDtl_EMT(int DiInErrorSeq)
        {
            // Find returns null when no entry has this sequence number.
            CErrorLogDtl DclOutErrorLogDtl = DlstErrorLogDtl_EMT.Find((target => target.GetErrorSeq() == DiInErrorSeq));

            return DclOutErrorLogDtl;
        }

        /**
          * @brief    エラー発生順番のエラーログを設定する
          * @param[in]    DclInErrorLogDtl = エラーログ設定対象のエラーログ
          * @return   なし
          */
        public void SetErrorLogDtl_EMT(CErrorLogDtl DclInErrorLogDtl)
        {
            // Entries with the same sequence number are removed first. The new entry is always
            // appended at the end.
            DlstErrorLogDtl_EMT.RemoveAll(target => target.GetErrorSeq() == DclInErrorLogDtl.GetErrorSeq());
            DlstErrorLogDtl_EMT.Add(DclInErrorLogDtl);
        }

        /**
          * @brief    エラーログ一覧を取得する
          * @param[in]    なし
          * @return   エラーログ一覧
          */
        public List<CErrorLogDtl> GetAllErrorLogDtl_EMT()
        {
            return DlstErrorLogDtl_EMT;
        }

        /**
          * @brief    エラーログ一覧を設定する
          * @param[in]    DlstInErrorLogDtl_EMT = エラーログ一覧
          * @return   なし
          */
        public void SetAllErrorLogDtl_EMT(List<CErrorLogDtl> DlstInErrorLogDtl_EMT)
        {
            DlstErrorLogDtl_EMT = DlstInErrorLogDtl_EMT;
        }



        /**
          * @brief    エラー発生順番のエラーログを取得する
          * @param[in]    DiInErrorSeq = 取得対象間のエラーログSEQ
          * @return   エラーログ
          */
        public CErrorLogDtl GetErrorLogDtl_ITP(int DiInErrorSeq)
        {
            // Find returns null when no entry has this sequence number.
            CErrorLogDtl DclOutErrorLogDtl = DlstErrorLogDtl_ITP.Find((target => target.GetErrorSeq() == DiInErrorSeq));

            return DclOutErrorLogDtl;
        }

        /**
          * @brief    エラー発生順番のエラーログを設定する
          * @param[in]    DclInErrorLogDtl = エラーログ設定対象のエラーログ
          * @return   なし
          */
        public void SetErrorLogDtl_ITP(CErrorLogDtl DclInErrorLogDtl)
        {
            // Entries with the same sequence number are removed first. The new entry is always
            // appended at the end.
            DlstErrorLogDtl_ITP.RemoveAll(target => target.GetErrorSeq() == DclInErrorLogDtl.GetErrorSeq());
            DlstErrorLogDtl_ITP.Add(DclInErrorLogDtl);
        }

        /**
          * @brief    エラーログ一覧を取得する
          * @param[in]    なし
          * @return   エラーログ一覧
          */
        public List<CErrorLogDtl> GetAllErrorLogDtl_ITP()
        {
            return DlstErrorLogDtl_ITP;
        }

        /**
          * @brief    エラーログ一覧を設定する
          * @param[in]    DlstInErrorLogDtl_ITP = エラーログ一覧
          * @return   なし
          */
        public void SetAllErrorLogDtl_ITP(List<CErrorLogDtl> DlstInErrorLogDtl_ITP)
        {
            DlstErrorLogDtl_ITP = DlstInErrorLogDtl_ITP;
        }
        #endregion
    }
}
