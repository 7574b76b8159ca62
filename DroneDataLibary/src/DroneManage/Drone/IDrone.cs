/*
 * Declares a callback for drone events paired with the drone they concern, and an outlet for
 * packed outgoing messages.
 */
using DroneDataLibary.Proxy;
using PhysicalInterface.Interface.EventData;
using PhysicalInterface.Message;
namespace DroneDataLibary.DroneManage.Drone
{
    interface GeneralDroneObserver
    {
        void onDroneEvent(DroneEventsType e, GeneralDrone drone);
    }
    public interface IDroneOutput
    {
        void sendMessage(packMes message);
    }
}
