namespace AssistantManager.DIMControl
{
    using AssistantManager.UAVDevice;
    using System;

    /// <summary>
    /// Result of a ReadBinding query: the module pairings allowed for one device.
    /// </summary>
    public class ReadBindingFinishEventArgs : EventArgs
    {
        public UAVUpToolNode DeviceNode;
        public bool IsBindingReady;
        public string[] BindingList;
        public string[] TypeList;
    }
}
