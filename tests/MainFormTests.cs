/*
 * Runs NUnit tests against the installer's MainForm as a real window inside this process, with the
 * setup stub standing in for the deployment tool beside the exe. Each test opens the form, drives
 * its combo boxes, checkboxes and download button, and keeps the message loop alive by pumping
 * instead of blocking. A timer started in SetUp closes every other window, such as modal message
 * boxes, and records their captions so tests can check which boxes appeared. Results are read from
 * the files the stub writes under the Office folder, and TearDown deletes that folder and checks
 * that no Configuration.xml or setup.exe was left behind.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using NUnit.Framework;

namespace Installer.Tests
{
    [TestFixture]
    public class MainFormTests
    {
        // The installer works beside Application.ExecutablePath: this exe's own folder.
        private static readonly string folder = AppDomain.CurrentDomain.BaseDirectory;
        /// <summary>
        /// The form under test, or null after a test closes it itself, so TearDown closes it only
        /// once.
        /// </summary>
        private MainForm form;
        private System.Windows.Forms.Timer closer;
        /// <summary>
        /// Captions of the windows the timer closed, in order; tests compare this list with the
        /// message boxes they expect.
        /// </summary>
        private List<string> closedForms;

        /// <summary>
        /// WinForms controls and modal message boxes need a single-threaded apartment on the thread
        /// that runs the tests.
        /// </summary>
        [STAThread]
        public static int Main(string[] args)
        {
            // -domain=None keeps the tests in this process's own domain, so this exe is the entry assembly.
            return NUnit.ConsoleRunner.Runner.Main(new[] { Assembly.GetExecutingAssembly().Location, "-domain=None", "-noresult", "-nologo" });
        }

        [SetUp]
        public void SetUp()
        {
            closedForms = new List<string>();
            // Message boxes are modal: close every form but the one under test, and note their captions.
            closer = new System.Windows.Forms.Timer();
            closer.Interval = 200;
            closer.Tick += delegate
            {
                // Closing a form removes it from Application.OpenForms, so the collection is
                // copied before the loop changes it.
                Form[] openForms = new Form[Application.OpenForms.Count];
                ((System.Collections.ICollection)Application.OpenForms).CopyTo(openForms, 0);
                foreach (Form open in openForms)
                {
                    // Before OpenForm, form is null, so every open window is closed and recorded.
                    if (open != form)
                    {
                        closedForms.Add(open.Text);
                        open.Close();
                    }
                }
            };
            closer.Start();
        }

        [TearDown]
        public void TearDown()
        {
            if (form != null)
            {
                form.Close();
                form = null;
            }
            closer.Dispose();
            // Clears the delay so later tests run the stub without sleeping, since setup.exe
            // inherits this process's environment.
            Environment.SetEnvironmentVariable("SETUP_STUB_DELAY_MS", null);
            string office = Path.Combine(folder, "Office");
            // One test creates a file named Office, which Directory.Delete would not remove.
            if (File.Exists(office))
            {
                File.Delete(office);
            }
            if (Directory.Exists(office))
            {
                Directory.Delete(office, true);
            }
            // Checked on every test, so the installer must remove its temporary files on success,
            // failure, cancel and close alike.
            Assert.IsFalse(File.Exists(Path.Combine(folder, "Configuration.xml")), "Configuration.xml left behind");
            Assert.IsFalse(File.Exists(Path.Combine(folder, "setup.exe")), "setup.exe left behind");
        }

        [Test]
        public void StartListsTheBuiltInConfig()
        {
            OpenForm();
            // The built-in config is the expected source for the lists and their order.
            XmlDocument config = new Installer.App.Installer().getConfig();

            ComboBox products = Find<ComboBox>("productComboBox");
            CollectionAssert.AreEqual(Names(config, "product"), products.Items);
            Assert.AreEqual(0, products.SelectedIndex);
            ComboBox platforms = Find<ComboBox>("platformComboBox");
            CollectionAssert.AreEqual(new[] { "32-bit", "64-bit" }, platforms.Items);
            Assert.AreEqual(Environment.Is64BitOperatingSystem ? "64-bit" : "32-bit", platforms.SelectedItem);
            ComboBox langs = Find<ComboBox>("langComboBox");
            CollectionAssert.AreEqual(Names(config, "lang"), langs.Items);
            Assert.AreEqual("English", langs.SelectedItem);
            Assert.IsTrue(Find<Button>("downloadButton").Enabled);

            // A product without components and languages without en-us: English by its name, no components.
            config.LoadXml("<config><langs><lang code='de-de' name='German'/><lang code='en-gb' name='English'/></langs>"
                + "<platforms><platform code='64' name='64-bit'/></platforms><products><product code='P' name='P' channel='C'/></products></config>");
            // Private members are reached by reflection to rebuild the same form from a custom
            // config without opening a new window.
            typeof(MainForm).GetField("config", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(form, config);
            typeof(MainForm).GetMethod("initForm", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, null);
            Assert.AreEqual("English", langs.SelectedItem);
            Assert.IsFalse(Find<FlowLayoutPanel>("componentsPanel").Visible);
        }

        [Test]
        public void SecondStartWarnsAndOpensNoWindow()
        {
            // While this process holds the named mutex, Program.Main finds another instance
            // running.
            using (Mutex held = new Mutex(true, "e9ef8606-404c-4ab7-b9e4-224961e3dc0b"))
            {
                MethodInfo main = typeof(MainForm).Assembly.GetType("Installer.Program").GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic);
                main.Invoke(null, null);
                held.ReleaseMutex();
            }
            // form is null here, so a MainForm window would also have been closed and recorded; a
            // single Warning proves none opened.
            CollectionAssert.AreEqual(new[] { "Warning" }, closedForms);
        }

        [Test]
        public void ProductChoiceListsItsComponents()
        {
            OpenForm();
            Select("productComboBox", "Office 2021 Professional Plus");
            FlowLayoutPanel components = Find<FlowLayoutPanel>("componentsPanel");
            // Selecting this product gives ten component checkboxes, all checked by default.
            Assert.AreEqual(10, components.Controls.Count);
            foreach (CheckBox component in components.Controls)
            {
                Assert.IsTrue(component.Checked, component.Name);
            }
            Assert.IsTrue(components.Visible && Find<Label>("ComponentLabel").Visible);

            Select("productComboBox", "Visio 2021 Standard");
            Assert.IsFalse(components.Visible || Find<Label>("ComponentLabel").Visible);
        }

        [Test]
        public void DownloadAndInstallRunsSetupWithTheChosenConfiguration()
        {
            OpenForm();
            Select("productComboBox", "Office 2021 Professional Plus");
            Select("platformComboBox", "32-bit");
            Select("langComboBox", "Czech");
            // Checkbox names are the component's display name plus "Checkbox"; Skype for Business
            // appears as Lync in the stub's output.
            Find<CheckBox>("AccessCheckbox").Checked = false;
            Find<CheckBox>("Skype for BusinessCheckbox").Checked = false;
            // Proves the installer works beside the exe and not in the current directory.
            Directory.SetCurrentDirectory(Path.GetTempPath()); // started from another folder

            Find<Button>("downloadButton").PerformClick();
            // setup.exe is deleted only once the whole run has finished, so its absence marks the
            // end.
            WaitFor(() => !File.Exists(Path.Combine(folder, "setup.exe")));

            Assert.AreEqual("Installation completed", Find<Label>("statusLabel").Text);
            CollectionAssert.AreEqual(new[] { "Success" }, closedForms);
            // This is what the stub writes on /configure: 32-bit becomes edition 32, Czech becomes
            // cs-cz, and the two unchecked apps follow as Excluded lines in order.
            Assert.AreEqual("Product: ProPlus2021Volume\nEdition: 32\nChannel: PerpetualVL2021\nLanguage: cs-cz\nExcluded: Access\nExcluded: Lync\n",
                File.ReadAllText(Path.Combine(folder, "Office", "installed.txt")));
            Assert.IsFalse(File.Exists(Path.Combine(folder, "Configuration.xml")));
        }

        [Test]
        public void FailuresShowTheirErrorAndLeaveTheFormIdle()
        {
            OpenForm();
            // A file named Office stops the stub from creating Office/Data, so the download step
            // fails.
            File.WriteAllText(Path.Combine(folder, "Office"), "");
            RunUntilIdle();
            Assert.AreEqual("Download error", Find<Label>("statusLabel").Text);
            AssertIdle();
            File.Delete(Path.Combine(folder, "Office"));

            // A folder named installed.txt lets the download succeed but makes the stub's final
            // write fail, giving the installation error.
            Directory.CreateDirectory(Path.Combine(folder, "Office", "installed.txt"));
            RunUntilIdle();
            Assert.AreEqual("Installation error", Find<Label>("statusLabel").Text);
            AssertIdle();
            // Each failure showed exactly one Error box.
            CollectionAssert.AreEqual(new[] { "Error", "Error" }, closedForms);
        }

        [Test]
        public void StornoEndsSetupAndResetsTheForm()
        {
            OpenForm();
            // The stub sleeps three seconds in each run, leaving time to click while setup is
            // still running.
            Environment.SetEnvironmentVariable("SETUP_STUB_DELAY_MS", "3000");
            Button download = Find<Button>("downloadButton");
            download.PerformClick();
            Pump(1000);
            Assert.AreEqual("Storno", download.Text);
            download.PerformClick();
            // Pumps past the stub's delay; had setup gone on, it would have created the Office
            // folder.
            Pump(4000);

            Assert.AreEqual("  ", Find<Label>("statusLabel").Text);
            AssertIdle();
            Assert.AreEqual(0, Find<ProgressBar>("progressBar").Value);
            Assert.IsFalse(Directory.Exists(Path.Combine(folder, "Office")), "setup.exe went on");
            CollectionAssert.IsEmpty(closedForms);
        }

        [Test]
        public void ClosingTheWindowEndsSetupAndCleansUp()
        {
            OpenForm();
            Environment.SetEnvironmentVariable("SETUP_STUB_DELAY_MS", "3000");
            Find<Button>("downloadButton").PerformClick();
            Pump(1000);
            Assert.IsTrue(File.Exists(Path.Combine(folder, "setup.exe")));

            // Cleanup is asserted right after Close, with no pumping, so it has to happen while
            // the form closes.
            form.Close();
            form = null;
            Assert.IsFalse(File.Exists(Path.Combine(folder, "Configuration.xml")));
            Assert.IsFalse(File.Exists(Path.Combine(folder, "setup.exe")));
            Pump(4000);
            Assert.IsFalse(Directory.Exists(Path.Combine(folder, "Office")), "setup.exe went on");
        }

        private void OpenForm()
        {
            form = new MainForm();
            form.Show();
            // Gives the form's load and first layout time to run before tests read its controls.
            Pump(200);
        }

        private T Find<T>(string name) where T : Control
        {
            // Searches nested controls too; a missing name throws IndexOutOfRangeException from
            // the empty result.
            return (T)form.Controls.Find(name, true)[0];
        }

        private void Select(string comboBox, string item)
        {
            Find<ComboBox>(comboBox).SelectedItem = item;
            // Processes any messages the selection change queued before the test goes on.
            Application.DoEvents();
        }

        /// <summary>
        /// Names come in document order, the order the combo boxes are expected to list them.
        /// </summary>
        private static List<string> Names(XmlDocument config, string tag)
        {
            List<string> names = new List<string>();
            foreach (XmlElement item in config.GetElementsByTagName(tag))
            {
                names.Add(item.GetAttribute("name"));
            }
            return names;
        }

        private void RunUntilIdle()
        {
            Button download = Find<Button>("downloadButton");
            download.PerformClick();
            // "&&" shows a single ampersand on a button; the idle text returning marks the end of
            // the run.
            WaitFor(() => download.Text == "Download && Install");
        }

        private void AssertIdle()
        {
            Assert.AreEqual("Download && Install", Find<Button>("downloadButton").Text);
            Assert.IsTrue(Find<Button>("downloadButton").Enabled && Find<GroupBox>("configPanel").Enabled);
        }

        private static void WaitFor(Func<bool> condition)
        {
            // After 30 seconds Assert.Less fails the test with "timed out".
            DateTime end = DateTime.Now.AddSeconds(30);
            while (!condition())
            {
                Assert.Less(DateTime.Now, end, "timed out");
                Pump(50);
            }
        }

        /// <summary>
        /// Sleeping in short steps while pumping keeps the closer timer and the form's events
        /// running on this thread, which a single Thread.Sleep would block.
        /// </summary>
        private static void Pump(int milliseconds)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }
    }
}
