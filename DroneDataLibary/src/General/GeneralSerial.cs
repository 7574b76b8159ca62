/*
 * Turns an object into a BinaryFormatter byte array and back, and returns null for null input
 * either way. Deserialization goes through a nested binder that resolves each type name in the
 * stream. The binder lets through only types from this assembly, primitives, strings and arrays
 * whose element type is one of those; anything else raises SerializationException.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

namespace DroneDataLibary.General
{
    /// <summary>
    /// 序列化静态类
    /// </summary>
    public class GeneralSerial
    {
        /// <summary>
        /// 序列化
        /// </summary>
        /// <param name="src">为需序列化对象</param>
        /// <returns></returns>
        public static Byte[] Serialize(Object src)
        {
            if (src == null) { return null; }
            System.IO.MemoryStream memStream = new System.IO.MemoryStream();
            BinaryFormatter serializer = new BinaryFormatter();
            serializer.Serialize(memStream, src);
            // The stream is rewound first; reading from the end position that Serialize leaves
            // would copy nothing into returnBytes.
            memStream.Position = 0;
            byte[] returnBytes = new byte[memStream.Length];
            memStream.Read(returnBytes, 0, returnBytes.Length);
            memStream.Close();
            return returnBytes;
        }
        /// <summary>
        /// 反序列化
        /// </summary>
        /// <param name="pBytes">序列化的字节数组</param>
        /// <returns></returns>
        public static Object Reserialize(byte[] pBytes)
        {
            Object returnMember = null;
            if (pBytes == null) { return returnMember; }
            System.IO.MemoryStream memStream = new MemoryStream(pBytes, 0, pBytes.Length);
            memStream.Position = 0;
            BinaryFormatter serializer = new BinaryFormatter();
            // The binder is set before Deserialize, so every type named in the stream is checked
            // by BindToType.
            serializer.Binder = new AllowedTypesBinder();
            returnMember = serializer.Deserialize(memStream);
            memStream.Close();
            return returnMember;
        }

        /// <summary>
        /// 仅允许本程序集的类型及基本类型被反序列化
        /// </summary>
        private sealed class AllowedTypesBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                // With throwOnError false, a name that cannot be resolved yields null and falls
                // through to the exception below.
                Type type = Type.GetType(typeName + ", " + assemblyName, false);
                if (type != null)
                {
                    // Arrays are judged by their element type: string[] passes, but int[][] fails
                    // because its element int[] is neither primitive nor from this assembly.
                    Type checkedType = type.IsArray ? type.GetElementType() : type;
                    if (checkedType.Assembly == typeof(GeneralSerial).Assembly || checkedType.IsPrimitive || checkedType == typeof(string))
                    {
                        return type;
                    }
                }
                // DateTime and decimal also end up here, because neither counts as primitive.
                throw new SerializationException("Type not allowed: " + typeName);
            }
        }
    }
}
