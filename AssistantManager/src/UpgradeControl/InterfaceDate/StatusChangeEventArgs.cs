namespace AssistantManager.UpgradeControl.InterfaceDate
{
    using System;

    /// <summary>
    /// Reports a new state of the upgrade.
    /// </summary>
    public class StatusChangeEventArgs : EventArgs
    {
        public UpdateStatus CurrentState;
    }
}
