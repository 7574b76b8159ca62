/*
 * Implements the Quarofen side of the drone manager. Incoming events are rewrapped as Quarofen
 * events and returned, received packets are unpacked and handed to the manager's current drone,
 * and the three upload actions are packed and written to the supplied output. The class holds no
 * fields, so one instance can serve any manager passed in per call.
 */
using System;
using PhysicalInterface.Message;
using PhysicalInterface.Message.QuarofenMessage;
using PhysicalInterface.Message.QuarofenMessage.APUState;
using PhysicalInterface.Message.QuarofenMessage.IMUState;
using PhysicalInterface.Message.QuarofenPak;
using PhysicalInterface.Parameter;
using PhysicalInterface.Interface.EventData;
using DroneDataLibary.DroneManage;
using DroneDataLibary.DroneManage.Drone;
using DroneDataLibary.Proxy;
using DroneDataLibary.Proxy.ApiAction;
using DroneDataLibary.Proxy.Event;
using DroneDataLibary.Proxy.Data;
using DroneDataLibary.QuarofenDroneManage.QuarofenDrone;
using DroneDataLibary.QuarofenDroneManage.QuarofenDrone.QuarofenAssistant;


namespace DroneDataLibary.QuarofenDroneManage
{
    /// <summary>
    /// Quarofen variant of the manager strategy; internal, so callers reach it only through the
    /// base type.
    /// </summary>
    class QuarofenDroneManagerImp : DroneManagerImp
    {
        /// <summary>
        /// Holds no state; all context arrives as method arguments.
        /// </summary>
        public QuarofenDroneManagerImp()
        {
        }

        /// <summary>
        /// Rewraps the generic event as a Quarofen event, so the returned object is a new instance,
        /// not the one passed in.
        /// </summary>
        public override DroneEventsType onDroneEvent(DroneDataLibary.DroneManage.DroneManager m, DroneEventsType em,GeneralDrone drone)
        {
            QuarofenDroneEventsType e = new QuarofenDroneEventsType(em.Type, em.Data);
            // Cases match the event's Type string exactly. Every listed case is empty and other
            // strings match nothing, so the rewrap is the method's only effect.
            switch (e.Type)
            {
                case "quarofen_heartbeat_connecting":
                    {
                    }
                    break;
                case "heartbeatTimeout":
                    {
                    }
                    break;
                case "heartbeatFristTimeout":
                    {
                        
                    }
                    break;
                case "MissionFaild":
                    {                
                    }
                    break;
                case "MissionTimeout":
                    {                
                    }
                    break;
                case "MissionSuccessed":
                    {
                    }
                    break;
                case "connected":
                    {

                    }
                    break;
                case "disconnected":
                    {

                    }
                    break;
            }
            return e;
        }

        public override void notifyReceivedData(DroneDataLibary.DroneManage.DroneManager m, packMes packet)
        {
            // Unpacks the raw package and keeps the result only if it is a QuarofenMessages
            // object.
            QuarofenMessages msg = (packet.getPackage() as QuarofenPacket).unpack() as QuarofenMessages;
            // Packets that do not unpack into a Quarofen message are dropped silently.
            if (msg == null) return;

            // With no drone attached yet, the message is discarded; otherwise the drone receives
            // it.
            if (m.getDrone() != null)
            {
                m.getDrone().onMessageReceived(msg);
            }
        }

        public override void executeAction(ProxyAction action, DroneDataLibary.DroneManage.Drone.IDroneOutput outStream)
        {
            // Only the two APU uploads and the IMU upload are handled here. Every other code, such
            // as connect or the config actions, does nothing.
            switch (action.getType())
            {
                case ProxyActionType.Type.ACTION_APU_UP1:
                    {
                        // Takes the first element of the action's data as the outgoing message,
                        // packs it, and wraps the result in packMes for the output stream.
                        GCSToAPU1 msg1 = action.getData()[0] as GCSToAPU1;
                        packMes message = new packMes(msg1.pack());
                        outStream.sendMessage(message);
                    }
                    break;
                case ProxyActionType.Type.ACTION_APU_UP2:
                    {
                        // Follows the same path as the first APU upload, but reads the first data
                        // element as GCSToAPU2.
                        GCSToAPU2 msg1 = action.getData()[0] as GCSToAPU2;
                        packMes message = new packMes(msg1.pack());
                        outStream.sendMessage(message);
                    }
                    break;
                case ProxyActionType.Type.ACTION_IMU_UP:
                    {
                        // Follows the same path again for the IMU upload, reading the first data
                        // element as GCSToIMU.
                        GCSToIMU msg1 = action.getData()[0] as GCSToIMU;
                        packMes message = new packMes(msg1.pack());
                        outStream.sendMessage(message);
                    }
                    break;
            }
        }
    }
}
