using System;
using DroneDataLibary.Proxy;
using DroneDataLibary.Proxy.Data;
using DroneDataLibary.Proxy.Event;
using DroneDataLibary.DroneManage;
using DroneDataLibary.Proxy.ApiAction;

namespace DroneDataLibary.Proxy
{
    /// <summary>
    /// Public face of a drone for the application: attribute observers, actions, and raw attribute
    /// reads.
    /// </summary>
    public interface IDroneProxy
    {
        /// <summary>
        /// Add a notify observer 
        /// </summary>
        /// <param name="handle">an object which implemented IDroneObserver</param>
        /// <returns>is success</returns>
        bool addAttrNotify(IDroneObserver handle);
        /// <summary>
        /// Delete a notify observer
        /// </summary>
        /// <param name="handle">an object which implemented IDroneObserver</param>
        /// <returns>is success</returns>
        bool deleteAttrNotify(IDroneObserver handle);
        void executeAction(ProxyAction action);
        byte[] getAttribute(ProxyDataType type);

    }
    /// <summary>
    /// Told when a unit's data changes; client is the sender.
    /// </summary>
    public interface IDroneObserver
    {
        void notifyAttributeUpdate(Object client, ProxyEvent attr);
    }
    /// <summary>
    /// Told of connection and mission events; client is the sender.
    /// </summary>
    public interface IDroneEventObserver
    {
        void onDroneEventListener(Object client, DroneEventsType e);
    }
}
