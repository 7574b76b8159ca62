/*
 * Contract for classes that carry out a ProxyAction passed to excuteAction.
 */
using DroneDataLibary.Proxy.ApiAction;

namespace UserInterface.Client
{
    public interface IExcuteAction
    {
        void excuteAction(ProxyAction myAction);
    }
}
