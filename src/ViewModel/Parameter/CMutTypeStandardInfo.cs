/*
 * Supplies items for the standard mutual type, pairing each EMutTypeStandard value, PARALLEL or
 * CLOSS, with its Resources label.
 */
using System.Collections.Generic;
using SDManager3.Common.Settings;
using SDManager3.Properties;

namespace SDManager3.ViewModel.Parameter
{
    /// <summary>
    /// MutualTypeStandard表示用情報保持クラス
    /// </summary>
    public class CMutTypeStandardInfo
    {
        //(表示用ラベル)
        private static Dictionary<EMutTypeStandard, string> DdicMutLabelMap;

        /// <summary>
        /// MutualTypeStandard
        /// </summary>
        public EMutTypeStandard DeMutType { get; private set; }

        /// <summary>
        /// 表示用文字列
        /// </summary>
        public string DstrViewName { get; private set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="DeInMutType">MutualTypeStandard</param>
        /// <param name="DstrInLabel">表示用ラベル</param>
        public CMutTypeStandardInfo(EMutTypeStandard DeInMutType, string DstrInLabel)
        {
            // This public constructor stores any type and label pair unchecked.
            DeMutType = DeInMutType;
            DstrViewName = DstrInLabel;
        }

        /// <summary>
        /// 単体インスタンス生成
        /// </summary>
        /// <param name="DeMutType">MutualTypeStandard</param>
        /// <returns>要素</returns>
        public static CMutTypeStandardInfo Create(EMutTypeStandard DeMutType)
        {
            // The map is rebuilt on each call with two keys, PARALLEL and CLOSS. Any other value
            // throws KeyNotFoundException.
            DdicMutLabelMap = new Dictionary<EMutTypeStandard, string>() {
                { EMutTypeStandard.PARALLEL,    Resources.OneData_Parallel },
                { EMutTypeStandard.CLOSS,       Resources.OneData_Cross }
            };

            // Each call returns a new item, so items from separate calls are compared by DeMutType
            // and not by reference.
            return new CMutTypeStandardInfo(DeMutType, DdicMutLabelMap[DeMutType]);
        }

        /// <summary>
        /// 複数インスタンス生成
        /// </summary>
        /// <returns>要素のコレクション</returns>
        public static IEnumerable<CMutTypeStandardInfo> Create()
        {
            // One item is yielded per enum value, ordered by underlying value. Every
            // EMutTypeStandard value must be a map key, or enumeration fails. The iterator is
            // lazy.
            foreach (var DeType in System.Enum.GetValues(typeof(EMutTypeStandard))) { yield return Create((EMutTypeStandard)DeType); }
        }
    }
}
