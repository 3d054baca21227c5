namespace TFrame
{
    /// <summary>
    /// 系统平台接口。
    /// </summary>
    public interface IPlatform
    {
        void Toast(string message);
    }
}
