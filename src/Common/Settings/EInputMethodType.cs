/// <summary>
/// 入力方式
/// </summary>
namespace SDManager3.Common.Settings
{
    public enum EInputMethodType
    {
        /// <summary>
        /// Manual = 0 is the default value.
        /// </summary>
        Manual,
        Teaching
    }
}
