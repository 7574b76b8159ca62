/*
 * Strategy base for protocol-specific drone handling. A subclass maps incoming drone events,
 * routes received packets through the given manager, and turns proxy actions into messages written
 * to an output stream.
 */
using PhysicalInterface.Parameter;
using PhysicalInterface.Interface.EventData;
using DroneDataLibary.Proxy.ApiAction;

namespace DroneDataLibary.DroneManage
{
    public abstract class DroneManagerImp
    {
        public abstract DroneEventsType onDroneEvent(DroneManager m, DroneEventsType e,Drone.GeneralDrone drone);
        public abstract void notifyReceivedData(DroneManager m, packMes packet);
        public abstract void executeAction(ProxyAction action, Drone.IDroneOutput outStream);
    }
}
