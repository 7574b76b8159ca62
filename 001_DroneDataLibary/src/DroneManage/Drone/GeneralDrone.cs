using System;
using DroneDataLibary.DroneManage.Drone.AssistantManager;
using DroneDataLibary.DroneManage.Drone.AssistantManager.Message;
using DroneDataLibary.DroneManage.Drone.AssistantManager.MessageListener;
using DroneDataLibary.Proxy.Data;
using DroneDataLibary.Entity;
using DroneDataLibary.DroneManage.Drone.AssistantManager.OutputStream;
using DroneDataLibary.Actions.Apis;
using DroneDataLibary.General;
using DroneDataLibary.Proxy.ApiAction;
using DroneDataLibary.Proxy.Event;
using DroneDataLibary.Actions.Apis.IFLY_10Protocol;
using DroneDataLibary.Actions.Apis.IFLY_9Protocol;
using DroneDataLibary.Entity.Assistant;
using DroneDataLibary.Actions.Apis.QUAROFENProtocol;
using PhysicalInterface.Message;
using DroneDataLibary.Proxy;
using PhysicalInterface;
using AssistantManager.AssistantProtocol;
using DroneDataLibary.Entity.Lib.QuarofenDrone;
using DroneDataLibary.Entity.Lib.QuarofenDrone.QuarofenApu1;
using DroneDataLibary.Entity.Lib.QuarofenDrone.QuarofenApu2;
using DroneDataLibary.Entity.Lib.QuarofenDrone.QuarofenImu;
using DroneDataLibary.Entity.Lib.QuarofenDrone.QuarofenConfig;
using ClassLibrary1;
using ClassLibrary1.Message.Basic;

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
