using System.Windows.Forms;
using PlugInterface.PacketageCore;

namespace PlugInterface
{
    /// <summary>
    /// 插件信息，Index由主程序设置（菜单中的位置）
    /// </summary>
    public class PlugInfo
    {
        public string Name { get; set; }
        public int Index { get; set; }
    }

    /// <summary>
    /// 插件的工作部分
    /// </summary>
    public interface IWorker
    {
        /// <summary>
        /// 放入主窗口左侧面板的界面
        /// </summary>
        Form Form { get; }

        /// <summary>
        /// 主窗口收到的每个消息
        /// </summary>
        void ParentWinProc(ref Message m);

        /// <summary>
        /// 带User标志的数据包组，在主程序的处理线程中调用
        /// </summary>
        void WriteUserPacketage(PacketManager.Packetage[] arr);

        /// <summary>
        /// 图表数据，返回true表示插件已处理，图表不再显示
        /// </summary>
        bool WriteChartPointData(PacketManager.Packetage[] arr, double[,] data);
    }

    /// <summary>
    /// 设备插件，由PlugLoader从Plugs文件夹加载
    /// </summary>
    public interface IPlug
    {
        PlugInfo PlugInfo { get; }
        IWorker Worker { get; }
        ILoader Parent { get; set; }

        void Load();
        void UnLoad();
    }
}
