/*
 * Carries a connection type with a string-keyed settings bundle and derives a short identifier
 * from them. The identifier is the type name followed by the port and address settings that type
 * uses, with default ports when a port key is absent.
 */
using System;
using System.Collections.Generic;

namespace PhysicalInterface.Parameter
{
    public class ConnectionParameter : EventArgs
    {
        int connectionType;
        Dictionary<String, String> paramsBundle;

        public ConnectionParameter(ConnectionTypes.Type connectionType, Dictionary<String, String> paramsBundle)
        {
            // The type is stored as an int and cast back by the ConnectionType property.
            this.connectionType = (int)connectionType;
            this.paramsBundle = paramsBundle;
        }

        public ConnectionTypes.Type ConnectionType
        {
            get { return (ConnectionTypes.Type)connectionType; }
        }

        public Dictionary<String, String> ParamsBundle
        {
            get { return paramsBundle; }
        }

        /// <summary>
        /// A null bundle falls back to the defaults, and a port value that is not numeric makes
        /// Convert.ToInt32 throw. Types without a case give an empty string.
        /// </summary>
        public String getUniqueId()
        {
            String retval;
            switch ((ConnectionTypes.Type)connectionType)
            {
                case ConnectionTypes.Type.UDP:
                    int port = ConnectionTypes.DEFAULT_UDP_SERVER_PORT;
                    if (paramsBundle != null)
                    {
                        String portString;
                        if (!paramsBundle.TryGetValue("extra_udp_server_port", out portString))
                        {
                            port = ConnectionTypes.DEFAULT_UDP_SERVER_PORT;
                        }
                        else
                        {
                            port = Convert.ToInt32(portString);
                        }
                    }
                    // A missing port key gives "udp." plus DEFAULT_UDP_SERVER_PORT, and port
                    // "9000" gives "udp.9000".
                    retval = "udp." + port;
                    break;

                case ConnectionTypes.Type.BLUETOOTH:
                    String address = null;
                    if (paramsBundle != null)
                    {
                        if (!paramsBundle.TryGetValue("extra_bluetooth_address", out address))
                        {
                            address = null;
                        }
                    }
                    // Without an address the identifier is just "bluetooth", so all such
                    // connections share one id.
                    retval = address == null ? "bluetooth" : "bluetooth." + address;
                    break;

                case ConnectionTypes.Type.TCP:
                    String ip = null;
                    int tcpPort = ConnectionTypes.DEFAULT_TCP_SERVER_PORT;
                    if (paramsBundle != null)
                    {
                        if (!paramsBundle.TryGetValue("extra_tcp_server_ip", out ip))
                        {
                            ip = null;
                        }
                        String tcpPortString;
                        if (!paramsBundle.TryGetValue("extra_tcp_server_port", out tcpPortString))
                        {
                            tcpPort = ConnectionTypes.DEFAULT_TCP_SERVER_PORT;
                        }
                        else
                        {
                            tcpPort = Convert.ToInt32(tcpPortString);
                        }
                    }
                    // The IP follows the port: port "9000" with no IP gives "tcp.9000", and a
                    // present IP is appended after one more dot.
                    retval = "tcp." + tcpPort + (ip == null ? "" : "." + ip);
                    break;

                case ConnectionTypes.Type.USB:
                    retval = "usb";
                    break;

                case ConnectionTypes.Type.COMSERIAL:
                    retval = "com";
                    break;
                default:
                    retval = "";
                    break;
            }
            return retval;
        }
    }
}
