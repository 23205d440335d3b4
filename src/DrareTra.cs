/*
 * Builds the program's main window: a menu with a single About item above a read-only, multiline
 * log box that fills the rest of the form. The window holds the version string and a shared
 * HttpClient. The HttpClient's base address comes from the DRARETRA_API environment variable,
 * which is read only when the window is constructed. Clicking About opens a modal About dialog
 * that is given this window.
 */
using System;
using System.Drawing;
using System.Net.Http;
using System.Reflection;
using System.Windows.Forms;

namespace DorveTro
{
    /// <summary>
    /// Main Window
    /// </summary>
    internal class DrareTra : Form
    {
        /// <summary>
        /// The program's version, as the build file gives it
        /// </summary>
        public string version = Assembly.GetExecutingAssembly().GetName().Version.ToString();

        /// <summary>
        /// The HttpClient the program shares; its address is the setting DRARETRA_API
        /// </summary>
        public HttpClient hc = new HttpClient
        {
            BaseAddress = new Uri(Environment.GetEnvironmentVariable("DRARETRA_API") ?? "https://draretra.example/")
        };

        private MenuStrip menuStrip1;
        private ToolStripMenuItem aboutToolStripMenuItem;
        private TextBox txtLog;

        /// <summary>
        /// Main Window constructor
        /// </summary>
        public DrareTra()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Appends a line to the log
        /// </summary>
        /// <param name="text">the line</param>
        public void WriteToLog(string text)
        {
            // Each entry ends with a newline, so the next entry starts on its own line.
            txtLog.AppendText(text + Environment.NewLine);
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // A form shown with ShowDialog is hidden, not disposed, when it closes, so the using
            // block disposes it after ShowDialog returns.
            using (About about = new About(this))
            {
                about.ShowDialog(this);
            }
        }

        private void InitializeComponent()
        {
            menuStrip1 = new MenuStrip();
            aboutToolStripMenuItem = new ToolStripMenuItem();
            txtLog = new TextBox();
            menuStrip1.SuspendLayout();
            SuspendLayout();
            // 
            // menuStrip1
            // 
            menuStrip1.Items.AddRange(new ToolStripItem[] { aboutToolStripMenuItem });
            menuStrip1.Location = new Point(0, 0);
            menuStrip1.Name = "menuStrip1";
            menuStrip1.Size = new Size(584, 24);
            menuStrip1.TabIndex = 0;
            // 
            // aboutToolStripMenuItem
            // 
            aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            aboutToolStripMenuItem.Size = new Size(52, 20);
            aboutToolStripMenuItem.Text = "About";
            aboutToolStripMenuItem.Click += new EventHandler(aboutToolStripMenuItem_Click);
            // 
            // txtLog
            // 
            txtLog.Dock = DockStyle.Fill;
            txtLog.Multiline = true;
            txtLog.Name = "txtLog";
            txtLog.ReadOnly = true;
            txtLog.ScrollBars = ScrollBars.Vertical;
            txtLog.TabIndex = 1;
            // 
            // DrareTra
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(584, 361);
            Controls.Add(txtLog);
            Controls.Add(menuStrip1);
            MainMenuStrip = menuStrip1;
            Name = "DrareTra";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Garradex Security API - DrareTra";
            menuStrip1.ResumeLayout(false);
            menuStrip1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
