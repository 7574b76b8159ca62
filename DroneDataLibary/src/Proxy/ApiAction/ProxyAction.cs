/*
 * Command object that names an action by ProxyActionType.Type with an optional argument list, and
 * converts such commands to and from BinaryFormatter bytes.
 */
using System;
using System.Collections.Generic;
using DroneDataLibary.General;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using DroneDataLibary.Proxy.Event;

namespace DroneDataLibary.Proxy.ApiAction
{
    [Serializable]
    public class ProxyAction
        : EventArgs, Serialable
    {

        private ProxyActionType.Type type;
        private List<Object> data;

        public ProxyAction(ProxyActionType.Type actionType)
        {
            type = actionType;
            data = null;
        }
        public ProxyAction(ProxyActionType.Type actionType, List<Object> actionData)
        {
            type = actionType;
            data = actionData;
        }

        //获取控制动作类型
        public ProxyActionType.Type getType()
        {
            return this.type;
        }
        //获取动作相关的数据
        public List<Object> getData()
        {
            return this.data;
        }

        //序列化（串行化方式）是把对像转换成字节流，反序列化则是从字节流恢复对象
        public Byte[] Serialize(object Obj)
        {
            // Serializes the argument, not this instance. Anything other than a ProxyAction gives
            // null, and every object in the data list must itself be serializable or
            // BinaryFormatter throws.
            ProxyAction pr = Obj as ProxyAction;
            if (pr == null) return null;
            MemoryStream ms = new MemoryStream();
            BinaryFormatter bf = new BinaryFormatter();
            bf.Serialize(ms, pr);
            ms.Position = 0;
            byte[] bytes = new byte[ms.Length];
            ms.Read(bytes, 0, bytes.Length);
            ms.Close();
            return bytes;
        }
        public Object Reserialize(byte[] pBytes)
        {
            ProxyAction newObject = null;
            // Returns a fresh object and leaves this one untouched. Null input gives null, and
            // bytes holding some other type fail at the cast with InvalidCastException.
            if (pBytes == null) return newObject;
            MemoryStream ms = new MemoryStream(pBytes);
            ms.Position = 0;
            BinaryFormatter formatter = new BinaryFormatter();
            newObject = (ProxyAction)formatter.Deserialize(ms);
            ms.Close();
            return newObject;
        }


    }
}
