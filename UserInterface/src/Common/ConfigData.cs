namespace Common
{
    public class ConfigData
    {
        public class Arryments
        {
            /// <summary>
            /// Page group whose mode MainWindow sends; 0 stays free for "nothing sent yet".
            /// </summary>
            public enum SeleType
            {
                AdvSele = 1,
                FrimSele = 2
            }
        }
    }
}
