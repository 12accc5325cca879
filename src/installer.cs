/*
 * Builds a fixed XML catalog of languages, platforms, products and their components, and drives an
 * external setup.exe from the folder that holds the running executable. That folder is fixed in
 * the constructor and shared by every method, each of which joins it with a file name. Before
 * runDownloader or runInstaller starts, createXmlConfig must have written Configuration.xml and
 * createSetupExe must have written setup.exe, since both processes read them from that folder.
 * cleanTmp removes both files afterwards.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Windows.Forms;
using System.Xml;

namespace Installer.App
{
	public class Installer
	{
		/// <summary>
		/// Set once from the executable's directory and never changed, so every file this class
		/// writes or deletes lives beside the application.
		/// </summary>
		private readonly string folder;
		
		public Installer()
		{
			folder = Path.GetDirectoryName(Application.ExecutablePath);
		}

		/// <summary>
		/// Parses the embedded XML on each call, so a caller can edit the returned document without
		/// affecting later calls.
		/// </summary>
		public XmlDocument getConfig()
		{
			XmlDocument doc = new XmlDocument();
			doc.LoadXml(getDefaultConfig());

			return doc;
		}

		/// <summary>
		/// The Visio and Project products carry an empty components element, so code looping over
		/// components finds none for them.
		/// </summary>
		protected string getDefaultConfig()
		{
			return @"<?xml version=""1.0"" encoding=""UTF-8""?>
			<config>
				<langs>
					<lang code=""bg-bg"" name=""Bulgarian""></lang>
					<lang code=""cs-cz"" name=""Czech""></lang>
					<lang code=""hr-hr"" name=""Croatian""></lang>
					<lang code=""en-us"" name=""English""></lang>
					<lang code=""el-gr"" name=""Greek""></lang>
					<lang code=""hu-hu"" name=""Hungarian""></lang>
					<lang code=""it-it"" name=""Italian""></lang>
					<lang code=""pl-pl"" name=""Polish""></lang>
					<lang code=""ro-ro"" name=""Romanian""></lang>
					<lang code=""sk-sk"" name=""Slovak""></lang>
					<lang code=""sl-si"" name=""Slovenian""></lang>
					<lang code=""es-es"" name=""Spanish""></lang>
				</langs>
				<platforms>
					<platform code=""32"" name=""32-bit""></platform>
					<platform code=""64"" name=""64-bit""></platform>
				</platforms>
				<products>
					<product code=""Standard2021Volume"" name=""Office 2021 Standard"" channel=""PerpetualVL2021"">
						<components>
							<component code=""Word"" name=""Word""></component>
							<component code=""Excel"" name=""Excel""></component>
							<component code=""PowerPoint"" name=""PowerPoint""></component>
							<component code=""Outlook"" name=""Outlook""></component>
							<component code=""Publisher"" name=""Publisher""></component>
							<component code=""OneNote"" name=""OneNote""></component>
							<component code=""Groove"" name=""OneDrive (Groove)""></component>
							<component code=""OneDrive"" name=""OneDrive Desktop""></component>
						</components>
					</product>
					<product code=""ProPlus2021Volume"" name=""Office 2021 Professional Plus"" channel=""PerpetualVL2021"">
						<components>
							<component code=""Word"" name=""Word""></component>
							<component code=""Excel"" name=""Excel""></component>
							<component code=""PowerPoint"" name=""PowerPoint""></component>
							<component code=""Outlook"" name=""Outlook""></component>
							<component code=""Publisher"" name=""Publisher""></component>
							<component code=""Access"" name=""Access""></component>
							<component code=""Lync"" name=""Skype for Business""></component>
							<component code=""OneNote"" name=""OneNote""></component>
							<component code=""Groove"" name=""OneDrive (Groove)""></component>
							<component code=""OneDrive"" name=""OneDrive Desktop""></component>
						</components>
					</product>
					<product code=""VisioStd2021Volume"" name=""Visio 2021 Standard"" channel=""PerpetualVL2021""><components></components></product>
					<product code=""VisioPro2021Volume"" name=""Visio 2021 Professional"" channel=""PerpetualVL2021""><components></components></product>
					<product code=""ProjectStd2021Volume"" name=""Project 2021 Standard"" channel=""PerpetualVL2021""><components></components></product>
					<product code=""ProjectPro2021Volume"" name=""Project 2021 Professional"" channel=""PerpetualVL2021""><components></components></product>
				</products>
			</config>";
		}

		public void cleanTmp()
		{
			// Each deletion has its own try block, so a locked or missing file does not stop the
			// remaining cleanup steps.
			try {
				File.Delete(folder + Path.DirectorySeparatorChar +  "Configuration.xml");
			} catch(Exception) {}
			
			try {
				File.Delete(folder + Path.DirectorySeparatorChar +  "setup.exe");
			} catch(Exception) {}
			
			try {
				// The folder is deleted only when it has no entries left, so the recursive flag
				// never removes other files.
				if (Directory.GetFileSystemEntries(folder).Length == 0) {
					Directory.Delete(folder, true);
				}					
			} catch(Exception) {}
		}
		
		/// <summary>
		/// Returns the existing folder unchanged, or creates it, including any missing parent
		/// directories.
		/// </summary>
		public DirectoryInfo createTmpDir()
		{
			if (!Directory.Exists(folder)) {
				return Directory.CreateDirectory(folder);
			}

			return new DirectoryInfo(folder);
		}

		public void createXmlConfig(XmlDocument doc)
		{
			// Overwrites any Configuration.xml already in the folder.
			doc.Save(folder + Path.DirectorySeparatorChar +  "Configuration.xml");
		}

		public void createSetupExe()
		{
			// Writes the bytes of the embedded setup resource to disk, replacing any earlier
			// setup.exe.
			File.WriteAllBytes(folder + Path.DirectorySeparatorChar +  "setup.exe", Properties.Resources.setup);
		}

		/// <summary>
		/// Returns as soon as the process starts; the caller must wait on it or watch it before
		/// running the install step or cleaning up.
		/// </summary>
		public Process runDownloader()
		{
			Process p = new Process();
			p.StartInfo.FileName = folder + Path.DirectorySeparatorChar + "setup.exe";
			// The config file is named by a relative path, so it resolves against the working
			// directory set on the next line.
			p.StartInfo.Arguments = "/download Configuration.xml";
			p.StartInfo.WorkingDirectory = folder;
			p.StartInfo.WindowStyle = ProcessWindowStyle.Minimized;
			p.Start();
			
			return p;
		}

		/// <summary>
		/// Uses the same launch settings as runDownloader, but passes /configure instead of
		/// /download.
		/// </summary>
		public Process runInstaller()
		{
			Process p = new Process();
			p.StartInfo.FileName = folder + Path.DirectorySeparatorChar + "setup.exe";
			p.StartInfo.Arguments = "/configure Configuration.xml";
			p.StartInfo.WorkingDirectory = folder;
			p.StartInfo.WindowStyle = ProcessWindowStyle.Minimized;
			p.Start();

			return p;
		}
	}
}
