using DroneDataLibary.QuarofenDroneManage.QuarofenDrone.QuarofenAssistant;

namespace UserInterface.Modle.BackGround.Interface 
{ 
    /// <summary>
    /// An implementer is notified whenever a QuarofenAssistantImu value changes.
    /// </summary>
    public interface IQuarofenAssistantImuObserver
    {
        void onQuarofenAssistantImuChange(object sender, QuarofenAssistantImu e);
    } 
}
