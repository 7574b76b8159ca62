/*
 * Holds the result of a version lookup. It defaults to an empty, not-ready list for the GCS node.
 */
namespace AssistantManager.DIMControl
{
    using AssistantManager.UAVDevice;
    using System;

    public class ReadVersionFinishEventArgs : EventArgs
    {
        public UAVUpToolNode DeviceNode = UAVUpToolNode.NODE_ID_GCS;
        public bool IsVersionReady;
        public string[] VersionList = new string[0];
    }
}
