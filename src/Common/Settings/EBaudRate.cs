namespace SDManager3.Common.Settings
{

    /// <summary>
    /// データ送受信速度
    /// </summary>
    public enum EBaudRate
    {
        /// <summary>
        /// The ordinal is 0, 1 or 2; it is not the bit rate itself.
        /// </summary>
        BPS_9600,       //9600bps
        BPS_19200,      //19,200bps
        BPS_115200,     //115,200bps
    }
}
