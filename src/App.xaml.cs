/*
 * Runs the application as a single instance, sets the UI language, loads the tool settings and
 * sensor definitions, and opens the main window. If either load fails, it shows a message and
 * shuts down. A named system mutex is taken in OnStartup and released in OnExit, which keeps a
 * second copy from running. OnStartup also fills the view-model-to-window map that CreateView and
 * ShowModalView depend on, so those can only work after a successful startup. The static
 * Connection helper opens a COM port and checks the controller with an echo-back test and a status
 * read, closing the port again on a reported error.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Threading;

using ActiproSoftware.Windows;
using ActiproSoftware.Windows.Themes;

using SDManager3.Common;
using SDManager3.Common.Data;
using SDManager3.Common.Settings;
using SDManager3.IFU;
using SDManager3.SensorDefinition;
using SDManager3.View;
using SDManager3.ViewModel;

namespace SDManager3
{
    /// <summary>
    /// App.xaml の相互作用ロジック
    /// </summary>
    public partial class App : Application
    {
        #region Init

        /// <summary>
        /// センサ定義情報
        /// </summary>
        public static ICollection<SensorDefinitionModel> SensorDefinitions;

        /// <summary>
        /// Mutexオブジェクト
        /// </summary>
        private System.Threading.Mutex mutex = new System.Threading.Mutex(false, "SDManager3");

        /// <summary>
        /// プロパティ ViewModels
        /// </summary>
        private Dictionary<Type, Type> ViewModels { get; set; }

        #endregion Init

        #region Methods

        /// <summary>
        /// アプリケーション初期処理
        /// </summary>
        /// <param name="e">イベント引数</param>
        protected override void OnStartup(StartupEventArgs e)
        {
            // WaitOne with a zero timeout returns at once; false means another process already
            // holds the mutex named "SDManager3", so this copy quits.
            if (!mutex.WaitOne(0, false))
            {
                // The handle is closed and set to null because this process never owned the mutex;
                // OnExit then skips ReleaseMutex, which throws when the calling thread does not
                // hold the mutex.
                mutex.Close();
                mutex = null;
                Shutdown();
            }
            else
            {
                // The setting list, maintenance-log and 6σ CSV files are read and written as Shift_JIS.
                System.Text.Encoding.RegisterProvider(System.Text.CodePagesEncodingProvider.Instance);
                ThemeManager.CurrentTheme = ThemeName.VisualStudio2013.ToString();

                // Keys are exact runtime view-model types, because CreateView looks up
                // viewModel.GetType(), so a derived view-model class would not match its base's
                // entry. Each mapped window needs a public parameterless constructor for
                // Activator.CreateInstance.
                ViewModels = new Dictionary<Type, Type>();
                ViewModels.Add(typeof(CMainWindowViewModel), typeof(CMainWindow));
                ViewModels.Add(typeof(CNewFileViewModel), typeof(CNewFile));
                ViewModels.Add(typeof(CSafetyDistanceCalculationViewModel), typeof(CSafetyDistanceCalculation));

                SensorDefinitions = new System.Collections.ObjectModel.Collection<SensorDefinitionModel>();

                // ツール設定を読み込む
                CMainWindowViewModel.DclToolSetting = new CToolSettingFile();
                // The load result is only checked after the language is settled, so the failure
                // message below is shown after the culture change.
                EErrorCode eRet = CMainWindowViewModel.DclToolSetting.LoadData();

                // A setting with no language falls back to English.
                if (CMainWindowViewModel.DclToolSetting.GetLangType().Equals(ELangType.NONE))
                {
                    CMainWindowViewModel.DclToolSetting.SetLangType(ELangType.EN);
                }

                // 旧バージョンのレジストリ検索
                Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"SOFTWARE\OMRON\SD Manager 3");
                // When the older version's registry key exists, it overrides the stored setting:
                // Japanese by default, replaced only by an exact "en-US", "zh-CN" or "zh-TW"
                // Language value; a missing value casts to null, matches none and leaves Japanese.
                if (key != null)
                {
                    // 旧バージョンが存在していれば日本語を既定値とする
                    CMainWindowViewModel.DclToolSetting.SetLangType(ELangType.JP);
                    if ((string)key.GetValue("Language") == "en-US")
                    {
                        CMainWindowViewModel.DclToolSetting.SetLangType(ELangType.EN);
                    }

                    if ((string)key.GetValue("Language") == "zh-CN")
                    {
                        CMainWindowViewModel.DclToolSetting.SetLangType(ELangType.ZHCN);
                    }

                    if ((string)key.GetValue("Language") == "zh-TW")
                    {
                        CMainWindowViewModel.DclToolSetting.SetLangType(ELangType.ZHTW);
                    }
                }

                CCultureResources.ChangeCulture(System.Globalization.CultureInfo.GetCultureInfo(CMainWindowViewModel.CdicTypeCulturesMap[CMainWindowViewModel.DclToolSetting.GetLangType()]));

                if (!eRet.Equals(EErrorCode.NORMAL))
                {
                    MessageBox.Show(SDManager3.Properties.Resources.Msg_Non_Ini_File_New);
                    this.Shutdown();
                }
                else
                {
                    SDManager3.Common.Serialization.LoadCurrentLayout();

                    // XMLファイルセンサリストを取得
                    CMainWindowViewModel.XMLFileSensorModelList = SensorDefinition.SensorDefinition.GetSensorDefinitions("");

                    // A null or empty sensor list is treated like a failed settings load (same
                    // message, then shutdown); the return keeps the main window from being
                    // created.
                    if (CMainWindowViewModel.XMLFileSensorModelList == null || CMainWindowViewModel.XMLFileSensorModelList.Count == 0)
                    {
                        MessageBox.Show(SDManager3.Properties.Resources.Msg_Non_Ini_File_New);
                        Current.Shutdown();
                        return;
                    }

                    // The window is constructed before DbIsRaunch is read; it is shown only when
                    // that flag is true, otherwise the application shuts down without showing it.
                    CMainWindow wndMain = new CMainWindow();
                    //Show MainWindow
                    if (CMainWindowViewModel.DclAppInfo.DbIsRaunch)
                    {
                        wndMain.Show();
                    }
                    else
                    {
                        this.Shutdown();
                    }
                }
            }
        }

        /// <summary>
        /// アプリケーション終了
        /// </summary>
        /// <param name="e">ExitEventArgs</param>
        protected override void OnExit(ExitEventArgs e)
        {
            // Only the instance that acquired the mutex still has a non-null reference, so only it
            // releases ownership before closing the handle.
            if (mutex != null)
            {
                mutex.ReleaseMutex();
                mutex.Close();
            }
            base.OnExit(e);
        }


        /// <summary>
        /// 指定されたビューモデルに関連するビューを作成
        /// </summary>
        /// <typeparam name="T">ビューモデルのタイプ</typeparam>
        /// <param name="viewModel">関連するビューを作成するためのビューモデル</param>
        /// <returns>作成されたビュー</returns>
        public Window CreateView<T>(T viewModel)
        {
            // Returns null when the runtime type has no entry in the map; a null viewModel would
            // throw on GetType.
            if (ViewModels.ContainsKey(viewModel.GetType()))
            {
                Type viewType = ViewModels[viewModel.GetType()];
                // The as cast gives null instead of throwing if the mapped type is not a Window,
                // and that null is returned with no DataContext set.
                Window view = Activator.CreateInstance(viewType) as Window;

                if (view != null)
                    view.DataContext = viewModel;

                return view;
            }
            else
                return null;
        }

        /// <summary>
        /// The show modal view.
        /// </summary>
        /// <param name="viewModel">viewModel</param>
        /// <typeparam name="T">T</typeparam>
        /// <returns>The <see cref="bool"/>.</returns>
        public bool ShowModalView<T>(T viewModel)
        {
            Window view = this.CreateView(viewModel);

            if (view != null)
            {
                view.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                // ShowDialog blocks until the window closes; only an explicit true counts as
                // success, so a null or false result, or an unmapped view model, all return false.
                bool? result = view.ShowDialog();

                if (result == true)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// COMポートの接続を行う
        /// </summary>
        /// <param name="DclIFU">IFUオブジェクト</param>
        /// <param name="DstrComPort">COMポート</param>
        /// <returns>CControllerSttsInfo　コントローラ状態情報</returns>
        public static CControllerSttsInfo Connection(CIFU DclIFU, string DstrComPort)
        {
            // Stays null unless the port opens and both the echo-back test and the first status
            // read return NORMAL.
            CControllerSttsInfo dclControllerSttsInfoRet = null;

            // Any exception, including one from a null DclIFU, is swallowed and leaves the result
            // null, so callers see null for every kind of failure.
            try
            {
                if (DclIFU.OpenPort(DstrComPort).Equals(EErrorCode.NORMAL))
                {
                    // エコーバックを送信する
                    var dclRet = DclIFU.ExecEchoBackTest();
                    EErrorCode eRet = dclRet.GetErrorCode();
                    if (eRet == EErrorCode.NORMAL)
                    {
                        // コントローラ状態情報を取得する
                        dclControllerSttsInfoRet = DclIFU.GetControllerSttsFirst();
                        // The status read's error code replaces the echo result, so the check
                        // below covers whichever step ran last.
                        eRet = dclControllerSttsInfoRet.GetErrorCode();
                    }

                    // Example: the port opens but the echo test fails; the status read is skipped,
                    // eRet is not NORMAL, the port is closed and null is returned. A failed
                    // OpenPort skips this block and returns null without ClosePort.
                    if (eRet != EErrorCode.NORMAL)
                    {
                        dclControllerSttsInfoRet = null;
                        DclIFU.ClosePort();
                    }
                }
            }
            catch (Exception)
            {
            }

            return dclControllerSttsInfoRet;
        }

        #endregion Methods
    }
}
