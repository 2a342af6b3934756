/*
 * Groups four power-on time log records: a plain and an integrated record for the receiver side,
 * and the same pair for the emitter side. Each is an independent CPowerOnTimeLogDtl created in the
 * constructor. Each getter returns the stored object itself, so a caller fills a record by calling
 * RefreshData on what the getter returns. Setters replace the reference without copying.
 */
namespace SDManager3.Common.Data
{
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// パワーオン時間ログデータ
    /// </summary>
    public class CPowerOnTimeLog
    {
        /// <summary>
        /// パワーオン時間ログ詳細データ
        /// </summary>
        private CPowerOnTimeLogDtl DclPowerOnTimeLogDtl;

        /// <summary>
        /// 統合パワーオン時間ログ詳細データ
        /// </summary>
        private CPowerOnTimeLogDtl DclIntgPowerOnTimeLogDtl;

        /// <summary>
        /// エミッタ側パワーオン時間ログ詳細データ
        /// </summary>
        private CPowerOnTimeLogDtl DclPowerOnTimeLogDtlEmt;

        /// <summary>
        /// エミッタ側統合パワーオン時間ログ詳細データ
        /// </summary>
        private CPowerOnTimeLogDtl DclIntgPowerOnTimeLogDtlEmt;

        /// <summary>
        /// CPowerOnTimeLogクラスのコンストラクタ
        /// </summary>
        public CPowerOnTimeLog()
        {
            // Four separate instances, so refreshing one never changes another; each holds empty
            // strings until its own RefreshData runs.
            DclPowerOnTimeLogDtl = new CPowerOnTimeLogDtl();
            DclIntgPowerOnTimeLogDtl = new CPowerOnTimeLogDtl();
            DclPowerOnTimeLogDtlEmt = new CPowerOnTimeLogDtl();
            DclIntgPowerOnTimeLogDtlEmt = new CPowerOnTimeLogDtl();
        }

        /// <summary>
        /// パワーオン時間ログ詳細データを取得する
        /// </summary>
        /// <returns>パワーオン時間ログ詳細データ</returns>
        public CPowerOnTimeLogDtl GetPowerOnTimeLogDtl()
        {
            // Returns the live object; changes made through it are visible to later callers of
            // this getter.
            return DclPowerOnTimeLogDtl;
        }

        /// <summary>
        /// パワーオン時間ログ詳細データを設定する
        /// </summary>
        /// <param name="DclInPowerOnTimeLogDtl">パワーオン時間ログ詳細データ</param>
        public void SetPowerOnTimeLogDtl(CPowerOnTimeLogDtl DclInPowerOnTimeLogDtl)
        {
            // Replaces the stored reference; passing the same object to two setters makes those
            // two slots share one record.
            DclPowerOnTimeLogDtl = DclInPowerOnTimeLogDtl;
        }

        /// <summary>
        /// 統合パワーオン時間ログ詳細データを取得する
        /// </summary>
        /// <returns>統合パワーオン時間ログ詳細データ</returns>
        public CPowerOnTimeLogDtl GetIntgPowerOnTimeLogDtl()
        {
            // Integrated receiver record, kept in its own field apart from the plain one.
            return DclIntgPowerOnTimeLogDtl;
        }

        /// <summary>
        /// 統合パワーオン時間ログ詳細データを設定する
        /// </summary>
        /// <param name="DclInIntgPowerOnTimeLogDtl">統合パワーオン時間ログ詳細データ</param>
        public void SetIntgPowerOnTimeLogDtl(CPowerOnTimeLogDtl DclInIntgPowerOnTimeLogDtl)
        {
            DclIntgPowerOnTimeLogDtl = DclInIntgPowerOnTimeLogDtl;
        }

        /// <summary>
        /// エミッタ側パワーオン時間ログ詳細データを取得する
        /// </summary>
        /// <returns>エミッタ側パワーオン時間ログ詳細データ</returns>
        public CPowerOnTimeLogDtl GetPowerOnTimeLogDtlEmt()
        {
            // Emitter-side counterpart of GetPowerOnTimeLogDtl, backed by its own field.
            return DclPowerOnTimeLogDtlEmt;
        }

        /// <summary>
        /// エミッタ側パワーオン時間ログ詳細データを設定する
        /// </summary>
        /// <param name="DclInPowerOnTimeLogDtl">エミッタ側パワーオン時間ログ詳細データ</param>
        public void SetPowerOnTimeLogDtlEmt(CPowerOnTimeLogDtl DclInPowerOnTimeLogDtl)
        {
            DclPowerOnTimeLogDtlEmt = DclInPowerOnTimeLogDtl;
        }

        /// <summary>
        /// エミッタ側統合パワーオン時間ログ詳細データを取得する
        /// </summary>
        /// <returns>エミッタ側統合パワーオン時間ログ詳細データ</returns>
        public CPowerOnTimeLogDtl GetIntgPowerOnTimeLogDtlEmt()
        {
            // Emitter-side counterpart of the integrated record.
            return DclIntgPowerOnTimeLogDtlEmt;
        }

        /// <summary>
        /// エミッタ側統合パワーオン時間ログ詳細データを設定する
        /// </summary>
        /// <param name="DclInIntgPowerOnTimeLogDtl">エミッタ側統合パワーオン時間ログ詳細データ</param>
        public void SetIntgPowerOnTimeLogDtlEmt(CPowerOnTimeLogDtl DclInIntgPowerOnTimeLogDtl)
        {
            // Replaces only the emitter integrated slot; the other three records are untouched.
            DclIntgPowerOnTimeLogDtlEmt = DclInIntgPowerOnTimeLogDtl;
        }
    }
}
