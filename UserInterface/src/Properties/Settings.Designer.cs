namespace UserInterface.Properties
{
    using System.CodeDom.Compiler;
    using System.Configuration;


    [GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10.0.0.0")]
    internal sealed class Settings : ApplicationSettingsBase
    {
        private static Settings defaultInstance = ((Settings) SettingsBase.Synchronized(new Settings()));

        public static Settings Default
        {
            get
            {
                return defaultInstance;
            }
        }

        /// <summary>
        /// Address and port the "WIFI" button connects to.
        /// </summary>
        [ApplicationScopedSetting]
        [DefaultSettingValue("10.10.100.254")]
        public string TcpServerIp
        {
            get
            {
                return ((string)(this["TcpServerIp"]));
            }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("8899")]
        public string TcpServerPort
        {
            get
            {
                return ((string)(this["TcpServerPort"]));
            }
        }
    }
}
