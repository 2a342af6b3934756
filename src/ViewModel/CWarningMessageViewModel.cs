/*
 * Keeps a running warning log with the newest entry first and each entry numbered in sequence. A
 * non-empty assignment prepends "n:text\r\n" to the log. An empty assignment changes nothing
 * unless ClearWarningMessage has set isInitialize. In that case the setter empties the log and
 * resets the counter.
 */
using System;

namespace SDManager3.ViewModel
{
    /// <summary>
    /// Class to control warning messages
    /// </summary>
    public class CWarningMessageViewModel : SDManager3.Common.CViewModelBase
    {
        //====================================================================
        // Internal members
        private string warningMessage;
        public string WarningMessage
        {
            get
            {
                return warningMessage;
            }
            set
            {
                // For example, if the log is "1:A\r\n", setting "B" gives "2:B\r\n1:A\r\n".
                if (value.Length > 0)
                {
                    // Wraps the counter, so the entry after UInt32.MaxValue is numbered 1.
                    if (nWarningMessageIndex >= UInt32.MaxValue)
                    {
                        nWarningMessageIndex = 0;
                    }
                    nWarningMessageIndex ++;
                    warningMessage = nWarningMessageIndex.ToString() + ":" + value + "\r\n" + warningMessage;
                    RaisePropertyChanged("WarningMessage");
                }

                // This is true only after ClearWarningMessage, and the flag is cleared again here,
                // so each clear empties the log once.
                if (isInitialize)
                {
                    nWarningMessageIndex = 0;
                    warningMessage = "";
                    isInitialize = false;
                    RaisePropertyChanged("WarningMessage");
                }
            }
        }
        /// <summary>
        /// Static, so every instance shares one counter and any constructor or clear resets it for
        /// all of them.
        /// </summary>
        private static UInt32 nWarningMessageIndex = 0;
        private bool isInitialize = false;

        /// <summary>
        /// Constructor
        /// </summary>
        public CWarningMessageViewModel() : base()
        {
            WarningMessage = "";
            nWarningMessageIndex = 0; 
        }

        public void SetWarningMessage(string DstrMsg)
        {
            WarningMessage = DstrMsg;
        }
        public void SetWarningMessage(string DstrMsg, string DstrReason)
        {
            // Joins the message and reason with a colon. For example, "X" and "Y" are logged as
            // "3:X:Y".
            WarningMessage = DstrMsg + ":" + DstrReason;
        }

        public void ClearWarningMessage()
        {
            isInitialize = true;
            WarningMessage = "";
            nWarningMessageIndex = 0;

        }
    }
}
