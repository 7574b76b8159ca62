/*
 * Builds the three per-type pieces a drone connection needs: the proxy implementation, the manager
 * implementation and the drone object. The concrete classes are chosen from the ProxyType.Type
 * given once at construction. DroneManager calls two of these methods in its constructor, passing
 * the new DroneClient and itself to CreateGeneralDrone.
 */
using System;
using DroneDataLibary.Proxy;
using DroneDataLibary.DroneManage;
using DroneDataLibary.DroneManage.Drone;
using DroneDataLibary.QuarofenDroneManage;
using DroneDataLibary.QuarofenDroneManage.QuarofenDrone;

namespace DroneDataLibary
{
    /// <summary>
    /// Only API_QUAROFEN is supported. Every other type yields null from each Create method, and
    /// callers must check for that.
    /// </summary>
    public class DroneTypeFactory
    {
        /// <summary>
        /// Fixed for the factory's lifetime, so every Create call on one factory picks the same
        /// family.
        /// </summary>
        private ProxyType.Type myType;

        public DroneTypeFactory(ProxyType.Type type)
        {
            this.myType = type;
        }

        public IDroneProxyImp CreateDroneProxyImp()
        {
            switch (myType)
            {
                case ProxyType.Type.API_QUAROFEN:
                    return new QuarofenDroneProxyImp();
                default:
                    return null;
            }
        }

        public DroneManagerImp CreateDroneManagerImp()
        {
            switch (myType)
            {
                case ProxyType.Type.API_QUAROFEN:
                    return new QuarofenDroneManagerImp();
                default:
                    return null;
            }
        }

        public GeneralDrone CreateGeneralDrone(DroneClient cl, IDrone ma)
        {
            switch (myType)
            {
                case ProxyType.Type.API_QUAROFEN:
                    return new QuarofenDrones(cl, ma);
                default:
                    return null;
            }
        }
    }
}
