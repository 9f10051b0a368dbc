/*
 * Defines the work states and the interface a plugin uses to drive the host: clear, start, stop,
 * suspend and resume work, and push device bytes, which the host may refuse.
 */
namespace PlugInterface
{
    /// <summary>
    /// 工作状态
    /// </summary>
    public enum WorkState
    {
        Halt,
        Work,
        Suspend
    }

    /// <summary>
    /// 主程序提供给插件的接口，插件只通过它控制主程序
    /// </summary>
    public interface ILoader
    {
        WorkState WorkState { get; }

        void ClearData();
        void StartWork();
        void StopWork();
        void ResumeWork();
        void SuspendWork();

        /// <summary>
        /// 写入设备发来的字节，停止状态或缓存已满时返回false
        /// </summary>
        bool WriteBuffer(byte[] buffer, int len);
    }
}
