/*
 * Defines a two-value state: idle is 0 and reading is 1. Idle is also what an unassigned field or
 * default(State) holds.
 */
using DroneDataLibary.DroneManage;
using DroneDataLibary.DroneManage.Drone;
using DroneDataLibary.QuarofenDroneManage.QuarofenDrone.QuarofenAssistant;
using DroneDataLibary.Proxy;
using DroneDataLibary.Proxy.Event;
using DroneDataLibary.Proxy.Data;
using DroneDataLibary.Proxy.ApiAction;
using PhysicalInterface.Interface.EventData;
using PhysicalInterface.Message.QuarofenPak;
using PhysicalInterface.Message.QuarofenMessage;
using PhysicalInterface.Parameter;

namespace DroneDataLibary.QuarofenDroneManage.QuarofenDrone
{
    public enum State : int {idle,reading}
}
