namespace AssistantManager.DIMControl
{
    /// <summary>
    /// Sign-in of the upgrade-information database that ReadBinding and ReadVersion query. No server
    /// is configured: nothing starts those readers.
    /// </summary>
    public class DIMServerInfo
    {
        public static string ServerAddress = "";
        public static string ServerUserId = "";
        public static string ServerPassword = "";
    }
}
