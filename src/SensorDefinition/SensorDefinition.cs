/*
 * Loads sensor definitions from every XML file in a folder tree. Before a file is kept, it is
 * checked against a CRC value stored in its root element's CRC32 attribute. GetSensorDefinitions
 * walks the folder and passes each path to LoadXmlFile. LoadXmlFile calls CheckCRC, which hashes
 * the root's inner markup and parses the embedded value, then deserializes the file into a
 * SensorDefinitionModel and appends it to the shared list only when the two values agree. The
 * model classes below map the root, its Sensor and FunctionList elements and the per-function
 * enable flags; assigning Sensor also derives SensorKind.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using SDManager3.Common.Settings;
using System.Linq;
using System.Xml.Linq;
using SDManager3.SettingParameterCtrl;
using System.Text;

namespace SDManager3.SensorDefinition
{
    public class SensorDefinition
    {
        /// <summary>
        /// Last folder segment of the default search root; it is used only when the caller passes
        /// no path.
        /// </summary>
        private static string XMLFileDirectory = "SensorModelXML";

        /// <summary>
        /// Get Sensor Definitions from various XML Files
        /// </summary>
        public static List<SensorDefinitionModel> GetSensorDefinitions(string strRootPath="")
        {
            
            // Every file that passes both checks is appended here by LoadXmlFile through its ref
            // parameter.
            List<SensorDefinitionModel> definitionList = new List<SensorDefinitionModel>();

            // An empty argument selects a fixed folder under the machine-wide application data
            // directory, ending in the XMLFileDirectory segment.
            if (strRootPath == "")
            {
                //Get the root file path of XML
                strRootPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "OMRON", "SD Manager 3", XMLFileDirectory);
            }
            if (!Directory.Exists(strRootPath))
            {
                // A missing folder yields null rather than an empty list, so callers must check
                // for null. An empty list instead means XML files existed but none passed.
                return null;
            }

            DirectoryInfo dInfo = new DirectoryInfo(strRootPath);

            //Get all .XML file in Sub Directories from Root
            FileInfo[] xmlFiles = dInfo.GetFiles("*.xml", SearchOption.AllDirectories);
            // The search covers all subfolders, so definitions may be grouped in any folder depth
            // under the root.
            if (xmlFiles.Count() == 0)
            {
                return null;
            }

            //Start to deserialize all .XML file
            foreach (FileInfo fInfo in xmlFiles)
            {
                //Open Single XML
                LoadXmlFile(fInfo.FullName, ref definitionList);
            }

            // The code returned by each LoadXmlFile call is not inspected here; a failing file
            // simply adds nothing to the list.
            return definitionList;
        }

        /// <summary>
        /// XMLファイル読込み処理
        /// </summary>
        /// <param name="strInFilePath"> Source File Path </param>
        /// <param name="DefList"> Deserialize Save List </param>
        public static EErrorCode LoadXmlFile(string strInFilePath, ref List<SensorDefinitionModel> DefList)
        {
            // The status moves from NORMAL to at most one error code, and a later failure
            // overwrites an earlier one.
            EErrorCode eRtn = EErrorCode.NORMAL;

            //ＸＭＬファイルの存在を確認する
            if (!File.Exists(strInFilePath))
            {
                eRtn = EErrorCode.XML_FILE_NOTFOUND_ERROR;
            }

            if (eRtn == EErrorCode.NORMAL)
            {
                uint FileCrc32 = 0;
                uint ComputedCrc32 = 0;

                // CheckCRC parses the file on its own with XDocument, so the file is read twice:
                // once for the checksum and once for deserialization.
                ComputedCrc32 = CheckCRC(strInFilePath, ref FileCrc32);
                // The computed checksum is returned into ComputedCrc32 and compared with the value
                // embedded in the file. On a mismatch the file is still deserialized below but is
                // not added to the list.
                if (!FileCrc32.Equals(ComputedCrc32))
                {
                    eRtn = EErrorCode.XML_CRC_ERROR;
                }

                FileStream fStream = null;
                SensorDefinitionModel definition = null;
                try
                {
                    // The stream is opened read-only. Any open or parse failure below jumps to the
                    // catch and skips the Close call.
                    fStream = new FileStream(strInFilePath, FileMode.Open, FileAccess.Read);
                    int size = (int)fStream.Length;

                    //Deserialize Xml
                    XmlSerializer xmlDeserializer = new XmlSerializer(typeof(SensorDefinitionModel), new XmlRootAttribute("SafetyLightCurtain"));
                    // The serializer expects a root element named SafetyLightCurtain; a different
                    // root makes Deserialize throw, which is reported as XML_READ_FILE_ERROR.
                    definition = (SensorDefinitionModel)xmlDeserializer.Deserialize(fStream);

                    if (eRtn == EErrorCode.NORMAL)
                    {
                        // A file with a CRC mismatch is still parsed, which can still turn its
                        // status into a read error, but it is never added.
                        DefList.Add(definition);
                    }

                    //クローズ
                    fStream.Close();
                }
                catch (Exception ex)
                {
                    // This replaces an earlier XML_CRC_ERROR, so a file that fails both checks
                    // reports only the read error.
                    eRtn = EErrorCode.XML_READ_FILE_ERROR;
                }
            }

            return eRtn;
        }

        /// <summary>
        /// Check CRC for Sensor Definition replacement
        /// </summary>
        /// <param name="FilePath">
        ///                Xlm file full path
        /// </param>
        /// <param name="defCRC">
        ///                definition crc32 in Xlm
        /// </param>
        /// <returns>
        ///                crc32 calculated from the Xlm contents;
        ///                0 when the file cannot be read.
        /// </returns>
        public static uint CheckCRC(string FilePath, ref uint defCRC)
        {
            String CRC32 = "";
            String TagString = "";
            UInt32 CrcValue = 0;
            string inputData = string.Empty;
            try
            {
                XDocument xDoc = XDocument.Load(FilePath);
                // Descendants searches below the document node, so the root element itself
                // matches. If several elements match, the loop keeps the values of the last one.
                var protocols = from protocol in xDoc.Descendants("SafetyLightCurtain") select protocol;
                protocols.ToList().ForEach(entry =>
                {
                    //<ABC> <PHQ6S875SS2 ... <ABC>から　<PHQ6S875SS2 ... </ABC> までの文字列を取得
                    System.Xml.XmlReader reader = entry.CreateReader();
                    reader.MoveToContent();
                    // A missing CRC32 attribute makes Attribute return null and throws here, which
                    // lands in the catch below.
                    CRC32 = entry.Attribute("CRC32").Value;
                    //<ABC>をContentsとした文字列へ置換え
                    TagString = reader.ReadInnerXml();
                });
                // The embedded value is parsed as a decimal unsigned integer. If parsing fails,
                // the exception is swallowed below and defCRC is set so it cannot match the result.
                defCRC = uint.Parse(CRC32);
                //文字列をUTF-8でByte配列に変換
                Encoding enc = Encoding.UTF8;
                byte[] bytSrc = enc.GetBytes(TagString);
                // The CRC starts from seed 0 and covers every byte of the UTF-8 encoded inner
                // markup.
                CrcValue = Crc32Helper.UpdateCrc32(0, bytSrc, 0, bytSrc.Length);
            }
            catch (Exception e)
            {
                // If the failure happens before hashing, CrcValue is still 0 and defCRC becomes
                // 0xFFFFFFFF. LoadXmlFile then compares 4294967295 with 0 and reports
                // XML_CRC_ERROR.
                defCRC = ~CrcValue;
            }
            return CrcValue;
        }
    }
    #region Deserial Model Definition

    /// <summary>
    /// Sensor Definition Model
    /// </summary>
    [XmlRootAttribute("SafetyLightCurtain")]
    public class SensorDefinitionModel
    {
        private SensorModel sensor;

        /// <summary>
        /// Holds the same embedded value that CheckCRC parses as text; LoadXmlFile's check does not
        /// read this property.
        /// </summary>
        [XmlAttribute("CRC32")]
        public long CRC32 { get; set; }

        [XmlElement("Sensor")]
        public SensorModel Sensor {
            get { return sensor; }
            // Every assignment, including the one made during deserialization, immediately
            // recomputes SensorKind from the new object's SensorGroupName.
            set
            {
                sensor = value;
                SetSensorKind();
            }
        }

        public string SensorKind { get; set; }

        [XmlElement("FunctionList")]
        public FunctionListModel FunctionList { get; set; }

        /// <summary>
        /// Classifies the sensor by the third character from the end of SensorGroupName. The name
        /// must be non-null and at least three characters long; otherwise Substring or Length
        /// throws.
        /// </summary>
        public void SetSensorKind()
        {
            string strSensorKind = string.Empty;
            string substring = "";
            int length = Sensor.SensorGroupName.Length;
            // For a group name such as "ABCK12", length is 6, so Substring(3, 1) yields "K" and
            // the kind becomes "Body".
            substring = Sensor.SensorGroupName.Substring(length - 3, 1);
            switch (substring)
            {
                case "F":
                case "H":
                case "A":
                case "B":
                    strSensorKind = "Robust";
                    break;
                case "K":
                    strSensorKind = "Body";
                    break;
                // Any other letter leaves SensorKind as an empty string rather than null.
                default:
                    break;
            }
            SensorKind = strSensorKind;
        }
    }

    /// <summary>
    /// Sensor Part Definition Model
    /// </summary>
    [System.SerializableAttribute()]
    public class SensorModel
    {
        [XmlAttribute("SensorForm")]
        public string SensorForm { get; set; }

        [XmlAttribute("SensorCustomize")]
        public string SensorCustomize { get; set; }


        [XmlAttribute("SensorSpecial")]
        public string SensorSpecial { get; set; }

        [XmlAttribute("SensorGroupName")]
        public string SensorGroupName { get; set; }

        /// <summary>
        /// Each repeated Form child element becomes one array entry.
        /// </summary>
        [XmlElement("Form")]
        public FormModel[] Form { get; set; }
    }

    /// <summary>
    /// Form Part Definition Model
    /// </summary>
    [System.SerializableAttribute()]
    public class FormModel
    {
        [XmlAttribute("PH")]
        public string PH { get; set; }

        [XmlAttribute("Axis")]
        public string Axis { get; set; }

        [XmlAttribute("Mos")]
        public string Mos { get; set; }

        [XmlAttribute("FormName")]
        public string FormName { get; set; }
    }

    /// <summary>
    ///  FunctionList Part Definition Model
    /// </summary>
    [System.SerializableAttribute()]
    public class FunctionListModel
    {
        [XmlAttribute("SensorForm")]
        public string SensorForm { get; set; }

        [XmlAttribute("SensorType")]
        public string SensorType { get; set; }

        [XmlAttribute("SoftwareVersion")]
        public string SoftwareVersion { get; set; }

        [XmlAttribute("SensorCustomize")]
        public string SensorCustomize { get; set; }

        [XmlAttribute("SensorSpecial")]
        public string SensorSpecial { get; set; }
        
        [XmlAttribute("ParameterVersion")]
        public string ParameterVersion { get; set; }

        [XmlElement("LightMonitor")]
        public EnableSwitchModel LightMonitor { get; set; }
        [XmlElement("OperatingStatusMonitor")]
        public EnableSwitchModel OperatingStatusMonitor { get; set; }
        [XmlElement("MutingStatistics")]
        public EnableSwitchModel MutingStatistics { get; set; }
        [XmlElement("Maintenance")]
        public EnableSwitchModel Maintenance { get; set; }
        [XmlElement("VibrationDetection")]
        public EnableSwitchModel VibrationDetection { get; set; }
        [XmlElement("SettingRecovery")]
        public EnableSwitchModel SettingRecovery { get; set; }
        /// <summary>
        /// The XML element is named SynchronizedMethod while the property is SynchronizationMethod,
        /// so renaming either side breaks the mapping.
        /// </summary>
        [XmlElement("SynchronizedMethod")]
        public EnableSwitchModel SynchronizationMethod { get; set; }
        [XmlElement("TeachIn")]
        public EnableSwitchModel TeachIn { get; set; }
        [XmlElement("InterlockEdm")]
        public EnableSwitchModel InterlockEdm { get; set; }
        [XmlElement("TestInvert")]
        public EnableSwitchModel TestInvert { get; set; }
        [XmlElement("AuxLamp")]
        public EnableSwitchModel AuxLamp { get; set; }
        /// <summary>
        /// Filled from the AreaBeamIndicator element despite the short property name.
        /// </summary>
        [XmlElement("AreaBeamIndicator")]
        public EnableSwitchModel ABI { get; set; }
        [XmlElement("StableLightThreshold")]
        public EnableSwitchModel StableLightThreshold { get; set; }
        [XmlElement("FixedBlanking")]
        public EnableSwitchModel FixedBlanking { get; set; }
        [XmlElement("FloatingBlanking")]
        public EnableSwitchModel FloatingBlanking { get; set; }
        [XmlElement("MutingOverride")]
        public EnableSwitchModel MutingOverride { get; set; }
        [XmlElement("PreReset")]
        public EnableSwitchModel PreReset { get; set; }
        [XmlElement("ReducedResolution")]
        public EnableSwitchModel ReducedResolution { get; set; }
        [XmlElement("WarningZone")]
        public EnableSwitchModel WarningZone { get; set; }
        [XmlElement("ResponseTimeAdjustment")]
        public EnableSwitchModel ResponseTimeAdjustment { get; set; }
        [XmlElement("RangeSelection")]
        public EnableSwitchModel RangeSelection { get; set; }
        [XmlElement("PSDI")]
        public EnableSwitchModel PSDI { get; set; }
        [XmlElement("ResetSettings")]
        public EnableSwitchModel ResetSettings { get; set; }

        /// <summary>
        /// The serializer calls this constructor first and then overwrites only the attributes and
        /// elements present in the file. Absent attributes therefore stay as empty strings, and
        /// absent function elements stay as disabled switches instead of null.
        /// </summary>
        public FunctionListModel()
        {
            SensorForm = "";
            SensorType = "";
            SoftwareVersion = "";
            SensorCustomize = "";
            SensorSpecial = "";
            ParameterVersion = "";
            LightMonitor = new EnableSwitchModel();
            OperatingStatusMonitor = new EnableSwitchModel();
            MutingStatistics = new EnableSwitchModel();
            Maintenance = new EnableSwitchModel();
            VibrationDetection = new EnableSwitchModel();
            SettingRecovery = new EnableSwitchModel();
            SynchronizationMethod = new EnableSwitchModel();
            TeachIn = new EnableSwitchModel();
            InterlockEdm = new EnableSwitchModel();
            TestInvert = new EnableSwitchModel();
            AuxLamp = new EnableSwitchModel();
            ABI = new EnableSwitchModel();
            StableLightThreshold = new EnableSwitchModel();
            FixedBlanking = new EnableSwitchModel();
            FloatingBlanking = new EnableSwitchModel();
            MutingOverride = new EnableSwitchModel();
            PreReset = new EnableSwitchModel();
            ReducedResolution = new EnableSwitchModel();
            WarningZone = new EnableSwitchModel();
            ResponseTimeAdjustment = new EnableSwitchModel();
            RangeSelection = new EnableSwitchModel();
            PSDI = new EnableSwitchModel();
            ResetSettings = new EnableSwitchModel();
        }
    }

    [System.SerializableAttribute()]
    public class EnableSwitchModel
    {
        public EnableSwitchModel()
        {
            // An element without an IsEnable attribute keeps this default, so the function counts
            // as disabled.
            IsEnable = false;
        }

        [XmlAttribute("IsEnable")]
        public bool IsEnable { get; set; }
    }
    #endregion
}
