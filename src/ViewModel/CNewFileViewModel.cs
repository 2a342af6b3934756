/*
 * Drives a dialog that sets up one to three connected sensors for a new settings file. The
 * constructor builds the type list from the shared CMainWindowViewModel.XMLFileSensorModelList and
 * exits the process if the default type is absent. Property setters chain into one another. A type
 * change runs ChangeMOS* to pick the definition model and beam list. A beam change runs CheckBeam,
 * which narrows the other sensors' lists so their beams stay under 256, and SetPH, which stores
 * the chosen FormModel in SensorForm_*. CreateNewFile copies those stored models into the static
 * DclSettingParameter and DclAppInfo and then raises CloseWindow.
 */
using System;
using System.Windows;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using System.Windows.Input;
using SDManager3.Common;
using SDManager3.Common.Data;
using SDManager3.SensorDefinition;
using SDManager3.SettingParameterCtrl;
using SDManager3.Properties;

namespace SDManager3.ViewModel
{
   /// <summary>
   /// Most setters here trigger further setters, so the order of assignments decides which beam
   /// lists, forms and protective heights are current.
   /// </summary>
   public class CNewFileViewModel : CViewModelBase
   {
      public ImageSource Tools
      {
         get { return tools; }
         set
         {
            tools = value;
            RaisePropertyChanged("Tools");
         }
      }
      /// <summary>
      /// Bare file name, resolved against the application assembly's directory in GetDisplayName.
      /// It must be assigned before GetSensorTypeAll runs, because that method calls GetDisplayName
      /// for every entry.
      /// </summary>
      public string filename;
      /// <summary>
      /// Set by ChangeMOS, ChangeMOS_2nd and ChangeMOS_3rd to the last model whose group name
      /// matches the selected type. They stay null until the matching ChangeMOS* call succeeds.
      /// </summary>
      private SensorDefinitionModel Sensor_1st;
      private SensorDefinitionModel Sensor_2nd;
      private SensorDefinitionModel Sensor_3rd;
      /// <summary>
      /// Set only by the SetPH overloads, according to their No argument. CreateNewFile reads beam
      /// count, pitch, protective height and form name from these.
      /// </summary>
      private FormModel SensorForm_1st;
      private FormModel SensorForm_2nd;
      private FormModel SensorForm_3rd;
      public CNewFileViewModel()
      {
         bool IsHave = false;
         filename = "SDM3_SensorName.xml";
         Sensortype_all = GetSensorTypeAll();
         // The loop body only records that at least one entry's value matches the default type
         // used by Inidata.
         foreach (var i in Sensortype_all.Where(x => x.Value.Equals("F3SG-4SRA-F14")))
         {
            IsHave = true;
         }
         // Without the default type, Inidata would select a type that has no model, so the process
         // ends here instead.
         if (!IsHave)
         {
            MessageBox.Show(Resources.Msg_Non_Ini_File_New);
            Environment.Exit(0);
         }
         else
         {
            Inidata();
         }
      }

      private void Inidata()
      {

         // When this runs, Sensor_1st, Sensor_2nd and Sensor_3rd are still null, so the CheckBeam
         // call inside this setter rebuilds no list. It only sets the OK button from
         // SelectBeam_1st, which is null at this point.
         this.Numbersensor = "0";
         this.Number = new List<string>
         {
             "1",
             "2",
             "3",
         };

         IsenbleSensor2 = false;
         IsenbleSensor3 = false;

         this.Title = "Sensor and Mos";

         // The setter already runs ChangeMOS, which also sets SelectedSensortype_2nd and _3rd when
         // robust types exist, and sets PH_1st from index 0. For this name the character three
         // from the end is "F", so the non-"K" branch runs.
         this.SelectedSensortype_1st = "F3SG-4SRA-F14";
         SelectBeam_1st = "15";
         ChangeMOS();
         ChangeMOS_2nd();
         ChangeMOS_3rd();
         // The returned text is discarded. The call is made so that SensorForm_1st is set to the
         // first form of the selected type.
         SetPH(SelectedSensortype_1st, 0, 1);
         // Only the displayed height changes here. SensorForm_1st, which CreateNewFile uses, keeps
         // the form chosen by the preceding SetPH call.
         this.PH_1st = "160";
      }

      #region Property
      /// <summary>
      /// Assigned by the field initializer before the constructor body runs, and exposed through
      /// Tools.
      /// </summary>
      private ImageSource tools = CIconImage.Extract("imageres.dll", 2, true);
      public bool CloseWindow
      {
         get { return closeWindow; }
         set
         {
            closeWindow = value;
            RaisePropertyChanged("CloseWindow");
         }
      }
      private bool closeWindow;

      public bool IsOKButtonEnabled
      {
         get { return isOKButtonEnabled; }
         set
         {
            isOKButtonEnabled = value;
            RaisePropertyChanged("IsOKButtonEnabled");
         }
      }
      private bool isOKButtonEnabled;

      public bool IsEnableNumber
      {
         get { return isEnableNumber; }
         set
         {
            isEnableNumber = value;
            RaisePropertyChanged("IsEnableNumber");
         }
      }
      private bool isEnableNumber;

      /// <summary>
      /// Holds the number of extra sensors as text. CreateNewFile turns it into a connection count,
      /// so "1" gives DiConnection 2. Values other than "0", "1" and "2" leave both enable flags
      /// unchanged, and CheckBeam then disables OK.
      /// </summary>
      public string Numbersensor
      {
         get { return numbersensor; }
         set
         {
            if (value == "0")
            {
               IsenbleSensor2 = false;
               IsenbleSensor3 = false;
            }
            else if (value == "1")
            {
               IsenbleSensor2 = true;
               IsenbleSensor3 = false;
            }
            else if (value == "2")
            {
               IsenbleSensor2 = true;
               IsenbleSensor3 = true;
            }

            numbersensor = value;
            RaisePropertyChanged("Numbersensor");
            // Changing the count changes which beams CheckBeam subtracts, so all three lists are
            // rebuilt against the new limit.
            CheckBeam(true, true, true);
         }
      }
      private string numbersensor;

      public List<string> Number
      {
         get { return number; }
         set
         {
            number = value;
            RaisePropertyChanged("Number");
         }
      }
      private List<string> number;

      public bool IsenbleSensor2
      {
         get { return isenbleSensor2; }
         set
         {
            isenbleSensor2 = value;
            RaisePropertyChanged("IsenbleSensor2");
         }
      }
      private bool isenbleSensor2;

      public bool IsenbleSensor3
      {
         get { return isenbleSensor3; }
         set
         {
            isenbleSensor3 = value;
            RaisePropertyChanged("IsenbleSensor3");
         }
      }
      private bool isenbleSensor3;

      public string Title
      {
         get { return title; }
         set
         {
            title = value;
            RaisePropertyChanged("Title");
         }
      }
      private string title;

      public List<SensorType> Sensortype_all
      {
         get { return sensortype_all; }
         set
         {
            sensortype_all = value;
            RaisePropertyChanged("Sensortype_all");
         }
      }
      private List<SensorType> sensortype_all;

      public List<SensorType> Sensortype_robust
      {
         get { return sensortype_robust; }
         set
         {
            sensortype_robust = value;
            RaisePropertyChanged("Sensortype_robust");
         }
      }
      private List<SensorType> sensortype_robust;

      public string SelectedSensortype_1st
      {
         get { return selectedSensortype_1st; }
         set
         {
            selectedSensortype_1st = value;
            RaisePropertyChanged("SelectedSensortype_1st");
            // Takes the character three places from the end. A value shorter than three characters
            // makes Substring throw.
            int index = SelectedSensortype_1st.Length;
            if (SelectedSensortype_1st.Substring(index - 3, 1) == "K")
            {
               // A type with "K" in that position forces a single sensor and locks the count
               // selector. It also resets the second and third types, whose setters run
               // ChangeMOS_2nd and ChangeMOS_3rd.
               Numbersensor = "0";
               IsEnableNumber = false;
               Title = Resources.New_Sensor_Beam;
               SelectedSensortype_2nd = "F3SG-4SRA-F14";
               SelectedSensortype_3rd = "F3SG-4SRA-F14";
            }
            else
            {
               IsEnableNumber = true;
               Title = Resources.New_Sensor_Mos;
               ChangeMOS();
            }
            // Sensor 1 looks up its form by the position index bound to the beam list. Sensors 2
            // and 3 use the axis-text overload instead.
            PH_1st = SetPH(SelectedSensortype_1st, selectBeamIndex_1st, 1);
         }
      }
      private string selectedSensortype_1st;

      public string SelectedSensortype_2nd
      {
         get { return selectedSensortype_2nd; }
         set
         {
            selectedSensortype_2nd = value;
            RaisePropertyChanged("SelectedSensortype_2nd");
            ChangeMOS_2nd();
            PH_2nd = SetPH(SelectedSensortype_2nd, SelectBeam_2nd, 2);
         }
      }
      private string selectedSensortype_2nd;

      public string SelectedSensortype_3rd
      {
         get { return selectedSensortype_3rd; }
         set
         {
            selectedSensortype_3rd = value;
            RaisePropertyChanged("SelectedSensortype_3rd");
            ChangeMOS_3rd();
            PH_3rd = SetPH(SelectedSensortype_3rd, SelectBeam_3rd, 3);
         }
      }
      private string selectedSensortype_3rd;

      public IEnumerable<string> Beams_1st
      {
         get { return beams_1st; }
         set
         {
            beams_1st = value;
            RaisePropertyChanged("Beams_1st");
         }
      }
      private IEnumerable<string> beams_1st;

      public string SelectBeam_1st
      {
         get { return selectBeam_1st; }
         set
         {
            // The equality guard means that assigning the current value again does nothing, so
            // CheckBeam does not run.
            if (selectBeam_1st != value)
            {
               selectBeam_1st = value;
               RaisePropertyChanged("SelectBeam_1st");
               // Only the other two lists are narrowed. PH_1st is not updated here; it follows
               // SelectBeamIndex_1st.
               CheckBeam(false, true, true);
            }
         }
      }
      private string selectBeam_1st;

      public int SelectBeamIndex_1st
      {
         get { return selectBeamIndex_1st; }
         set
         {
            if (selectBeamIndex_1st != value)
            {
               selectBeamIndex_1st = value;
               RaisePropertyChanged("SelectBeamIndex_1st");
               // Selecting by index recomputes PH_1st and SensorForm_1st from the form at that
               // position in the selected type's list.
               PH_1st = SetPH(SelectedSensortype_1st, selectBeamIndex_1st, 1);
            }
         }
      }
      private int selectBeamIndex_1st;

      public IEnumerable<string> Beams_2nd
      {
         get { return beams_2nd; }
         set
         {
            beams_2nd = value;
            RaisePropertyChanged("Beams_2nd");
         }
      }
      private IEnumerable<string> beams_2nd;

      public string SelectBeam_2nd
      {
         get { return selectBeam_2nd; }
         set
         {
            if (selectBeam_2nd != value)
            {
               selectBeam_2nd = value;
               RaisePropertyChanged("SelectBeam_2nd");
               // CheckBeam runs before SetPH, so the lists for sensors 1 and 3 are narrowed
               // against the new beam count first.
               CheckBeam(true, false, true);
               PH_2nd = SetPH(SelectedSensortype_2nd, SelectBeam_2nd, 2);
            }
         }
      }
      private string selectBeam_2nd;

      public IEnumerable<string> Beams_3rd
      {
         get { return beams_3rd; }
         set
         {
            beams_3rd = value;
            RaisePropertyChanged("Beams_3rd");
         }
      }
      private IEnumerable<string> beams_3rd;

      public string SelectBeam_3rd
      {
         get { return selectBeam_3rd; }
         set
         {
            if (selectBeam_3rd != value)
            {
               selectBeam_3rd = value;
               RaisePropertyChanged("SelectBeam_3rd");
               CheckBeam(true, true, false);
               PH_3rd = SetPH(SelectedSensortype_3rd, SelectBeam_3rd, 3);
            }
         }
      }
      private string selectBeam_3rd;

      public string PH_1st
      {
         get { return pH_1st; }
         set
         {
            pH_1st = value;
            RaisePropertyChanged("PH_1st");
         }
      }
      private string pH_1st;
      public string PH_2nd
      {
         get { return pH_2nd; }
         set
         {
            pH_2nd = value;
            RaisePropertyChanged("PH_2nd");
         }
      }
      private string pH_2nd;
      public string PH_3rd
      {
         get { return pH_3rd; }
         set
         {
            pH_3rd = value;
            RaisePropertyChanged("PH_3rd");
         }
      }
      private string pH_3rd;

      #endregion

      #region Commands

      private ICommand _newFileCommand;
      public ICommand NewFileCommad
      {
         get
         {
            if (_newFileCommand == null)
            {
               _newFileCommand = new RelayCommand(CreateNewFile);
            }
            return _newFileCommand;
         }
      }
      private void CreateNewFile()
      {
         // A fresh parameter object replaces the shared one, so nothing from a previously loaded
         // configuration carries over into the new file.
         CMainWindowViewModel.DclSettingParameter = new CSettingParameter();
         // Example: Numbersensor "2" gives 3, so all three blocks below run. int.Parse throws if
         // the text is not numeric.
         CMainWindowViewModel.DclAppInfo.DiConnection = int.Parse(Numbersensor) + 1;
         CMainWindowViewModel.DclAppInfo.DISelectChannel = 0;
         CMainWindowViewModel.DclSettingParameter.GetSensorBasic(0).SetSensorForm(Sensor_1st.Sensor.SensorForm);
         CMainWindowViewModel.DclSettingParameter.GetSensorBasic(0).SetBeamsNum(int.Parse(SensorForm_1st.Axis));
         CMainWindowViewModel.DclSettingParameter.GetSensorBasic(0).SetPitch(SensorForm_1st.Mos);
         CMainWindowViewModel.DclSettingParameter.GetSensorBasic(0).SetPh(int.Parse(SensorForm_1st.PH));
         CMainWindowViewModel.DclAppInfo.DlstSensorForm[0] = SensorForm_1st.FormName;
         // DiProtectiveHeight is overwritten by each later sensor block, so it ends with the
         // height of the last configured sensor.
         CMainWindowViewModel.DclAppInfo.DiProtectiveHeight = int.Parse(SensorForm_1st.PH);
         CMainWindowViewModel.DclSettingParameter.GetSensorBasic(0).SetSensorSpecialHex(Sensor_1st.Sensor.SensorSpecial);
         CMainWindowViewModel.DclSettingParameter.GetSensorBasic(0).SetSensorModelHex(Sensor_1st.Sensor.SensorCustomize);

         CMainWindowViewModel.DclSettingParameter.GetSensorBasic(0).SetSoftwareVersion(int.Parse(Sensor_1st.FunctionList.SoftwareVersion));
         CMainWindowViewModel.DclSettingParameter.GetSensorBasic(0).SetSoftwareModel(100);
         CMainWindowViewModel.DclSettingParameter.GetSensorBasic(0).SetParameterVersion(int.Parse(Sensor_1st.FunctionList.ParameterVersion));
         CMainWindowViewModel.DclAppInfo.SetFunctionListModel(Sensor_1st.FunctionList, 0);
         // Runs for any connection count other than 1, which with the counts produced here means
         // two or three sensors.
         if (!(CMainWindowViewModel.DclAppInfo.DiConnection == 1))
         {
            CMainWindowViewModel.DclSettingParameter.GetSensorBasic(1).SetSensorForm(Sensor_2nd.Sensor.SensorForm);
            CMainWindowViewModel.DclSettingParameter.GetSensorBasic(1).SetBeamsNum(int.Parse(SensorForm_2nd.Axis));
            CMainWindowViewModel.DclSettingParameter.GetSensorBasic(1).SetPitch(SensorForm_2nd.Mos);
            CMainWindowViewModel.DclSettingParameter.GetSensorBasic(1).SetPh(int.Parse(SensorForm_2nd.PH));
            CMainWindowViewModel.DclAppInfo.DiProtectiveHeight = int.Parse(SensorForm_2nd.PH);
            CMainWindowViewModel.DclSettingParameter.GetSensorBasic(1).SetSensorSpecialHex(Sensor_2nd.Sensor.SensorSpecial);
            CMainWindowViewModel.DclSettingParameter.GetSensorBasic(1).SetSensorModelHex(Sensor_2nd.Sensor.SensorCustomize);
            CMainWindowViewModel.DclSettingParameter.GetSensorBasic(1).SetSoftwareVersion(int.Parse(Sensor_2nd.FunctionList.SoftwareVersion));
            CMainWindowViewModel.DclSettingParameter.GetSensorBasic(1).SetSoftwareModel(100);
            CMainWindowViewModel.DclSettingParameter.GetSensorBasic(1).SetParameterVersion(int.Parse(Sensor_2nd.FunctionList.ParameterVersion));

            CMainWindowViewModel.DclAppInfo.DlstSensorForm[1] = SensorForm_2nd.FormName;
            CMainWindowViewModel.DclAppInfo.SetFunctionListModel(Sensor_2nd.FunctionList, 1);
         }
         if (CMainWindowViewModel.DclAppInfo.DiConnection == 3)
         {
            CMainWindowViewModel.DclSettingParameter.GetSensorBasic(2).SetSensorForm(Sensor_3rd.Sensor.SensorForm);
            CMainWindowViewModel.DclSettingParameter.GetSensorBasic(2).SetBeamsNum(int.Parse(SensorForm_3rd.Axis));
            CMainWindowViewModel.DclSettingParameter.GetSensorBasic(2).SetPitch(SensorForm_3rd.Mos);
            CMainWindowViewModel.DclSettingParameter.GetSensorBasic(2).SetPh(int.Parse(SensorForm_3rd.PH));
            CMainWindowViewModel.DclAppInfo.DiProtectiveHeight = int.Parse(SensorForm_3rd.PH);
            CMainWindowViewModel.DclSettingParameter.GetSensorBasic(2).SetSensorSpecialHex(Sensor_3rd.Sensor.SensorSpecial);
            CMainWindowViewModel.DclSettingParameter.GetSensorBasic(2).SetSensorModelHex(Sensor_3rd.Sensor.SensorCustomize);
            CMainWindowViewModel.DclSettingParameter.GetSensorBasic(2).SetSoftwareVersion(int.Parse(Sensor_3rd.FunctionList.SoftwareVersion));
            CMainWindowViewModel.DclSettingParameter.GetSensorBasic(2).SetSoftwareModel(100);
            CMainWindowViewModel.DclAppInfo.DlstSensorForm[2] = SensorForm_3rd.FormName;
            CMainWindowViewModel.DclSettingParameter.GetSensorBasic(2).SetParameterVersion(int.Parse(Sensor_3rd.FunctionList.ParameterVersion));
            CMainWindowViewModel.DclAppInfo.SetFunctionListModel(Sensor_3rd.FunctionList, 2);
         }
         // Closing is requested only after every configured sensor has been written.
         CloseWindow = true;
      }

      private ICommand _cancelCommad;
      public ICommand CancelCommad
      {
         get
         {
            if (_cancelCommad == null)
            {
               _cancelCommad = new RelayCommand(Cancel);
            }
            return _cancelCommad;
         }
      }
      private void Cancel()
      {
         // Closes the dialog without touching the shared settings objects.
         CloseWindow = true;
      }
      #endregion

      private ICommand _ChangeMOSCommand;
      public ICommand ChangeMOSCommand
      {
         get
         {
            if (_ChangeMOSCommand == null)
            {
               _ChangeMOSCommand = new RelayCommand(ChangeMOS);
            }
            return _ChangeMOSCommand;
         }
      }
      private void ChangeMOS()
      {
         string beam = "";
         List<string> _beams = new List<string>();
         // Every matching model is visited and the last one wins. If none match, Sensor_1st keeps
         // its earlier value, which is null on first use.
         foreach (var i in CMainWindowViewModel.XMLFileSensorModelList.Where(x => x.Sensor.SensorGroupName.Equals(SelectedSensortype_1st)).Select(x => x))
         {
            Sensor_1st = i;
         }
         foreach (var i in Sensor_1st.Sensor.Form)
         {
            // Forms of a model whose SensorForm is "60" list their beam counts doubled. For
            // example, Axis "20" is shown as "40".
            if (Sensor_1st.Sensor.SensorForm.Equals("60"))
            {
               beam = getAPBeamNum(i.Axis);
            }
            else
            {
               beam = i.Axis;
            }
            _beams.Add(beam);
         }

         Beams_1st = _beams;
         // First throws if the model has no forms.
         SelectBeam_1st = Beams_1st.First();
         if (Beams_1st.Contains(selectBeam_1st))
         {
            SelectBeam_1st = selectBeam_1st;
         }
         // Robust partners must share the FunctionList.SensorType and the character at index 5 of
         // the group name. For the default "F3SG-4SRA-F14", that character is "4".
         Sensortype_robust = GetSensorTypeRobust(Sensor_1st.FunctionList.SensorType, SelectedSensortype_1st.Substring(5, 1));
         if (Sensortype_robust.Count != 0)
         {
            // Both follow-on sensors start with the first robust match. Their setters run
            // ChangeMOS_2nd and ChangeMOS_3rd and set PH_2nd and PH_3rd.
            SelectedSensortype_2nd = Sensortype_robust.FirstOrDefault().Value;
            SelectedSensortype_3rd = Sensortype_robust.FirstOrDefault().Value;
         }
         // For non-"Body" models, Beams_1st is rebuilt from the raw axis values and filtered
         // against the beam counts of the other active sensors.
         if (Sensor_1st.SensorKind != "Body")
         {
            CheckBeam(true, false, false);
         }
      }

      private string getAPBeamNum(string beamNum)
      {
         string num = "";
         // Convert.ToInt32 throws on non-numeric text. A null input converts to 0, giving "0".
         num = (Convert.ToInt32(beamNum) * 2).ToString();
         return num;
      }

      private ICommand _ChangeMOSCommand_2nd;
      public ICommand ChangeMOSCommand_2nd
      {
         get
         {
            if (_ChangeMOSCommand_2nd == null)
            {
               _ChangeMOSCommand_2nd = new RelayCommand(ChangeMOS_2nd);
            }
            return _ChangeMOSCommand_2nd;
         }
      }
      private void ChangeMOS_2nd()
      {
         List<string> _beams = new List<string>();
         // As in ChangeMOS, the last matching model is used, and a previous Sensor_2nd is kept
         // when nothing matches.
         foreach (var i in CMainWindowViewModel.XMLFileSensorModelList.Where(x => x.Sensor.SensorGroupName.Equals(SelectedSensortype_2nd)).Select(x => x))
         {
            Sensor_2nd = i;
         }
         foreach (var i in Sensor_2nd.Sensor.Form)
         {
            _beams.Add(i.Axis);
         }
         Beams_2nd = _beams;
         // The previous beam is kept when the new model offers it. Otherwise the first beam is
         // used, and First throws on an empty list.
         if (Beams_2nd.Contains(selectBeam_2nd))
         {
            SelectBeam_2nd = selectBeam_2nd;
         }
         else
         {
            SelectBeam_2nd = Beams_2nd.First();
         }
         // Keeping the same beam does not fire the guarded setter, so the explicit CheckBeam call
         // is what narrows Beams_2nd to the current limits.
         CheckBeam(false, true, false);
      }
      private ICommand _ChangeMOSCommand_3rd;
      public ICommand ChangeMOSCommand_3rd
      {
         get
         {
            if (_ChangeMOSCommand_3rd == null)
            {
               _ChangeMOSCommand_3rd = new RelayCommand(ChangeMOS_3rd);
            }
            return _ChangeMOSCommand_3rd;
         }
      }
      private void ChangeMOS_3rd()
      {
         List<string> _beams = new List<string>();
         // Same as ChangeMOS_2nd, applied to the third sensor.
         foreach (var i in CMainWindowViewModel.XMLFileSensorModelList.Where(x => x.Sensor.SensorGroupName.Equals(SelectedSensortype_3rd)).Select(x => x))
         {
            Sensor_3rd = i;
         }
         foreach (var i in Sensor_3rd.Sensor.Form)
         {
            _beams.Add(i.Axis);
         }
         Beams_3rd = _beams;
         if (Beams_3rd.Contains(selectBeam_3rd))
         {
            SelectBeam_3rd = selectBeam_3rd;
         }
         else
         {
            SelectBeam_3rd = Beams_3rd.First();
         }
         // The explicit call is needed for the same reason: keeping an unchanged beam skips the
         // setter's CheckBeam.
         CheckBeam(false, false, true);
      }

      private List<SensorType> GetSensorTypeRobust(string type, string no)
      {
         List<SensorType> _sensortype = new List<SensorType>();
         // Only models of kind "Robust" qualify. They are ordered by the two characters at index
         // 11, so every group name needs at least 13 characters or Substring throws.
         foreach (var i in CMainWindowViewModel.XMLFileSensorModelList.Where(x => x.SensorKind == "Robust" && x.FunctionList.SensorType == type && x.Sensor.SensorGroupName.Substring(5, 1) == no)
                     .OrderBy(x => x.Sensor.SensorGroupName.Substring(11, 2)))
         {

            // The display text comes from GetDisplayName, and the value is the raw group name that
            // the ChangeMOS* lookups match against.
            _sensortype.Add(new SensorType(GetDisplayName(i.Sensor.SensorGroupName.ToString()), i.Sensor.SensorGroupName.ToString()));
         }
         return _sensortype;
      }

      private List<SensorType> GetSensorTypeAll()
      {
         List<SensorType> _sensortype = new List<SensorType>();
         List<SensorDefinitionModel> listNormal = new List<SensorDefinitionModel>();
         List<SensorDefinitionModel> listRobust = new List<SensorDefinitionModel>();
         int Length = 0;
         string replace = "";
         // Every model not of kind "Body" goes to listNormal, including "Robust" ones. Only "Body"
         // models go to listRobust.
         foreach (var i in CMainWindowViewModel.XMLFileSensorModelList)
         {
            Length = i.Sensor.SensorGroupName.Length;
            if (i.SensorKind == "Body")
            {
               // A trailing "C" is replaced by "Z" on the shared model objects. The second
               // ordering key uses the last character, so these names sort after the other
               // suffixes that share the same index-5 character.
               if (i.Sensor.SensorGroupName.Substring(Length - 1, 1) == "C")
               {
                  replace = i.Sensor.SensorGroupName.Substring(0, Length - 1) + "Z";
                  i.Sensor.SensorGroupName = replace;
               }
               listRobust.Add(i);

            }
            else
            {
               listNormal.Add(i);
            }
         }

         // Body models are ordered by the index-5 character descending, then by the last
         // character, then by the second-to-last character.
         listRobust = listRobust.OrderByDescending(x => x.Sensor.SensorGroupName.Substring(5, 1))
            .ThenBy(x => x.Sensor.SensorGroupName.Substring(x.Sensor.SensorGroupName.Length - 1, 1))
            .ThenBy(x => x.Sensor.SensorGroupName.Substring(x.Sensor.SensorGroupName.Length - 2, 1)).ToList();


         // Other models are ordered by the index-5 character descending, then the index-8
         // character, then the two characters at index 11. These need names of at least 13
         // characters.
         listNormal = listNormal.OrderByDescending(x => x.Sensor.SensorGroupName.Substring(5, 1))
            .ThenBy(x => x.Sensor.SensorGroupName.Substring(8, 1))
            .ThenBy(x => x.Sensor.SensorGroupName.Substring(11, 2)).ToList();

         // Non-Body entries come first in the combined list, followed by Body entries.
         foreach (var i in listNormal)
         {
            _sensortype.Add(new SensorType(GetDisplayName(i.Sensor.SensorGroupName.ToString()), i.Sensor.SensorGroupName.ToString()));
         }
         string replaceBody = "";
         foreach (var i in listRobust)
         {
            Length = i.Sensor.SensorGroupName.Length;
            // Names ending in "Z" get "C" back before their entries are built, so the values match
            // the model list again.
            if (i.Sensor.SensorGroupName.Substring(Length - 1, 1) == "Z")
            {
               replaceBody = i.Sensor.SensorGroupName.Substring(0, Length - 1) + "C";
               i.Sensor.SensorGroupName = replaceBody;
            }
            _sensortype.Add(new SensorType(GetDisplayName(i.Sensor.SensorGroupName.ToString()), i.Sensor.SensorGroupName.ToString()));
         }
         return _sensortype;
      }

      /// <summary>
      /// Builds the display text as a model prefix plus a localized suffix looked up by a short
      /// key. The XML file is loaded and checksum-checked on every call.
      /// </summary>
      private string GetDisplayName(string key)
      {
         string sSafety = "";
         string rValue = "";
         string Key = "";
         int length = key.Length;
         string wRe = "1070";
         string Minor = "1370";
         // For a 13-character name the prefix is the first ten characters and the key is the last
         // three. For example, "F3SG-4SRA-F14" gives "F3SG-4SRA-" and "F14".
         if (length == 13)
         {
            sSafety = key.Substring(0, 10);
            Key = key.Substring(10, 3);
         }
         else if (length == 17)
         {
            sSafety = key.Substring(0, 9) + "-";
            if (key.Substring(9,4).Equals(wRe))
            {
               Key = key.Substring(14, 3);
            }
            else if (key.Substring(9,4).Equals(Minor))
            {
               Key = key.Substring(14, 3)+"S";
            }
         }
         string LangType = CMainWindowViewModel.DclToolSetting.GetLangType().ToString();
         try
         {
            XDocument doc = XDocument.Load(System.IO.Path.Combine(System.IO.Path.GetDirectoryName(Application.ResourceAssembly.Location), filename));
            uint CRC32 = 0;
            string TagString = "";
            uint nCheckSum = 0;
            // When several SafetyLightCurtain elements exist, the attribute and inner XML of the
            // last one are the ones checked.
            var result = (from protocol in doc.Descendants("SafetyLightCurtain")
                          select protocol).ToList().Select(protocol => protocol);
            result.ToList().ForEach(entry =>
            {
               XmlReader xr = entry.CreateReader();
               xr.MoveToContent();
               CRC32 = uint.Parse(entry.Attribute("CRC32").Value);
               TagString = xr.ReadInnerXml();
            }  
            ) ;
            var m_UTF8 = Encoding.UTF8;
            var result1 = m_UTF8.GetBytes(TagString);
            // The checksum starts from 0 and covers the UTF-8 bytes of the inner XML. It must
            // equal the element's CRC32 attribute, or the process exits.
            nCheckSum = Crc32Helper.UpdateCrc32(0, result1, 0, result1.Length);
            if (CRC32 != nCheckSum)
            {
               MessageBox.Show(Resources.Msg_Non_Ini_File_New);
               Environment.Exit(0);
            }
            // Items are read from the root element only. A root with a different name yields null,
            // the next line throws, and the catch exits.
            XElement xRoot = doc.Element("SafetyLightCurtain");
            IEnumerable<XElement> rElmes_LangType = xRoot.Elements("Item");
            rValue = rElmes_LangType.Where(x => x.Attribute("Key").Value == Key)
                                    .Select(x => (string)x.Attribute(LangType)).FirstOrDefault();
            // An empty or missing translation for the current language falls back to the "EN"
            // attribute.
            if (rValue == "" || rValue == null)
            {
               rValue = rElmes_LangType.Where(x => x.Attribute("Key").Value == Key)
                                    .Select(x => x.Attribute("EN").Value).FirstOrDefault();
            }
         }
         catch (Exception)
         {
            MessageBox.Show(Resources.Msg_Non_Ini_File_New);
            Environment.Exit(0);
         }
         // If no item matches, rValue is null and concatenation leaves only the prefix.
         sSafety += rValue;
         return sSafety;
      }

      /// <summary>
      /// Finds the form at position beam within each matching model's forms, with the count
      /// restarting for every model. It returns the form's PH normalised through int.Parse, so
      /// "0160" becomes "160", and stores that form as SensorForm_No. With no match it returns ""
      /// and leaves the stored form unchanged.
      /// </summary>
      private string SetPH(string type, int beam, int No)
      {
         string ph = "";
         foreach (var i in CMainWindowViewModel.XMLFileSensorModelList.Where(x => x.Sensor.SensorGroupName.Equals(type)).Select(x => x.Sensor.Form))
         {
            int count = 0;
            foreach (var j in i)
            {
               if (beam == count)
               {
                  ph = int.Parse(j.PH).ToString();
                  // No values other than 1, 2 and 3 still return the height but store no form.
                  switch (No)
                  {
                     case 1:
                        SensorForm_1st = j;
                        break;
                     case 2:
                        SensorForm_2nd = j;
                        break;
                     case 3:
                        SensorForm_3rd = j;
                        break;
                  }
               }
               count = count + 1;
            }
         }
         return ph;
      }

      /// <summary>
      /// Same as the index overload, except it matches a form by its Axis text. If several forms
      /// have the same axis text, the last one wins.
      /// </summary>
      private string SetPH(string type, string beam, int No)
      {
         string ph = "";
         foreach (var i in CMainWindowViewModel.XMLFileSensorModelList.Where(x => x.Sensor.SensorGroupName.Equals(type)).Select(x => x.Sensor.Form))
         {
            foreach (var j in i)
            {
               if (beam == j.Axis)
               {
                  ph = int.Parse(j.PH).ToString();
                  switch (No)
                  {
                     case 1:
                        SensorForm_1st = j;
                        break;
                     case 2:
                        SensorForm_2nd = j;
                        break;
                     case 3:
                        SensorForm_3rd = j;
                        break;
                  }
               }
            }
         }
         return ph;
      }

      /// <summary>
      /// Each flag chooses whether that sensor's beam list is rebuilt so that its own count plus
      /// the other active sensors' counts stays below 256. It also recomputes whether OK can be
      /// pressed.
      /// </summary>
      private void CheckBeam(bool DbRebuild1st, bool DbRebuild2nd, bool DbRebuild3rd)
      {
         int B2nd;
         // Sensor 2 counts only when at least one extra sensor is selected, and sensor 3 only when
         // Numbersensor is "2". Inactive or unselected sensors count as 0, and int.Parse throws on
         // non-numeric beam text.
         if (SelectBeam_2nd == null || Numbersensor == "0")
         {
            B2nd = 0;
         }
         else
         {
            B2nd = int.Parse(SelectBeam_2nd);
         }
         int B3rd;
         if (SelectBeam_3rd == null || Numbersensor != "2")
         {
            B3rd = 0;
         }
         else
         {
            B3rd = int.Parse(SelectBeam_3rd);
         }
         // Sensor 1 always counts whenever it has a selection.
         int B1st;
         if (SelectBeam_1st == null)
         {
            B1st = 0;
         }
         else
         {
            B1st = int.Parse(SelectBeam_1st);
         }
         if (DbRebuild1st)
         {
            if(Sensor_1st!=null)
            Beams_1st = Sensor_1st.Sensor.Form.Where(x => int.Parse(x.Axis) < 256 - B2nd - B3rd).Select(x => x.Axis).ToList();
         }
         if (DbRebuild2nd)
         {
            if(Sensor_2nd!=null)
            Beams_2nd = Sensor_2nd.Sensor.Form.Where(x => int.Parse(x.Axis) < 256 - B1st - B3rd).Select(x => x.Axis).ToList();
         }
         if (DbRebuild3rd)
         {
            if(Sensor_3rd!=null)
            Beams_3rd = Sensor_3rd.Sensor.Form.Where(x => int.Parse(x.Axis) < 256 - B1st - B2nd).Select(x => x.Axis).ToList();
         }
         // OK is enabled only when every active sensor has a selected beam. An unrecognised count
         // always disables it.
         switch (Numbersensor)
         {
            case "0":
               if (SelectBeam_1st == null)
               {
                  IsOKButtonEnabled = false;
               }
               else
               {
                  IsOKButtonEnabled = true;
               }
               break;
            case "1":
               if (SelectBeam_1st == null || SelectBeam_2nd == null)
               {
                  IsOKButtonEnabled = false;
               }
               else
               {
                  IsOKButtonEnabled = true;
               }
               break;
            case "2":
               if (SelectBeam_1st == null || SelectBeam_2nd == null || SelectBeam_3rd == null)
               {
                  IsOKButtonEnabled = false;
               }
               else
               {
                  IsOKButtonEnabled = true;
               }
               break;
            default:
               IsOKButtonEnabled = false;
               break;
         }
      }
   }
}
