// Stand-in for Microsoft's Office Deployment Tool (setup.exe), which can't be had here.
// It reads the Configuration.xml that the installer writes; /download stands in for the download
// into Office/Data/, /configure for the installation, which it records in Office/installed.txt.
using System;
using System.IO;
using System.Threading;
using System.Xml;

namespace Setup
{
    static class Program
    {
        static int Main(string[] args)
        {
            if (args.Length != 2 || (args[0] != "/download" && args[0] != "/configure"))
            {
                Console.Error.WriteLine("Usage: setup.exe /download <file> | /configure <file>");
                return 1;
            }

            string folder = AppDomain.CurrentDomain.BaseDirectory;
            string dataFolder = Path.Combine(folder, "Office", "Data");

            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(Path.GetFullPath(args[1]));

                XmlElement add = doc.DocumentElement != null && doc.DocumentElement.Name == "Configuration" ? doc.DocumentElement["Add"] : null;
                XmlElement product = add != null ? add["Product"] : null;
                XmlElement language = product != null ? product["Language"] : null;
                if (language == null)
                {
                    throw new Exception("Configuration/Add/Product/Language is missing");
                }

                string edition = add.GetAttribute("OfficeClientEdition");
                if (edition != "32" && edition != "64")
                {
                    throw new Exception("Wrong OfficeClientEdition: '" + edition + "'");
                }
                string channel = required(add, "Channel");
                string productId = required(product, "ID");
                string languageId = required(language, "ID");

                string downloaded = Path.Combine(dataFolder, channel + "_" + productId + "_" + languageId + "_x" + edition + ".dat");
                string values = "Product: " + productId + "\nEdition: " + edition + "\nChannel: " + channel + "\nLanguage: " + languageId + "\n";

                // This delay exists only in the stub, and only for tests that need setup still
                // running.
                string delay = Environment.GetEnvironmentVariable("SETUP_STUB_DELAY_MS");
                if (!string.IsNullOrEmpty(delay))
                {
                    Thread.Sleep(int.Parse(delay));
                }

                if (args[0] == "/download")
                {
                    Directory.CreateDirectory(dataFolder);
                    File.WriteAllText(downloaded, values);
                    return 0;
                }

                if (!File.Exists(downloaded))
                {
                    throw new Exception("Not downloaded: " + downloaded);
                }
                // The stub only records each excluded app ID; the real tool leaves those apps out
                // of the installation.
                foreach (XmlElement excludeApp in product.GetElementsByTagName("ExcludeApp"))
                {
                    values += "Excluded: " + required(excludeApp, "ID") + "\n";
                }
                File.WriteAllText(Path.Combine(folder, "Office", "installed.txt"), values);
                return 0;
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e.Message);
                return 1;
            }
        }

        private static string required(XmlElement element, string name)
        {
            string value = element.GetAttribute(name);
            if (value.Length == 0)
            {
                throw new Exception(element.Name + "@" + name + " is missing");
            }
            return value;
        }
    }
}
