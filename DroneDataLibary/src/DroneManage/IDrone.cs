using DroneDataLibary.Proxy;
using DroneDataLibary.Proxy.Data;
using DroneDataLibary.Proxy.ApiAction;
using PhysicalInterface.Parameter;
using DroneDataLibary.DroneManage.Drone;

namespace DroneDataLibary.DroneManage
{
    /// <summary>
    /// Event side of a drone: receives drone events and manages the observers that are told of
    /// them.
    /// </summary>
    public interface IDrone
    {
        void onDroneEvent(DroneEventsType e, GeneralDrone drone);
        /// <summary>
        /// Add a notify observer 
        /// </summary>
        /// <param name="handle">an object which implemented IDroneEventObserver</param>
        /// <returns>is success</returns>
        bool addAttrNotify(IDroneEventObserver handle);
        /// <summary>
        /// Delete a notify observer
        /// </summary>
        /// <param name="handle">an object which implemented IDroneEventObserver</param>
        /// <returns>is success</returns>
        bool deleteAttrNotify(IDroneEventObserver handle);
    }
    /// <summary>
    /// Read side: returns a unit's latest data as raw bytes chosen by ProxyDataType.
    /// </summary>
    public interface IDroneAtributeGet
    {
        byte[] getAttribute(ProxyDataType type);
    }
    /// <summary>
    /// Write side: hands a ProxyAction to the drone to be carried out.
    /// </summary>
    public interface IDroneExcuteAction
    {
        void executeAction(ProxyAction action);
    }
}
