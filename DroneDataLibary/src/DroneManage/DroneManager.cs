/*
 * Sits between client apps and one drone link. Apps call connect and disconnect with an owner ID.
 * Each listener is kept in connectedApps and subscribed to one shared event. The first connect
 * opens the DroneClient, and removing the last app closes it. The notify methods wrap link state
 * in a DroneEventsType and pass it to onDroneEvent. That method runs it through the per-type
 * DroneManagerImp and raises the result to every subscriber, while received packets go straight to
 * the implementation. Attribute reads and actions are forwarded to the GeneralDrone the factory
 * builds.
 */
using System;
using System.Collections.Concurrent;
using DroneDataLibary.DroneManage.Drone;
using PhysicalInterface.Interface.EventData;
using PhysicalInterface.Message;
using PhysicalInterface.Parameter;
using DroneDataLibary.Proxy;
using DroneDataLibary.Proxy.Data;
using DroneDataLibary.Proxy.ApiAction;

namespace DroneDataLibary.DroneManage
{
    public class DroneManager: IDroneInputObserver, IDrone, IDroneAtributeGet, IDroneExcuteAction
    {
        protected ConnectionParameter connectionParameter = null;
        protected DroneServer myServer = null;
        protected ProxyType.Type type;

        // 消息分发器
        protected DroneManagerImp DroneManagerImpl = null;

        public DroneClient client = null;
        public GeneralDrone drone = null;
        /// <summary>
        /// Keyed by owner ID. A second connect with the same ID keeps the first listener in the
        /// map, and the second subscription is taken back.
        /// </summary>
        protected ConcurrentDictionary<uint, IDroneEventObserver> connectedApps = new ConcurrentDictionary<uint, IDroneEventObserver>();

        /// <summary>
        /// Multicast event of every subscribed onDroneEventListener. connect adds apps to it, and
        /// other observers can join through addAttrNotify. It is raised by onDroneEvent and by the
        /// last disconnect.
        /// </summary>
        private event EventHandler<DroneEventsType> eventListener = null;

        public DroneManager()
        {
        }
        
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="para"></param>
        /// <param name="server"></param>
        /// <param name="type"></param>
        /// <param name="fac"></param>
        public DroneManager(ConnectionParameter para, DroneServer server, ProxyType.Type type, DroneTypeFactory fac)
        {
            this.connectionParameter = para;
            this.myServer = server;
            this.type = type;

            // The client comes first because the factory builds the drone with it and with this
            // manager. For any type but API_QUAROFEN the factory returns null for both the
            // implementation and the drone.
            this.client = new DroneClient(para, this, server, type);
            this.DroneManagerImpl = fac.CreateDroneManagerImp();
            this.drone = fac.CreateGeneralDrone(this.client, this);
        }

        public ConcurrentDictionary<uint, IDroneEventObserver> getConnectedApps()
        {
            return this.connectedApps;
        }

        public GeneralDrone getDrone()
        {
            return this.drone;
        }

        /// <summary>
        /// Checks the implementation only; when it is null the drone is null too, since both come
        /// from the same factory type.
        /// </summary>
        public bool isBuildSuccess()
        {
            return this.DroneManagerImpl != null;                                               
        }
        /// <summary>
        /// Openning Connection between App and Plane
        /// </summary>
        /// <param name="listener"></param>
        /// <param name="ownerID"></param>
        public void connect(IDroneEventObserver listener, uint ownerID)
        {
            // A null listener is ignored: nothing is registered and the link is not opened.
            if (listener == null)
                return;

            // 先Add Notify
            this.addAttrNotify(listener);

            // 应用的连接信息
            if (!this.connectedApps.TryAdd(ownerID, listener))
                this.deleteAttrNotify(listener);

            // With the client link down, opening it is all that happens here, and the listener
            // hears connected later through connectNotify. With the link already up, that event
            // has passed, so the listener is told directly below.
            if (!this.client.isConnected())
            {
                this.client.openConnection();
            }
            else
            {
                // 已经连接，直接通知
                if (this.isConnected())
                {
                    DroneEventsType type=null;

                    // Connect Notification
                    if (listener != null)
                    {
                        type = new DroneEventsType("connected");
                        listener.onDroneEventListener(this, type);
                    }

                    // Heart Beat Timeout Notification
                    if (!this.drone.isConnectionAlive())
                    {
                        type = new DroneEventsType("heartbeatTimeout");
                        listener.onDroneEventListener(this, type);
                    }
                }
            }
        }

        /// <summary>
        /// Closing Connection between App and Drone
        /// </summary>
        /// <param name="ownerId"></param>
        public void disconnect(uint ownerId)
        {                                                       
            // For an unknown owner ID, value stays null and deleteAttrNotify throws inside its try
            // and returns false. Only the close check below can still act.
            IDroneEventObserver value;
            this.connectedApps.TryRemove(ownerId, out value); 
            // 将Notify去除
            this.deleteAttrNotify(value);
            
            // Only removing the last app closes the client. Example: owners 1 and 2 are connected;
            // disconnect(1) keeps the link open, and disconnect(2) closes it.
            if (this.client.isConnected() && this.connectedApps.IsEmpty)
            {
                this.client.closeConnection();
            }

            // 通知Connection Notify
            if(value!=null)
            {
                DroneEventsType type = new DroneEventsType("disconnected");                   
                value.onDroneEventListener(this, type);
                // Raised after value has been unsubscribed, so value is notified only once by the
                // direct call above. Only when no app remains has the link closed; the drone's own
                // helpers are then told.
                if (this.connectedApps.IsEmpty && this.eventListener != null)
                    this.eventListener(this, type);
            }
        }

        /// <summary>
        /// Calls disconnect(uint) for each owner, so the last one closes the client.
        /// ConcurrentDictionary allows removal while enumerating, and exceptions are swallowed so
        /// one listener cannot stop the rest.
        /// </summary>
        protected void disconnect()
        {
            if (!this.connectedApps.IsEmpty)
            {
                foreach(var pair in this.connectedApps)
                {
                    try
                    {
                        this.disconnect(pair.Key);
                    }
                    catch
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Reflects the drone's view, not the client's: connect opens on the client state but
        /// notifies only on this one.
        /// </summary>
        public bool isConnected()
        {
            return this.drone != null && this.drone.isConnected();
        }

        public int getConnectedAppsCount()
        {
            return this.connectedApps.Count;
        }

        public ConnectionParameter getConnectionParameter()
        {
            return this.connectionParameter;
        }

        public void destroy()
        {
            this.disconnect();
            this.connectedApps.Clear();
        }

        public ProxyType.Type getManagerType()
        {
            return this.type;
        }


        /// <summary>
        /// Events are dropped while no app is registered. Otherwise subscribers receive what
        /// DroneManagerImpl.onDroneEvent returns for e, not e itself.
        /// </summary>
        public void onDroneEvent(DroneEventsType e, GeneralDrone drone)
        {
            if (this.getConnectedApps().IsEmpty)
                return;

            this.eventListener(this, this.DroneManagerImpl.onDroneEvent(this, e, drone));
        }

        /// <summary>
        /// A null handle throws while the delegate is built, which is reported as false.
        /// Subscribing one observer twice adds it twice, so it is then called twice per event.
        /// </summary>
        public bool addAttrNotify(IDroneEventObserver handle)
        {
            try
            {
                this.eventListener += handle.onDroneEventListener;
            }
            catch 
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Removing a handler that is not subscribed leaves the event unchanged and still returns
        /// true; only a null handle gives false.
        /// </summary>
        public bool deleteAttrNotify(IDroneEventObserver handle)
        {
            try
            {
                this.eventListener -= handle.onDroneEventListener;
            }
            catch 
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Like the other notify methods, it does nothing when no drone was built, and through
        /// onDroneEvent it also does nothing when no app is registered.
        /// </summary>
        public void startingConnectionNotify()
        {
            if (drone != null)
            {
                DroneEventsType type = new DroneEventsType("connecting");
                this.onDroneEvent(type, this.drone);
            }
        }

        public void connectNotify()
        {
            if (drone != null)
            {
                DroneEventsType type = new DroneEventsType("connected");
                this.onDroneEvent(type, this.drone);
            }
        }

        public void disconnectedNotify()
        {
            if (drone != null)
            {
                DroneEventsType type = new DroneEventsType("disconnected");
                this.onDroneEvent(type, this.drone);
            }
        }

        /// <summary>
        /// Packets skip both the drone check and the app check and go straight to the
        /// implementation.
        /// </summary>
        public void receivePacketNotify(packMes packet)
        {
            this.DroneManagerImpl.notifyReceivedData(this, packet);
        }

        public void comErrorNotify(StringMes e)
        {
            if (drone != null)
            {
                DroneEventsType type = new DroneEventsType("conError");
                this.onDroneEvent(type, this.drone);
            }
        }

        public void portChangeNotify(ConnectionParameter e)
        {
        }

        private void notifyDroneEvent(DroneEventsType e)
        {
            if (drone != null)
                this.drone.notifyDroneEvent(e);
        }

        #region IDroneAtributeGet 成员

        public byte[] getAttribute(ProxyDataType type)
        {
            return this.drone.getAttribute(type);
        }

        #endregion

        #region IDroneExcuteAction 成员

        public void executeAction(ProxyAction action)
        {
            this.drone.executeAsyncAction(action);
        }

        #endregion
    }
}
