/*
 * Carries out main-window actions: saving settings to a file after a function-limitation and CRC
 * check, printing through the mute-override view model, switching the target channel, and applying
 * a new UI language. A save either overwrites DclAppInfo.DstrFilePath or asks for a new path, and
 * the chosen path is stored only after a successful save. Channel and language changes end by
 * refreshing views and the tree, so the displayed data matches the new state.
 */
using SDManager3.Common;
using SDManager3.Common.Settings;
using SDManager3.ViewModel.Parameter;
using System;
using System.Globalization;
using System.IO;
using System.Windows;

namespace SDManager3.ViewModel
{
  public partial class CMainWindowViewModel
  {
    private void SaveFile(bool DbSaveAs)
    {
      ///// 機能制限チェック /////
      string DstrFileUpd = "";
      CFunctionLimitation dclCFunctionLimitation = new CFunctionLimitation();
      // The save goes ahead only when this check returns true; a false result returns without any
      // message.
      bool isLockState = dclCFunctionLimitation.CheckFunctionLimitation(DstrFileUpd);
      int DiSelectChannel = DclAppInfo.DISelectChannel;
      /////// 機能制限チェック終了 ///////
      if(isLockState)
      {
        // A CRC failure stops the save before any dialog opens and shows the CRC warning instead.
        EErrorCode DeErrCode = DclSettingParameterCtrl.CheckCRCforWrite(DclSettingParameter, DclAppInfo.DiConnection);
        if(DeErrCode == EErrorCode.NORMAL)
        {
          // With no current path there is nothing to overwrite, so the save is turned into Save
          // As.
          if(DclAppInfo.DstrFilePath == "") DbSaveAs = true;

          if(DbSaveAs)
          {
            Microsoft.Win32.SaveFileDialog saveFileDialog = new Microsoft.Win32.SaveFileDialog();

            if (DclAppInfo.DstrFilePath != "")
            {
              saveFileDialog.FileName = Path.GetFileName(DclAppInfo.DstrFilePath);
              saveFileDialog.InitialDirectory = Path.GetDirectoryName(DclAppInfo.DstrFilePath);
            }
            else
            {
              saveFileDialog.InitialDirectory = Path.GetDirectoryName("C:\\");
            }
            saveFileDialog.Filter = SDManager3.Properties.Resources.Save_File_Type;
            saveFileDialog.Title = SDManager3.Properties.Resources.Save_Dlg_Title;
            saveFileDialog.FileName = GetSaveAsString();
            saveFileDialog.RestoreDirectory = true;

            // Cancelling the dialog returns without saving or changing the stored path.
            if((saveFileDialog.ShowDialog() == true))
            {
              EErrorCode errorCode = DclSettingParameterCtrl.SaveFile(saveFileDialog.FileName, DclSettingParameter, DclAppInfo.DiConnection);
              if(errorCode == EErrorCode.NORMAL)
              {
                DclAppInfo.IsSaveLocate = true;
                // UpdateView runs before DstrFilePath is replaced, so it still sees the previous
                // path. Later plain saves then overwrite the newly chosen file.
                UpdateView(true);
                DclAppInfo.DstrFilePath = saveFileDialog.FileName;
              }
              else
              {
                DclVmWarningMessage.SetWarningMessage(SDManager3.Properties.Resources.WarMess_Fail_Save_New);
              }
            }
          }
          else
          {
            // When overwriting, success is silent and only a failure shows a warning.
            EErrorCode errorCode = DclSettingParameterCtrl.SaveFile(DclAppInfo.DstrFilePath, DclSettingParameter, DclAppInfo.DiConnection);

            if(errorCode != EErrorCode.NORMAL)
            {
              DclVmWarningMessage.SetWarningMessage(SDManager3.Properties.Resources.Fail_Save);
            }
          }
        }
        else
        {
          DclVmWarningMessage.SetWarningMessage(SDManager3.Properties.Resources.Msg_CRC_Error_For_Save_File);
        }
      }
    }

    /// <summary>
    /// 印刷ボタン処理
    /// </summary>
    private void Print()
    {
      bool isMutSetTmInfo = false;
      // Reads the backing field, so printing is refused whenever IsEnablePrint was last set to
      // false.
      if(isEnablePrint == true)
      {
        // if isMutOverrideVisivility changes, synchronize DclView_MutOverride. (of MutOverride only)
        if(CurrentViewModel != DclVmMutOverride)
        {
          IsMutOverrideVisibility = Visibility.Visible;
          IsMutOverrideVisibility = Visibility.Hidden;
          // SetTimeInfo : get Current Date Time.
          DclVmMutOverride.SetTimeInfo.Execute(null);
        }
        else
        {
          // When the mute-override view model is already current, time info is fetched only if its
          // SVisVisible is not Visible, and isMutSetTmInfo records that the time setting must be
          // closed after printing.
          if(DclVmMutOverride.SVisVisible != Visibility.Visible)
          {
            isMutSetTmInfo = true;
            // SetTimeInfo : Getting current DateTime
            DclVmMutOverride.SetTimeInfo.Execute(null);
            DclVmMutOverride.SVisVisible = Visibility.Hidden;
            DclVmMutOverride.IsBeamSetLView = Visibility.Visible;
          }
        }

        DclVmMutOverride.DoPrint();

        if(CurrentViewModel != DclVmMutOverride)
        {
          // isMutOverridevisibility  changed
          IsMutOverrideVisibility = Visibility.Collapsed;
          // Undoes the temporary setup made above for a view model that is not current: the
          // visibility is collapsed and the time setting is closed.
          DclVmMutOverride.Cmd_MutTimeSetClose.Execute(null);
        }
        else
        {
          if(isMutSetTmInfo) DclVmMutOverride.Cmd_MutTimeSetClose.Execute(null);
        }
      }
    }

    /// <summary>
    /// Change ReadState Channel Selected 
    /// </summary>
    /// <param name="DstrChannel"></param>
    private void ChangeTargetChannel(string DstrChannel)
    {
      // If the user declines losing edited data, the channel and views stay as they were.
      bool DbCanProceed = NotifyEditedAreaDataDestruction();
      if(DbCanProceed)
      {
        // Manual Teach-in Reset
        if(DclAppInfo.DeSensorMode == ESensorMode.TEACHING_TOOL)
        {
          ResetManualTeachIn();
        }
        // Clear IFUAverages
        if(!DclAppInfo.IsOffline) DclIFU.ClearAverageData();

        // Int32.Parse throws on text that is not a number: "2" becomes 2, but "Ch2" throws after
        // the teach-in and average resets have already run. The channel is stored before
        // SetChannelInfo and the refreshes so they read the new value.
        DclAppInfo.DISelectChannel = Int32.Parse(DstrChannel);
        SetChannelInfo();
        // failsafe setting
        UpdateView(true);
        // tree reset
        UpdateTreeView();
      }
    }

    /// <summary>
    /// 言語メニュー選択処理
    /// </summary>
    private void LanguageMenuExecute()
    {
      if(languageItemList.Count != 0)
      {
        CCultureResources.ChangeCulture(CultureInfo.GetCultureInfo(CdicTypeCulturesMap[languageItemList[selectedLanguageIndex].Enum]));
        DclToolSetting.SetLangType(languageItemList[selectedLanguageIndex].Enum);
        // IsLangUpadate stays true while every view is refreshed and is cleared only at the end;
        // an exception part way through leaves it true.
        IsLangUpadate = true;
        CreateSystemInfo();
        SetSensorMode();
        SetComInfo();
        UpdateTreeView();
        UpdateESpaceTitle();
        if(!DclAppInfo.IsOffline) DclVmSttsInfo.InitData();

        // Sub-screen text is refreshed only when online or when a file has been read; offline with
        // no file, only the main window's own texts are updated.
        if(!DclAppInfo.IsOffline || DclAppInfo.IsFileRead)
        {
          DclVmIncidentLightChart.UpdateView();
          DclVmIncidentLightList.UpdateView();
          DclVmInterferenceLightChart.UpdateView();
          DclVmInterferenceLightList.UpdateView();
          DclVmEndCapLamp.UpdateLangData();
          DclVmEndCapLamp.LocalizeCategory.Invoke();
          DclVmLogsHistory.UpdateView(false);
          DclVmLogsHistory.TranslateLogCallBack.Invoke();
          DclVmFixBlanking.UpdateLangData();
          DclVmFixBlanking.LocalizeCategory.Invoke();
          DclVmFltBlanking.UpdateLangData();
          DclVmFltBlanking.LocalizeCategory.Invoke();
          DclVmMutOverride.UpdateLangData();
          DclVmMutOverride.LocalizeCategory.Invoke();
          DclVmWarningZone.UpdateLangData();
          DclVmWarningZone.LocalizeCategory.Invoke();
          DclVmMutSixSigmaAnalyze.UpdateViewLang();
          DclVmInterlock.InitData();
          DclVmTeachingMethod.InitData();
          DclVmAreaBeamInd.InitData();
          DclVmSlowResponse.InitData();
          DclVmVibDetect.InitData();
        }
        IsLangUpadate = false;
      }
    }

  }
}
