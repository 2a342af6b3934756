/*
 * Keeps the fixed list of supported UI cultures and switches the display language. ChangeCulture
 * sets the culture on the generated Resources class and then refreshes an ObjectDataProvider. That
 * provider is found in the application resources under the key "ResourcesInstance", so bindings
 * that go through it re-read their strings. The provider is looked up on first use and cached in a
 * static field.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using SDManager3.Properties;

namespace SDManager3.Common
{
    /// <summary>
    /// 言語切替用のクラス
    /// </summary>
    public class CCultureResources
    {
        /// <summary> 対応している言語 </summary>
        private static readonly List<CultureInfo> DlstCultures;

        // staticのコンストラクタ
        static CCultureResources() 
        {
            // The order of insertion is the order exposed through Cultures. GetCultureInfo returns
            // cached, read-only culture objects.
            DlstCultures = new List<CultureInfo>();
            DlstCultures.Add(CultureInfo.GetCultureInfo("ja-JP"));      // 日本
            DlstCultures.Add(CultureInfo.GetCultureInfo("en-US"));      // アメリカ
            DlstCultures.Add(CultureInfo.GetCultureInfo("de-DE"));      // ドイツ
            DlstCultures.Add(CultureInfo.GetCultureInfo("it-IT"));      // イタリア
            DlstCultures.Add(CultureInfo.GetCultureInfo("zh-CN"));      // 簡体字
            DlstCultures.Add(CultureInfo.GetCultureInfo("zh-TW"));      // 繁体字
        }

        /// <summary> 対応している文化の一覧 </summary>
        public static IList<CultureInfo> Cultures
        {
            get { return DlstCultures; }
        }

        /// <summary> ObjectDataProvideの取得 </summary> 
        public static ObjectDataProvider ResourceProvider
        {
            get
            {
                // The lookup waits until an Application exists. With no current application it
                // returns null and tries again on the next access. FindResource throws if the key
                // is not defined.
                if (provider == null && Application.Current != null)
                    provider = (ObjectDataProvider)Application.Current.FindResource("ResourcesInstance");
                return provider;
            }
        }

        /// <summary> ObjectDataProvider プロパティ </summary> 
        private static ObjectDataProvider provider;

        /// <summary> リソースインスタンスの取得 </summary>
        public Properties.Resources GetResourceInstance()
        {
            // Returns a new instance on each call.
            return new Properties.Resources();
        }

        /// <summary> 文化を変える </summary> 
        public static void ChangeCulture( CultureInfo DclCulture)
        {
            // The culture must be set before Refresh so that re-evaluated bindings read strings
            // for the new language. Refresh is called on the provider directly, so a running
            // Application that defines the resource is required.
            Resources.Culture = DclCulture;
            ResourceProvider.Refresh();
        }
    }
}
