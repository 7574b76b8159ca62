using DroneDataLibary.Proxy;
using DroneDataLibary.Proxy.Data;
using DroneDataLibary.Proxy.ApiAction;
using PhysicalInterface.Parameter;

namespace DroneDataLibary.DroneManage
{
    /// <summary>
    /// Callbacks from the physical link to whoever owns the drone connection.
    /// </summary>
    public interface IDroneInputObserver
    {
        /// <summary>
        /// 启动检测
        /// </summary>
        void startingConnectionNotify();
        /// <summary>
        /// 接收数据
        /// </summary>
        /// <param name="e"></param>
        void receivePacketNotify(PhysicalInterface.Interface.EventData.packMes e);
        /// <summary>
        /// 已连接
        /// </summary>
        void connectNotify();
        /// <summary>
        /// 断开连接
        /// </summary>
        void disconnectedNotify();
        /// <summary>
        /// 内部错误返回
        /// </summary>
        /// <param name="e"></param>
        void comErrorNotify(PhysicalInterface.Interface.EventData.StringMes e);
        /// <summary>
        /// 串口终端发生变化返回
        /// </summary>
        /// <param name="e"></param>
        void portChangeNotify(ConnectionParameter e);
    }
}
