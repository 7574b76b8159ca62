/*
 * Translates this drone family's string events into ProxyEvent values for DroneProxy. It forwards
 * attribute reads and actions to whatever target the proxy supplies, and does nothing when that
 * target is null. The class is internal, so only code in this assembly can create it. It keeps no
 * fields, so calls carry no state from one to the next.
 */
using System;
using DroneDataLibary.DroneManage;
using DroneDataLibary.Proxy;
using DroneDataLibary.Proxy.Data;
using DroneDataLibary.Proxy.ApiAction;
using DroneDataLibary.Proxy.Event;
using DroneDataLibary.QuarofenDroneManage;

namespace DroneDataLibary.QuarofenDroneManage
{
    class QuarofenDroneProxyImp :IDroneProxyImp
    {
        public QuarofenDroneProxyImp()
        {

        }
        public override byte[] getAttribute(DroneDataLibary.Proxy.Data.ProxyDataType type, DroneDataLibary.DroneManage.IDroneAtributeGet attr)
        {
            // A null source gives null instead of throwing. DroneProxy.getAttribute passes
            // droneMgr, which is null before connect.
            if(attr!=null)
                return attr.getAttribute(type);
            return null;
        }


        public override ProxyEvent onDroneEventListener(DroneEventsType e)
        {
            // Stays null for any type that has no case, for example HEARTBEATTIMEOUT, the MISSION
            // names or QUAROFEN_HEARTBEAT_CONNECTING. DroneProxy drops null results, so such
            // events never reach observers.
            ProxyEvent tmp = null;
            // Matching is exact and case-sensitive. A null e throws here, while a null Type simply
            // matches nothing.
            switch (e.Type)
            {
                // The labels name constants through the subclass, but CONNECTING, CONNECTED,
                // DISCONNECTED and CONERROR are inherited from DroneEventsType.
                case QuarofenDroneEventsType.CONNECTING:
                    tmp = new ProxyEvent(ProxyEventType.Type.EVENT_CONNECTING);
                    break;
                case QuarofenDroneEventsType.CONNECTED:
                    tmp = new ProxyEvent(ProxyEventType.Type.EVENT_CONNECT);
                    break;

                case QuarofenDroneEventsType.DISCONNECTED:
                    tmp = new ProxyEvent(ProxyEventType.Type.EVENT_DISCONNECT);
                    break;
                case QuarofenDroneEventsType.CONERROR:
                    tmp = new ProxyEvent(ProxyEventType.Type.EVENT_CONERROR);
                    break;

                case QuarofenDroneEventsType.QUAROFEN_ASSISTANT_IMU:
                    tmp = new ProxyEvent(ProxyEventType.Type.EVENT_ASSISTANT_IMU);
                    break;
                // Two source names collapse onto one outgoing type, so observers cannot tell an
                // APU1 snapshot from a channel update by type alone.
                case QuarofenDroneEventsType.QUAROFEN_ASSISTANT_APU1:
                case QuarofenDroneEventsType.QUAROFEN_ASSISTANT_APU_CHANNEL:
                    tmp = new ProxyEvent(ProxyEventType.Type.EVENT_ASSISTANT_APU1);
                    break;
                case QuarofenDroneEventsType.QUAROFEN_ASSISTANT_APU2:
                    tmp = new ProxyEvent(ProxyEventType.Type.EVENT_ASSISTANT_APU2);
                    break;
                case QuarofenDroneEventsType.QUAROFEN_ASSISTANT_APU_TIMEOUT:
                    tmp = new ProxyEvent(ProxyEventType.Type.EVENT_ASSISTANT_APU_TIMEOUT);
                    break;
                case QuarofenDroneEventsType.QUAROFEN_ASSISTANT_APU_READY:
                    tmp = new ProxyEvent(ProxyEventType.Type.EVENT_ASSISTANT_APU_READY);
                    break;

                case QuarofenDroneEventsType.QUAROFEN_ASSISTANT_IMU_TIMEOUT:
                    tmp = new ProxyEvent(ProxyEventType.Type.EVENT_ASSISTANT_IMU_TIMEOUT);
                    break;
                case QuarofenDroneEventsType.QUAROFEN_ASSISTANT_IMU_READY:
                    tmp = new ProxyEvent(ProxyEventType.Type.EVENT_ASSISTANT_IMU_READY);
                    break;

                

	            // Down to FIRMWARE_STATUS, the event's Data list is handed on as the same
	            // instance, so later changes made by the sender show up in what observers read.
	            case QuarofenDroneEventsType.QUAROFEN_UPDATE_VERSION:
                    tmp = new ProxyEvent(ProxyEventType.Type.QUAROFEN_UPDATE_VERSION,e.Data);
                    break;
	            case QuarofenDroneEventsType.QUAROFEN_STATUS_CHANGE:
                    tmp = new ProxyEvent(ProxyEventType.Type.QUAROFEN_STATUS_CHANGE, e.Data);
                    break;

                case QuarofenDroneEventsType.QUAROFEN_DEVICE_ONLINE:
                    tmp = new ProxyEvent(ProxyEventType.Type.QUAROFEN_DEVICE_ONLINE, e.Data);
                    break;
                case QuarofenDroneEventsType.QUAROFEN_DEVICE_OFFLINE:
                    tmp = new ProxyEvent(ProxyEventType.Type.QUAROFEN_DEVICE_OFFLINE, e.Data);
                    break;
                case QuarofenDroneEventsType.QUAROFEN_VERSION_UPDATA:
                    tmp = new ProxyEvent(ProxyEventType.Type.QUAROFEN_VERSION_UPDATA, e.Data);
                    break;
                case QuarofenDroneEventsType.QUAROFEN_PROGRESS_UPDATA:
                    tmp = new ProxyEvent(ProxyEventType.Type.QUAROFEN_PROGRESS_UPDATA, e.Data);
                    break;
                case QuarofenDroneEventsType.QUAROFEN_YMODE_UPDATA:
                    tmp = new ProxyEvent(ProxyEventType.Type.QUAROFEN_YMODE_UPDATA, e.Data);
                    break;
                case QuarofenDroneEventsType.QUAROFEN_FIRMWARE_STATUS:
                    tmp = new ProxyEvent(ProxyEventType.Type.QUAROFEN_FIRMWARE_STATUS, e.Data);
                    break;

                // Config and heartbeat results carry only a type; any Data on the source event is
                // dropped.
                case QuarofenDroneEventsType.QUAROFEN_ASSISTANT_CONFIG_READ_FAULT:
                    tmp = new ProxyEvent(ProxyEventType.Type.QUAROFEN_CONFIG_READ_FALUT);
                    break;
                case QuarofenDroneEventsType.QUAROFEN_ASSISTANT_CONFIG_READ_OK:
                    tmp = new ProxyEvent(ProxyEventType.Type.QUAROFEN_CONFIG_READ_OK);
                    break;
                case QuarofenDroneEventsType.QUAROFEN_ASSISTANT_CONFIG_WRITE_OK:
                    tmp = new ProxyEvent(ProxyEventType.Type.QUAROFEN_CONFIG_WRITE_OK);
                    break;

                case QuarofenDroneEventsType.QUAROFEN_ASSISTANT_IMU_HEARTBEAT_FRIST:
                    tmp = new ProxyEvent(ProxyEventType.Type.EVENT_ASSISTANT_IMU_HEARTBEAT_FRIST);
                    break;
                case QuarofenDroneEventsType.QUAROFEN_ASSISTANT_APU_HEARTBEAT_FRIST:
                    tmp = new ProxyEvent(ProxyEventType.Type.EVENT_ASSISTANT_APU_HEARTBEAT_FRIST);
                    break;
            }
            // A new ProxyEvent is built on each call, so all observers of one notification share
            // the same object, but separate calls never share one.
            return tmp;
        }
        public override void executeAction(ProxyAction action, IDroneExcuteAction executor)
        {
            // A null executor makes the action a silent no-op. The action itself is passed on
            // unchecked, even if it is null.
            if (executor != null)
            {
                executor.executeAction(action);
            }
        }
    }

}
