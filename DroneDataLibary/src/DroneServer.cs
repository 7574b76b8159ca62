/*
 * Tracks proxies registered by ID and shares one DroneManager per ConnectionParameter among the
 * apps that connect through it. registerProxy takes an ID from the myID allocator, builds a
 * DroneProxy and stores it. unregisterProxy removes the proxy, frees its ID and destroys it.
 * connectDroneManager reuses a stored manager or builds one, stores it, checks its type and then
 * connects the listener for appId. disconnectDroneManager undoes that for one app, and destroys
 * and drops the manager when its last app leaves.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using DroneDataLibary.DroneManage;
using PhysicalInterface.Interface;
using DroneDataLibary.Proxy;
using PhysicalInterface.Parameter;
using DroneDataLibary.DroneManage.Drone;
using PhysicalInterface.Interface.EventData;
using System.IO.Ports;
using PhysicalInterface.Message.QuarofenMessage;

namespace DroneDataLibary
{
    public class DroneServer
    {

        
        

        /// <summary>
        /// Proxies keyed by the ID handed out in registerProxy; an entry stays until
        /// unregisterProxy removes it.
        /// </summary>
        ConcurrentDictionary<uint, DroneProxy> droneApiStore = new ConcurrentDictionary<uint, DroneProxy>();
        //已经tryopen成功的connection都放在这里
        ConcurrentDictionary<ConnectionParameter, DroneManager> droneManagers = new ConcurrentDictionary<ConnectionParameter, DroneManager>();
        public ConcurrentDictionary<ConnectionParameter, IConnection> Connections = new ConcurrentDictionary<ConnectionParameter, IConnection>();
        //添加注册api时候生成的uuid
        private ProxyID myID = new ProxyID();

        /// <summary>
        /// 注册drone的api，供java使用
        /// </summary>
        /// <returns></returns>
        public IDroneProxy registerProxy(out uint ID, ProxyType.Type type)
        {
            uint tmpID = myID.getID();
            ID = tmpID;

            // The ID is taken before the proxy is built, so a proxy rejected as empty releases
            // that ID back to myID before returning null.
            IDroneProxy proxy = new DroneProxy(this, ID, type);
            if ((proxy as DroneProxy).isImpEmpty())
            {
                myID.releseID(tmpID);
                return null;
            }

            droneApiStore.TryAdd(tmpID, proxy as DroneProxy);
            return proxy;
        }
        /// <summary>
        /// 取消注册的drone的api
        /// </summary>
        /// <param name="ID"></param>
        public void unregisterProxy(uint ID)
        {
            try
            {
                DroneProxy imp;
                // An unknown ID leaves imp null, so nothing is destroyed, but the ID is still
                // released to myID.
                droneApiStore.TryRemove(ID, out imp);
                myID.releseID(ID);
                if (imp != null)
                {
                    imp.destroy();
                }
            }
            catch (ArgumentNullException)
            {
                return;
            }
        }

        /// <summary>
        /// 连接
        /// </summary>
        /// <param name="connParams"></param>
        /// <param name="listener"></param>
        /// <returns></returns>
        public DroneManager connectDroneManager(ConnectionParameter connParams, uint appId, IDroneEventObserver listener, ProxyType.Type type, DroneTypeFactory fac)
        {
            try
            {
                if (connParams == null || listener == null)
                {
                    return null;
                }

                DroneManager drone;
                // A stored manager is reused; a new one is built only when none exists for these
                // parameters.
                droneManagers.TryGetValue(connParams, out drone);
                if (drone == null)
                {
                    drone = new DroneManager(connParams, this, type, fac);
                }

                // A manager whose build failed is returned as null before it can be stored.
                if (!drone.isBuildSuccess())
                {
                    return null;
                }

                // One stored meanwhile by a concurrent connect with equal parameters is used instead.
                drone = droneManagers.GetOrAdd(connParams, drone);



                // A shared manager built for another proxy type is refused with null, and the
                // listener is not attached.
                if (drone.getManagerType() != type)
                {
                    return null;
                }

                drone.connect(listener, appId);
                return drone;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        public void disconnectDroneManager(DroneManager droneMgr, uint appId)
        {
            try
            {
                if (droneMgr == null)
                {
                    return;
                }

                droneMgr.disconnect(appId);
                // The manager is destroyed and dropped from droneManagers only once no app is
                // still connected; its own connection parameter is the key for removal.
                if (droneMgr.getConnectedAppsCount() == 0)
                {
                    droneMgr.destroy();
                    droneManagers.TryRemove(droneMgr.getConnectionParameter(), out droneMgr);
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }
    }
}
