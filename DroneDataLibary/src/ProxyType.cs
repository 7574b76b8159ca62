using System;

namespace DroneDataLibary
{
    /// <summary>
    /// Identifies which drone protocol a proxy speaks; only Quarofen is defined.
    /// </summary>
    public static class ProxyType
    {
        public enum Type : int {

            API_QUAROFEN,
            
        };
    }
}
