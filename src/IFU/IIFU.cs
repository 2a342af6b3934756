namespace SDManager3.IFU
{
    /// <summary>
    /// 通信ユニットとの通信インターフェース (implemented by CIFU; nothing is called through it)
    /// </summary>
    public interface IIFU
    {
    }
}
