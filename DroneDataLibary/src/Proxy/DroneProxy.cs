/*
 * Client-facing handle onto one drone link. The constructor picks a type-specific IDroneProxyImp
 * through DroneTypeFactory, and connect and disconnect obtain and release a DroneManager from
 * DroneServer under ownerId. Other actions and attribute reads go through the imp against the
 * current droneMgr. Drone events come back through onDroneEventListener, are translated by the imp
 * and are republished to observers added with addAttrNotify.
 */
using System;
using System.Collections.Generic;
using DroneDataLibary.DroneManage;
using DroneDataLibary.DroneManage.Drone;
using DroneDataLibary.Proxy.ApiAction;
using DroneDataLibary.Proxy.Data;
using PhysicalInterface.Parameter;
using DroneDataLibary.Proxy.Event;
using System.Threading;
using PhysicalInterface.Message;

namespace DroneDataLibary.Proxy
{
    public class DroneProxy : IDroneProxy, IDroneEventObserver
    {
        protected DroneServer myServer { get; set; }
        protected uint ownerId { set; get; }
        protected ProxyType.Type type { set; get; }

        private DroneTypeFactory fac;
        protected DroneManager droneMgr;
        protected ConnectionParameter connectionParams;
        /// <summary>
        /// Null after the parameterless constructor or when the factory yields none, which
        /// isImpEmpty reports.
        /// </summary>
        protected IDroneProxyImp imp;
        //事件的出口
        private event EventHandler<ProxyEvent> Attribute;
        public DroneProxy()
        {

        }
        public DroneProxy(DroneServer server, uint ownerId, ProxyType.Type type)
        {
            this.myServer = server;
            this.ownerId = ownerId;
            this.type = type;
            this.fac = new DroneTypeFactory(type);
            imp = fac.CreateDroneProxyImp(); 
        }

        public bool isImpEmpty()
        {
            if (imp != null)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// proxy被释放时，请求关闭droneMgr,如果此块为最后一个对机载的使用，则机载类关闭
        /// </summary>
        public void destroy()
        {
            try
            {
                // Leaves droneMgr set, and any failure from the server is swallowed.
                myServer.disconnectDroneManager(droneMgr, ownerId);
            }
            catch (Exception)
            { }
        }
        /*异步调用动作*/
        public void executeAction(ProxyAction action)
        {
            // A null action is ignored. Connect and disconnect run on the caller's thread, and
            // every other action runs on a new thread of its own.
            if (action == null)
            {
                return;
            }
            ProxyActionType.Type actionType = action.getType();
            List<Object> parms = action.getData();
            switch (actionType)
            {
                case ProxyActionType.Type.ACTION_CONNECT:
                    // Connect needs exactly one argument of type ConnectionParameter. A null list,
                    // a different count or another type returns silently.
                    if (parms != null)
                    {
                        if (parms.Count != 1)
                        {
                            return;
                        }
                        if (!(parms[0] is ConnectionParameter))
                        {
                            return;
                        }
                        else
                        {
                            this.connectionParams = ((ConnectionParameter)(parms[0]));
                        }
                        connect(this.connectionParams, this);
                    }
                    break;
                case ProxyActionType.Type.ACTION_DISCONNECT:
                    disconnect();
                    break;
               
               
                default:
                    // Separate threads give no ordering between two such actions, and the caller
                    // does not wait for either.
                    Thread t = new Thread(new ParameterizedThreadStart(this.asynchronousExecuteAction));
                    t.Start(action);
                    break;
            }
        }
        /// <summary>
        ///  异步执行动作
        /// </summary>
        private void asynchronousExecuteAction(object para)
        {
            ProxyAction action = (ProxyAction)para; 
            // droneMgr is read when the thread runs, so it is null if no connection exists at that
            // moment; the imp decides what to do with that.
            imp.executeAction(action, this.droneMgr);
        }
        protected void connect(ConnectionParameter connParams, IDroneEventObserver listener)
        {
            try
            {
                // At most one manager is held, so an existing one is released before a new one is
                // requested.
                if (droneMgr != null)
                {
                    disconnect();
                }
                this.connectionParams = connParams;
                droneMgr = myServer.connectDroneManager(connParams, ownerId, this, type, getDroneTypeFactory());
            }
            catch (Exception)
            {
                // A failed connect leaves the proxy disconnected and is reported to observers as
                // EVENT_CONERROR instead of being thrown.
                disconnect();
                NotifyObservers(new ProxyEvent(ProxyEventType.Type.EVENT_CONERROR));
            }
        }
        protected void disconnect()
        {
            try
            {
                myServer.disconnectDroneManager(droneMgr, ownerId);
                // Cleared only when the server call succeeds.
                droneMgr = null;

            }
            catch (Exception)
            { }
        }

        public byte[] getAttribute(ProxyDataType type)
        {
            return imp.getAttribute(type, droneMgr);
        }
        /// <summary>
        ///  向界面通知控制器状态
        /// </summary>
        public void onDroneEventListener(Object client, DroneEventsType e)
        {
            // Unmapped event types come back from the imp as null, and NotifyObservers drops them.
            NotifyObservers(imp.onDroneEventListener(e));
        }

        public DroneTypeFactory getDroneTypeFactory()
        {
            return fac;
        }

        /// <summary>
        /// 机载属性监听:数据更新监听
        /// </summary>
        public bool addAttrNotify(IDroneObserver handle)
        {
            try
            {
                // A null handle makes delegate creation throw, which is reported as false.
                this.Attribute += new EventHandler<ProxyEvent>(handle.notifyAttributeUpdate);
            }
            catch (Exception)
            {
                return false;
            }
            return true;

        }
        /// <summary>
        /// 机载属性监听:取消数据更新监听
        /// </summary>
        public bool deleteAttrNotify(IDroneObserver handle)
        {
            try
            {
                // A null handle throws and gives false. Removing a handle that was never added
                // changes nothing and still returns true.
                this.Attribute -= new EventHandler<ProxyEvent>(handle.notifyAttributeUpdate);
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// 向监听者发布属性更新的事件
        /// </summary>
        protected void NotifyObservers(ProxyEvent act)
        {
            try
            {
                
                if (this.Attribute != null && act!=null)
                {
                    // A throwing handler stops delivery to the handlers after it, and the
                    // exception is swallowed.
                    this.Attribute(this, act);
                }

            }
            catch (Exception)
            {

            }

        }
    }
}
