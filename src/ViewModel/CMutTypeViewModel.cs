/*
 * Pairs each MUT type value with a localised display label for the view's lists. Create(EMutType)
 * builds the label map from the resource strings and returns a new instance for one type, while
 * Create() passes every value of EMutType through it. The label is resolved when the instance is
 * built, so it reflects the resources at that moment.
 */
#region 名前空間取り込み
using System.Collections.Generic;

using SDManager3.Common;
using SDManager3.Common.Data;
using SDManager3.Common.Settings;
using SDManager3.Properties;
#endregion

////////////////////////////////////////////////////////////////////////////////
/// <summary>名前空間定義</summary>
namespace SDManager3.ViewModel
{
    ////////////////////////////////////////////////////////////////////////////////
    /// <summary> MUTタイプ</summary>
    public class CMutTypeViewModel : CViewModelBase
    {
        #region クラス内定数

        //----------
        /// <summary>タイプ種別と文字列をリンクさせる</summary>
        //----------
        private static Dictionary<EMutType, string> DdicMutLabelMap;
        #endregion

        /// <summary>MUTタイプ</summary>
        public EMutType DeMutType { get; private set; }

        /// <summary>表示名</summary>
        public string DstrViewName { get; private set; }

        #region コンストラクタ
        ////////////////////////////////////////////////////////////////////////////////
        /// <summary>コンストラクタ</summary>
        //--------------
        /// <param name="EMutType"></param>
        /// <param name="strLabel"></param>
        /// <returns>なし</returns>
        //--------------
        public CMutTypeViewModel(EMutType DeInMutType, string DstrInLabel)
        {
            this.DeMutType = DeInMutType;
            DstrViewName = DstrInLabel;
        }
        #endregion

        #region メソッド

        ////////////////////////////////////////////////////////////////////////////////
        /// <summary>作成</summary>
        //--------------
        /// <returns>CMutTypeViewModel</returns>
        //--------------
        public static CMutTypeViewModel Create(EMutType DeMutType)
        {
            // The static map is rebuilt on every call, so labels are re-read from Resources each
            // time. Only the four listed types have entries.
            DdicMutLabelMap =
                new Dictionary<EMutType, string>()
                {
                    {EMutType.STANDARD_1_CLOSS, Resources.MutType_Std1},
                    {EMutType.STANDARD_2_PARALLEL, Resources.MutType_Std2},
                    {EMutType.EXIT_ONLY, Resources.MutType_ExitOnly},
                    {EMutType.POSITION_DETECTION, Resources.MutType_Position},
               };

            // A type without an entry in the map makes the dictionary indexer throw
            // KeyNotFoundException.
            return new CMutTypeViewModel(DeMutType, DdicMutLabelMap[DeMutType]);
        }

        ////////////////////////////////////////////////////////////////////////////////
        /// <summary>作成</summary>
        //--------------
        /// <returns>IEnumerable<CMutTypeViewModel></returns>
        //--------------
        public static IEnumerable<CMutTypeViewModel> Create()
        {
            // This is a lazy iterator: nothing is created until the result is enumerated. Each
            // enumeration yields fresh instances in the order returned by Enum.GetValues.
            foreach (EMutType DeType in System.Enum.GetValues(typeof(EMutType)))
            {
                yield return Create(DeType);
            }
        }
        #endregion
    }
}
