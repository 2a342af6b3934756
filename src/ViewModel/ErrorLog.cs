/*
 * Holds one error-log entry: sequence number, main and sub error codes, sub-error id, description
 * and power-on time, as plain auto-properties.
 */
namespace SDManager3.ViewModel
{
    using System.ComponentModel;



    public class ErrorLog
    {
        public int ErrSeq { get; set; }
        public string ErrCode { get; set; }
        public string Description { get; set; }
        public string PowerOnTime { get; set; }

        public string SubErrCode { get; set; }
        public int SubErrId { get; set; }
    }
}
