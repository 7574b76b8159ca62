/*
 * Lists the stages of reading a firmware image, including a timeout.
 */
namespace AssistantManager.UpgradeControl
{
    public enum FirmwareStatus
    {
        BeginRead,
        EndRead,
        ReadTimeout
    }
}
