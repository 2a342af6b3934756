/*
 * Holds the main window's bindable state and its commands. Menu and toolbar items have enable
 * flags paired with opacity values; many feature flags are also pushed into DclVmTopPage. There
 * are visibility values for each sub-screen, per-channel availability and visibility, system and
 * communication info, and command objects created on first use. Every setter stores its backing
 * field first and then passes its own property name to RaisePropertyChanged as a literal string,
 * so renaming a property means changing that string too. Enable setters that have an opacity
 * partner update it through GetOpacity before announcing the flag, so anything reacting to the
 * flag already sees the matching opacity.
 */
using SDManager3.Common;
using System.Windows.Input;
using System.Windows;
using System.Windows.Media;
using SDManager3.Common.TreeModel;
using SDManager3.View;
using SDManager3.ViewModel.Parameter;
using SDManager3.Common.Settings;
using System.Collections.ObjectModel;
using SDManager3.Properties;

namespace SDManager3.ViewModel
{
  /// <summary>
  /// MainWindowのViewModelクラス
  /// </summary>
  public partial class CMainWindowViewModel : CViewModelBase
  {
    #region "Public Field"
    /// <summary>
    /// タイマ状態制御
    /// </summary>
    public static bool DbWillDataReadUserMode { get; set; }
    /// <summary>
    /// Static, so one value is shared by every instance of the view model and outlives any one of
    /// them. The user-mode and admin-mode flags are separate, and nothing in this class keeps them
    /// consistent with each other.
    /// </summary>
    public static bool DbWillDataReadAdminMode { get; set; }
    #endregion


    #region "Public Property"

    /// <summary>
    /// 画面を閉じる
    /// </summary>
    public bool CloseWindow
    {
      get
      {
        return (closeWindow);
      }
      set
      {
        // No equality check is made, so assigning the same value again still raises a
        // notification; assigning true twice signals the change twice.
        this.closeWindow = value;
        RaisePropertyChanged("CloseWindow");
      }
    }


    /// <summary>
    /// ファイル(F)新規作成メニューの使用可能状態
    /// </summary>
    public bool IsEnableFileNew
    {
      get
      {
        return (isEnableFileNew);
      }
      set
      {
        isEnableFileNew = value;
        // The opacity is derived from the flag here rather than set on its own, so enabling the
        // item also restores its opacity. Writing OpacityFileNew directly afterwards leaves the
        // two out of step until the flag is assigned again.
        OpacityFileNew = GetOpacity(value);
        // Raised after OpacityFileNew has already announced its own change, so when this
        // notification arrives both values agree.
        RaisePropertyChanged("IsEnableFileNew");
      }
    }

    /// <summary>
    /// ファイル(F)新規作成メニューの透明度
    /// </summary>
    public double OpacityFileNew
    {
      get
      {
        return (opacityFileNew);
      }
      set
      {
        // No range check is made; any double is stored and announced exactly as given, including
        // values outside 0 to 1.
        opacityFileNew = value;
        RaisePropertyChanged("OpacityFileNew");
      }
    }

    /// <summary>
    /// ファイル(F)参照(開く)メニューの使用可能状態
    /// </summary>
    public bool IsEnableFileOpen
    {
      get
      {
        return (isEnableFileOpen);
      }
      set
      {
        isEnableFileOpen = value;
        // Same pairing as the new-file item: the open item's opacity follows this flag through
        // GetOpacity, and the flag is announced last.
        OpacityFileOpen = GetOpacity(value);
        RaisePropertyChanged("IsEnableFileOpen");
      }
    }

    /// <summary>
    /// ファイル(F)参照(開く)メニューの透明度
    /// </summary>
    public double OpacityFileOpen
    {
      get
      {
        return (opacityFileOpen);
      }
      set
      {
        // Normally written only by the IsEnableFileOpen setter, so this value reflects the last
        // enable state unless someone assigns it directly.
        opacityFileOpen = value;
        RaisePropertyChanged("OpacityFileOpen");
      }
    }

    /// <summary>
    /// ファイル(F)言語メニューのメニューの使用可能状態
    /// </summary>
    public bool IsEnableLang
    {
      get
      {
        return (isEnableLang);
      }
      set
      {
        // Language-menu flags have no opacity partner, unlike the file items, so setting them
        // changes only the flag itself.
        isEnableLang = value;
        RaisePropertyChanged("IsEnableLang");
      }
    }

    /// <summary>
    /// ファイル(F)言語メニューのメニューの使用可能状態
    /// </summary>
    public bool IsEnableJapanese
    {
      get
      {
        return (isEnableJapanese);
      }
      set
      {
        // Each language entry has its own flag; nothing here makes them exclusive, so several can
        // be enabled at once.
        isEnableJapanese = value;
        RaisePropertyChanged("IsEnableJapanese");
      }
    }

    /// <summary>
    /// ファイル(F)言語メニューの英語使用可能状態
    /// </summary>
    public bool IsEnableEnglish
    {
      get
      {
        return (isEnableEnglish);
      }
      set
      {
        isEnableEnglish = value;
        RaisePropertyChanged("IsEnableEnglish");
      }
    }

    /// <summary>
    /// ファイル(F)言語メニューのドイツ語使用可能状態
    /// </summary>
    public bool IsEnableDeutsch
    {
      get
      {
        return (isEnableDeutsch);
      }
      set
      {
        isEnableDeutsch = value;
        RaisePropertyChanged("IsEnableDeutsch");
      }
    }

    /// <summary>
    /// ファイル(F)言語メニューのイタリア語使用可能状態
    /// </summary>
    public bool IsEnableItaliano
    {
      get
      {
        return (isEnableItaliano);
      }
      set
      {
        isEnableItaliano = value;
        RaisePropertyChanged("IsEnableItaliano");
      }
    }

    /// <summary>
    /// The Chinese-language entry flag, stored and announced like the other language flags, with no
    /// opacity partner and no summary of its own.
    /// </summary>
    public bool IsEnableChinese
    {
      get
      {
        return (isEnableChinese);
      }
      set
      {
        isEnableChinese = value;
        RaisePropertyChanged("IsEnableChinese");
      }
    }

    /// <summary>
    /// ファイル(F)エクストラボタン使用可能状態
    /// </summary>
    public bool IsEnableAbout
    {
      get
      {
        return (isEnableAbout);
      }
      set
      {
        // A plain flag with no opacity partner and no forwarding to the top page.
        isEnableAbout = value;
        RaisePropertyChanged("IsEnableAbout");
      }
    }

    /// <summary>
    /// ファイル(F)上書き保存メニューの使用可能状態
    /// </summary>
    public bool IsEnableSave
    {
      get
      {
        return (isEnableSave);
      }
      set
      {
        isEnableSave = value;
        // The value is also copied into static_isEnableSave so it can be read without a reference
        // to this instance. Both copies are written on each assignment, so assign through this
        // property rather than the field to keep them equal.
        static_isEnableSave = value;
        // Opacity is updated after the static copy and before the notification, so the static
        // value, the opacity and the flag all agree when listeners run.
        OpacitySave = GetOpacity(value);
        RaisePropertyChanged("IsEnableSave");
      }
    }

    /// <summary>
    /// ファイル(F)上書き保存メニューの透明度
    /// </summary>
    public double OpacitySave
    {
      get
      {
        return (opacitySave);
      }
      set
      {
        opacitySave = value;
        RaisePropertyChanged("OpacitySave");
      }
    }
    /// <summary>
    /// ファイル(F)別名で保存メニューの使用可能状態
    /// </summary>
    public bool IsEnableSaveAs
    {
      get
      {
        return (isEnableSaveAs);
      }
      set
      {
        isEnableSaveAs = value;
        // The same dual write as IsEnableSave: the instance field and static_isEnableSaveAs get
        // the same value, then the opacity is derived.
        static_isEnableSaveAs = value;
        OpacitySaveAs = GetOpacity(value);
        RaisePropertyChanged("IsEnableSaveAs");
      }
    }

    /// <summary>
    /// ファイル(F)別名で保存メニューの透明度
    /// </summary>
    public double OpacitySaveAs
    {
      get
      {
        return (opacitySaveAs);
      }
      set
      {
        opacitySaveAs = value;
        RaisePropertyChanged("OpacitySaveAs");
      }
    }

    /// <summary>
    /// 印刷ボタンの表示状態
    /// false = 非表示、true = 表示
    /// </summary>
    public Visibility VisibilityMutingPrint
    {
      get
      {
        return visibilityMutingPrint;
      }
      set
      {
        // The stored value is a Visibility, so callers choose among Visible, Hidden and Collapsed.
        // Print in the other partial class does not read this property; it reads isEnablePrint.
        visibilityMutingPrint = value;
        RaisePropertyChanged("VisibilityMutingPrint");
      }
    }

    /// <summary>
    ///  印刷ボタンの表示状態の取得、設定
    /// </summary>
    public bool IsEnablePrint
    {
      get
      {
        return (isEnablePrint);
      }
      set
      {
        // Print checks this backing field before doing anything, so clearing the flag stops the
        // print action as well as dimming the button.
        isEnablePrint = value;
        OpacityPrint = GetOpacity(value);
        RaisePropertyChanged("IsEnablePrint");
      }
    }

    /// <summary>
    /// 印刷ボタンの透明度
    /// </summary>
    public double OpacityPrint
    {
      get
      {
        return (opacityPrint);
      }
      set
      {
        opacityPrint = value;
        RaisePropertyChanged("OpacityPrint");
      }
    }

    /// <summary>
    /// 状態モニターメニューの使用可能状態
    /// </summary>
    public bool IsEnableMonitor
    {
      get
      {
        return (isEnableMonitor);
      }
      set
      {
        isEnableMonitor = value;
        // The monitor item follows the enable-then-opacity pattern; its opacity is recomputed on
        // every assignment, even an unchanged one.
        OpacityMonitor = GetOpacity(value);
        RaisePropertyChanged("IsEnableMonitor");
      }
    }

    /// <summary>
    /// 状態モニターメニューの透明度
    /// </summary>
    public double OpacityMonitor
    {
      get
      {
        return (opacityMonitor);
      }
      set
      {
        opacityMonitor = value;
        RaisePropertyChanged("OpacityMonitor");
      }
    }

    /// <summary>
    /// ログインボタンの使用可能状態
    /// </summary>
    public bool IsEnableLogin
    {
      get
      {
        return (isEnableLogin);
      }
      set
      {
        isEnableLogin = value;
        // Nothing in this setter touches IsEnableLogout, so keeping login and logout in opposite
        // states is up to whoever assigns them.
        OpacityLogin = GetOpacity(value);
        RaisePropertyChanged("IsEnableLogin");
      }
    }

    /// <summary>
    /// ログインボタンの透明度
    /// </summary>
    public double OpacityLogin
    {
      get
      {
        return (opacityLogin);
      }
      set
      {
        opacityLogin = value;
        RaisePropertyChanged("OpacityLogin");
      }
    }

    /// <summary>
    /// ログアウトボタンの使用可能状態
    /// </summary>
    public bool IsEnableLogout
    {
      get
      {
        return (isEnableLogout);
      }
      set
      {
        isEnableLogout = value;
        // Like the login flag, it updates only its own opacity and notification; it does not clear
        // or set IsEnableLogin.
        OpacityLogout = GetOpacity(value);
        RaisePropertyChanged("IsEnableLogout");
      }
    }

    /// <summary>
    /// ログアウトボタンの透明度
    /// </summary>
    public double OpacityLogout
    {
      get
      {
        return (opacityLogout);
      }
      set
      {
        opacityLogout = value;
        RaisePropertyChanged("OpacityLogout");
      }
    }

    /// <summary>
    /// F3SGWriteボタンの使用可能状態
    /// </summary>
    public bool IsEnableF3SGWrite
    {
      get
      {
        return (isEnableF3SGWrite);
      }
      set
      {
        isEnableF3SGWrite = value;
        // The write button's opacity follows this flag; the read button has its own separate pair
        // below and is not changed here.
        OpacityF3SGWrite = GetOpacity(value);
        RaisePropertyChanged("IsEnableF3SGWrite");
      }
    }

    /// <summary>
    /// F3SGWriteボタンの透明度
    /// </summary>
    public double OpacityF3SGWrite
    {
      get
      {
        return (opacityF3SGWrite);
      }
      set
      {
        opacityF3SGWrite = value;
        RaisePropertyChanged("OpacityF3SGWrite");
      }
    }

    /// <summary>
    /// The opacity partner of IsEnableList, declared before it. Like the other opacity values, it
    /// is normally written by the flag's setter through GetOpacity.
    /// </summary>
    public double OpacityList
    {
      get
      {
        return (opacityList);
      }
      set
      {
        opacityList = value;
        RaisePropertyChanged("OpacityList");
      }
    }

    /// <summary>
    /// The list-item flag: setting it refreshes OpacityList first and then announces itself, in the
    /// same order as the file items.
    /// </summary>
    public bool IsEnableList
    {
      get
      {
        return (isEnableList);
      }
      set
      {
        isEnableList = value;
        OpacityList = GetOpacity(value);
        RaisePropertyChanged("IsEnableList");
      }
    }

    /// <summary>
    /// F3SGReadボタンの使用可能状態
    /// </summary>
    public bool IsEnableF3SGRead
    {
      get
      {
        return (isEnableF3SGRead);
      }
      set
      {
        isEnableF3SGRead = value;
        // The read button's opacity follows this flag only; it is independent of
        // IsEnableF3SGWrite.
        OpacityF3SGRead = GetOpacity(value);
        RaisePropertyChanged("IsEnableF3SGRead");
      }
    }

    /// <summary>
    /// F3SGReadボタンの透明度
    /// </summary>
    public double OpacityF3SGRead
    {
      get
      {
        return (opacityF3SGRead);
      }
      set
      {
        opacityF3SGRead = value;
        RaisePropertyChanged("OpacityF3SGRead");
      }
    }

    /// <summary>
    /// パスワード変更ボタンの使用可能状態
    /// </summary>
    public bool IsEnableChgPass
    {
      get
      {
        return (isEnableChgPass);
      }
      set
      {
        // The password-change and password-clear flags have no opacity and are not forwarded to
        // the top page.
        isEnableChgPass = value;
        RaisePropertyChanged("IsEnableChgPass");
      }
    }

    /// <summary>
    /// 初期化パスワード(パスワードクリア)ボタンの使用可能状態
    /// </summary>
    public bool IsEnableClrPass
    {
      get
      {
        return (isEnableClrPass);
      }
      set
      {
        isEnableClrPass = value;
        RaisePropertyChanged("IsEnableClrPass");
      }
    }

    /// <summary>
    /// 受光回路状態ボタンの使用可能状態
    /// </summary>
    public bool IsEnableRecvLight
    {
      get
      {
        return (isEnableRecvLight);
      }
      set
      {
        // From here on, each feature flag is also forwarded to the property of the same name on
        // DclVmTopPage, so the top page's buttons enable and disable with the menu. DclVmTopPage
        // must already exist when any of these setters runs, or the assignment throws after the
        // field here has changed but before the notification is raised.
        isEnableRecvLight = value;
        //Fortimate superior btn
        DclVmTopPage.IsEnableRecvLight = value;
        //Fortimate superior btn END
        RaisePropertyChanged("IsEnableRecvLight");
      }
    }

    /// <summary>
    /// Status Managementボタンの使用可能状態
    /// </summary>
    public bool IsEnableSttsInfo
    {
      get
      {
        return (isEnableSttsInfo);
      }
      set
      {
        // The order is the field, then DclVmTopPage, then this view model's notification, so the
        // top page holds the new value before bindings here refresh.
        isEnableSttsInfo = value;
        //Fortimate superior btn
        DclVmTopPage.IsEnableSttsInfo = value;
        //Fortimate superior btn END
        RaisePropertyChanged("IsEnableSttsInfo");
      }
    }

    /// <summary>
    /// Static Muting Featureボタンの使用可能状態
    /// </summary>
    public bool IsEnableMutStatics
    {
      get
      {
        return (isEnableMutStatics);
      }
      set
      {
        // Forwarded like the others; a top-page property with a different name would have to be
        // changed in both places.
        isEnableMutStatics = value;
        //Fortimate superior btn
        DclVmTopPage.IsEnableMutStatics = value;
        //Fortimate superior btn END
        RaisePropertyChanged("IsEnableMutStatics");
      }
    }

    /// <summary>
    /// ログ情報ボタンの使用可能状態
    /// </summary>
    public bool IsEnableLogInfo
    {
      get
      {
        return (isEnableLogInfo);
      }
      set
      {
        isEnableLogInfo = value;
        //Fortimate superior btn
        DclVmTopPage.IsEnableLogInfo = value;
        //Fortimate superior btn END
        RaisePropertyChanged("IsEnableLogInfo");
      }
    }

    /// <summary>
    /// 設定の回復ボタンの使用可能状態
    /// </summary>
    public bool IsEnableSetRecovery
    {
      get
      {
        return (isEnableSetRecovery);
      }
      set
      {
        // Follows the same store, forward and announce steps as the neighbouring feature flags.
        isEnableSetRecovery = value;
        //Fortimate superior btn
        DclVmTopPage.IsEnableSetRecovery = value;
        //Fortimate superior btn END
        RaisePropertyChanged("IsEnableSetRecovery");
      }
    }

    /// <summary>
    /// The interlock flag has no summary but follows the forwarding pattern: stored, copied to
    /// DclVmTopPage, then announced.
    /// </summary>
    public bool IsEnableInterlockEMD
    {
      get
      {
        return (isEnableInterlockEMD);
      }
      set
      {
        isEnableInterlockEMD = value;
        //Fortimate superior btn
        DclVmTopPage.IsEnableInterlockEMD = value;
        //Fortimate superior btn END
        RaisePropertyChanged("IsEnableInterlockEMD");
      }
    }

    /// <summary>
    /// リセット補助入力/外部出力モニターボタンの使用可能状態
    /// </summary>
    public bool IsEnableAuxEndCap
    {
      get
      {
        return (isEnableAuxEndCap);
      }
      set
      {
        isEnableAuxEndCap = value;
        //Fortimate superior btn
        DclVmTopPage.IsEnableAuxEndCap = value;
        //Fortimate superior btn END
        RaisePropertyChanged("IsEnableAuxEndCap");
      }
    }

    /// <summary>
    /// 幅固定無効化モニターボタンの使用可能状態
    /// </summary>
    public bool IsEnableFixBlanking
    {
      get
      {
        return (isEnableFixBlanking);
      }
      set
      {
        // The fixed-width blanking and floating blanking flags are independent, and enabling one
        // does not change the other.
        isEnableFixBlanking = value;
        //Fortimate superior btn
        DclVmTopPage.IsEnableFixBlanking = value;
        //Fortimate superior btn END
        RaisePropertyChanged("IsEnableFixBlanking");
      }
    }

    /// <summary>
    /// 幅可変無効モニターボタンの使用可能状態
    /// </summary>
    public bool IsEnableFltBlanking
    {
      get
      {
        return (isEnableFltBlanking);
      }
      set
      {
        isEnableFltBlanking = value;
        //Fortimate superior btn
        DclVmTopPage.IsEnableFltBlanking = value;
        //Fortimate superior btn END
        RaisePropertyChanged("IsEnableFltBlanking");
      }
    }

    /// <summary>
    /// 投光ビームブロックボタンの使用可能状態
    /// </summary>
    public bool IsEnableMutOverride
    {
      get
      {
        return (isEnableMutOverride);
      }
      set
      {
        // This flag is only the button's enable state; the screen's own visibility is
        // IsMutOverrideVisibility, which is set separately.
        isEnableMutOverride = value;
        //Fortimate superior btn
        DclVmTopPage.IsEnableMutOverride = value;
        //Fortimate superior btn END
        RaisePropertyChanged("IsEnableMutOverride");
      }
    }

    /// <summary>
    /// リセット待ち状態ボタンの使用可能状態
    /// </summary>
    public bool IsEnablePreReset
    {
      get
      {
        return (isEnablePreReset);
      }
      set
      {
        isEnablePreReset = value;
        //Fortimate superior btn
        DclVmTopPage.IsEnablePreReset = value;
        //Fortimate superior btn END
        RaisePropertyChanged("IsEnablePreReset");
      }
    }



    /// <summary>
    /// エリア近接ミューティングモニターボタンの使用可能状態
    /// </summary>
    public bool IsEnableWarningZone
    {
      get
      {
        return (isEnableWarningZone);
      }
      set
      {
        // Forwarded to the top page like the other feature flags; the matching screen visibility
        // is a separate property below.
        isEnableWarningZone = value;
        //Fortimate superior btn
        DclVmTopPage.IsEnableWarningZone = value;
        //Fortimate superior btn END
        RaisePropertyChanged("IsEnableWarningZone");
      }
    }

    /// <summary>
    /// 応答時間延長ボタンの使用可能状態
    /// </summary>
    public bool IsEnableSlowResTime
    {
      get
      {
        return (isEnableSlowResTime);
      }
      set
      {
        isEnableSlowResTime = value;
        //Fortimate superior btn
        DclVmTopPage.IsEnableSlowResTime = value;
        //Fortimate superior btn END
        RaisePropertyChanged("IsEnableSlowResTime");
      }
    }

    /// <summary>
    /// 検出能力分解能低下ボタンの使用可能状態
    /// </summary>
    public bool IsEnableReduceResolution
    {
      get
      {
        return (isEnableReduceResolution);
      }
      set
      {
        // Stored and forwarded unchanged; no check against the other resolution or response flags
        // is made.
        isEnableReduceResolution = value;
        //Fortimate superior btn
        DclVmTopPage.IsEnableReduceResolution = value;
        //Fortimate superior btn END
        RaisePropertyChanged("IsEnableReduceResolution");
      }
    }

    /// <summary>
    /// 振動チェック機能ボタンの使用可能状態
    /// </summary>
    public bool IsEnableVibDetection
    {
      get
      {
        return (isEnableVibDetection);
      }
      set
      {
        isEnableVibDetection = value;
        //Fortimate superior btn
        DclVmTopPage.IsEnableVibDetection = value;
        //Fortimate superior btn END
        RaisePropertyChanged("IsEnableVibDetection");
      }
    }

    /// <summary>
    /// エリアビーム状態表示ボタンの使用可能状態
    /// </summary>
    public bool IsEnableAreaBeamIndicator
    {
      get
      {
        return (isEnableAreaBeamIndicator);
      }
      set
      {
        isEnableAreaBeamIndicator = value;
        //Fortimate superior btn
        DclVmTopPage.IsEnableAreaBeamIndicator = value;
        //Fortimate superior btn END
        RaisePropertyChanged("IsEnableAreaBeamIndicator");
      }
    }

    /// <summary>
    /// 安定受光量閾値の使用可能状態
    /// </summary>
    public bool IsEnableStableLightTreshold
    {
      get
      {
        return (isEnableStableLightTreshold);
      }
      set
      {
        // The property name spells Treshold, and the top page property must use the same spelling
        // because the value is assigned by name.
        isEnableStableLightTreshold = value;
        //Fortimate superior btn
        DclVmTopPage.IsEnableStableLightTreshold = value;
        //Fortimate superior btn END
        RaisePropertyChanged("IsEnableStableLightTreshold");
      }
    }

    /// <summary>
    /// 外部試しがけ機能ボタンの使用可能状態
    /// </summary>
    public bool IsEnableExtTestFunc
    {
      get
      {
        return (isEnableExtTestFunc);
      }
      set
      {
        isEnableExtTestFunc = value;
        //Fortimate superior btn
        DclVmTopPage.IsEnableExtTestFunc = value;
        //Fortimate superior btn END
        RaisePropertyChanged("IsEnableExtTestFunc");
      }
    }

    /// <summary>
    /// 全設定の初期化
    /// </summary>
    public bool IsEnableResetSettings
    {
      get
      {
        return (isEnableResetSettings);
      }
      set
      {
        // Only enables the button; it does not itself reset any setting.
        isEnableResetSettings = value;
        //Fortimate superior btn
        DclVmTopPage.IsEnableResetSettings = value;
        //Fortimate superior btn END
        RaisePropertyChanged("IsEnableResetSettings");
      }
    }

    /// <summary>
    /// 送信範囲/受信範囲ボタンの使用可能状態
    /// </summary>
    public bool IsEnableRangeSelection
    {
      get
      {
        return (isEnableRangeSelection);
      }
      set
      {
        isEnableRangeSelection = value;
        //Fortimate superior btn
        DclVmTopPage.IsEnableRangeSelection = value;
        //Fortimate superior btn END
        RaisePropertyChanged("IsEnableRangeSelection");
      }
    }
    /// <summary>
    /// The PSDI flag has no summary but is handled like its neighbours: stored, forwarded to
    /// DclVmTopPage, then announced.
    /// </summary>
    public bool IsEnablePSDI
    {
      get
      {
        return (isEnablePSDI);
      }
      set
      {
        isEnablePSDI = value;
        //Fortimate superior btn
        DclVmTopPage.IsEnablePSDI = value;
        //Fortimate superior btn END
        RaisePropertyChanged("IsEnablePSDI");
      }
    }
    /// <summary>
    /// ティーチングボタンの使用可能状態
    /// </summary>
    public bool IsEnableTeaching
    {
      get
      {
        return (isEnableTeaching);
      }
      set
      {
        // The last forwarded flag; the teaching screen itself is shown through
        // IsTeachingVisibility.
        isEnableTeaching = value;
        //Fortimate superior btn
        DclVmTopPage.IsEnableTeaching = value;
        //Fortimate superior btn END
        RaisePropertyChanged("IsEnableTeaching");
      }
    }
    /// <summary>
    /// センサモード
    /// </summary>
    public string SensorMode
    {
      get
      {
        return sensorMode;
      }
      set
      {
        // Holds display text with no conversion or validation, so null or empty strings are stored
        // and announced as given.
        sensorMode = value;
        RaisePropertyChanged("SensorMode");
      }
    }

    /// <summary>
    /// センサモードの色
    /// </summary>
    public Brush SensorBrush
    {
      get
      {
        return sensorBrush;
      }
      set
      {
        // Kept apart from SensorMode; the two are not linked here, so changing the mode text does
        // not change this brush.
        sensorBrush = value;
        RaisePropertyChanged("SensorBrush");
      }
    }

    /// <summary>
    /// トップページの表示状態
    /// </summary>
    public Visibility IsTopVisibility
    {
      get
      {
        return isTopVisibility;
      }
      set
      {
        // The top and other-page visibilities are separate fields, and nothing here keeps one
        // Visible while the other is hidden, so page switches must set both.
        isTopVisibility = value;
        RaisePropertyChanged("IsTopVisibility");
      }
    }

    /// <summary>
    /// トップページ以外の表示状態
    /// </summary>
    public Visibility IsOtherVisibility
    {
      get
      {
        return isOtherVisibility;
      }
      set
      {
        isOtherVisibility = value;
        RaisePropertyChanged("IsOtherVisibility");
      }
    }

    /// <summary>
    /// エリアビーム状態変化画面の表示状態
    /// </summary>
    public Visibility IsABIVisibility
    {
      get
      {
        return isABIVisibility;
      }
      set
      {
        // Each sub-screen visibility below is a plain stored value with a notification. None of
        // them hides the others, so showing one screen means setting the rest explicitly.
        isABIVisibility = value;
        RaisePropertyChanged("IsABIVisibility");
      }
    }

    /// <summary>
    /// 補助入力/出力モニター画面の表示状態
    /// </summary>
    public Visibility IsAuxEndCapLampVisibility
    {
      get
      {
        return isAuxEndCapLampVisibility;
      }
      set
      {
        isAuxEndCapLampVisibility = value;
        RaisePropertyChanged("IsAuxEndCapLampVisibility");
      }
    }

    /// <summary>
    /// 外部試しがけ機能設定画面の表示状態
    /// </summary>
    public Visibility IsExternalTestFunctionVisibility
    {
      get
      {
        return isExternalTestFunctionVisibility;
      }
      set
      {
        isExternalTestFunctionVisibility = value;
        // Like its neighbours, any Visibility value is accepted; Hidden and Collapsed are both
        // stored as given.
        RaisePropertyChanged("IsExternalTestFunctionVisibility");
      }
    }

    /// <summary>
    /// 幅固定無効モニター画面の表示状態
    /// </summary>
    public Visibility IsFixBlankingVisibility
    {
      get
      {
        return isFixBlankingVisibility;
      }
      set
      {
        isFixBlankingVisibility = value;
        RaisePropertyChanged("IsFixBlankingVisibility");
      }
    }
    /// <summary>
    /// 幅可変無効モニター画面の表示状態
    /// </summary>
    public Visibility IsFltBlankingVisibility
    {
      get
      {
        return isFltBlankingVisibility;
      }
      set
      {
        isFltBlankingVisibility = value;
        RaisePropertyChanged("IsFltBlankingVisibility");
      }
    }
    /// <summary>
    /// 投光ビームブロック画面の表示状態
    /// </summary>
    public Visibility IsIncidentLightChartVisibility
    {
      get
      {
        return isIncidentLightChartVisibility;
      }
      set
      {
        isIncidentLightChartVisibility = value;
        RaisePropertyChanged("IsIncidentLightChartVisibility");
      }
    }

    /// <summary>
    /// 投光ビーム状態一覧画面の表示状態
    /// </summary>
    public Visibility IsIncidentLightListVisibility
    {
      get
      {
        return isIncidentLightListVisibility;
      }
      set
      {
        isIncidentLightListVisibility = value;
        RaisePropertyChanged("IsIncidentLightListVisibility");
      }
    }

    /// <summary>
    /// 受光量、干渉状態、安定受光状態一覧画面の表示状態
    /// </summary>
    public Visibility IsInterferenceLightChartVisibility
    {
      get
      {
        return isInterferenceLightChartVisibility;
      }
      set
      {
        isInterferenceLightChartVisibility = value;
        RaisePropertyChanged("IsInterferenceLightChartVisibility");
      }
    }

    /// <summary>
    /// 受光量、干渉状態、安定受光状態一覧画面の表示状態
    /// </summary>
    public Visibility IsInterferenceLightListVisibility
    {
      get
      {
        return isInterferenceLightListVisibility;
      }
      set
      {
        isInterferenceLightListVisibility = value;
        RaisePropertyChanged("IsInterferenceLightListVisibility");
      }
    }

    /// <summary>
    /// 外部機器モニタ画面の表示状態
    /// </summary>
    public Visibility IsInterlockEDMVisibility
    {
      get
      {
        return isInterlockEDMVisibility;
      }
      set
      {
        isInterlockEDMVisibility = value;
        RaisePropertyChanged("IsInterlockEDMVisibility");
      }
    }

    /// <summary>
    /// ログ履歴画面の表示状態
    /// </summary>
    public Visibility IsLogsHistoryVisibility
    {
      get
      {
        return isLogsHistoryVisibility;
      }
      set
      {
        isLogsHistoryVisibility = value;
        RaisePropertyChanged("IsLogsHistoryVisibility");
      }
    }


    /// <summary>
    /// ログ情報画面の表示状態
    /// </summary>
    public Visibility IsLogInfoVisibility
    {
      get
      {
        return isLogInfoVisibility;
      }
      set
      {
        isLogInfoVisibility = value;
        RaisePropertyChanged("IsLogInfoVisibility");
      }
    }

    /// <summary>
    /// 投光ビームブロックモニター画面の表示状態
    /// </summary>
    public Visibility IsMutOverrideVisibility
    {
      get
      {
        return isMutOverrideVisibility;
      }
      set
      {
        // When the mute-override view model is not current, Print assigns Visible, then Hidden,
        // and later Collapsed here. It relies on each assignment raising its own notification.
        isMutOverrideVisibility = value;
        RaisePropertyChanged("IsMutOverrideVisibility");
      }
    }

    /// <summary>
    /// 印刷データ画面の表示状態
    /// </summary>
    public Visibility IsMutSixSigmaAnalyzeVisibility
    {
      get
      {
        return isMutSixSigmaAnalyzeVisibility;
      }
      set
      {
        // A plain visibility value with no link to the print flags above.
        isMutSixSigmaAnalyzeVisibility = value;
        RaisePropertyChanged("IsMutSixSigmaAnalyzeVisibility");
      }
    }


    /// <summary>
    /// リセット待ち状態モニター画面の表示状態
    /// </summary>
    public Visibility IsPreResetVisibility
    {
      get
      {
        return isPreResetVisibility;
      }
      set
      {
        isPreResetVisibility = value;
        RaisePropertyChanged("IsPreResetVisibility");
      }
    }

    /// <summary>
    /// エリア近接ミューティングモニター画面の表示状態
    /// </summary>
    public Visibility IsReducedResolutionVisibility
    {
      get
      {
        return isReducedResolutionVisibility;
      }
      set
      {
        isReducedResolutionVisibility = value;
        RaisePropertyChanged("IsReducedResolutionVisibility");
      }
    }

    /// <summary>
    /// 設定の回復画面の表示状態
    /// </summary>
    public Visibility IsSettingRecoveryVisibility
    {
      get
      {
        return isSettingRecoveryVisibility;
      }
      set
      {
        isSettingRecoveryVisibility = value;
        RaisePropertyChanged("IsSettingRecoveryVisibility");
      }
    }

    /// <summary>
    /// 応答時間延長画面の表示状態
    /// </summary>
    public Visibility IsSlowResponseVisibility
    {
      get
      {
        return isSlowResponseVisibility;
      }
      set
      {
        isSlowResponseVisibility = value;
        RaisePropertyChanged("IsSlowResponseVisibility");
      }
    }

    public Visibility IsStableLightThresholdVisibility
    {
      get
      {
        return isStableLightThresholdVisibility;
      }
      set
      {
        isStableLightThresholdVisibility = value;
        // The stable-light screen visibility has no summary; it is stored and announced like the
        // others.
        RaisePropertyChanged("IsStableLightThresholdVisibility");
      }
    }

    /// <summary>
    /// ステータス情報画面の表示状態
    /// </summary>
    public Visibility IsSttsInfoVisibility
    {
      get
      {
        return isSttsInfoVisibility;
      }
      set
      {
        isSttsInfoVisibility = value;
        RaisePropertyChanged("IsSttsInfoVisibility");
      }
    }

    /// <summary>
    /// 全設定の初期化画面の表示状態
    /// </summary>
    public Visibility IsResetSettingsVisibility
    {
      get
      {
        return isResetSettingsVisibility;
      }
      set
      {
        isResetSettingsVisibility = value;
        RaisePropertyChanged("IsResetSettingsVisibility");
      }
    }

    /// <summary>
    /// 送信範囲/受信範囲画面の表示状態
    /// </summary>
    public Visibility IsRangeSelectionVisibility
    {
      get
      {
        return isRangeSelectionVisibility;
      }
      set
      {
        isRangeSelectionVisibility = value;
        RaisePropertyChanged("IsRangeSelectionVisibility");
      }
    }

    /// <summary>
    /// 振動チェック機能画面の表示状態
    /// </summary>
    public Visibility IsVibrationDetectionVisibility
    {
      get
      {
        return isVibrationDetectionVisibility;
      }
      set
      {
        isVibrationDetectionVisibility = value;
        RaisePropertyChanged("IsVibrationDetectionVisibility");
      }
    }

    /// <summary>
    /// エリア近接ミューティングモニター画面の表示状態
    /// </summary>
    public Visibility IsWarningZoneVisibility
    {
      get
      {
        return isWarningZoneVisibility;
      }
      set
      {
        isWarningZoneVisibility = value;
        RaisePropertyChanged("IsWarningZoneVisibility");
      }
    }

    /// <summary>
    /// ティーチング画面の表示フラグ
    /// </summary>
    public Visibility IsTeachingVisibility
    {
      get
      {
        // The backing field is named iTeachingVisibility, without the s used by the other
        // visibility fields.
        return (iTeachingVisibility);
      }
      set
      {
        iTeachingVisibility = value;
        RaisePropertyChanged("IsTeachingVisibility");
      }
    }

    /// <summary>
    /// 操作対象系統1可用性
    /// </summary>
    public bool IsEnableCh1
    {
      get
      {
        return (isEnableCh1);
      }
      set
      {
        isEnableCh1 = value;
        // When settings come from a file, channel 1 is shown whatever the flag is, and
        // IsVisibilityCh1Selected is left unchanged. Otherwise both visibilities follow the flag
        // through the same conversion.
        if(DclAppInfo.IsFileRead)
        {
          IsVisibilityCh1 = Visibility.Visible;
        }
        else
        {
          // Unlike channels 2 and 3, the selected visibility is set before the plain one here.
          // Both come from ConvertFromBoolToVisibility with false as the second argument.
          IsVisibilityCh1Selected = ConvertFromBoolToVisibility(value, false);
          IsVisibilityCh1 = ConvertFromBoolToVisibility(value, false);
        }
        RaisePropertyChanged("IsEnableCh1");
      }
    }

    /// <summary>
    ///  チャンネル1表示状態取得、設定
    /// </summary>
    public Visibility IsVisibilityCh1
    {
      get
      {
        return (isVisibilityCh1);
      }
      set
      {
        isVisibilityCh1 = value;
        RaisePropertyChanged("IsVisibilityCh1");
      }
    }

    /// <summary>
    ///  チャンネル1表示状態取得、設定(選択状態)
    /// </summary>
    public Visibility IsVisibilityCh1Selected
    {
      get
      {
        return (isVisibilityCh1Selected);
      }
      set
      {
        isVisibilityCh1Selected = value;
        RaisePropertyChanged("IsVisibilityCh1Selected");
      }
    }

    /// <summary>
    /// 操作対象系統2可用性
    /// </summary>
    public bool IsEnableCh2
    {
      get
      {
        return (isEnableCh2);
      }
      set
      {
        isEnableCh2 = value;
        // Channel 2 has no file-read exception: both visibilities always follow the flag, so
        // setting false while a file is open hides it.
        IsVisibilityCh2 = ConvertFromBoolToVisibility(value, false);
        IsVisibilityCh2Selected = ConvertFromBoolToVisibility(value, false);
        RaisePropertyChanged("IsEnableCh2");
      }
    }

    /// <summary>
    ///  チャンネル2表示状態取得、設定
    /// </summary>
    public Visibility IsVisibilityCh2
    {
      get
      {
        return (isVisibilityCh2);
      }
      set
      {
        isVisibilityCh2 = value;
        RaisePropertyChanged("IsVisibilityCh2");
      }
    }

    /// <summary>
    ///  チャンネル2表示状態取得、設定(selected)
    /// </summary>
    public Visibility IsVisibilityCh2Selected
    {
      get
      {
        return (isVisibilityCh2Selected);
      }
      set
      {
        isVisibilityCh2Selected = value;
        RaisePropertyChanged("IsVisibilityCh2Selected");
      }
    }

    /// <summary>
    /// 操作対象系統3可用性
    /// </summary>
    public bool IsEnableCh3
    {
      get
      {
        return (isEnableCh3);
      }
      set
      {
        isEnableCh3 = value;
        // The same as channel 2; only channel 1 stays visible during file reads.
        IsVisibilityCh3 = ConvertFromBoolToVisibility(value, false);
        IsVisibilityCh3Selected = ConvertFromBoolToVisibility(value, false);
        RaisePropertyChanged("IsEnableCh3");
      }
    }

    /// <summary>
    ///  チャンネル3表示状態取得、設定
    /// </summary>
    public Visibility IsVisibilityCh3
    {
      get
      {
        return (isVisibilityCh3);
      }
      set
      {
        isVisibilityCh3 = value;
        RaisePropertyChanged("IsVisibilityCh3");
      }
    }

    /// <summary>
    ///  チャンネル3表示状態取得、設定
    /// </summary>
    public Visibility IsVisibilityCh3Selected
    {
      get
      {
        return (isVisibilityCh3Selected);
      }
      set
      {
        isVisibilityCh3Selected = value;
        RaisePropertyChanged("IsVisibilityCh3Selected");
      }
    }

    /// <summary>
    /// システム情報
    /// </summary>
    public ObservableCollection<TreeNodeModel> SystemInfo
    {
      get
      {
        return (systemInfo);
      }
      set
      {
        // Only replacing the whole collection goes through here. Adding or removing nodes in the
        // current collection raises that collection's own change events, not this notification.
        systemInfo = value;
        RaisePropertyChanged("SystemInfo");
      }
    }

    /// <summary>
    /// PCの通信設定情報
    /// </summary>
    public string ComInfo
    {
      get
      {
        return (comInfo);
      }
      set
      {
        // A string stored and announced as given.
        comInfo = value;
        RaisePropertyChanged("ComInfo");
      }
    }
      #endregion

    #region "Public Command"

    /// <summary>
    /// 安全距離計算ボタンコマンド
    /// </summary>
    public ICommand SafetyDistanceCalc
    {
      get
      {
        // Commands are built on the first read and cached in their fields, so every binding and
        // caller gets the same instance. The same pattern repeats for each command below.
        if (_safetyDistanceCalc == null)
        {
          _safetyDistanceCalc = new RelayCommand(SafetyDistanceCalcCommandExecute);
        }

        return (_safetyDistanceCalc);
      }
    }

    /// <summary>
    /// TOPボタンコマンド
    /// </summary>
    public ICommand Cmd_TopPage
    {
      get
      {
        if (cmd_TopPage == null)
        {
          // Created once, bound to Cmd_TopPageExecute; later reads return the cached object.
          cmd_TopPage = new RelayCommand(Cmd_TopPageExecute);
        }

        return (cmd_TopPage);
      }
    }

    /// <summary>
    /// ログインボタンコマンド
    /// </summary>
    public ICommand Cmd_Login
    {
      get
      {
        if (cmd_Login == null)
        {
          // Created once on first access and routed to Cmd_LoginExecute.
          cmd_Login = new RelayCommand(Cmd_LoginExecute);
        }
        return cmd_Login;
      }
    }

    /// <summary>
    /// バージョンボタンが押下された時に呼び出される
    /// </summary>
    public ICommand Cmd_About
    {
      get
      {
        if (cmd_About == null)
        {
          cmd_About = new RelayCommand(Cmd_AboutExecute);
        }

        return cmd_About;
      }
    }

    /// <summary>
    /// パスワード変更ボタンコマンド
    /// </summary>
    public ICommand Cmd_PwChange
    {
      get
      {
        if (cmd_PwChange == null)
        {
          // Password change and password clear use separate commands and handlers.
          cmd_PwChange = new RelayCommand(Cmd_PwChangeExecute);
        }

        return (cmd_PwChange);
      }
    }

    /// <summary>
    /// 初期化パスワード(パスワードクリア)ボタンコマンド
    /// </summary>
    public ICommand Cmd_PwClear
    {
      get
      {
        if (cmd_PwClear == null)
        {
          cmd_PwClear = new RelayCommand(Cmd_PwClearExecute);
        }

        return (cmd_PwClear);
      }
    }

    #region Key
    /// <summary>
    /// Keyで操作した時
    /// </summary>
    public ICommand NewFileCommandKey
    {
      get
      {
        if (_newFileCommandKey == null)
        {
          // The key-gesture version of the new-file action, routed to NewFileCreateKeyExe.
          _newFileCommandKey = new RelayCommand(NewFileCreateKeyExe);
        }
        return _newFileCommandKey;
      }
    }

    /// <summary>
    /// Keyで操作した時
    /// </summary>
    public ICommand OpenFileCommandKey
    {
      get
      {
        if (_openFileCommandKey == null)
        {
          // The key-gesture open action uses its own handler, OpenFileKey.
          _openFileCommandKey = new RelayCommand(OpenFileKey);
        }
        return _openFileCommandKey;
      }
    }

    /// <summary>
    /// Keyで操作した時
    /// </summary>
    public ICommand SaveFileCommandKey
    {
      get
      {
        if (_saveFileCommandKey == null)
        {
          // Generic over bool, so the handler SaveFileKey takes a bool argument from whatever
          // invokes the command, unlike the parameterless key commands above.
          _saveFileCommandKey = new RelayCommand<bool>(SaveFileKey);
        }
        return _saveFileCommandKey;
      }
    }

    #endregion

    #endregion
  }
}
