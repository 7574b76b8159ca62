/*
 * Event object sent to proxy observers: a ProxyEventType.Type plus an optional data list. It
 * converts to and from BinaryFormatter bytes in the same way as ProxyAction.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using DroneDataLibary.General;

namespace DroneDataLibary.Proxy.Event
{
    [Serializable]
    public class ProxyEvent
        : EventArgs,Serialable
    {

        private ProxyEventType.Type type;
        private List<Object> data;

        public ProxyEvent(ProxyEventType.Type actionType)
        {
            type = actionType;
            data = null;
        }
        public ProxyEvent(ProxyEventType.Type actionType, List<Object> actionData)
        {
            type = actionType;
            data = actionData;
        }

        //获取事件类型
        public ProxyEventType.Type getType()
        {
            return this.type;
        }
        //获取事件相关的数据
        public List<Object> getData()
        {
            return this.data;
        }

        //序列化（串行化方式）是把对像转换成字节流，反序列化则是从字节流恢复对象
        public Byte[] Serialize(object src)
        {
            // Serializes the argument, not this instance. Input that is not a ProxyEvent yields
            // null, and every item in the data list must be serializable or BinaryFormatter
            // throws.
            ProxyEvent pr = src as ProxyEvent;
            if (pr == null) return null;
            MemoryStream ms = new MemoryStream();
            BinaryFormatter bf = new BinaryFormatter();
            bf.Serialize(ms, pr);
            // Rewinds after writing so the read copies the whole stream, from its start, into an
            // array of exactly its length.
            ms.Position = 0;
            byte[] bytes = new byte[ms.Length];
            ms.Read(bytes, 0, bytes.Length);
            ms.Close();
            return bytes;
        }
        public Object Reserialize(byte[] pBytes)
        {
            // Produces a new object. Null input gives null, and bytes of another type fail at the
            // cast.
            ProxyEvent newObject = null;
            if (pBytes == null) return newObject;
            MemoryStream ms = new MemoryStream(pBytes);
            ms.Position = 0;
            BinaryFormatter formatter = new BinaryFormatter();
            newObject = (ProxyEvent)formatter.Deserialize(ms);
            ms.Close();
            return newObject;
        }


    }
}
