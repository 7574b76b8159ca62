/*
 * Wraps a TcpClient as a TCP connection implementation. The constructor reads the server IP and
 * port from the parameter bundle, and openConnection starts an asynchronous connect. When that
 * connect fails, its callback asks the owning IConnection to disconnect. Once the socket is
 * connected, readDataBlock and sendBuffer move raw bytes through the client's NetworkStream; until
 * then readDataBlock returns -1.
 */
using System;
using PhysicalInterface.Parameter;
using PhysicalInterface.Interface;
using System.Net.Sockets;
using System.IO;

namespace PhysicalInterface.Connection
{
    class QuarofenTCPClientConnection : IConnectionImp
    {
        TcpClient socketComm = null;
        IConnection myConnection = null;
        String serverIP = null;
        int serverPort;

        /// <summary>
        /// The TcpClient is created before the null check, so it exists even when myConnection is
        /// null, but in that case no IP or port is read. A missing port key leaves serverPort at 0,
        /// and a non-numeric port makes Convert.ToInt32 throw.
        /// </summary>
        public QuarofenTCPClientConnection(ConnectionParameter para, IConnection myConnection)
        {
            if (socketComm == null)
                socketComm = new TcpClient();

            if (myConnection == null)
                return;

            this.myConnection = myConnection;
            String ip = null;
            String port = null;
            para.ParamsBundle.TryGetValue("extra_tcp_server_ip", out ip);
            para.ParamsBundle.TryGetValue("extra_tcp_server_port", out port);
            if (ip != null)
                serverIP = ip;
            if (port != null)
                serverPort = Convert.ToInt32(port);
        }

        public bool openConnection()
        {
            try
            {
                // BeginConnect returns at once, so true only means a connect was started or the
                // socket was already connected; the outcome arrives later in CallBackMethod.
                if (!socketComm.Connected)
                    socketComm.BeginConnect(serverIP, serverPort, CallBackMethod, socketComm);
            }
            catch (Exception se)
            {
                throw se;
            }
            return true;
        }

        /// <summary>
        /// EndConnect rethrows any failure of the pending connect, and the catch turns it into a
        /// disconnect of the owning connection.
        /// </summary>
        void CallBackMethod(IAsyncResult asyncresult)
        {
            try
            {
                TcpClient tcpclient = asyncresult.AsyncState as TcpClient;
                tcpclient.EndConnect(asyncresult);
            }
            catch (Exception ex)
            {
                myConnection.disconnect();
            }
        }


        /// <summary>
        /// Returns -1 when there is no connected socket, the byte count of one read otherwise, and
        /// 0 when the stream cannot be read. A closed peer or a failed read throws IOException.
        /// </summary>
        public int readDataBlock(byte[] buffer)
        {
            int bytesRead;
            if (socketComm == null || !socketComm.Connected)
                return -1;
            NetworkStream nwStream = socketComm.GetStream();
            if (nwStream.CanRead)
            {

                bytesRead = 0;
                try
                {
                    if (nwStream.CanRead)
                    {
                        bytesRead = nwStream.Read(buffer, 0, buffer.Length);
                        // Read blocks until data arrives and returns 0 only when the peer has shut
                        // down its side, so that case is reported as an error rather than as an
                        // empty read.
                        if (bytesRead == 0)
                            throw new IOException("peer closed the connection");
                        return bytesRead;
                    }
                }
                catch (Exception e)
                {
                    // Any failure, the closed peer included, reaches the caller as an IOException
                    // that carries only the original message.
                    throw new IOException(e.Message);
                }
            }
            return 0;
        }

        public void sendBuffer(byte[] buffer)
        {
            NetworkStream nwStream = socketComm.GetStream();
            int length = 0;
            if (nwStream.CanWrite)
            {
                length = buffer.Length;
                nwStream.Write(buffer, 0, length);
            }
            else
            {
                // A stream that cannot be written closes both the stream and the client, and the
                // buffer is dropped without an error.
                nwStream.Close();
                socketComm.Close();
            }
            return;
        }

        public void closeConnection()
        {
            try
            {
                socketComm.Close();
            }
            catch (Exception se)
            {
                throw se;
            }
        }

        public void loadPreferences()
        {
            return;
        }
        public int getConnectionType()
        {
            return (int)ConnectionTypes.Type.TCP;
        }
    }
}
