/*
 * Abstract base for one drone connection, with no state or behaviour of its own. Subclasses report
 * link state and return attribute values as raw byte arrays chosen by ProxyDataType. They also
 * accept ProxyAction commands, consume incoming Messages and push DroneEventsType events to the
 * DroneManagerImp listeners registered with them.
 */
using System;
using DroneDataLibary.Proxy.Data;
using DroneDataLibary.General;
using DroneDataLibary.Proxy.ApiAction;
using DroneDataLibary.Proxy.Event;
using PhysicalInterface.Message;
using DroneDataLibary.Proxy;
using PhysicalInterface;

namespace DroneDataLibary.DroneManage.Drone
{
    public abstract class GeneralDrone : IDroneEventObserver
    {
        public abstract bool isConnected();

        public abstract Byte[] getAttribute(ProxyDataType attributeType);


        public abstract bool executeAsyncAction(ProxyAction action);


        public abstract void onMessageReceived(Messages message);
        public abstract bool isConnectionAlive();
        public abstract void addDroneListener(DroneManagerImp listener);
        public abstract void removeDroneListener(DroneManagerImp listener);
        public abstract void notifyDroneEvent(DroneEventsType e);
        public abstract IDroneOutput getQuarofenClient();
        public abstract void onDroneEventListener(object client, DroneEventsType e);
    }
}
