using System;
using System.Collections.Generic;
using System.IO;

namespace Config.ConfigFile
{
    /// <summary>
    /// Section names of the ini files.
    /// </summary>
    public static class ConfigFile
    {
        public const string UserConfigIni = "UserConfig";
    }

    public interface IConfigWrite
    {
        void ExchangePath(string file);
        void WriteConfigToFile(string section, List<string> keys, List<string> values);
    }

    public interface IConfigLoad
    {
        void ExchangePath(string file);
        void ReadConfig(out List<string> keys, out List<string> values);
    }

    /// <summary>
    /// Writes a section header and then one key=value line per entry, in list order, so
    /// duplicate keys are kept. A relative path is taken beside the program.
    /// </summary>
    public class ConfigWrite : IConfigWrite
    {
        private string file;

        public ConfigWrite(string file)
        {
            this.file = file;
        }

        public void ExchangePath(string file)
        {
            this.file = file;
        }

        public void WriteConfigToFile(string section, List<string> keys, List<string> values)
        {
            List<string> lines = new List<string>();
            lines.Add("[" + section + "]");
            for (int i = 0; i < keys.Count; i++)
            {
                lines.Add(keys[i] + "=" + values[i]);
            }
            File.WriteAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file), lines);
        }
    }

    /// <summary>
    /// Reads the key=value lines of the [UserConfig] section in file order; values is null when
    /// the file cannot be read or has no such section.
    /// </summary>
    public class ConfigLoad : IConfigLoad
    {
        private string file;

        public ConfigLoad(string file)
        {
            this.file = file;
        }

        public void ExchangePath(string file)
        {
            this.file = file;
        }

        public void ReadConfig(out List<string> keys, out List<string> values)
        {
            keys = null;
            values = null;
            try
            {
                List<string> k = new List<string>(), v = new List<string>();
                bool found = false, inSection = false;
                foreach (string line in File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file)))
                {
                    string text = line.Trim();
                    if (text.StartsWith("[") && text.EndsWith("]"))
                    {
                        inSection = text == "[" + ConfigFile.UserConfigIni + "]";
                        found |= inSection;
                        continue;
                    }
                    int i = text.IndexOf('=');
                    if (!inSection || i < 0)
                    {
                        continue;
                    }
                    k.Add(text.Substring(0, i).Trim());
                    v.Add(text.Substring(i + 1).Trim());
                }
                if (found)
                {
                    keys = k;
                    values = v;
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
