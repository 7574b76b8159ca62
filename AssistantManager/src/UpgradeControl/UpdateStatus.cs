/*
 * Lists the stages of an update and whether it is allowed.
 */
namespace AssistantManager.UpgradeControl
{
    public enum UpdateStatus
    {
        AllowUpgrade = 4,
        CannelUpdate = 3,
        FinishUpdate = 2,
        NotAllowUpgrade = 5,
        StartUpdate = 1
    }
}
