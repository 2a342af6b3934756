/*
 * Holds one complete set of sensor setting parameters as a single in-memory object. Eleven
 * per-channel groups are kept as lists. The constructor seeds each list with three entries created
 * with 0, 1 and 2, and callers read or replace an entry by matching a requested value against each
 * entry's GetChannel(). The remaining settings are single objects, also created by the
 * constructor, and are exposed through plain getters and setters. Getters hand back the stored
 * reference rather than making a copy here, so a caller who edits a returned object changes this
 * container's state without calling any setter.
 */
using System.Collections.Generic;

using SDManager3.Common.Settings;

namespace SDManager3.Common.Data
{
    /// <summary>
    /// No method here checks channel ranges or null arguments, and nothing synchronises access, so
    /// concurrent readers and writers have to coordinate outside this class.
    /// </summary>
    public class CSettingParameter
    {
        /// <summary>
        /// SetSensorBasic only ever overwrites an existing slot in this list, so within this class
        /// its count stays at three and its order stays at construction order.
        /// </summary>
        private List<CSensorBasic> DlstSensorBasic;
        /// <summary>
        /// The setters for this list and the other per-channel lists below remove any matching
        /// entries and then append the new one, so after a set the list order no longer follows
        /// construction order.
        /// </summary>
        private List<CStringArea> DlstStringArea;
        private List<CPowerOnTime> DlstPowerOnTime;
        /// <summary>
        /// Second list of the same element type as DlstPowerOnTime, seeded separately with its own
        /// three entries and read through GetPowerOnTimeEmt.
        /// </summary>
        private List<CPowerOnTime> DlstPowerOnTimeEmt;
        private List<CMutZone> DlstMutZone;
        /// <summary>
        /// Three independent lists of one element type, each seeded with its own new entries by
        /// InitFixBlanking; each _0/_1/_2 accessor pair works only on the list with the matching
        /// suffix.
        /// </summary>
        private List<CFixBlanking> DlstFixBlanking_0; 
        private List<CFixBlanking> DlstFixBlanking_1;
        private List<CFixBlanking> DlstFixBlanking_2;
        private List<CFltBlanking> DlstFltBlanking_0;
        private List<CWarningZoneFunc> DlstWarningZoneFunc;
        private List<CSpecifiedBeamSetting> DlstSpecifiedBeamSetting;
        /// <summary>
        /// Single-object settings; each setter replaces the whole object reference and does not
        /// merge fields.
        /// </summary>
        private CInterlockSetting DclInterlockSetting;
        private CPreReset DclPreReset;
        private CPsdiFunc DclPsdiFunc;
        private CEDMSetting DclEDMSetting;
        private CLoadOpenCloseCnt DclLoadOpenCloseCnt;
        private COperatingRange DclOperatingRange;
        private CMutFunc DclMutFunc;
        private CAuxiliaryOutput DclAuxiliaryOutput;
        private CEndCapLampInfo DclEndCapLampInfo;
        private CFixBlankingFunc DclFixBlankingFunc;
        private CFltBlankingFunc DclFltBlankingFunc;
        private CResponseTimeSelectionSetting DclResponseTimeSelectionSetting;
        private CABIFunc DclABIFunc;
        private CABIAllocationInfo DclABIAllocationInfo;
        private CVibrationDetectionFunc DclVibrationDetectionFunc;
        private CStableLightThreshold DclStableLightThreshold;
        private CTeachInMethodSetting DclTeachInMethodSetting;
        private CRangeSelectionFuncSetting DclRangeSelectionFuncSetting;
        private CExternalTestFunc DclExternalTestFunc;
        private CResetInputSpiltTimeSetting DclResetInputSpiltTime;
        private CInterferenceResistanceFunc DclInterferenceResistanceFunc;
        private CSynchronizationMethodFunc DclSynchroMethod;
        private CStableAxisSelection DclStableAxsisSelection;
        /// <summary>
        /// Only getters exist for this field and the next one, so this class never replaces the
        /// instances the constructor created, though callers can still change their contents
        /// through the returned reference.
        /// </summary>
        private CBackupRestoreFuncInfo DclBackupRestoreFuncInfo;
        private CAutoRestoreFuncInfo DclAutoRestoreFuncInfo;
        /// <summary>
        /// Builds a fully populated default set: every list receives three new entries and every
        /// single-object field receives a new default instance, so no single-object getter returns
        /// null right after construction.
        /// </summary>
        public CSettingParameter()
        {
            DlstSensorBasic = new List<CSensorBasic>();
            // Entries are created with 0, 1 and 2. Later lookups compare against GetChannel(), so
            // an entry is found only when that value equals the requested one.
            for (int ii = 0; ii < 3; ii++)
            {
                CSensorBasic dcl = new CSensorBasic(ii);
                DlstSensorBasic.Add(dcl);
            }
            DlstStringArea = new List<CStringArea>();
            for (int ii = 0; ii < 3; ii++)
            {
                CStringArea dcl = new CStringArea(ii);
                DlstStringArea.Add(dcl);
            }
            DlstPowerOnTime = new List<CPowerOnTime>();
            for (int ii = 0; ii < 3; ii++)
            {
                CPowerOnTime dcl = new CPowerOnTime(ii);
                DlstPowerOnTime.Add(dcl);
            }
            DlstPowerOnTimeEmt = new List<CPowerOnTime>();
            for (int ii = 0; ii < 3; ii++)
            {
                CPowerOnTime dcl = new CPowerOnTime(ii);
                DlstPowerOnTimeEmt.Add(dcl);
            }
            DlstMutZone = new List<CMutZone>();
            for (int ii = 0; ii < 3; ii++)
            {
                // Unlike the other lists, each entry here also receives ESensorSpecial.STANDARD
                // when it is created.
                CMutZone dcl = new CMutZone(ii, ESensorSpecial.STANDARD);
                DlstMutZone.Add(dcl);
            }
            DlstFixBlanking_0 = new List<CFixBlanking>();
            // Each fixed blanking list is seeded by its own call, so the three lists never share
            // entry objects.
            InitFixBlanking(ref DlstFixBlanking_0);
            DlstFixBlanking_1 = new List<CFixBlanking>();
            InitFixBlanking(ref DlstFixBlanking_1);
            DlstFixBlanking_2 = new List<CFixBlanking>();
            InitFixBlanking(ref DlstFixBlanking_2);
            DlstFltBlanking_0 = new List<CFltBlanking>();
            InitFltBlanking(ref DlstFltBlanking_0);
            DlstWarningZoneFunc = new List<CWarningZoneFunc>();
            for (int ii = 0; ii < 3; ii++)
            {
                CWarningZoneFunc dcl = new CWarningZoneFunc(ii);
                DlstWarningZoneFunc.Add(dcl);
            }

            DlstSpecifiedBeamSetting = new List<CSpecifiedBeamSetting>();
            for (int ii = 0; ii < 3; ii++)
            {
                CSpecifiedBeamSetting dcl = new CSpecifiedBeamSetting(ii);
                DlstSpecifiedBeamSetting.Add(dcl);
            }

            // Each single-object setting starts as its own default-constructed instance, and no
            // field shares an object with another.
            DclInterlockSetting = new CInterlockSetting();
            DclPreReset = new CPreReset();
            DclPsdiFunc = new CPsdiFunc();
            DclEDMSetting = new CEDMSetting();
            DclLoadOpenCloseCnt = new CLoadOpenCloseCnt();
            DclOperatingRange = new COperatingRange();
            DclMutFunc = new CMutFunc();
            DclAuxiliaryOutput = new CAuxiliaryOutput();
            DclEndCapLampInfo = new CEndCapLampInfo();
            DclFixBlankingFunc = new CFixBlankingFunc();
            DclFltBlankingFunc = new CFltBlankingFunc();
            DclResponseTimeSelectionSetting = new CResponseTimeSelectionSetting();
            DclABIFunc = new CABIFunc();
            DclABIAllocationInfo = new CABIAllocationInfo();
            DclVibrationDetectionFunc = new CVibrationDetectionFunc();
            DclStableLightThreshold = new CStableLightThreshold();
            DclTeachInMethodSetting = new CTeachInMethodSetting();
            DclRangeSelectionFuncSetting = new CRangeSelectionFuncSetting();
            DclExternalTestFunc = new CExternalTestFunc();
            DclResetInputSpiltTime = new CResetInputSpiltTimeSetting();
            DclInterferenceResistanceFunc = new CInterferenceResistanceFunc();
            DclSynchroMethod = new CSynchronizationMethodFunc();
            DclStableAxsisSelection = new CStableAxisSelection();
            DclBackupRestoreFuncInfo = new CBackupRestoreFuncInfo();
            DclAutoRestoreFuncInfo = new CAutoRestoreFuncInfo();

        }
        /// <summary>
        /// Appends three new entries, created with 0, 1 and 2, to the given list. It does not clear
        /// the list first, so calling it on a non-empty list keeps the earlier entries and adds
        /// three more. The list must not be null, or Add throws.
        /// </summary>
        private void InitFixBlanking(ref List<CFixBlanking> DlstTargetFixBlanking)
        {
            for (int ii = 0; ii < 3; ii++)
            {
                CFixBlanking dcl = new CFixBlanking(ii);
                DlstTargetFixBlanking.Add(dcl);
            }
        }

        /// <summary>
        /// Seeds the floating blanking list the same way InitFixBlanking seeds the fixed ones:
        /// three new entries created with 0, 1 and 2 are appended to whatever the list already
        /// holds.
        /// </summary>
        private void InitFltBlanking(ref List<CFltBlanking> DlstTargetFltBlanking)
        {
            for (int ii = 0; ii < 3; ii++)
            {
                CFltBlanking dcl = new CFltBlanking(ii);
                DlstTargetFltBlanking.Add(dcl);
            }
        }

        /// <summary>
        /// Returns the first entry whose GetChannel() equals the argument, or null when none
        /// matches, because List.Find yields the type's default. Callers passing an unmatched
        /// channel must therefore check for null.
        /// </summary>
        public CSensorBasic GetSensorBasic(int DiInChannel)
        {
            CSensorBasic Target = DlstSensorBasic.Find(target => target.GetChannel() == DiInChannel);
            return Target;
        }

        /// <summary>
        /// Overwrites the entry at the position of the first match and keeps list order; with no
        /// match the input is dropped without notice. Example: with channels 0,1,2 and an input on
        /// channel 1, the order stays 0,1,2 with the new object in the middle. An input on channel
        /// 5 leaves the list unchanged at three entries. A null argument throws as soon as the
        /// predicate calls GetChannel() on it.
        /// </summary>
        public void SetSensorBasic(CSensorBasic DclInSensorBasic)
        {
            int index;
            index = DlstSensorBasic.FindIndex(target => target.GetChannel() == DclInSensorBasic.GetChannel());
            // FindIndex returns -1 when nothing matches, and this check turns that case into a
            // no-op instead of an append.
            if (0 <= index)
            {
                DlstSensorBasic[index] = DclInSensorBasic;
            }
        }

        public CStringArea GetStringArea(int DiInChannel)
        {
            CStringArea Target = DlstStringArea.Find(target => target.GetChannel() == DiInChannel);
            return Target;
        }

        /// <summary>
        /// Upsert by channel. With no match the object is appended; with a match, every entry on
        /// that channel is removed before the append. Example: with order 0,1,2, an input on
        /// channel 1 ends as 0,2,1, while an input on channel 5 grows the list to 0,1,2,5.
        /// </summary>
        public void SetStringArea(CStringArea DclInStringArea)
        {
            CStringArea Target = DlstStringArea.Find(target => target.GetChannel() == DclInStringArea.GetChannel());

            if (Target == null)
            {
                DlstStringArea.Add(DclInStringArea);
            }
            else
            {
                // RemoveAll drops every entry that shares the channel, not only the first, so a
                // list holding two entries for one channel ends up with exactly one after the
                // append.
                DlstStringArea.RemoveAll(target => target.GetChannel() == DclInStringArea.GetChannel());
                DlstStringArea.Add(DclInStringArea);
            }

        }

        /// <summary>
        /// Uses the same lookup rule as GetSensorBasic: the first match, or null.
        /// </summary>
        public CPowerOnTime GetPowerOnTime(int DiInChannel)
        {
            CPowerOnTime Target = DlstPowerOnTime.Find(target => target.GetChannel() == DiInChannel);
            return Target;
        }

        /// <summary>
        /// Performs the same upsert as SetStringArea. The new object ends up last, and because it
        /// is then the only match for its channel, GetPowerOnTime returns it.
        /// </summary>
        public void SetPowerOnTime(CPowerOnTime DclInPowerOnTime)
        {
            CPowerOnTime Target = DlstPowerOnTime.Find(target => target.GetChannel() == DclInPowerOnTime.GetChannel());
            
            if (Target == null)
            {
                DlstPowerOnTime.Add(DclInPowerOnTime);
            }
            else
            {
                DlstPowerOnTime.RemoveAll(target => target.GetChannel() == DclInPowerOnTime.GetChannel());
                DlstPowerOnTime.Add(DclInPowerOnTime);
            }
        }

        /// <summary>
        /// Reads from the separate Emt list, not from DlstPowerOnTime, so the two lists can return
        /// different objects for the same channel.
        /// </summary>
        public CPowerOnTime GetPowerOnTimeEmt(int DiInChannel)
        {
            CPowerOnTime Target = DlstPowerOnTimeEmt.Find(target => target.GetChannel() == DiInChannel);
            return Target;
        }

        public void SetPowerOnTimeEmt(CPowerOnTime DclInPowerOnTime)
        {
            CPowerOnTime Target = DlstPowerOnTime.Find(target => target.GetChannel() == DclInPowerOnTime.GetChannel());
            if (Target == null)
            {
                DlstPowerOnTimeEmt.Add(DclInPowerOnTime);
            }
            else
            {
                DlstPowerOnTimeEmt.RemoveAll(target => target.GetChannel() == DclInPowerOnTime.GetChannel());
                DlstPowerOnTimeEmt.Add(DclInPowerOnTime);
            }
        }

        /// <summary>
        /// Returns the first entry matching the channel, or null when none does.
        /// </summary>
        public CMutZone GetMutZone(int DiInChannel)
        {
            CMutZone Target = DlstMutZone.Find(target => target.GetChannel() == DiInChannel);
            return Target;

        }

        /// <summary>
        /// Upsert by channel as in SetStringArea. The incoming object replaces the stored one as a
        /// whole, so setting a matching channel discards the entry that was seeded with
        /// ESensorSpecial.STANDARD.
        /// </summary>
        public void SetMutZone(CMutZone DclInMutZone)
        {
            CMutZone Target = DlstMutZone.Find(target => target.GetChannel() == DclInMutZone.GetChannel());
            if(Target == null)
            {
                DlstMutZone.Add(DclInMutZone);
            }
            else
            {
                DlstMutZone.RemoveAll(target => target.GetChannel() == DclInMutZone.GetChannel());
                DlstMutZone.Add(DclInMutZone);
            }
        }

        /// <summary>
        /// Each numbered fixed blanking pair reads and writes only its own list, so setting through
        /// _0 never changes what _1 or _2 return.
        /// </summary>
        public CFixBlanking GetFixBlanking_0(int DiInChannel)
        {
            CFixBlanking Target = DlstFixBlanking_0.Find(target => target.GetChannel() == DiInChannel);
            return Target;
        }

        /// <summary>
        /// Matching entries are removed and the new one is appended at the end; a new channel
        /// simply grows the list.
        /// </summary>
        public void SetFixBlanking_0(CFixBlanking DclInFixBlanking)
        {
            CFixBlanking Target = DlstFixBlanking_0.Find(target => target.GetChannel() == DclInFixBlanking.GetChannel());
            if (Target == null)
            {
                DlstFixBlanking_0.Add(DclInFixBlanking);
            }
            else
            {
                DlstFixBlanking_0.RemoveAll(target => target.GetChannel() == DclInFixBlanking.GetChannel());
                DlstFixBlanking_0.Add(DclInFixBlanking);
            }

        }

        /// <summary>
        /// Looks up DlstFixBlanking_1 only; returns null when no entry matches.
        /// </summary>
        public CFixBlanking GetFixBlanking_1(int DiInChannel)
        {
            CFixBlanking Target = DlstFixBlanking_1.Find(target => target.GetChannel() == DiInChannel);
            return Target;
        }

        /// <summary>
        /// Same upsert as SetFixBlanking_0, applied to DlstFixBlanking_1.
        /// </summary>
        public void SetFixBlanking_1(CFixBlanking DclInFixBlanking)
        {
            CFixBlanking Target = DlstFixBlanking_1.Find(target => target.GetChannel() == DclInFixBlanking.GetChannel());
            if (Target == null)
            {
                DlstFixBlanking_1.Add(DclInFixBlanking);
            }
            else
            {
                DlstFixBlanking_1.RemoveAll(target => target.GetChannel() == DclInFixBlanking.GetChannel());
                DlstFixBlanking_1.Add(DclInFixBlanking);
            }
        }

        /// <summary>
        /// Looks up DlstFixBlanking_2 only; returns null when no entry matches.
        /// </summary>
        public CFixBlanking GetFixBlanking_2(int DiInChannel)
        {
            CFixBlanking Target = DlstFixBlanking_2.Find(target => target.GetChannel() == DiInChannel);
            return Target;
        }

        /// <summary>
        /// Same upsert as SetFixBlanking_0, applied to DlstFixBlanking_2.
        /// </summary>
        public void SetFixBlanking_2(CFixBlanking DclInFixBlanking)
        {
            CFixBlanking Target = DlstFixBlanking_2.Find(target => target.GetChannel() == DclInFixBlanking.GetChannel());
            if (Target == null)
            {
                DlstFixBlanking_2.Add(DclInFixBlanking);
            }
            else
            {
                DlstFixBlanking_2.RemoveAll(target => target.GetChannel() == DclInFixBlanking.GetChannel());
                DlstFixBlanking_2.Add(DclInFixBlanking);
            }

        }

        /// <summary>
        /// Only one floating blanking list exists, and it is read and written through this _0 pair.
        /// </summary>
        public CFltBlanking GetFltBlanking_0(int DiInChannel)
        {
            CFltBlanking Target = DlstFltBlanking_0.Find(target => target.GetChannel() == DiInChannel);
            return Target;
        }

        /// <summary>
        /// Upsert by channel: any matching entries are removed and the new entry is appended last.
        /// </summary>
        public void SetFltBlanking_0(CFltBlanking DclInFltBlanking)
        {
            CFltBlanking Target = DlstFltBlanking_0.Find(target => target.GetChannel() == DclInFltBlanking.GetChannel());
            if(Target == null)
            {
                DlstFltBlanking_0.Add(DclInFltBlanking);
            }
            else
            {
                DlstFltBlanking_0.RemoveAll(target => target.GetChannel() == DclInFltBlanking.GetChannel());
                DlstFltBlanking_0.Add(DclInFltBlanking);
            }
        }

        /// <summary>
        /// Returns the first warning zone entry for the channel, or null.
        /// </summary>
        public CWarningZoneFunc GetWarningZoneFunc(int DiInChannel)
        {
            CWarningZoneFunc Target = DlstWarningZoneFunc.Find(target => target.GetChannel() == DiInChannel);
            return Target;
        }

        /// <summary>
        /// Upsert by channel; after the call, the list holds exactly one entry for the input's
        /// channel.
        /// </summary>
        public void SetWarningZoneFunc(CWarningZoneFunc DclInWarningZoneFunc)
        {
            CWarningZoneFunc Target = DlstWarningZoneFunc.Find(target => target.GetChannel() == DclInWarningZoneFunc.GetChannel());
            if(Target == null)
            {
                DlstWarningZoneFunc.Add(DclInWarningZoneFunc);
            }
            else
            {
                DlstWarningZoneFunc.RemoveAll(target => target.GetChannel() == DclInWarningZoneFunc.GetChannel());
                DlstWarningZoneFunc.Add(DclInWarningZoneFunc);
            }
        }

        /// <summary>
        /// Returns the first entry for the channel, or null when none matches.
        /// </summary>
        public CSpecifiedBeamSetting GetSpecifiedBeamSetting(int DiInChannel)
        {
            CSpecifiedBeamSetting Target = DlstSpecifiedBeamSetting.Find(target => target.GetChannel() == DiInChannel);
            return Target;
        }

        /// <summary>
        /// Upsert by channel, following the same remove-then-append order as the other per-channel
        /// setters.
        /// </summary>
        public void SetSpecifiedBeamSetting(CSpecifiedBeamSetting DclInSpecifiedBeamSetting)
        {
            CSpecifiedBeamSetting Target = DlstSpecifiedBeamSetting.Find(target => target.GetChannel() == DclInSpecifiedBeamSetting.GetChannel());
            if (Target == null)
            {
                DlstSpecifiedBeamSetting.Add(DclInSpecifiedBeamSetting);
            }
            else
            {
                DlstSpecifiedBeamSetting.RemoveAll(target => target.GetChannel() == DclInSpecifiedBeamSetting.GetChannel());
                DlstSpecifiedBeamSetting.Add(DclInSpecifiedBeamSetting);
            }
        }

        /// <summary>
        /// Returns the stored reference, so changes made through it are seen by every later caller
        /// of this getter.
        /// </summary>
        public CInterlockSetting GetInterlockSetting()
        {
            return DclInterlockSetting;
        }
        
        /// <summary>
        /// Replaces the reference outright. A null argument is stored as is and later returned by
        /// GetInterlockSetting.
        /// </summary>
        public void SetInterlockSetting(CInterlockSetting DclInInterlockSetting)
        {
            DclInterlockSetting = DclInInterlockSetting;
        }

        public CPreReset GetPreReset()
        {
            return DclPreReset;
        }

        public void SetPreReset(CPreReset DclInPreReset)
        {
            DclPreReset = DclInPreReset;
        }
      

        public CPsdiFunc GetPsdiFunc()
        {
            return DclPsdiFunc;
        }

        public void SetPsdiFunc(CPsdiFunc DclInPsdiFunc)
        {
            DclPsdiFunc = DclInPsdiFunc;
        }

        /// <summary>
        /// Returns the live object, not a snapshot.
        /// </summary>
        public CEDMSetting GetEDMSetting()
        {
            return DclEDMSetting;
        }

        /// <summary>
        /// Replaces the whole object; there is no field-by-field merge with the previous one.
        /// </summary>
        public void SetEDMSetting(CEDMSetting DclInEDMSetting)
        {
            DclEDMSetting = DclInEDMSetting;
        }

        public CLoadOpenCloseCnt GetLoadOpenCloseCnt()
        {
            return DclLoadOpenCloseCnt;
        }

        public void SetLoadOpenCloseCnt(CLoadOpenCloseCnt DclInLoadOpenCloseCnt)
        {
            DclLoadOpenCloseCnt = DclInLoadOpenCloseCnt;
        }

        public COperatingRange GetOperatingRange()
        {
            return DclOperatingRange;
        }

        public void SetOperatingRange(COperatingRange DclInOperatingRange)
        {
            DclOperatingRange = DclInOperatingRange;
        }

        /// <summary>
        /// Single-object setting, separate from the per-channel list behind GetMutZone.
        /// </summary>
        public CMutFunc GetMutFunc()
        {
            return DclMutFunc;
        }
        
        public void SetMutFunc(CMutFunc DclInMutFunc)
        {
            DclMutFunc = DclInMutFunc;
        }

        public CAuxiliaryOutput GetAuxiliaryOutput()
        {
            return DclAuxiliaryOutput;
        }

        public void SetAuxiliaryOutput(CAuxiliaryOutput DclInAuxiliaryOutput)
        {
            DclAuxiliaryOutput = DclInAuxiliaryOutput;
        }

        public CEndCapLampInfo GetEndCapLampInfo()
        {
            return DclEndCapLampInfo;
        }

        public void SetEndCapLampInfo(CEndCapLampInfo DclInEndCapLampInfo)
        {
            DclEndCapLampInfo = DclInEndCapLampInfo;
        }
    
        /// <summary>
        /// Single-object setting, separate from the three per-channel fixed blanking lists.
        /// </summary>
        public CFixBlankingFunc GetFixBlankingFunc()
        {
            return DclFixBlankingFunc;
        }

        public void SetFixBlankingFunc(CFixBlankingFunc DclInFixBlankingFunc)
        {
            DclFixBlankingFunc = DclInFixBlankingFunc;
        }

        /// <summary>
        /// Single-object setting, separate from DlstFltBlanking_0.
        /// </summary>
        public CFltBlankingFunc GetFltBlankingFunc()
        {
            return DclFltBlankingFunc;
        }

        public void SetFltBlankingFunc(CFltBlankingFunc DclInFltBlankingFunc)
        {
            DclFltBlankingFunc = DclInFltBlankingFunc;
        }

        public CResponseTimeSelectionSetting GetResponseTimeSelectionSetting()
        {
            return DclResponseTimeSelectionSetting;
        }

        public void SetResponseTimeSelectionSetting(CResponseTimeSelectionSetting DclInResponseTimeSelectionSetting)
        {
            DclResponseTimeSelectionSetting = DclInResponseTimeSelectionSetting;
        }

        /// <summary>
        /// Pairs with SetVibrationDetectionFuncSetting; both work on DclVibrationDetectionFunc.
        /// </summary>
        public CVibrationDetectionFunc GetVibrationDetectionFuncSetting()
        {
            return DclVibrationDetectionFunc;
        }

        public void SetVibrationDetectionFuncSetting(CVibrationDetectionFunc DclInVibrationDetectionFUnc)
        {
            DclVibrationDetectionFunc = DclInVibrationDetectionFUnc;
        }

        public CABIFunc GetABIFunc()
        {
            return DclABIFunc;
        }
        public void SetABIFunc(CABIFunc DclInABIFuncSetting)
        {
            DclABIFunc = DclInABIFuncSetting;
        }

        /// <summary>
        /// Pairs with SetABIAllocation; both work on DclABIAllocationInfo, not on DclABIFunc.
        /// </summary>
        public CABIAllocationInfo GetABIAllocation()
        {
            return DclABIAllocationInfo;
        }

        public void SetABIAllocation(CABIAllocationInfo DclInABIAllocationInfo)
        {
            DclABIAllocationInfo = DclInABIAllocationInfo;
        }

        public CStableLightThreshold GetStableLightThresholdSetting()
        {
            return DclStableLightThreshold;
        }

        public void SetStableLightThresholdSetting(CStableLightThreshold DclInStableLightThreshold)
        {
            DclStableLightThreshold = DclInStableLightThreshold;
        }

        public CExternalTestFunc GetExternalTestFunc()
        {
            return DclExternalTestFunc;
        }

        public void SetExternalTestFunc(CExternalTestFunc DclInExternalTestFunc)
        {
            DclExternalTestFunc = DclInExternalTestFunc;
        }

        /// <summary>
        /// Pairs with SetResetInputSpiltTime over DclResetInputSpiltTime.
        /// </summary>
        public CResetInputSpiltTimeSetting GetResetInputSpiltTime()
        {
            return DclResetInputSpiltTime;
        }

        public void SetResetInputSpiltTime(CResetInputSpiltTimeSetting DclInResetInputSpiltTime)
        {
            DclResetInputSpiltTime = DclInResetInputSpiltTime;
        }

        public CTeachInMethodSetting GetTeachInMethodSetting()
        {
            return DclTeachInMethodSetting;
        }

        public void SetTeachInMethodSetting(CTeachInMethodSetting DclInTeachInMethodSetting)
        {
            DclTeachInMethodSetting = DclInTeachInMethodSetting;
        }

        public CRangeSelectionFuncSetting GetRangeSelectionFuncSetting()
        {
            return DclRangeSelectionFuncSetting;
        }

        public void SetRangeSelectionFuncSetting(CRangeSelectionFuncSetting DclInRangeSelectionFuncSetting)
        {
            DclRangeSelectionFuncSetting = DclInRangeSelectionFuncSetting;
        }

        /// <summary>
        /// Pairs with SetInterFerenceResistanceFunc over DclInterferenceResistanceFunc.
        /// </summary>
        public CInterferenceResistanceFunc GetInterFerenceResistanceFunc()
        {
            return DclInterferenceResistanceFunc;
        }

        public void SetInterFerenceResistanceFunc(CInterferenceResistanceFunc DclInInterferenceResistanceFunc)
        {
            DclInterferenceResistanceFunc = DclInInterferenceResistanceFunc;
        }

        /// <summary>
        /// Pairs with SetSynchroMethod over DclSynchroMethod.
        /// </summary>
        public CSynchronizationMethodFunc GetSynchroMethod()
        {
            return DclSynchroMethod;
        }

        public void SetSynchroMethod(CSynchronizationMethodFunc DclInSynchroMethod)
        {
            DclSynchroMethod = DclInSynchroMethod;
        }

        /// <summary>
        /// The setter comes before its getter here; both work on DclStableAxsisSelection.
        /// </summary>
        public void SetStableAxisSelectionSetting(CStableAxisSelection DclInStableAxisSelection)
        {
            DclStableAxsisSelection = DclInStableAxisSelection;
        }

        public CStableAxisSelection GetStableAxisSelectionSetting()
        {
            return DclStableAxsisSelection;
        }

        /// <summary>
        /// There is no matching setter, so within this class the returned object is always the
        /// constructor's instance.
        /// </summary>
        public CBackupRestoreFuncInfo GetBackupRestoreFuncInfo()
        {
            return DclBackupRestoreFuncInfo;
        }

        /// <summary>
        /// Like GetBackupRestoreFuncInfo, this has no setter and returns the instance created in
        /// the constructor.
        /// </summary>
        public CAutoRestoreFuncInfo GetAutoRestoreFuncInfo()
        {
            return DclAutoRestoreFuncInfo;
        }
    }
}
