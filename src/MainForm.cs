/*
 * Windows Forms window that reads an XML config from the installer helper and lets the user pick a
 * product, platform, language and components. It then writes a deployment XML and runs a
 * downloader process and an installer process. The constructor loads the config and fills the
 * combo boxes, and picking a product rebuilds the component check boxes. A click on the main
 * button prepares a temp directory, the XML and setup.exe on the UI thread, then hands the two
 * process runs to a background thread that reports back through Invoke. The same button cancels,
 * through a shared flag polled by the thread and by killing the shared current process.
 */
using Installer.Properties;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using Installer.App;

namespace Installer
{
    public class MainForm : Form
    {
        protected Installer.App.Installer installer;
        /// <summary>
        /// Set when the config cannot be loaded or lacks products, platforms or languages, and
        /// keeps the download button disabled.
        /// </summary>
        protected bool configError;
        protected XmlDocument config;
        /// <summary>
        /// Maps the displayed product name to its code, and channels maps the same name to its
        /// channel. The platform and language maps work the same way, and createXmlConfig looks
        /// codes up by the selected combo text.
        /// </summary>
        protected Dictionary<string, string> products;
        protected Dictionary<string, string> platforms;
        protected Dictionary<string, string> channels;
        protected Dictionary<string, string> langs;
        /// <summary>
        /// Process the worker thread is running at the moment; killProcess reads and kills it from
        /// the UI thread.
        /// </summary>
        protected Process currentProcess = null;
        protected System.Threading.Thread downloadThread = null;
        /// <summary>
        /// Set on the UI side to cancel; the worker thread polls it between steps and returns
        /// without further status changes when it is set.
        /// </summary>
        protected bool stornoRequested = false;
        // for avoiding concurrent download on multiple rapid clicks on Download button
        protected bool running = false;

        private System.ComponentModel.IContainer components = null;
        private Button downloadButton;
        private ProgressBar progressBar;
        private Label statusLabel;
        private Label ProductListLabel;
        private GroupBox configPanel;
        private Label PlatformListLabel;
        private Label LangListLabel;
        private Label ComponentLabel;
        private FlowLayoutPanel componentsPanel;
        private Timer progressTimer;
        private ComboBox productComboBox;
        private ComboBox langComboBox;
        private ComboBox platformComboBox;
        private Label disclaimerLabel;

        public MainForm()
        {
            InitializeComponent();

            installer = new Installer.App.Installer();

            try
            {
                // Any exception here lands in the catch and leaves the button disabled, including
                // a missing element or attribute, or a duplicate name raised in initForm.
                config = installer.getConfig();
                initForm();
            }
            catch (Exception e)
            {
                configError = true;
                setStatusError("Config error", "Ivalid config: "+e.Message);
            }
        }

        private void initForm()
        {
            productComboBox.Items.Clear();
            platformComboBox.Items.Clear();
            langComboBox.Items.Clear();

            downloadButton.Enabled = false;

            products = new Dictionary<string, string>();
            platforms = new Dictionary<string, string>();
            channels = new Dictionary<string, string>();
            langs = new Dictionary<string, string>();

            // Each product name is the combo text and the key of both products and channels, so
            // two products with the same name make Add throw.
            foreach (XmlNode item in config["config"]["products"].GetElementsByTagName("product"))
            {
                productComboBox.Items.Add(item.Attributes["name"].Value);
                products.Add(item.Attributes["name"].Value, item.Attributes["code"].Value);
                channels.Add(item.Attributes["name"].Value, item.Attributes["channel"].Value);
            }

            if (productComboBox.Items.Count == 0)
            {
                configError = true;
                setStatusError("Config error", "Ivalid config: No product found");
            }
            else
            {
                // Setting the index raises productComboBox_SelectedIndexChanged, which builds the
                // component check boxes for this product.
                productComboBox.SelectedIndex = 0;
            }

            foreach (XmlNode item in config["config"]["platforms"].GetElementsByTagName("platform"))
            {
                int index = platformComboBox.Items.Add(item.Attributes["name"].Value);
                platforms.Add(item.Attributes["name"].Value, item.Attributes["code"].Value);

                // On a 64-bit system the platform coded 64 becomes the default; otherwise the
                // fallback below picks the first entry.
                if (item.Attributes["code"].Value == "64" && Environment.Is64BitOperatingSystem)
                {
                    platformComboBox.SelectedIndex = index;
                }
            }

            if (platformComboBox.Items.Count == 0)
            {
                configError = true;
                setStatusError("Config error", "Ivalid config: No platform found");
            }
            else if (platformComboBox.SelectedItem == null)
            {
                platformComboBox.SelectedIndex = 0;
            }

            foreach (XmlNode item in config["config"]["langs"].GetElementsByTagName("lang"))
            {
                int index = langComboBox.Items.Add(item.Attributes["name"].Value);
                langs.Add(item.Attributes["name"].Value, item.Attributes["code"].Value);

                if (item.Attributes["code"].Value == "en-us")
                {
                    langComboBox.SelectedIndex = index;
                }
            }

            if (langComboBox.Items.Count == 0)
            {
                configError = true;
                setStatusError("Config error", "Ivalid config: No language found");
            }
            else if (langComboBox.SelectedItem == null)
            {
                // Fallback when no language is coded en-us: the item named English, or index 0
                // when IndexOf returns -1.
                langComboBox.SelectedIndex = Math.Max(0, langComboBox.Items.IndexOf("English"));
            }

            // Any of the three empty-list errors keeps the button disabled, while the lists that
            // did load stay filled.
            if (!configError)
            {
                downloadButton.Enabled = true;
            }
        }

        /// <summary>
        /// Prepares a run on the UI thread: it empties the temp area, then creates the directory,
        /// the deployment XML and setup.exe. Each step runs even if an earlier one failed, and each
        /// failure shows its own message box. The result is true only when all three steps
        /// succeeded.
        /// </summary>
        protected bool downloadAndInstallInit()
        {
            bool noErrorStatus = true;

            installer.cleanTmp();

            try
            {
                installer.createTmpDir();
            }
            catch (Exception e)
            {
                setStatusError("Tmp dir error", "Cannot create tmp dir: "+e.Message);
                noErrorStatus = false;
            }

            try
            {
                createXmlConfig();
            }
            catch (Exception e)
            {
                setStatusError("Config error", "Cannot create config file: "+e.Message);
                noErrorStatus = false;
            }

            try
            {
                installer.createSetupExe();
            }
            catch (Exception e)
            {
                setStatusError("Error", "Cannot create file setup.exe: "+e.Message);
                noErrorStatus = false;
            }

            return noErrorStatus;
        }

        /// <summary>
        /// Body of the background thread, which runs the downloader and then the installer; each
        /// must exit with code 0. Controls are touched only through Invoke. Between steps it checks
        /// stornoRequested and returns silently, because stopRunning has already reset the form.
        /// </summary>
        protected void downloadAndInstallInThread()
        {
            downloadButton.Invoke(new MethodInvoker(delegate
            {
                setStatus("Downloading ...");
            }));

            if (stornoRequested)
            {
                return;
            }

            var error = false;

            try
            {
                currentProcess = installer.runDownloader();
                // Catches a cancel that arrived while the process was starting, before killProcess
                // could see it.
                if (stornoRequested)
                {
                    currentProcess.Kill();
                }
                currentProcess.WaitForExit();
            }
            catch (Exception)
            {
                error = true;
            }

            if (stornoRequested)
            {
                return;
            }

            // When error is true the process was not started or the wait failed, so only a process
            // that finished normally is disposed here.
            if (error || currentProcess.ExitCode != 0)
            {
                if (!error)
                {
                    currentProcess.Dispose();
                }
                
                downloadButton.Invoke(new MethodInvoker(delegate
                {
                    progressTimer.Enabled = false;
                    setStatusError("Download error", "Download error");

                    stopRunning();
                }));
                return;
            }
            
            currentProcess.Dispose();

            if (stornoRequested)
            {
                return;
            }

            statusLabel.Invoke(new MethodInvoker(delegate {
                if (stornoRequested)
                {
                    stopRunning();
                    return;
                }
                progressTimer.Enabled = false;
                progressBar.Value = 100;
                setStatus("Download completed");
            }));

            if (stornoRequested)
            {
                return;
            }

            // Short pause so the completed-download message and the full bar stay visible before
            // the install status replaces them.
            System.Threading.Thread.Sleep(300);

            if (stornoRequested)
            {
                return;
            }

            statusLabel.Invoke(new MethodInvoker(delegate {
                setStatus("Installing ...");
                // The bar restarts from 1, and the timer moves it again while the installer runs.
                progressBar.Value = 1;
                progressTimer.Enabled = true;
            }));

            try
            {
                currentProcess = installer.runInstaller();
                if (stornoRequested)
                {
                    currentProcess.Kill();
                }
                currentProcess.WaitForExit();
            }
            catch (Exception)
            {
                error = true;
            }

            if (stornoRequested)
            {
                return;
            }

            if (error || currentProcess.ExitCode != 0)
            {
                if (!error)
                {
                    currentProcess.Dispose();
                }
                downloadButton.Invoke(new MethodInvoker(delegate {
                    progressTimer.Enabled = false;
                    setStatusError("Installation error", "Installation error");
                    stopRunning();
                }));
                return;
            }

            currentProcess.Dispose();

            statusLabel.Invoke(new MethodInvoker(delegate {
                setStatus("Installation completed");
                progressTimer.Enabled = false;
                progressBar.Value = 100;

                MessageBox.Show("Installation completed", "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
                stopRunning();
            }));

            // Temp files are removed here only after a successful install; failure paths leave
            // them for the next run or for form close.
            installer.cleanTmp();
        }

        /// <summary>
        /// Shows the message in red in the status label and, only when alertMessage is non-empty,
        /// also shows a modal error box.
        /// </summary>
        private void setStatusError(string message = "Error", string alertMessage = "")
        {
            statusLabel.Text = message;
            statusLabel.ForeColor = Color.Red;
            if (alertMessage.Length > 0)
            {
                MessageBox.Show(alertMessage, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void setStatus(string text)
        {
            statusLabel.Text = text;
            statusLabel.ForeColor = SystemColors.Highlight;
        }

        /// <summary>
        /// Rebuilds the check boxes from every components/component entry under the product whose
        /// name matches the selection. It then hides the section when there are none and resizes
        /// the window.
        /// </summary>
        private void initComponents()
        {
            componentsPanel.Controls.Clear();

            var productName = productComboBox.SelectedItem.ToString();

            foreach (XmlNode prodRow in config["config"]["products"])
            {
                if (prodRow.Attributes["name"].Value == productName)
                {
                    foreach (XmlNode compRow in prodRow.SelectNodes("components/component"))
                    {
                        componentsPanel.Controls.Add(createComponentCheckbox(compRow.Attributes["name"].Value, compRow.Attributes["code"].Value));
                    }
                }
            }

            if (componentsPanel.Controls.Count == 0)
            {
                componentsPanel.Hide();
                ComponentLabel.Hide();
            }
            else
            {
                componentsPanel.Show();
                ComponentLabel.Show();
            }

            setFormSize();
        }

        private CheckBox createComponentCheckbox(string name, string code)
        {
            var component = new CheckBox();
            component.Text = name;
            // Checked by default, so every component is installed unless the user unchecks it; the
            // code kept in Tag becomes an exclusion in createXmlConfig.
            component.Name = name + "Checkbox";
            component.Checked = true;
            component.Tag = code;
            component.Size = new Size(120, 18);

            return component;
        }

        private void setFormSize()
        {
            if (componentsPanel.Controls.Count > 0)
            {
                // The height is a fixed layout part plus the auto-sized panel and the disclaimer;
                // for example, a 28-pixel panel and a 134-pixel label give 431. Without components
                // the fixed part is 264.
                ClientSize = new Size(ClientSize.Width, 269 + componentsPanel.Height + disclaimerLabel.Height);
            }
            else
            {
                ClientSize = new Size(ClientSize.Width, 264 + disclaimerLabel.Height);
            }

            Refresh();
        }

        /// <summary>
        /// Builds Configuration &gt; Add (platform code and channel) &gt; Product (product code)
        /// &gt; Language (language code), with one ExcludeApp for each unchecked component. It then
        /// passes the document to the installer helper to write.
        /// </summary>
        private void createXmlConfig()
        {
            var productCode = products[productComboBox.SelectedItem.ToString()];
            var langCode = langs[langComboBox.SelectedItem.ToString()];
            var platformCode = platforms[platformComboBox.SelectedItem.ToString()];
            var channel = channels[productComboBox.SelectedItem.ToString()];

            XmlDocument config = new XmlDocument();
            
            XmlElement configuration = config.CreateElement("Configuration");
            XmlElement add = config.CreateElement("Add");
            XmlElement product = config.CreateElement("Product");
            XmlElement language = config.CreateElement("Language");

            add.SetAttribute("OfficeClientEdition", platformCode);
            add.SetAttribute("Channel", channel);

            product.SetAttribute("ID", productCode);
            language.SetAttribute("ID", langCode);

            config.AppendChild(configuration);
            configuration.AppendChild(add);
            add.AppendChild(product);
            product.AppendChild(language);

            foreach (CheckBox item in componentsPanel.Controls)
            {
                if (!item.Checked)
                {
                    XmlElement excludeApp = config.CreateElement("ExcludeApp");
                    excludeApp.SetAttribute("ID", item.Tag.ToString());
                    product.AppendChild(excludeApp);
                }
            }

            installer.createXmlConfig(config);
        }

        private void download_Click(object sender, EventArgs e)
        {
            // While a run is active the button acts as cancel; the two-space status overwrites the
            // last message with blank text in the normal color.
            if (running)
            {
                stopRunning("  ");
                return;
            }

            // The thread starts only when all preparation succeeded; any errors were already
            // shown.
            if (downloadAndInstallInit())
            {
                setRunning();
                downloadThread = new System.Threading.Thread(downloadAndInstallInThread);
                downloadThread.Start();
            }
        }

        /// <summary>
        /// Returns the form to idle. It raises the cancel flag first so the worker stops at its
        /// next check, then kills the current process without waiting for the thread, restores the
        /// button and re-enables the config panel.
        /// </summary>
        protected void stopRunning(string status="")
        {
            stornoRequested = true;
            downloadButton.Enabled = false;
            killProcess(5000, false);
            downloadButton.Text = "Download && Install";
            downloadButton.BackColor = SystemColors.Highlight;

            if (status != "")
            {
                setStatus(status);
            }
            running = false;
            progressTimer.Enabled = false;
            configPanel.Enabled = true;
            progressBar.Value = 0;

            downloadButton.Enabled = true;
        }

        protected void setRunning()
        {
            // The download button becomes a cancel button, and the config panel is locked so the
            // selections cannot change during the run.
            downloadButton.Text = "Storno";
            downloadButton.BackColor = Color.Maroon;
            stornoRequested = false;
            running = true;
            progressTimer.Enabled = true;
            configPanel.Enabled = false;
            progressBar.Value = 1;
        }

        private void MainForm_ResizeEnd(object sender, EventArgs e)
        {
        }

        private void productComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            initComponents();
        }

        /// <summary>
        /// Runs every 3000 ms, adding 1 and dropping back to 50 on reaching 100, so after the first
        /// pass the bar cycles from 50 to 99 without ever showing done. Starting from 1, it first
        /// reaches 100 after 99 ticks, about five minutes.
        /// </summary>
        private void progressTimer_Tick(object sender, EventArgs e)
        {
            progressBar.Value += 1;
            if (progressBar.Value == 100)
            {
                progressBar.Value = 50;
            }

            progressBar.Refresh();
        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Tells the worker thread to stop; the process itself is killed after the form has
            // closed.
            stornoRequested = true;
        }

        private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Waits up to 1000 ms for the thread, killing its process, before the temp files are
            // removed.
            killProcess(1000, true);

            installer.cleanTmp();
        }

        /// <summary>
        /// Polls every 100 ms. With waitForThread false it returns as soon as there is no running
        /// process or Kill throws; otherwise it keeps waiting for the thread to end. Once the total
        /// sleep reaches timeout (for example, 50 polls for 5000) it calls Application.Exit.
        /// </summary>
        protected void killProcess(int timeout, bool waitForThread = true)
        {
            // while downloadThread is running and currentProcess exists, terminate currentProcess
            int sleepTime = 0;
            while (downloadThread != null && downloadThread.IsAlive)
            {
                try
                {
                    if (currentProcess != null && !currentProcess.HasExited)
                    {
                        currentProcess.Kill();
                        // Clearing the field means later polls either break or just wait for the
                        // thread, instead of killing again.
                        currentProcess = null;
                    }
                    else if (!waitForThread)
                    {
                        break;
                    }
                }
                catch (Exception)
                {
                    if (!waitForThread)
                    {
                        break;
                    }
                }

                System.Threading.Thread.Sleep(100);
                sleepTime += 100;
                if (sleepTime >= timeout)
                {
                    Application.Exit();
                    break;
                }
            }
        }

        private void MainForm_Load(object sender, EventArgs e)
        {

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.downloadButton = new Button();
            this.progressBar = new ProgressBar();
            this.statusLabel = new Label();
            this.ProductListLabel = new Label();
            this.configPanel = new GroupBox();
            this.langComboBox = new ComboBox();
            this.platformComboBox = new ComboBox();
            this.productComboBox = new ComboBox();
            this.ComponentLabel = new Label();
            this.componentsPanel = new FlowLayoutPanel();
            this.LangListLabel = new Label();
            this.PlatformListLabel = new Label();
            this.progressTimer = new Timer(this.components);
            this.disclaimerLabel = new Label();
            this.configPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // downloadButton
            // 
            this.downloadButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.downloadButton.BackColor = SystemColors.Highlight;
            this.downloadButton.Enabled = false;
            this.downloadButton.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(238)));
            this.downloadButton.ForeColor = SystemColors.ButtonFace;
            this.downloadButton.Location = new Point(38, 632);
            this.downloadButton.Margin = new Padding(10, 9, 10, 9);
            this.downloadButton.Name = "downloadButton";
            this.downloadButton.Size = new Size(1321, 117);
            this.downloadButton.TabIndex = 0;
            this.downloadButton.Text = "Download && Install";
            this.downloadButton.UseVisualStyleBackColor = false;
            this.downloadButton.Click += new EventHandler(this.download_Click);
            // 
            // progressBar
            // 
            this.progressBar.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.progressBar.Location = new Point(38, 891);
            this.progressBar.Margin = new Padding(10, 9, 10, 9);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new Size(1321, 65);
            this.progressBar.Step = 1;
            this.progressBar.TabIndex = 1;
            // 
            // statusLabel
            // 
            this.statusLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.statusLabel.BorderStyle = BorderStyle.FixedSingle;
            this.statusLabel.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            this.statusLabel.Location = new Point(38, 786);
            this.statusLabel.Margin = new Padding(10, 0, 10, 0);
            this.statusLabel.Name = "statusLabel";
            this.statusLabel.Size = new Size(1316, 67);
            this.statusLabel.TabIndex = 2;
            this.statusLabel.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // ProductListLabel
            // 
            this.ProductListLabel.AutoSize = true;
            this.ProductListLabel.Location = new Point(19, 65);
            this.ProductListLabel.Margin = new Padding(10, 0, 10, 0);
            this.ProductListLabel.Name = "ProductListLabel";
            this.ProductListLabel.Size = new Size(137, 37);
            this.ProductListLabel.TabIndex = 5;
            this.ProductListLabel.Text = "Product:";
            // 
            // configPanel
            // 
            this.configPanel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.configPanel.Controls.Add(this.langComboBox);
            this.configPanel.Controls.Add(this.platformComboBox);
            this.configPanel.Controls.Add(this.productComboBox);
            this.configPanel.Controls.Add(this.ComponentLabel);
            this.configPanel.Controls.Add(this.componentsPanel);
            this.configPanel.Controls.Add(this.LangListLabel);
            this.configPanel.Controls.Add(this.PlatformListLabel);
            this.configPanel.Controls.Add(this.ProductListLabel);
            this.configPanel.Location = new Point(38, 168);
            this.configPanel.Margin = new Padding(10, 9, 10, 9);
            this.configPanel.Name = "configPanel";
            this.configPanel.Padding = new Padding(10, 9, 10, 9);
            this.configPanel.Size = new Size(1321, 447);
            this.configPanel.TabIndex = 6;
            this.configPanel.TabStop = false;
            this.configPanel.Text = "Product configuration";
            // 
            // langComboBox
            // 
            this.langComboBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.langComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.langComboBox.FormattingEnabled = true;
            this.langComboBox.Location = new Point(225, 364);
            this.langComboBox.Margin = new Padding(10, 9, 10, 9);
            this.langComboBox.Name = "langComboBox";
            this.langComboBox.Size = new Size(748, 45);
            this.langComboBox.TabIndex = 14;
            // 
            // platformComboBox
            // 
            this.platformComboBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.platformComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.platformComboBox.FormattingEnabled = true;
            this.platformComboBox.Location = new Point(225, 276);
            this.platformComboBox.Margin = new Padding(10, 9, 10, 9);
            this.platformComboBox.Name = "platformComboBox";
            this.platformComboBox.Size = new Size(748, 45);
            this.platformComboBox.TabIndex = 13;
            // 
            // productComboBox
            // 
            this.productComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.productComboBox.FormattingEnabled = true;
            this.productComboBox.Location = new Point(225, 54);
            this.productComboBox.Margin = new Padding(10, 9, 10, 9);
            this.productComboBox.Name = "productComboBox";
            this.productComboBox.Size = new Size(748, 45);
            this.productComboBox.TabIndex = 12;
            this.productComboBox.SelectedIndexChanged += new EventHandler(this.productComboBox_SelectedIndexChanged);
            // 
            // ComponentLabel
            // 
            this.ComponentLabel.AutoSize = true;
            this.ComponentLabel.ForeColor = SystemColors.ControlText;
            this.ComponentLabel.Location = new Point(22, 131);
            this.ComponentLabel.Margin = new Padding(10, 0, 10, 0);
            this.ComponentLabel.Name = "ComponentLabel";
            this.ComponentLabel.Size = new Size(208, 37);
            this.ComponentLabel.TabIndex = 11;
            this.ComponentLabel.Text = "Components:";
            // 
            // componentsPanel
            // 
            this.componentsPanel.AllowDrop = true;
            this.componentsPanel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.componentsPanel.AutoSize = true;
            this.componentsPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.componentsPanel.Location = new Point(32, 188);
            this.componentsPanel.Margin = new Padding(10, 9, 10, 9);
            this.componentsPanel.MinimumSize = new Size(1257, 28);
            this.componentsPanel.Name = "componentsPanel";
            this.componentsPanel.Size = new Size(1257, 28);
            this.componentsPanel.TabIndex = 10;
            // 
            // LangListLabel
            // 
            this.LangListLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.LangListLabel.AutoSize = true;
            this.LangListLabel.Location = new Point(19, 373);
            this.LangListLabel.Margin = new Padding(10, 0, 10, 0);
            this.LangListLabel.Name = "LangListLabel";
            this.LangListLabel.Size = new Size(169, 37);
            this.LangListLabel.TabIndex = 8;
            this.LangListLabel.Text = "Language:";
            // 
            // PlatformListLabel
            // 
            this.PlatformListLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.PlatformListLabel.AutoSize = true;
            this.PlatformListLabel.Location = new Point(19, 285);
            this.PlatformListLabel.Margin = new Padding(10, 0, 10, 0);
            this.PlatformListLabel.Name = "PlatformListLabel";
            this.PlatformListLabel.Size = new Size(146, 37);
            this.PlatformListLabel.TabIndex = 6;
            this.PlatformListLabel.Text = "Platform:";
            // 
            // progressTimer
            // 
            this.progressTimer.Interval = 3000;
            this.progressTimer.Tick += new EventHandler(this.progressTimer_Tick);
            // 
            // disclaimerLabel
            // 
            this.disclaimerLabel.BackColor = SystemColors.Control;
            this.disclaimerLabel.ForeColor = SystemColors.ControlDarkDark;
            this.disclaimerLabel.Location = new Point(38, 26);
            this.disclaimerLabel.Margin = new Padding(10, 0, 10, 0);
            this.disclaimerLabel.Name = "disclaimerLabel";
            this.disclaimerLabel.Size = new Size(1321, 134);
            this.disclaimerLabel.TabIndex = 7;
            this.disclaimerLabel.Text = resources.GetString("disclaimerLabel.Text");
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new SizeF(19F, 37F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1397, 982);
            this.Controls.Add(this.disclaimerLabel);
            this.Controls.Add(this.configPanel);
            this.Controls.Add(this.statusLabel);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.downloadButton);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new Padding(10, 9, 10, 9);
            this.MaximizeBox = false;
            this.Name = "MainForm";
            this.Text = "Office 2021 Volume Installer";
            this.FormClosing += new FormClosingEventHandler(this.MainForm_FormClosing);
            this.FormClosed += new FormClosedEventHandler(this.MainForm_FormClosed);
            this.Load += new EventHandler(this.MainForm_Load);
            this.ResizeEnd += new EventHandler(this.MainForm_ResizeEnd);
            this.configPanel.ResumeLayout(false);
            this.configPanel.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
