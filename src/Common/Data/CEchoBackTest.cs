/*
 * Holds the result of an echo-back test: a connection flag and an error code, each with a plain
 * getter and setter.
 */
using SDManager3.Common.Settings;

namespace SDManager3.Common.Data
{
    public class CEchoBackTest
    {
        /// <summary>
        /// Starts false, so an instance whose flag is never set reports no connection.
        /// </summary>
        private bool DbConnStts;
        private EErrorCode DeErrorCode;

        public CEchoBackTest()
        {
            DbConnStts = false;
            DeErrorCode = EErrorCode.NORMAL;
        }

        public bool GetConnStts()
        {
            return DbConnStts;
        }

        public void SetConnStts(bool DbInConnStts)
        {
            DbConnStts = DbInConnStts;
        }

        public EErrorCode GetErrorCode()
        {
            return DeErrorCode;
        }

        public void SetErrorCode(EErrorCode DeInErrorCode)
        {
            DeErrorCode = DeInErrorCode;
        }
    }
}
