/*
 * A fixed-size dialog that shows the program version and an information text fetched from the
 * server. On load it reads the version, HTTP client and logger from the parent form passed to the
 * constructor, then fills the read-only text box with the server's reply. Failures are written to
 * the parent's log, and the dialog still opens.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using DorveTro.Properties;

namespace DorveTro
{
    /// <summary>
    /// About Window
    /// </summary>
    internal class About : Form
    {
        /// <summary>
        /// Set once in the constructor; the load handler depends on it for the version, the HTTP
        /// client and logging.
        /// </summary>
        private readonly DrareTra _ParentForm;
        private IContainer components;
        private PictureBox imgLogo;
        private LinkLabel lnkAboutWebsite;
        private Label lblAboutTitle;
        private Label lblAboutVersion;
        private Label lblAboutWebsite;
        private RichTextBox rtbAboutInfo;
        private Button btnAboutClose;

        /// <summary>
        /// About Window constructor
        /// </summary>
        /// <param name="parentForm">DrareTra  form as parent</param>
        public About(DrareTra parentForm)
        {
            InitializeComponent();
            _ParentForm = parentForm;
        }

        /// <summary>
        /// The version label is set before the request, so it still shows if the fetch throws and
        /// the info box stays empty.
        /// </summary>
        private async void About_Load(object sender, EventArgs e)
        {

            try
            {
                lblAboutVersion.Text = "Version: " +_ParentForm.version;
                string response = await _ParentForm.hc.GetStringAsync("api/v4/app/getabout");
                rtbAboutInfo.Text = response;
            }
            catch (Exception ex) {
                _ParentForm.WriteToLog(ex.ToString()) ;
            }
        }

        private void lnkAboutWebsite_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start("https://draretra.example/");
        }

        private void btnAboutClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so this null check is what prevents a
            // NullReferenceException here.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(About));
            imgLogo = new PictureBox();
            lnkAboutWebsite = new LinkLabel();
            lblAboutTitle = new Label();
            lblAboutVersion = new Label();
            lblAboutWebsite = new Label();
            rtbAboutInfo = new RichTextBox();
            btnAboutClose = new Button();
            ((ISupportInitialize)imgLogo).BeginInit();
            SuspendLayout();
            // 
            // imgLogo
            // 
            imgLogo.Image = Resources.DrareTra_Logo;
            imgLogo.Location = new Point(12, 12);
            imgLogo.Name = "imgLogo";
            imgLogo.Size = new Size(131, 148);
            imgLogo.SizeMode = PictureBoxSizeMode.Zoom;
            imgLogo.TabIndex = 13;
            imgLogo.TabStop = false;
            // 
            // lnkAboutWebsite
            // 
            lnkAboutWebsite.AutoSize = true;
            lnkAboutWebsite.Location = new Point(197, 81);
            lnkAboutWebsite.Name = "lnkAboutWebsite";
            lnkAboutWebsite.Size = new Size(104, 13);
            lnkAboutWebsite.TabIndex = 14;
            lnkAboutWebsite.TabStop = true;
            lnkAboutWebsite.Text = "https://draretra.example/";
            lnkAboutWebsite.LinkClicked += new LinkLabelLinkClickedEventHandler(lnkAboutWebsite_LinkClicked);
            // 
            // lblAboutTitle
            // 
            lblAboutTitle.AutoSize = true;
            lblAboutTitle.Location = new Point(149, 34);
            lblAboutTitle.Name = "lblAboutTitle";
            lblAboutTitle.Size = new Size(197, 13);
            lblAboutTitle.TabIndex = 15;
            lblAboutTitle.Text = "Garradex Security API - DrareTra";
            // 
            // lblAboutVersion
            // 
            lblAboutVersion.AutoSize = true;
            lblAboutVersion.Location = new Point(149, 57);
            lblAboutVersion.Name = "lblAboutVersion";
            lblAboutVersion.Size = new Size(94, 13);
            lblAboutVersion.TabIndex = 16;
            lblAboutVersion.Text = "Version: Unknown";
            // 
            // lblAboutWebsite
            // 
            lblAboutWebsite.AutoSize = true;
            lblAboutWebsite.Location = new Point(149, 81);
            lblAboutWebsite.Name = "lblAboutWebsite";
            lblAboutWebsite.Size = new Size(49, 13);
            lblAboutWebsite.TabIndex = 17;
            lblAboutWebsite.Text = "Website:";
            // 
            // rtbAboutInfo
            // 
            rtbAboutInfo.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            rtbAboutInfo.Location = new Point(12, 166);
            rtbAboutInfo.Name = "rtbAboutInfo";
            rtbAboutInfo.ReadOnly = true;
            rtbAboutInfo.Size = new Size(354, 144);
            rtbAboutInfo.TabIndex = 18;
            rtbAboutInfo.Text = "";
            // 
            // btnAboutClose
            // 
            btnAboutClose.Location = new Point(291, 316);
            btnAboutClose.Name = "btnAboutClose";
            btnAboutClose.Size = new Size(75, 23);
            btnAboutClose.TabIndex = 19;
            btnAboutClose.Text = "Close";
            btnAboutClose.UseVisualStyleBackColor = true;
            btnAboutClose.Click += new EventHandler(btnAboutClose_Click);
            // 
            // About
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(372, 345);
            Controls.Add(btnAboutClose);
            Controls.Add(rtbAboutInfo);
            Controls.Add(lblAboutWebsite);
            Controls.Add(lblAboutVersion);
            Controls.Add(lblAboutTitle);
            Controls.Add(lnkAboutWebsite);
            Controls.Add(imgLogo);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Icon = (Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "About";
            Padding = new Padding(9);
            ShowIcon = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "About Garradex Security API";
            Load += new EventHandler(About_Load);
            ((ISupportInitialize)imgLogo).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
