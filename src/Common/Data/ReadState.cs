/*
 * Read-progress states; the combined members pair monitor reads with user or admin reads.
 */
namespace SDManager3.Common.Data
{
    public enum ReadState
    {
        INIT,

        READ_COMP_USER,
        READ_COMP_ADMIN,
        READ_COMP_MONITOR,

        READ_COMP_USER_MONITOR,
        READ_COMP_ADMIN_MONITOR,
    }
}
