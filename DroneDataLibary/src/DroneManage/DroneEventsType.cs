/*
 * Event argument that names what happened with a plain string and can carry an untyped list of
 * extra values. Receivers pick the case by comparing Type against these constants, so a subclass
 * adds new kinds by declaring more strings, not new classes.
 */
using System;
using System.Collections.Generic;

namespace DroneDataLibary.DroneManage
{
    public class DroneEventsType : EventArgs
    {
        public const string CONNECTED = "connected";
        public const string CONNECTING = "connecting";
        public const string DISCONNECTED = "disconnected";
        public const string CONERROR = "conError";
        public const string HEARTBEATTIMEOUT = "heartbeatTimeout";
        public const string HEARTBEAT_FRIST_TIMEOUT = "heartbeatFristTimeout";
        public const string MISSION_FAILD = "MissionFaild";
        public const string MISSION_TIMEOUT = "MissionTimeout";
        public const string MISSION_SUCCESSED = "MissionSuccessed";


        
        /// <summary>
        /// Null after the parameterless constructor until Type is set.
        /// </summary>
        private string type;
        private List<object> data;

        public DroneEventsType()
        { }

        public DroneEventsType(string type)
        {
            this.type = type;
        }
        public string Type
        {
            get { return type; }
            set { type = value; }
        }
        public List<object> Data
        {
            get { return data; }
            set { data = value; }
        }
    }
}
