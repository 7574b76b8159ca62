using System;
using PhysicalInterface.Parameter;
using PhysicalInterface.Interface.EventData;

namespace PhysicalInterface.Interface
{
    /// <summary>
    /// 连接监听类
    /// </summary>
    public interface IConnectionObserver
    {
        //监听开始连接
        void startingConnectionUpdata(object sender, EventArgs e);

        //监听接收信息
        void receivePacketUpdata(object sender, packMes e);

        //监听已连接状态
        void connectUpdata(object sender, EventArgs e);

        //监听断开连接状态
        void disconnectUpdata(object sender, EventArgs e);

        //监听错误信息
        void comErrorUpdata(object sender, StringMes e);

        //监听串口
        void portChangeUpdata(object sender, ConnectionParameter e);
    }
}
