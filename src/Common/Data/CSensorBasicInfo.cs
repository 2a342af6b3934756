/*
 * Keeps one CSensorBasic per channel in a list whose index matches the channel number, starting
 * with channels 0, 1 and 2. Lookups search by channel rather than by index. SetSensorBasic
 * replaces an entry by removing every entry with that channel and inserting the new one at the
 * index equal to its channel.
 */
using System.Collections.Generic;

namespace SDManager3.Common.Data
{
    public class CSensorBasicInfo
    {
        private List<CSensorBasic> DlstSensorBasic;

        private Common.Settings.EErrorCode DeErrorCode;

        /// <summary>
        /// 생성자
        /// </summary>
        public CSensorBasicInfo()
        {
            DlstSensorBasic = new List<CSensorBasic>();
            // Creates three channels, 0 to 2, each at the list index equal to its channel.
            for (int DiIndex = 0; DiIndex < 3; DiIndex++)
            {
                CSensorBasic CltSensorBasic = new CSensorBasic(DiIndex);
                DlstSensorBasic.Add(CltSensorBasic);
            }

            DeErrorCode = Common.Settings.EErrorCode.NORMAL;
        }

        /// <summary>
        /// 센서 기본 정보를 조회 한다.
        /// </summary>
        /// <returns></returns>
        public CSensorBasic GetSensorBasic(int DiInChannel)
        {
            // List.Find returns null when no entry has the channel, so callers get null for an
            // unknown channel.
            CSensorBasic DclSensorBasic = 
                DlstSensorBasic.Find(target => target.GetChannel() == DiInChannel);

            return DclSensorBasic;
        }
        /// <summary>
        /// 센서 기본 정보를 설정 한다.
        /// </summary>
        /// <param name="DclInSensorBasic"></param>
        public void SetSensorBasic(CSensorBasic DclInSensorBasic)
        {
            CSensorBasic DclSensorBasic = 
                DlstSensorBasic.Find(target => target.GetChannel() == DclInSensorBasic.GetChannel());

            if (DclSensorBasic == null)
            {
                // List.Insert needs the channel to be between zero and the current count;
                // otherwise it throws ArgumentOutOfRangeException.
                DlstSensorBasic.Insert(DclInSensorBasic.GetChannel(), DclInSensorBasic);
            }
            else
            {
                // RemoveAll also drops duplicates before the new object goes in at the channel's
                // index. For channel 1 in a list of 0, 1, 2, the list becomes 0, the new object,
                // 2.
                DlstSensorBasic.RemoveAll(target => target.GetChannel() == DclInSensorBasic.GetChannel());
                DlstSensorBasic.Insert(DclInSensorBasic.GetChannel(), DclInSensorBasic);
            }
        }


        /// <summary>
        /// 에러코드를 조회 한다.
        /// </summary>
        /// <returns></returns>
        public Common.Settings.EErrorCode GetErrorCode()
        {
            return this.DeErrorCode;
        }
        /// <summary>
        /// 에러코드를 설정 한다.
        /// </summary>
        /// <param name="DeInErrorCode"></param>
        public void SetErrorCode(Common.Settings.EErrorCode DeInErrorCode)
        {
            this.DeErrorCode = DeInErrorCode;
        }
    }
}
