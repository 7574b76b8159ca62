/*
 * Per-drone-type strategy behind DroneProxy. It reads attributes, translates DroneEventsType into
 * ProxyEvent and runs actions, always against a target the proxy passes in, which may be null.
 */
using System;
using DroneDataLibary.DroneManage;
using DroneDataLibary.Proxy.ApiAction;
using DroneDataLibary.Proxy.Data;
using DroneDataLibary.Proxy.Event;

namespace DroneDataLibary.Proxy
{
    /* 派生类以工厂设计模式生成,以所有方法对外服务执行方法
     */
    public abstract class IDroneProxyImp
    {
        public abstract Byte[] getAttribute(ProxyDataType e, IDroneAtributeGet attr);
         
        public  abstract ProxyEvent onDroneEventListener(DroneEventsType e);
        public abstract void executeAction(ProxyAction action, IDroneExcuteAction executor);
    }


}
