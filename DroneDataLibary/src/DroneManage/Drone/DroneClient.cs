/*
 * Bridges a drone's physical connection to an input observer. openConnection creates a connection
 * when none exists, subscribes this client to its state events and connects it if it is
 * disconnected. Each connection event handler passes its event straight to the listener, so the
 * listener must be set before any event fires. Sending and both status queries need connection
 * parameters and a connection object; without either, sends are dropped and the queries return
 * false. closeConnection unsubscribes before disconnecting and then tells the listener itself.
 */
using System;
using PhysicalInterface.Common;
using PhysicalInterface.Interface;
using PhysicalInterface.Parameter;
using PhysicalInterface.Connection;
using PhysicalInterface.Interface.EventData;
namespace DroneDataLibary.DroneManage.Drone{
    public class DroneClient:IConnectionObserver,IDroneOutput{
        protected ConnectionParameter connParams;
        protected DroneServer myServer;
        protected IDroneInputObserver listener;
        protected ProxyType.Type type;
        private IConnection conn;
        protected IConnection Conn{
            get{
                return conn;
            }set{
                conn=value;
            }
        }
        /// <summary>
        /// The connection calls these handlers because this client is its observer; each one
        /// ignores sender and hands the event data to the listener unchanged.
        /// </summary>
        public void startingConnectionUpdata(object sender,EventArgs e) {
            listener.startingConnectionNotify();
        }
        public void receivePacketUpdata(object sender, packMes e) {
			listener.receivePacketNotify(e);
        }
        public void connectUpdata(object sender, EventArgs e) {
			listener.connectNotify();
        }
        public void disconnectUpdata(object sender, EventArgs e) {
			listener.disconnectedNotify();
        }
        public void comErrorUpdata(object sender, StringMes e) {
			listener.comErrorNotify(e);
        }
        public void portChangeUpdata(object sender, ConnectionParameter e) {
			listener.portChangeNotify(e);
        }
        /// <summary>
        /// Nothing here connects; callers must call openConnection, and a null para makes open,
        /// close and send do nothing.
        /// </summary>
        public DroneClient(ConnectionParameter para,IDroneInputObserver listener,DroneServer server,ProxyType.Type type) {
            connParams = para;
            myServer = server;
			this.listener = listener;
            this.type = type;
        }
        public void openConnection() {
            if (connParams == null)
            {
                return;
            }
			// An existing connection is reused; one is created only for API_QUAROFEN, and any
			// other type leaves the client with no connection, so open does nothing.
			if(Conn==null){
				switch(type){
					case ProxyType.Type.API_QUAROFEN:	
						Conn=new QuarofenConnection();
						break;
					default:
						break;
				}
			}
			if(Conn!=null){
				Conn.addConnectionStateNotify(this);
				// A connection that is already connecting or connected is left alone, so calling
				// open again does not restart it.
				if(Conn.getConnectionStatus()==ConnectionStatus.DISCONNECTED){
					Conn.connect(connParams);
				}
			}
        }
        public void closeConnection() {
            if (connParams == null)
            {
                return;
            }
            if(Conn==null){
                return;
            }
            // Unsubscribing first stops any disconnect event from reaching this client, so the
            // listener is notified directly once, after the disconnect.
            if(Conn.getConnectionStatus()!=ConnectionStatus.DISCONNECTED){
                Conn.deleteConnectionStateNotify(this);
                Conn.disconnect();
                listener.disconnectedNotify();
            }
        }
        public void sendMessage(packMes message) {
			// Messages sent while the connection is still connecting or is down are dropped with
			// no error and are not queued.
			if(!isConnected()){
				return;
			}
			Conn.sendData(message);
        }
        public bool isConnected() {
            if(Conn==null){
                return false;
            }
			if(connParams==null){
				return false;
			}
			return Conn.getConnectionStatus()==ConnectionStatus.CONNECTED;
        }
        public bool isConnecting() {
			if(connParams==null){
				return false;
			}
            if(Conn==null){
                return false;
            }
			return Conn.getConnectionStatus()==ConnectionStatus.CONNECTING;
        }
    }
}
