/*
 * Holds a snapshot of sensor status as plain mutable fields, with one Get/Set method pair per
 * field and no logic beyond storing and returning values. Most of the state is independent boolean
 * flags. A general set of flags comes first, then three parallel sets whose names carry the
 * prefixes C1, C2 and C3. After those come string readings, two blocks of per-CPU configuration (A
 * and B) that include integer settings, an error code of type EErrorCode, and a final group of
 * bool status flags. The constructor puts every field into a known default, so an instance can be
 * read before any setter runs. No method depends on another, so setters and getters can be called
 * in any order.
 */
namespace SDManager3.Common.Data
{
    /// <summary>
    /// An instance has no link to the device and is only as current as the last setter calls made
    /// on it. Each setter overwrites its one field and touches nothing else. Flags that look
    /// related, such as the general OSSD flag and the C1, C2 and C3 OSSD flags, can therefore
    /// disagree unless the code filling the instance keeps them consistent.
    /// </summary>
    public class CSensorSttsInfo
    {
        #region Work Variables
        /// <summary>
        /// General status flags. Each stays false until its setter is called with true. The class
        /// never derives one flag from another, so a caller that wants both the error lockout and
        /// the interlock state must set and read each one separately.
        /// </summary>
        private bool DbOSSD;
        private bool DbAuxOutput;
        private bool DbInterlock;
        private bool DbErrorLockout;
        private bool DbPowerOnTimeElapsed;
        private bool DbLoadOpenCloseCntExcess;
        private bool DbSTABLE;
        private bool DbBottomBeam;
        private bool DbTopBeam;
        private bool DbMut;
        private bool DbOvrd;
        private bool DbMutOvrd;
        /// <summary>
        /// Three numbered sequence-error flags with their own Get/Set pairs. They are stored apart
        /// from DbSeqError further down and nothing combines them into it, so SetSeqError1(true)
        /// leaves GetSeqError() unchanged.
        /// </summary>
        private bool DbSeqError0;
        private bool DbSeqError1;
        private bool DbSeqError2;
        private bool DbReceiveLightOnInfo;
        private bool DbResetTrigger;
        private bool DbLockoutResetTrigger;
        private bool DbMutBeamInterrupted;
        private bool DbEmissionStop;
        private bool DbNoise;
        private bool DbInterferenceOscillation;
        private bool DbLightIntensityDiagnosis;
        private bool DbWarningZoneInterrupted;
        private bool DbTeachIn;
        private bool DbTeachInError;
        private bool DbPreReset;
        private bool DbPSDIStts;
        private bool DbBlankingBeamLightReception;
        private bool DbFltBlankingLockoutDisabled;
        private bool DbInfoTrigger;
        private bool DbSpecifiedBeam;
        private bool DbEndCapLampOutput;
        private bool DbEndCapLampRed;
        private bool DbEndCapLampOrange;
        private bool DbEndCapLampGreen;
        private bool DbTeachingCheck;
        private bool DbTeachingReflect;
        /// <summary>
        /// Private like the fields above it, so it changes only through SetIsRunDynamicMut.
        /// </summary>
        private bool DbIsRunDynamicMut;
        /// <summary>
        /// Unlike most fields this one is public, so other code can assign it directly as well as
        /// through SetDynamicMutAreaReflect. Both routes write the same storage, and
        /// GetDynamicMutAreaReflect returns whichever write came last.
        /// </summary>
        public bool DbDynamicMutAreaReflect;

        /// <summary>
        /// The three interlock-sequence flags and DbSeqError are public fields that also have
        /// Get/Set pairs. Direct writes and setter calls are interchangeable and no method reacts
        /// to a change. A search for the setter alone will miss direct assignments when tracing who
        /// updates these values.
        /// </summary>
        public bool DbInterlockSeq0;
        public bool DbInterlockSeq1;
        public bool DbInterlockSeq2;
        public bool DbSeqError;

        /// <summary>
        /// Also public with matching Get/Set pairs, so the same direct-write point applies. These
        /// two are independent of DbMut, DbOvrd and DbMutOvrd, and of the MuteA, MuteB and Ovrd
        /// input flags that follow.
        /// </summary>
        public bool DbMutTurn;
        public bool DbOvrdTurn;
        /// <summary>
        /// Input flags, private again and reachable only through their setters. Each holds the
        /// value the caller last passed. The class does not pair MuteA with MuteB or check one
        /// input against another.
        /// </summary>
        private bool DbResetInput;
        private bool DbMuteBInput;
        private bool DbTESTInput;
        private bool DbEDMInput;
        private bool DbMuteAInput;
        private bool DbOvrdInput;
        private bool DbTeachInInput;
        private bool DbBlankingSetting;

        /// <summary>
        /// First of three blocks with identical layouts under the prefixes C1, C2 and C3. Each
        /// block repeats eight of the general flags, but as separate fields. SetC2_STABLE(true)
        /// leaves GetSTABLE() and GetC1_STABLE() as they were.
        /// </summary>
        private bool DbC1_OSSD;
        private bool DbC1_ReceiveLightOnInfo;
        private bool DbC1_SpecifiedBeam;
        private bool DbC1_PowerOnTimeElapsed;
        private bool DbC1_LightIntensityDiagnosis;
        private bool DbC1_STABLE;
        private bool DbC1_BottomBeam;
        private bool DbC1_TopBeam;

        private bool DbC2_OSSD;
        private bool DbC2_ReceiveLightOnInfo;
        private bool DbC2_SpecifiedBeam;
        private bool DbC2_PowerOnTimeElapsed;
        private bool DbC2_LightIntensityDiagnosis;
        private bool DbC2_STABLE;
        private bool DbC2_BottomBeam;
        private bool DbC2_TopBeam;

        private bool DbC3_OSSD;
        private bool DbC3_ReceiveLightOnInfo;
        private bool DbC3_SpecifiedBeam;
        private bool DbC3_PowerOnTimeElapsed;
        private bool DbC3_LightIntensityDiagnosis;
        private bool DbC3_STABLE;
        private bool DbC3_BottomBeam;
        private bool DbC3_TopBeam;

        /// <summary>
        /// A second run of eight flags per prefix follows, again in C1, C2, C3 order. It mirrors
        /// the general blanking reception, noise, interference, the three end-cap lamp colours,
        /// warning zone and muting beam flags. There is a prefixed copy of each lamp colour flag
        /// but none of DbEndCapLampOutput.
        /// </summary>
        private bool DbC1_BlankingBeamLightReception;
        private bool DbC1_Noise;
        private bool DbC1_InterferenceOscillation;
        private bool DbC1_EndCapLampRed;
        private bool DbC1_EndCapLampOrange;
        private bool DbC1_EndCapLampGreen;
        private bool DbC1_WarningZoneInterrupted;
        private bool DbC1_MutBeamInterrupted;

        private bool DbC2_BlankingBeamLightReception;
        private bool DbC2_Noise;
        private bool DbC2_InterferenceOscillation;
        private bool DbC2_EndCapLampRed;
        private bool DbC2_EndCapLampOrange;
        private bool DbC2_EndCapLampGreen;
        private bool DbC2_WarningZoneInterrupted;
        private bool DbC2_MutBeamInterrupted;

        private bool DbC3_BlankingBeamLightReception;
        private bool DbC3_Noise;
        private bool DbC3_InterferenceOscillation;
        private bool DbC3_EndCapLampRed;
        private bool DbC3_EndCapLampOrange;
        private bool DbC3_EndCapLampGreen;
        private bool DbC3_WarningZoneInterrupted;
        private bool DbC3_MutBeamInterrupted;

        /// <summary>
        /// Readings held as strings exactly as handed in. Nothing here parses, trims or checks
        /// units, so "12" and "abc" are both stored and returned unchanged. Any conversion belongs
        /// to the code that reads them.
        /// </summary>
        private string DstrPowerSupplyVoltage;
        private string DstrPowerOnTime;
        private string DstrLoadOpenCloseCnt;
        private string DstrResponseTimeMs;
        private string DstrResponseTimeUs;

        /// <summary>
        /// Configuration for CPU A. Most entries are bools, but the blanking and interlock settings
        /// are ints and can hold more than two states. Any int, including 0 and negatives, is
        /// stored as given.
        /// </summary>
        private bool DbCpuADipSwConf;
        private bool DbCpuAPnpNpn;
        private int DiCpuABlankingSetting;
        private int DiCpuAInterlockSetting;
        private bool DbCpuAEdmSetting;
		private bool DbCpuAScanCode;

		/// <summary>
		/// The same six entries for CPU B, kept separate from CPU A. The class never compares the
		/// two sets, so a mismatch shows only to code that reads both.
		/// </summary>
		private bool DbCpuBDipSwConf;
        private bool DbCpuBPnpNpn;
        private int DiCpuBBlankingSetting;
        private int DiCpuBInterlockSetting;
        private bool DbCpuBEdmSetting;
		private bool DbCpuBScanCode;

		/// <summary>
		/// A bool, like the Di-prefixed status fields at the end of the class; its Get/Set pair
		/// takes and returns bool.
		/// </summary>
		private bool DiIntelligentTapLockStatus;

        /// <summary>
        /// Held as the EErrorCode enum rather than a flag. The constructor starts it at NORMAL, so
        /// a fresh instance reports NORMAL until SetErrorCode is called.
        /// </summary>
        private Common.Settings.EErrorCode DeErrorCode;

        /// <summary>
        /// Final group of bool status flags, separate from the CPU A/B configuration above.
        /// DiInterlock1Status and DiInterlock2Status are not derived from either CPU interlock
        /// setting, and DiPnpNpn is independent of DbCpuAPnpNpn and DbCpuBPnpNpn.
        /// </summary>
        private bool DiDipSwitchStatus;
        private bool DiEDMStatus;
        private bool DiInterlock1Status;
        private bool DiInterlock2Status;
        private bool DiBlanking1Status;
        private bool DiBlanking2Status;
        private bool DiRangeStatus;
        private bool DiPnpNpn;
        #endregion

        #region Initialize
        /// <summary>
        /// Assigns a default to every field so each getter has a defined result straight after
        /// construction. For bools and ints these are the same values C# would supply anyway (false
        /// and 0). The strings differ from the language default: they start empty rather than null.
        /// The error code is set explicitly to NORMAL.
        /// </summary>
        public CSensorSttsInfo()
        {
            // The constructor takes no arguments, so every new instance starts from the same
            // all-false, all-zero state. There is no reset method, so a caller reusing an instance
            // must call each setter it needs to clear.
            DbOSSD = false;
            DbAuxOutput = false;
            DbInterlock = false;
            DbErrorLockout = false;
            DbPowerOnTimeElapsed = false;
            DbLoadOpenCloseCntExcess = false;
            DbSTABLE = false;
            DbBottomBeam = false;
            DbTopBeam = false;
            DbMut = false;
            DbOvrd = false;
            DbMutOvrd = false;

            DbSeqError0 = false;
            DbSeqError1 = false;
            DbSeqError2 = false;

            DbReceiveLightOnInfo = false;
            DbResetTrigger = false;
            DbLockoutResetTrigger = false;
            DbMutBeamInterrupted = false;
            DbEmissionStop = false;
            DbNoise = false;
            DbInterferenceOscillation = false;
            DbLightIntensityDiagnosis = false;
            DbWarningZoneInterrupted = false;
            DbTeachIn = false;
            DbTeachInError = false;
            DbPreReset = false;
            DbPSDIStts = false;
            DbBlankingBeamLightReception = false;
            DbFltBlankingLockoutDisabled = false;
            DbInfoTrigger = false;
            DbSpecifiedBeam = false;
            DbEndCapLampOutput = false;
            DbEndCapLampRed = false;
            DbEndCapLampOrange = false;
            DbEndCapLampGreen = false;
            DbTeachingCheck = false;
            DbTeachingReflect = false;
            DbIsRunDynamicMut = false;
            DbDynamicMutAreaReflect = false;

            DbInterlockSeq0 = false;
            DbInterlockSeq1 = false;
            DbInterlockSeq2 = false;
            DbSeqError = false;

            DbMutTurn = false;
            DbOvrdTurn = false;
            DbResetInput = false;
            DbMuteBInput = false;
            DbTESTInput = false;
            DbEDMInput = false;
            DbMuteAInput = false;
            DbOvrdInput = false;
            DbTeachInInput = false;
            DbBlankingSetting = false;

            DbC1_OSSD = false;
            DbC1_ReceiveLightOnInfo = false;
            DbC1_SpecifiedBeam = false;
            DbC1_PowerOnTimeElapsed = false;
            DbC1_LightIntensityDiagnosis = false;
            DbC1_STABLE = false;
            DbC1_BottomBeam = false;
            DbC1_TopBeam = false;

            DbC2_OSSD = false;
            DbC2_ReceiveLightOnInfo = false;
            DbC2_SpecifiedBeam = false;
            DbC2_PowerOnTimeElapsed = false;
            DbC2_LightIntensityDiagnosis = false;
            DbC2_STABLE = false;
            DbC2_BottomBeam = false;
            DbC2_TopBeam = false;

            DbC3_OSSD = false;
            DbC3_ReceiveLightOnInfo = false;
            DbC3_SpecifiedBeam = false;
            DbC3_PowerOnTimeElapsed = false;
            DbC3_LightIntensityDiagnosis = false;
            DbC3_STABLE = false;
            DbC3_BottomBeam = false;
            DbC3_TopBeam = false;

            DbC1_BlankingBeamLightReception = false;
            DbC1_Noise = false;
            DbC1_InterferenceOscillation = false;
            DbC1_EndCapLampRed = false;
            DbC1_EndCapLampOrange = false;
            DbC1_EndCapLampGreen = false;
            DbC1_WarningZoneInterrupted = false;
            DbC1_MutBeamInterrupted = false;

            DbC2_BlankingBeamLightReception = false;
            DbC2_Noise = false;
            DbC2_InterferenceOscillation = false;
            DbC2_EndCapLampRed = false;
            DbC2_EndCapLampOrange = false;
            DbC2_EndCapLampGreen = false;
            DbC2_WarningZoneInterrupted = false;
            DbC2_MutBeamInterrupted = false;

            DbC3_BlankingBeamLightReception = false;
            DbC3_Noise = false;
            DbC3_InterferenceOscillation = false;
            DbC3_EndCapLampRed = false;
            DbC3_EndCapLampOrange = false;
            DbC3_EndCapLampGreen = false;
            DbC3_WarningZoneInterrupted = false;
            DbC3_MutBeamInterrupted = false;

            // Because of these empty defaults, GetPowerOnTime() and the other string getters
            // return "" on a fresh instance rather than null. That holds until a caller passes
            // null to a setter, which is stored as is.
            DstrPowerSupplyVoltage = "";
            DstrPowerOnTime = "";
            DstrLoadOpenCloseCnt = "";
            DstrResponseTimeMs = "";
            DstrResponseTimeUs = "";

            DbCpuADipSwConf = false;
            DbCpuAPnpNpn = false;
            // Both CPU settings start at zero, and the class gives 0 no special meaning. A reader
            // cannot tell "set to 0" from "never set".
            DiCpuABlankingSetting = 0;
            DiCpuAInterlockSetting = 0;
            DbCpuAEdmSetting = false;
			DbCpuAScanCode = false;

			DbCpuBDipSwConf = false;
            DbCpuBPnpNpn = false;
            DiCpuBBlankingSetting = 0;
            DiCpuBInterlockSetting = 0;
            DbCpuBEdmSetting = false;
			DbCpuBScanCode = false;

			DiIntelligentTapLockStatus = false;

            DeErrorCode = SDManager3.Common.Settings.EErrorCode.NORMAL;

            // The trailing status flags also start false. Nothing recomputes them later, so they
            // stay false until their setters run.
            DiDipSwitchStatus = false;
            DiEDMStatus = false;
            DiInterlock1Status = false;
            DiInterlock2Status = false;
            DiBlanking1Status = false;
            DiBlanking2Status = false;
            DiRangeStatus = false;
            DiPnpNpn = false;
        }
        #endregion

        #region setter-getter
        /////////////////////////////////////
        //Data-Status-For-OSSD
        /////////////////////////////////////
        public bool GetOSSD()
        {
            // Every getter returns its field directly, with no computation, caching or side
            // effect. Calling any getter repeatedly or in any order gives the same value until the
            // matching setter runs.
            return DbOSSD;
        }

        public void SetOSSD(bool DbInOSSD)
        {
            // Every setter likewise assigns its argument with no validation and no notification,
            // so the last write wins. SetOSSD(true) followed by SetOSSD(false) leaves GetOSSD()
            // returning false, and no other field changes.
            DbOSSD = DbInOSSD;
        }

        /////////////////////////////////////
        //DbAuxOutput
        /////////////////////////////////////
        public bool GetAuxOutput()
        {
            return DbAuxOutput;
        }

        public void SetAuxOutput(bool DbInAuxOutput)
        {
            // The aux output flag is independent of DbOSSD and of all three prefixed OSSD flags.
            DbAuxOutput = DbInAuxOutput;
        }

        /////////////////////////////////////
        //DbInterlock
        /////////////////////////////////////
        public bool GetInterlock()
        {
            return DbInterlock;
        }

        public void SetInterlock(bool DbInInterlock)
        {
            DbInterlock = DbInInterlock;
        }

        /////////////////////////////////////
        //DbErrorLockout
        /////////////////////////////////////
        public bool GetErrorLockout()
        {
            return DbErrorLockout;
        }

        public void SetErrorLockout(bool DbInErrorLockout)
        {
            // Setting the lockout flag does not change DbLockoutResetTrigger, DbResetTrigger or
            // the error code; each of those has its own setter.
            DbErrorLockout = DbInErrorLockout;
        }

        /////////////////////////////////////
        //DbPowerOnTimeElapsed
        /////////////////////////////////////
        public bool GetPowerOnTimeElapsed()
        {
            return DbPowerOnTimeElapsed;
        }

        public void SetPowerOnTimeElapsed(bool DbInPowerOnTimeElapsed)
        {
            // Only this bool is stored here. The power-on time itself is the separate string read
            // through GetPowerOnTime, and setting one does not update the other.
            DbPowerOnTimeElapsed = DbInPowerOnTimeElapsed;
        }

        /////////////////////////////////////
        //DbLoadOpenCloseCntExcess
        /////////////////////////////////////
        public bool GetLoadOpenCloseCntExcess()
        {
            return DbLoadOpenCloseCntExcess;
        }

        public void SetLoadOpenCloseCntExcess(bool DbInLoadOpenCloseCntExcess)
        {
            // This flag and the count string from SetLoadOpenCloseCnt are stored independently.
            // The class never compares the count against any limit.
            DbLoadOpenCloseCntExcess = DbInLoadOpenCloseCntExcess;
        }

        /////////////////////////////////////
        //DbSTABLE
        /////////////////////////////////////
        public bool GetSTABLE()
        {
            return DbSTABLE;
        }

        public void SetSTABLE(bool DbInSTABLE)
        {
            DbSTABLE = DbInSTABLE;
        }

        /////////////////////////////////////
        //DbBottomBeam
        /////////////////////////////////////
        public bool GetBottomBeam()
        {
            return DbBottomBeam;
        }

        public void SetBottomBeam(bool DbInBottomBeam)
        {
            DbBottomBeam = DbInBottomBeam;
        }

        /////////////////////////////////////
        //DbTopBeam
        /////////////////////////////////////
        public bool GetTopBeam()
        {
            return DbTopBeam;
        }

        public void SetTopBeam(bool DbInTopBeam)
        {
            // The top and bottom beam flags are independent of each other, so both can be true at
            // once.
            DbTopBeam = DbInTopBeam;
        }

        /////////////////////////////////////
        //DbMut
        /////////////////////////////////////
        public bool GetMut()
        {
            return DbMut;
        }

        public void SetMut(bool DbInMut)
        {
            DbMut = DbInMut;
        }

        /////////////////////////////////////
        //DbOvrd
        /////////////////////////////////////
        public bool GetOvrd()
        {
            return DbOvrd;
        }

        public void SetOvrd(bool DbInOvrd)
        {
            DbOvrd = DbInOvrd;
        }

        /////////////////////////////////////
        //DbMutOvrd
        /////////////////////////////////////
        public bool GetMutOvrd()
        {
            return DbMutOvrd;
        }

        public void SetMutOvrd(bool DbInMutOvrd)
        {
            // DbMutOvrd is its own field and is not computed from DbMut or DbOvrd. After
            // SetMut(true) and SetOvrd(true), GetMutOvrd() stays false until SetMutOvrd(true) is
            // called.
            DbMutOvrd = DbInMutOvrd;
        }

        /////////////////////////////////////
        //DbSeqError0
        /////////////////////////////////////
        public bool GetSeqError0()
        {
            return DbSeqError0;
        }

        public void SetSeqError0(bool DbInSeqError0)
        {
            // Each numbered sequence-error flag is written on its own. A caller that needs to know
            // whether any of them is set must read all three.
            DbSeqError0 = DbInSeqError0;
        }

        /////////////////////////////////////
        //DbSeqError1
        /////////////////////////////////////
        public bool GetSeqError1()
        {
            return DbSeqError1;
        }

        public void SetSeqError1(bool DbInSeqError1)
        {
            DbSeqError1 = DbInSeqError1;
        }
        /////////////////////////////////////
        //DbSeqError2
        /////////////////////////////////////
        public bool GetSeqError2()
        {
            return DbSeqError2;
        }

        public void SetSeqError2(bool DbInSeqError2)
        {
            DbSeqError2 = DbInSeqError2;
        }

        /////////////////////////////////////
        //DbReceiveLightOnInfo
        /////////////////////////////////////
        public bool GetReceiveLightOnInfo()
        {
            return DbReceiveLightOnInfo;
        }

        public void SetReceiveLightOnInfo(bool DbInReceiveLightOnInfo)
        {
            DbReceiveLightOnInfo = DbInReceiveLightOnInfo;
        }

        /////////////////////////////////////
        //DbResetTrigger
        /////////////////////////////////////
        public bool GetResetTrigger()
        {
            return DbResetTrigger;
        }

        public void SetResetTrigger(bool DbInResetTrigger)
        {
            DbResetTrigger = DbInResetTrigger;
        }

        /////////////////////////////////////
        //DbLockoutResetTrigger
        /////////////////////////////////////
        public bool GetLockoutResetTrigger()
        {
            return DbLockoutResetTrigger;
        }

        public void SetLockoutResetTrigger(bool DbInLockoutResetTrigger)
        {
            // The lockout reset trigger is separate from DbResetTrigger. Reading either one does
            // not clear it, so a true value stays true until the caller sets it back to false.
            DbLockoutResetTrigger = DbInLockoutResetTrigger;
        }

        /////////////////////////////////////
        //DbMutBeamInterrupted
        /////////////////////////////////////
        public bool GetMutBeamInterrupted()
        {
            return DbMutBeamInterrupted;
        }

        public void SetMutBeamInterrupted(bool DbInMutBeamInterrupted)
        {
            DbMutBeamInterrupted = DbInMutBeamInterrupted;
        }

        /////////////////////////////////////
        //DbEmissionStop
        /////////////////////////////////////
        public bool GetEmissionStop()
        {
            return DbEmissionStop;
        }

        public void SetEmissionStop(bool DbInEmissionStop)
        {
            // Setting the emission-stop flag does not touch DbReceiveLightOnInfo or any beam flag.
            DbEmissionStop = DbInEmissionStop;
        }

        /////////////////////////////////////
        //DbNoise
        /////////////////////////////////////
        public bool GetNoise()
        {
            return DbNoise;
        }

        public void SetNoise(bool DbInNoise)
        {
            DbNoise = DbInNoise;
        }

        /////////////////////////////////////
        //DbInterferenceOscillation
        /////////////////////////////////////
        public bool GetInterferenceOscillation()
        {
            return DbInterferenceOscillation;
        }

        public void SetInterferenceOscillation(bool DbInInterferenceOscillation)
        {
            DbInterferenceOscillation = DbInInterferenceOscillation;
        }

        /////////////////////////////////////
        //DbLightIntensityDiagnosis
        /////////////////////////////////////
        public bool GetLightIntensityDiagnosis()
        {
            return DbLightIntensityDiagnosis;
        }

        public void SetLightIntensityDiagnosis(bool DbInLightIntensityDiagnosis)
        {
            DbLightIntensityDiagnosis = DbInLightIntensityDiagnosis;
        }

        /////////////////////////////////////
        //DbWarningZoneInterrupted
        /////////////////////////////////////
        public bool GetWarningZoneInterrupted()
        {
            return DbWarningZoneInterrupted;
        }

        public void SetWarningZoneInterrupted(bool DbInWarningZoneInterrupted)
        {
            // Only the general warning-zone flag is written; its C1, C2 and C3 copies keep their
            // values.
            DbWarningZoneInterrupted = DbInWarningZoneInterrupted;
        }

        /////////////////////////////////////
        //DbTeachIn
        /////////////////////////////////////
        public bool GetTeachIn()
        {
            return DbTeachIn;
        }

        public void SetTeachIn(bool DbInTeachIn)
        {
            DbTeachIn = DbInTeachIn;
        }

        /////////////////////////////////////
        //DbTeachInError
        /////////////////////////////////////
        public bool GetTeachInError()
        {
            return DbTeachInError;
        }

        public void SetTeachInError(bool DbInTeachInError)
        {
            DbTeachInError = DbInTeachInError;
        }

        /////////////////////////////////////
        //DbPreReset
        /////////////////////////////////////
        public bool GetPreReset()
        {
            return DbPreReset;
        }

        public void SetPreReset(bool DbInPreReset)
        {
            DbPreReset = DbInPreReset;
        }

        /////////////////////////////////////
        //DbPSDIStts
        /////////////////////////////////////
        public bool GetPSDIStts()
        {
            return DbPSDIStts;
        }

        public void SetPSDIStts(bool DbInPSDIStts)
        {
            // PSDI status is a single bool; no count or sequence for it is kept.
            DbPSDIStts = DbInPSDIStts;
        }

        /////////////////////////////////////
        //DbBlankingBeamLightReception
        /////////////////////////////////////
        public bool GetBlankingBeamLightReception()
        {
            return DbBlankingBeamLightReception;
        }

        public void SetBlankingBeamLightReception(bool DbInBlankingBeamLightReception)
        {
            DbBlankingBeamLightReception = DbInBlankingBeamLightReception;
        }

        /////////////////////////////////////
        //DbFltBlankingLockoutDisabled
        /////////////////////////////////////
        public bool GetFltBlankingLockoutDisabled()
        {
            return DbFltBlankingLockoutDisabled;
        }

        public void SetFltBlankingLockoutDisabled(bool DbInFltBlankingLockoutDisabled)
        {
            DbFltBlankingLockoutDisabled = DbInFltBlankingLockoutDisabled;
        }

        /////////////////////////////////////
        //DbInfoTrigger
        /////////////////////////////////////
        public bool GetInfoTrigger()
        {
            return DbInfoTrigger;
        }

        public void SetInfoTrigger(bool DbInInfoTrigger)
        {
            // The info trigger stays true until the caller sets it false; getting it does not
            // reset it.
            DbInfoTrigger = DbInInfoTrigger;
        }

        /////////////////////////////////////
        //DbSpecifiedBeam
        /////////////////////////////////////
        public bool GetSpecifiedBeam()
        {
            return DbSpecifiedBeam;
        }

        public void SetSpecifiedBeam(bool DbInSpecifiedBeam)
        {
            DbSpecifiedBeam = DbInSpecifiedBeam;
        }

        /////////////////////////////////////
        //DbEndCapLampOutput
        /////////////////////////////////////
        public bool GetEndCapLampOutput()
        {
            return DbEndCapLampOutput;
        }

        public void SetEndCapLampOutput(bool DbInEndCapLampOutput)
        {
            // The lamp output flag and the three colour flags are independent. More than one
            // colour can be true at once, and colours can be true while the output flag is false,
            // because no setter checks the others.
            DbEndCapLampOutput = DbInEndCapLampOutput;
        }

        /////////////////////////////////////
        //DbEndCapLampRed
        /////////////////////////////////////
        public bool GetEndCapLampRed()
        {
            return DbEndCapLampRed;
        }

        public void SetEndCapLampRed(bool DbInEndCapLampRed)
        {
            DbEndCapLampRed = DbInEndCapLampRed;
        }

        /////////////////////////////////////
        //DbEndCapLampOrange
        /////////////////////////////////////
        public bool GetEndCapLampOrange()
        {
            return DbEndCapLampOrange;
        }

        public void SetEndCapLampOrange(bool DbInEndCapLampOrange)
        {
            DbEndCapLampOrange = DbInEndCapLampOrange;
        }

        /////////////////////////////////////
        //DbEndCapLampGreen
        /////////////////////////////////////
        public bool GetEndCapLampGreen()
        {
            return DbEndCapLampGreen;
        }

        public void SetEndCapLampGreen(bool DbInEndCapLampGreen)
        {
            DbEndCapLampGreen = DbInEndCapLampGreen;
        }

        //teaching
        public bool GetTeachingCheck()
        {
            return DbTeachingCheck;
        }

        public void SetTeachingCheck(bool DbValue)
        {
            // Independent of DbTeachIn and DbTeachInError; changing one teaching flag leaves the
            // others untouched.
            DbTeachingCheck = DbValue;
        }

        public bool GetTeachingReflect()
        {
            return DbTeachingReflect;
        }

        public void SetTeachingReflect(bool DbValue)
        {
            DbTeachingReflect = DbValue;
        }

        public bool GetIsRunDynamicMut()
        {
            return DbIsRunDynamicMut;
        }

        public void SetIsRunDynamicMut(bool DbValue)
        {
            DbIsRunDynamicMut = DbValue;
        }

        public bool GetDynamicMutAreaReflect()
        {
            return DbDynamicMutAreaReflect;
        }

        public void SetDynamicMutAreaReflect(bool DbValue)
        {
            // Writes the public field. A direct assignment elsewhere has the same effect, so the
            // value read back may come from either path.
            DbDynamicMutAreaReflect = DbValue;
        }

        public bool GetInterlockSeq0()
        {
            return DbInterlockSeq0;
        }

        public void SetInterlockSeq0(bool DbValue)
        {
            // The same pattern holds for the public interlock-sequence fields: this setter is one
            // of two ways to change them.
            DbInterlockSeq0 = DbValue;
        }

        public bool GetInterlockSeq1()
        {
            return DbInterlockSeq1;
        }

        public void SetInterlockSeq1(bool DbValue)
        {
            DbInterlockSeq1 = DbValue;
        }

        public bool GetInterlockSeq2()
        {
            return DbInterlockSeq2;
        }

        public void SetInterlockSeq2(bool DbValue)
        {
            DbInterlockSeq2 = DbValue;
        }

        public bool GetSeqError()
        {
            return DbSeqError;
        }

        public void SetSeqError(bool DbValue)
        {
            // Sets only DbSeqError. The three numbered sequence-error flags keep their values, and
            // their setters do not update this one.
            DbSeqError = DbValue;
        }

        public bool GetMutTurn()
        {
            return DbMutTurn;
        }

        public void SetMutTurn(bool DbValue)
        {
            // DbMutTurn and DbOvrdTurn are public too, so this setter and direct assignment are
            // interchangeable.
            DbMutTurn = DbValue;
        }

        public bool GetOvrdTurn()
        {
            return DbOvrdTurn;
        }

        public void SetOvrdTurn(bool DbValue)
        {
            DbOvrdTurn = DbValue;
        }

        public bool GetResetInput()
        {
            return DbResetInput;
        }

        public void SetResetInput(bool DbInResetInput)
        {
            // Each input setter stores one bool. Edges and timing of the input are not tracked,
            // only the last value passed.
            DbResetInput = DbInResetInput;
        }

        public bool GetMuteBInput()
        {
            return DbMuteBInput;
        }

        public void SetMuteBInput(bool DbInMuteBInput)
        {
            DbMuteBInput = DbInMuteBInput;
        }

        public bool GetTESTInput()
        {
            return DbTESTInput;
        }

        public void SetTESTInput(bool DbInTESTInput)
        {
            DbTESTInput = DbInTESTInput;
        }

        public bool GetEDMInput()
        {
            return DbEDMInput;
        }

        public void SetEDMInput(bool DbInEDMInput)
        {
            DbEDMInput = DbInEDMInput;
        }

        public bool GetMuteAInput()
        {
            return DbMuteAInput;
        }

        public void SetMuteAInput(bool DbInMuteAInput)
        {
            DbMuteAInput = DbInMuteAInput;
        }

        public bool GetOvrdInput()
        {
            return DbOvrdInput;
        }

        public void SetOvrdInput(bool DbInOvrdInput)
        {
            DbOvrdInput = DbInOvrdInput;
        }

        public bool GetTeachInInput()
        {
            return DbTeachInInput;
        }

        public void SetTeachInInput(bool DbInTeachInInput)
        {
            DbTeachInInput = DbInTeachInInput;
        }

        public bool GetBlankingSetting()
        {
            return DbBlankingSetting;
        }

        public void SetBlankingSetting(bool DbValue)
        {
            // DbBlankingSetting is a single bool. It is separate from the int blanking settings of
            // CPU A and B and from DiBlanking1Status and DiBlanking2Status.
            DbBlankingSetting = DbValue;
        }

        public bool GetC1_OSSD()
        {
            return DbC1_OSSD;
        }

        public void SetC1_OSSD(bool DbInC1_OSSD)
        {
            // Per-prefix setters write only their own prefixed field. Keeping the C1, C2 and C3
            // values in step with each other, or with the general flag, is left to the caller.
            DbC1_OSSD = DbInC1_OSSD;
        }

        public bool GetC1_ReceiveLightOnInfo()
        {
            return DbC1_ReceiveLightOnInfo;
        }

        public void SetC1_ReceiveLightOnInfo(bool DbInC1_ReceiveLightOnInfo)
        {
            DbC1_ReceiveLightOnInfo = DbInC1_ReceiveLightOnInfo;
        }

        public bool GetC1_SpecifiedBeam()
        {
            return DbC1_SpecifiedBeam;
        }

        public void SetC1_SpecifiedBeam(bool DbInC1_SpecifiedBeam)
        {
            DbC1_SpecifiedBeam = DbInC1_SpecifiedBeam;
        }

        public bool GetC1_PowerOnTimeElapsed()
        {
            return DbC1_PowerOnTimeElapsed;
        }

        public void SetC1_PowerOnTimeElapsed(bool DbInC1_PowerOnTimeElapsed)
        {
            DbC1_PowerOnTimeElapsed = DbInC1_PowerOnTimeElapsed;
        }

        public bool GetC1_LightIntensityDiagnosis()
        {
            return DbC1_LightIntensityDiagnosis;
        }

        public void SetC1_LightIntensityDiagnosis(bool DbInC1_LightIntensityDiagnosis)
        {
            DbC1_LightIntensityDiagnosis = DbInC1_LightIntensityDiagnosis;
        }

        public bool GetC1_STABLE()
        {
            return DbC1_STABLE;
        }

        public void SetC1_STABLE(bool DbInC1_STABLE)
        {
            DbC1_STABLE = DbInC1_STABLE;
        }

        public bool GetC1_BottomBeam()
        {
            return DbC1_BottomBeam;
        }

        public void SetC1_BottomBeam(bool DbInC1_BottomBeam)
        {
            DbC1_BottomBeam = DbInC1_BottomBeam;
        }

        public bool GetC1_TopBeam()
        {
            return DbC1_TopBeam;
        }

        public void SetC1_TopBeam(bool DbInC1_TopBeam)
        {
            DbC1_TopBeam = DbInC1_TopBeam;
        }

        public bool GetC2_OSSD()
        {
            return DbC2_OSSD;
        }

        public void SetC2_OSSD(bool DbInC2_OSSD)
        {
            // The C2 block has the same eight flags and behaviour as C1, stored in its own fields.
            DbC2_OSSD = DbInC2_OSSD;
        }

        public bool GetC2_ReceiveLightOnInfo()
        {
            return DbC2_ReceiveLightOnInfo;
        }

        public void SetC2_ReceiveLightOnInfo(bool DbInC2_ReceiveLightOnInfo)
        {
            DbC2_ReceiveLightOnInfo = DbInC2_ReceiveLightOnInfo;
        }

        public bool GetC2_SpecifiedBeam()
        {
            return DbC2_SpecifiedBeam;
        }

        public void SetC2_SpecifiedBeam(bool DbInC2_SpecifiedBeam)
        {
            DbC2_SpecifiedBeam = DbInC2_SpecifiedBeam;
        }

        public bool GetC2_PowerOnTimeElapsed()
        {
            return DbC2_PowerOnTimeElapsed;
        }

        public void SetC2_PowerOnTimeElapsed(bool DbInC2_PowerOnTimeElapsed)
        {
            DbC2_PowerOnTimeElapsed = DbInC2_PowerOnTimeElapsed;
        }

        public bool GetC2_LightIntensityDiagnosis()
        {
            return DbC2_LightIntensityDiagnosis;
        }

        public void SetC2_LightIntensityDiagnosis(bool DbInC2_LightIntensityDiagnosis)
        {
            DbC2_LightIntensityDiagnosis = DbInC2_LightIntensityDiagnosis;
        }

        public bool GetC2_STABLE()
        {
            return DbC2_STABLE;
        }

        public void SetC2_STABLE(bool DbInC2_STABLE)
        {
            DbC2_STABLE = DbInC2_STABLE;
        }

        public bool GetC2_BottomBeam()
        {
            return DbC2_BottomBeam;
        }

        public void SetC2_BottomBeam(bool DbInC2_BottomBeam)
        {
            DbC2_BottomBeam = DbInC2_BottomBeam;
        }

        public bool GetC2_TopBeam()
        {
            return DbC2_TopBeam;
        }

        public void SetC2_TopBeam(bool DbInC2_TopBeam)
        {
            DbC2_TopBeam = DbInC2_TopBeam;
        }

        public bool GetC3_OSSD()
        {
            return DbC3_OSSD;
        }

        public void SetC3_OSSD(bool DbInC3_OSSD)
        {
            // The C3 block is the last of the three. The class offers no indexed access by prefix
            // number, so code covering all prefixes has to call each named method.
            DbC3_OSSD = DbInC3_OSSD;
        }

        public bool GetC3_ReceiveLightOnInfo()
        {
            return DbC3_ReceiveLightOnInfo;
        }

        public void SetC3_ReceiveLightOnInfo(bool DbInC3_ReceiveLightOnInfo)
        {
            DbC3_ReceiveLightOnInfo = DbInC3_ReceiveLightOnInfo;
        }

        public bool GetC3_SpecifiedBeam()
        {
            return DbC3_SpecifiedBeam;
        }

        public void SetC3_SpecifiedBeam(bool DbInC3_SpecifiedBeam)
        {
            DbC3_SpecifiedBeam = DbInC3_SpecifiedBeam;
        }

        public bool GetC3_PowerOnTimeElapsed()
        {
            return DbC3_PowerOnTimeElapsed;
        }

        public void SetC3_PowerOnTimeElapsed(bool DbInC3_PowerOnTimeElapsed)
        {
            DbC3_PowerOnTimeElapsed = DbInC3_PowerOnTimeElapsed;
        }

        public bool GetC3_LightIntensityDiagnosis()
        {
            return DbC3_LightIntensityDiagnosis;
        }

        public void SetC3_LightIntensityDiagnosis(bool DbInC3_LightIntensityDiagnosis)
        {
            DbC3_LightIntensityDiagnosis = DbInC3_LightIntensityDiagnosis;
        }

        public bool GetC3_STABLE()
        {
            return DbC3_STABLE;
        }

        public void SetC3_STABLE(bool DbInC3_STABLE)
        {
            DbC3_STABLE = DbInC3_STABLE;
        }

        public bool GetC3_BottomBeam()
        {
            return DbC3_BottomBeam;
        }

        public void SetC3_BottomBeam(bool DbInC3_BottomBeam)
        {
            DbC3_BottomBeam = DbInC3_BottomBeam;
        }

        public bool GetC3_TopBeam()
        {
            return DbC3_TopBeam;
        }

        public void SetC3_TopBeam(bool DbInC3_TopBeam)
        {
            DbC3_TopBeam = DbInC3_TopBeam;
        }

        public bool GetC1_BlankingBeamLightReception()
        {
            return DbC1_BlankingBeamLightReception;
        }

        public void SetC1_BlankingBeamLightReception(bool DbInC1_BlankingBeamLightReception)
        {
            // The second per-prefix run begins here. Like the first, it mirrors general flags
            // without reading or updating them.
            DbC1_BlankingBeamLightReception = DbInC1_BlankingBeamLightReception;
        }

        public bool GetC1_Noise()
        {
            return DbC1_Noise;
        }

        public void SetC1_Noise(bool DbInC1_Noise)
        {
            DbC1_Noise = DbInC1_Noise;
        }

        public bool GetC1_InterferenceOscillation()
        {
            return DbC1_InterferenceOscillation;
        }

        public void SetC1_InterferenceOscillation(bool DbInC1_InterferenceOscillation)
        {
            DbC1_InterferenceOscillation = DbInC1_InterferenceOscillation;
        }

        public bool GetC1_EndCapLampRed()
        {
            return DbC1_EndCapLampRed;
        }

        public void SetC1_EndCapLampRed(bool DbInC1_EndCapLampRed)
        {
            // Prefixed lamp colours are independent of one another and of the general
            // DbEndCapLampRed, DbEndCapLampOrange and DbEndCapLampGreen flags.
            DbC1_EndCapLampRed = DbInC1_EndCapLampRed;
        }

        public bool GetC1_EndCapLampOrange()
        {
            return DbC1_EndCapLampOrange;
        }

        public void SetC1_EndCapLampOrange(bool DbInC1_EndCapLampOrange)
        {
            DbC1_EndCapLampOrange = DbInC1_EndCapLampOrange;
        }

        public bool GetC1_EndCapLampGreen()
        {
            return DbC1_EndCapLampGreen;
        }

        public void SetC1_EndCapLampGreen(bool DbInC1_EndCapLampGreen)
        {
            DbC1_EndCapLampGreen = DbInC1_EndCapLampGreen;
        }

        public bool GetC1_WarningZoneInterrupted()
        {
            return DbC1_WarningZoneInterrupted;
        }

        public void SetC1_WarningZoneInterrupted(bool DbInC1_WarningZoneInterrupted)
        {
            DbC1_WarningZoneInterrupted = DbInC1_WarningZoneInterrupted;
        }

        public bool GetC1_MutBeamInterrupted()
        {
            return DbC1_MutBeamInterrupted;
        }

        public void SetC1_MutBeamInterrupted(bool DbInC1_MutBeamInterrupted)
        {
            DbC1_MutBeamInterrupted = DbInC1_MutBeamInterrupted;
        }

        public bool GetC2_BlankingBeamLightReception()
        {
            return DbC2_BlankingBeamLightReception;
        }

        public void SetC2_BlankingBeamLightReception(bool DbInC2_BlankingBeamLightReception)
        {
            DbC2_BlankingBeamLightReception = DbInC2_BlankingBeamLightReception;
        }

        public bool GetC2_Noise()
        {
            return DbC2_Noise;
        }

        public void SetC2_Noise(bool DbInC2_Noise)
        {
            DbC2_Noise = DbInC2_Noise;
        }

        public bool GetC2_InterferenceOscillation()
        {
            return DbC2_InterferenceOscillation;
        }

        public void SetC2_InterferenceOscillation(bool DbInC2_InterferenceOscillation)
        {
            DbC2_InterferenceOscillation = DbInC2_InterferenceOscillation;
        }

        public bool GetC2_EndCapLampRed()
        {
            return DbC2_EndCapLampRed;
        }

        public void SetC2_EndCapLampRed(bool DbInC2_EndCapLampRed)
        {
            DbC2_EndCapLampRed = DbInC2_EndCapLampRed;
        }

        public bool GetC2_EndCapLampOrange()
        {
            return DbC2_EndCapLampOrange;
        }

        public void SetC2_EndCapLampOrange(bool DbInC2_EndCapLampOrange)
        {
            DbC2_EndCapLampOrange = DbInC2_EndCapLampOrange;
        }

        public bool GetC2_EndCapLampGreen()
        {
            return DbC2_EndCapLampGreen;
        }

        public void SetC2_EndCapLampGreen(bool DbInC2_EndCapLampGreen)
        {
            DbC2_EndCapLampGreen = DbInC2_EndCapLampGreen;
        }

        public bool GetC2_WarningZoneInterrupted()
        {
            return DbC2_WarningZoneInterrupted;
        }

        public void SetC2_WarningZoneInterrupted(bool DbInC2_WarningZoneInterrupted)
        {
            DbC2_WarningZoneInterrupted = DbInC2_WarningZoneInterrupted;
        }

        public bool GetC2_MutBeamInterrupted()
        {
            return DbC2_MutBeamInterrupted;
        }

        public void SetC2_MutBeamInterrupted(bool DbInC2_MutBeamInterrupted)
        {
            DbC2_MutBeamInterrupted = DbInC2_MutBeamInterrupted;
        }

        public bool GetC3_BlankingBeamLightReception()
        {
            return DbC3_BlankingBeamLightReception;
        }

        public void SetC3_BlankingBeamLightReception(bool DbInC3_BlankingBeamLightReception)
        {
            DbC3_BlankingBeamLightReception = DbInC3_BlankingBeamLightReception;
        }

        public bool GetC3_Noise()
        {
            return DbC3_Noise;
        }

        public void SetC3_Noise(bool DbInC3_Noise)
        {
            DbC3_Noise = DbInC3_Noise;
        }

        public bool GetC3_InterferenceOscillation()
        {
            return DbC3_InterferenceOscillation;
        }

        public void SetC3_InterferenceOscillation(bool DbInC3_InterferenceOscillation)
        {
            DbC3_InterferenceOscillation = DbInC3_InterferenceOscillation;
        }

        public bool GetC3_EndCapLampRed()
        {
            return DbC3_EndCapLampRed;
        }

        public void SetC3_EndCapLampRed(bool DbInC3_EndCapLampRed)
        {
            DbC3_EndCapLampRed = DbInC3_EndCapLampRed;
        }

        public bool GetC3_EndCapLampOrange()
        {
            return DbC3_EndCapLampOrange;
        }

        public void SetC3_EndCapLampOrange(bool DbInC3_EndCapLampOrange)
        {
            DbC3_EndCapLampOrange = DbInC3_EndCapLampOrange;
        }

        public bool GetC3_EndCapLampGreen()
        {
            return DbC3_EndCapLampGreen;
        }

        public void SetC3_EndCapLampGreen(bool DbInC3_EndCapLampGreen)
        {
            DbC3_EndCapLampGreen = DbInC3_EndCapLampGreen;
        }

        public bool GetC3_WarningZoneInterrupted()
        {
            return DbC3_WarningZoneInterrupted;
        }

        public void SetC3_WarningZoneInterrupted(bool DbInC3_WarningZoneInterrupted)
        {
            DbC3_WarningZoneInterrupted = DbInC3_WarningZoneInterrupted;
        }

        public bool GetC3_MutBeamInterrupted()
        {
            return DbC3_MutBeamInterrupted;
        }

        public void SetC3_MutBeamInterrupted(bool DbInC3_MutBeamInterrupted)
        {
            // Muting-beam flags exist in general and per-prefix forms; this setter changes only
            // the C3 copy.
            DbC3_MutBeamInterrupted = DbInC3_MutBeamInterrupted;
        }

        //***Power-On-Time***
        public string GetPowerOnTime()
        {
            // String getters return the stored reference itself, which on a fresh instance is the
            // empty string set by the constructor.
            return DstrPowerOnTime;
        }

        public void SetPowerOnTime(string DstrInPowerOnTime)
        {
            // Accepts any string, null included, and keeps it as given; no format for the time
            // value is enforced here.
            DstrPowerOnTime = DstrInPowerOnTime;
        }

        //***Load-Open-Close-Count***
        public string GetLoadOpenCloseCnt()
        {
            return DstrLoadOpenCloseCnt;
        }

        public void SetLoadOpenCloseCnt(string DstrInLoadOpenCloseCnt)
        {
            // The count arrives as text, so a caller must parse it before any numeric comparison.
            // DbLoadOpenCloseCntExcess is not updated from it.
            DstrLoadOpenCloseCnt = DstrInLoadOpenCloseCnt;
        }

        //***PowerSupplyVoltage***
        public string GetPowerSupplyVoltage()
        {
            return DstrPowerSupplyVoltage;
        }

        public void SetPowerSupplyVoltage(string DstrInPowerSupplyVoltage)
        {
            // Stored as text, with no range or unit check here.
            DstrPowerSupplyVoltage = DstrInPowerSupplyVoltage;
        }

        //***Response-Time-Ms***
        public string GetResponseTimeMs()
        {
            return DstrResponseTimeMs;
        }

        public void SetResponseTimeMs(string DstrInResponseTimeMs)
        {
            // The milliseconds and microseconds strings are unlinked: setting one leaves the other
            // as it was. A caller combining them must read both.
            DstrResponseTimeMs = DstrInResponseTimeMs;
        }

        //***Response-Time-Us***
        public string GetResponseTimeUs()
        {
            return DstrResponseTimeUs;
        }

        public void SetResponseTimeUs(string DstrInResponseTimeUs)
        {
            // As with the other string setters, passing null replaces the empty default, and
            // GetResponseTimeUs() then returns null.
            DstrResponseTimeUs = DstrInResponseTimeUs;
        }

        public bool GetCpuADipSwConf()
        {
            return DbCpuADipSwConf;
        }

        public void SetCpuADipSwConf(bool DbValue)
        {
            DbCpuADipSwConf = DbValue;
        }

        public bool GetCpuAPnpNpn()
        {
            return DbCpuAPnpNpn;
        }

        public void SetCpuAPnpNpn(bool DbValue)
        {
            DbCpuAPnpNpn = DbValue;
        }

        public int GetCpuABlankingSetting()
        {
            return DiCpuABlankingSetting;
        }

        public void SetCpuABlankingSetting(int DiValue)
        {
            // Any int is kept without a range check. SetCpuABlankingSetting(3) makes
            // GetCpuABlankingSetting() return 3, and SetCpuABlankingSetting(-1) makes it return
            // -1.
            DiCpuABlankingSetting = DiValue;
        }

        public int GetCpuAInterlockSetting()
        {
            return DiCpuAInterlockSetting;
        }

        public void SetCpuAInterlockSetting(int DiValue)
        {
            // CPU A's interlock setting is also a raw int. Nothing maps it to DbInterlock,
            // DiInterlock1Status or DiInterlock2Status.
            DiCpuAInterlockSetting = DiValue;
        }

        public bool GetCpuAEdmSetting()
        {
            return DbCpuAEdmSetting;
        }

        public void SetCpuAEdmSetting(bool DbValue)
        {
            DbCpuAEdmSetting = DbValue;
        }

        public bool GetCpuAScanCode()
        {
            return DbCpuAScanCode;
        }

        public void SetCpuAScanCode(bool DbValue)
        {
            // CPU B's scan-code flag has its own field and setter, so this one changes only CPU A.
            DbCpuAScanCode = DbValue;
        }

        public bool GetCpuBDipSwConf()
        {
            return DbCpuBDipSwConf;
        }

        public void SetCpuBDipSwConf(bool DbValue)
        {
            // CPU B setters mirror CPU A one for one, and writing B never changes A.
            DbCpuBDipSwConf = DbValue;
        }

        public bool GetCpuBPnpNpn()
        {
            return DbCpuBPnpNpn;
        }

        public void SetCpuBPnpNpn(bool DbValue)
        {
            DbCpuBPnpNpn = DbValue;
        }

        public int GetCpuBBlankingSetting()
        {
            return DiCpuBBlankingSetting;
        }

        public void SetCpuBBlankingSetting(int DiValue)
        {
            // Uses the same unchecked int storage as CPU A's blanking setting.
            DiCpuBBlankingSetting = DiValue;
        }

        public int GetCpuBInterlockSetting()
        {
            return DiCpuBInterlockSetting;
        }

        public void SetCpuBInterlockSetting(int DiValue)
        {
            // Any int is stored; there is no link to CPU A's interlock setting or to the interlock
            // status flags.
            DiCpuBInterlockSetting = DiValue;
        }

        public bool GetCpuBEdmSetting()
        {
            return DbCpuBEdmSetting;
        }

        public void SetCpuBEdmSetting(bool DbValue)
        {
            DbCpuBEdmSetting = DbValue;
        }

        public bool GetCpuBScanCode()
        {
            return DbCpuBScanCode;
        }

        public void SetCpuBScanCode(bool DbValue)
        {
            DbCpuBScanCode = DbValue;
        }

        public bool GetIntelligentTapLockStatus()
        {
            return DiIntelligentTapLockStatus;
        }

        public void SetIntelligentTapLockStatus(bool DiValue)
        {
            // The parameter is named DiValue but is a bool, matching the field.
            DiIntelligentTapLockStatus = DiValue;
        }

        public SDManager3.Common.Settings.EErrorCode GetErrorCode()
        {
            return DeErrorCode;
        }

        public void SetErrorCode(SDManager3.Common.Settings.EErrorCode DeInErrorCode)
        {
            // Replaces the stored code with any EErrorCode value given, including NORMAL. Nothing
            // else, such as DbErrorLockout, changes with it.
            DeErrorCode = DeInErrorCode;
        }

        public bool GetDipSwitchStatus()
        {
            return DiDipSwitchStatus;
        }

        public void SetDipSwitchStatus(bool DiValue)
        {
            // The remaining status setters each store one bool, with no link to the CPU
            // configuration fields.
            DiDipSwitchStatus = DiValue;
        }

        public bool GetEDMStatus()
        {
            return DiEDMStatus;
        }

        public void SetEDMStatus(bool DiValue)
        {
            DiEDMStatus = DiValue;
        }

        public bool GetInterlock1Status()
        {
            return DiInterlock1Status;
        }

        public void SetInterlock1Status(bool DiValue)
        {
            DiInterlock1Status = DiValue;
        }

        public bool GetInterlock2Status()
        {
            return DiInterlock2Status;
        }

        public void SetInterlock2Status(bool DiValue)
        {
            DiInterlock2Status = DiValue;
        }

        public bool GetBlanking1Status()
        {
            return DiBlanking1Status;
        }

        public void SetBlanking1Status(bool DiValue)
        {
            DiBlanking1Status = DiValue;
        }

        public bool GetBlanking2Status()
        {
            return DiBlanking2Status;
        }

        public void SetBlanking2Status(bool DiValue)
        {
            DiBlanking2Status = DiValue;
        }

        public bool GetRangeStatus()
        {
            return DiRangeStatus;
        }

        public void SetRangeStatus(bool DiValue)
        {
            // Range status is a plain bool; no numeric range value is stored anywhere in the
            // class.
            DiRangeStatus = DiValue;
        }

        public bool GetPnpNpn()
        {
            return DiPnpNpn;
        }

        public void SetPnpNpn(bool DiValue)
        {
            // Changes only DiPnpNpn, so it can disagree with GetCpuAPnpNpn() and GetCpuBPnpNpn()
            // if callers set them differently.
            DiPnpNpn = DiValue;
        }
        #endregion
    }
}
