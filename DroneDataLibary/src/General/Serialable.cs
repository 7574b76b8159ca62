using System;
using System.Linq;

namespace DroneDataLibary.General
{
    /// <summary>
    /// Paired conversion between an object and bytes; Reserialize is expected to undo Serialize.
    /// </summary>
    public interface Serialable
    {
        /// <summary>
        /// Serialize data from object to byte[]
        /// </summary>
        /// <param name="src">source data object</param>
        /// <returns>serialized data</returns>
        byte[] Serialize(Object src);
        /// <summary>
        /// Reserialize data from byte[] to object
        /// </summary>
        /// <param name="dis">serialized data</param>
        /// <returns>source data object</returns>
        Object Reserialize(byte[] dis);
    }
}
