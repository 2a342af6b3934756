namespace SDManager3.SettingParameterCtrl
{
    /// <summary>
    /// CRC-32 (IEEE 802.3, reflected polynomial 0xEDB88320) 算出
    /// </summary>
    public static class Crc32Helper
    {
        /// <summary>
        /// Continues a CRC-32 over buf[offset .. offset+count). The value is inverted on entry and on exit,
        /// so a seed of 0 gives the plain CRC-32 of the bytes, and a previous result can be passed on as the seed.
        /// </summary>
        public static uint UpdateCrc32(uint crc, byte[] buf, int offset, int count)
        {
            crc ^= 0xFFFFFFFF;
            for (int i = offset; i < offset + count; i++)
            {
                crc ^= buf[i];
                for (int bit = 0; bit < 8; bit++)
                {
                    crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320 : crc >> 1;
                }
            }
            return crc ^ 0xFFFFFFFF;
        }
    }
}
