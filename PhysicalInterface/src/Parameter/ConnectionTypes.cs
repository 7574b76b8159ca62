/*
 * Connection kind codes, plus the keys and defaults for each connection's settings. EXTRA_ strings
 * name individual settings, and DEFAULT_ constants give the values used for some of them. The USB,
 * UDP, TCP, Bluetooth and serial groups each have their own constants.
 */
using System;

namespace PhysicalInterface.Parameter
{
    public static class ConnectionTypes
    {
        /// <summary>
        /// Each member has an explicit value, so reordering the members does not change their
        /// numbers; NONE is 5.
        /// </summary>
        public enum Type
        {
            USB = 0,
            UDP = 1,
            TCP = 2,
            BLUETOOTH = 3,
            COMSERIAL = 4,
            NONE = 5
        } ;

        //usb连接参数常量
        public const string EXTRA_USB_BAUD_RATE = "extra_usb_baud_rate";   //波特率
        /// <summary>
        /// The USB default is 57600 baud, which is lower than the serial default of 115200.
        /// </summary>
        public const int DEFAULT_USB_BAUD_RATE = 57600;                    //默认波特率为57600

        //UDP连接参数常量
        public const string EXTRA_UDP_SERVER_PORT = "extra_udp_server_port";
        /// <summary>
        /// The UDP server port falls back to 14550 and the TCP server port to 5763.
        /// </summary>
        public const int DEFAULT_UDP_SERVER_PORT = 14550;//默认端口号
        public const string EXTRA_UDP_PING_RECEIVER_IP = "extra_udp_ping_receiver_ip";
        public const string EXTRA_UDP_PING_RECEIVER_PORT = "extra_udp_ping_receiver_port";
        public const string EXTRA_UDP_PING_PAYLOAD = "extra_udp_ping_payload";
        public const string EXTRA_UDP_PING_PERIOD = "extra_udp_ping_period";
        public const long DEFAULT_UDP_PING_PERIOD = 10000;

        //TCP连接参数常量
        public const string EXTRA_TCP_SERVER_IP = "extra_tcp_server_ip";
        public const string EXTRA_TCP_SERVER_PORT = "extra_tcp_server_port";
        public const int DEFAULT_TCP_SERVER_PORT = 5763;

        //蓝牙连接了参数常量
        public const string EXTRA_BLUETOOTH_ADDRESS = "extra_bluetooth_address";//蓝牙地址

        //串口连接参数常量
        public const string EXTRA_COM_BAUD_RATE = "extra_com_baud_rate";
        public const string EXTRA_COM_NAME = "extra_com_name";
        /// <summary>
        /// Serial connections default to the port named COM1 at 115200 baud.
        /// </summary>
        public const string DEFAULT_COM_NAME = "COM1";
        public const int DEFAULT_COM_BAUD_RATE = 115200;    
    }
}
