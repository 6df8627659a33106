/*
 * Implements the support dialog as a borderless Windows Forms window whose texts come from the
 * shared DataManager dictionary when the form loads. Each control's Name is its dictionary key,
 * and the version label's entry is a format string that receives the four-part application
 * version. All link labels share one click handler that opens their displayed text. Dragging is a
 * small state machine: a press in the header strip starts it, moves shift the window, and release
 * ends it. Both the form and the header label feed the same handlers.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using ConfigurationTool.Src.Data;
using SEStorage;
using BellaZa.Common;

namespace ConfigurationTool.Src.Ui.Screens
{
    public class SupportForm : Form
    {
        #region Fields

        /// <summary>
        /// Shared singleton that supplies the dictionary, the application version and the link and
        /// mail helpers used below.
        /// </summary>
        DataManager _dm = DataManager.Instance;

        /// <summary>
        /// Set only by a press inside the allowed area; while false, mouse moves do nothing.
        /// </summary>
        bool _beginCapture;
        /// <summary>
        /// Pointer position at the press, in the coordinates of whichever control received it.
        /// </summary>
        private Point _touchPoint = new Point(0, 0);
        Point _endPoint = new Point(0,0);
        #endregion

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SupportForm));
            this.lblSupportFormHeader = new System.Windows.Forms.Label();
            this.pbSupportFormCompanyDetails = new System.Windows.Forms.PictureBox();
            this.lblSupportFormAppDetailsAppName = new System.Windows.Forms.Label();
            this.lblSupportFormAppDetailsCopyright = new System.Windows.Forms.Label();
            this.lblSupportFormAppDetailsAppVersion = new System.Windows.Forms.Label();
            this.grbSupportFormSeparator = new System.Windows.Forms.GroupBox();
            this.lblSupportFormCompanyDetails = new System.Windows.Forms.Label();
            this.llSupportFormCompanyDetails = new System.Windows.Forms.LinkLabel();
            this.grbSupportFormSupportDetails = new System.Windows.Forms.GroupBox();
            this.lblSupportFormSupportDetailsGreek = new System.Windows.Forms.Label();
            this.llSupportFormSupportDetailsGreek = new System.Windows.Forms.LinkLabel();
            this.lblSupportFormSupportDetailsHebrew = new System.Windows.Forms.Label();
            this.lblSupportFormSupportDetailsJapanese = new System.Windows.Forms.Label();
            this.llSupportFormSupportDetailsHebrew = new System.Windows.Forms.LinkLabel();
            this.llSupportFormSupportDetailsJapanese = new System.Windows.Forms.LinkLabel();
            this.lblSupportFormSupportDetailsItalian = new System.Windows.Forms.Label();
            this.lblSupportFormSupportDetailsFrench = new System.Windows.Forms.Label();
            this.lblSupportFormSupportDetailsGerman = new System.Windows.Forms.Label();
            this.lblSupportFormSupportDetailsEnglishNA = new System.Windows.Forms.Label();
            this.lblSupportFormSupportDetailsEnglishWW = new System.Windows.Forms.Label();
            this.llSupportFormSupportDetailsEnglishNA = new System.Windows.Forms.LinkLabel();
            this.llSupportFormSupportDetailsItalian = new System.Windows.Forms.LinkLabel();
            this.llSupportFormSupportDetailsFrench = new System.Windows.Forms.LinkLabel();
            this.llSupportFormSupportDetailsGerman = new System.Windows.Forms.LinkLabel();
            this.llSupportFormSupportDetailsEnglishWW = new System.Windows.Forms.LinkLabel();
            this.btnSupportClose = new System.Windows.Forms.Button();
            this.btnSupportContactUs = new System.Windows.Forms.Button();
            this.btnSupportUSBAssistance = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pbSupportFormCompanyDetails)).BeginInit();
            this.grbSupportFormSupportDetails.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblSupportFormHeader
            // 
            this.lblSupportFormHeader.BackColor = System.Drawing.Color.Transparent;
            this.lblSupportFormHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblSupportFormHeader.ForeColor = System.Drawing.Color.Black;
            this.lblSupportFormHeader.Location = new System.Drawing.Point(4, 3);
            this.lblSupportFormHeader.Name = "lblSupportFormHeader";
            this.lblSupportFormHeader.Size = new System.Drawing.Size(579, 36);
            this.lblSupportFormHeader.TabIndex = 2;
            this.lblSupportFormHeader.Text = "Configuration Tool Support";
            this.lblSupportFormHeader.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblSupportFormHeader.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblConnectionFormHeader_MouseDown);
            this.lblSupportFormHeader.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lblConnectionFormHeader_MouseMove);
            this.lblSupportFormHeader.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lblConnectionFormHeader_MouseUp);
            // 
            // pbSupportFormCompanyDetails
            // 
            this.pbSupportFormCompanyDetails.BackColor = System.Drawing.Color.Transparent;
            this.pbSupportFormCompanyDetails.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pbSupportFormCompanyDetails.BackgroundImage")));
            this.pbSupportFormCompanyDetails.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pbSupportFormCompanyDetails.Location = new System.Drawing.Point(409, 50);
            this.pbSupportFormCompanyDetails.Name = "pbSupportFormCompanyDetails";
            this.pbSupportFormCompanyDetails.Size = new System.Drawing.Size(165, 36);
            this.pbSupportFormCompanyDetails.TabIndex = 4;
            this.pbSupportFormCompanyDetails.TabStop = false;
            // 
            // lblSupportFormAppDetailsAppName
            // 
            this.lblSupportFormAppDetailsAppName.AutoSize = true;
            this.lblSupportFormAppDetailsAppName.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.lblSupportFormAppDetailsAppName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblSupportFormAppDetailsAppName.ForeColor = System.Drawing.Color.Black;
            this.lblSupportFormAppDetailsAppName.Location = new System.Drawing.Point(14, 50);
            this.lblSupportFormAppDetailsAppName.Name = "lblSupportFormAppDetailsAppName";
            this.lblSupportFormAppDetailsAppName.Size = new System.Drawing.Size(145, 13);
            this.lblSupportFormAppDetailsAppName.TabIndex = 38;
            this.lblSupportFormAppDetailsAppName.Text = "ZalbeRa Configuration Tool";
            // 
            // lblSupportFormAppDetailsCopyright
            // 
            this.lblSupportFormAppDetailsCopyright.AutoSize = true;
            this.lblSupportFormAppDetailsCopyright.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.lblSupportFormAppDetailsCopyright.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblSupportFormAppDetailsCopyright.ForeColor = System.Drawing.Color.Black;
            this.lblSupportFormAppDetailsCopyright.Location = new System.Drawing.Point(13, 73);
            this.lblSupportFormAppDetailsCopyright.Name = "lblSupportFormAppDetailsCopyright";
            this.lblSupportFormAppDetailsCopyright.Size = new System.Drawing.Size(83, 13);
            this.lblSupportFormAppDetailsCopyright.TabIndex = 39;
            this.lblSupportFormAppDetailsCopyright.Text = "CopyRight 2013";
            // 
            // lblSupportFormAppDetailsAppVersion
            // 
            this.lblSupportFormAppDetailsAppVersion.AutoSize = true;
            this.lblSupportFormAppDetailsAppVersion.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.lblSupportFormAppDetailsAppVersion.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblSupportFormAppDetailsAppVersion.ForeColor = System.Drawing.Color.Black;
            this.lblSupportFormAppDetailsAppVersion.Location = new System.Drawing.Point(14, 97);
            this.lblSupportFormAppDetailsAppVersion.Name = "lblSupportFormAppDetailsAppVersion";
			this.lblSupportFormAppDetailsAppVersion.Size = new System.Drawing.Size(72, 13);
            this.lblSupportFormAppDetailsAppVersion.TabIndex = 40;
            this.lblSupportFormAppDetailsAppVersion.Text = "Version: 3.0.0";
            // 
            // grbSupportFormSeparator
            // 
            this.grbSupportFormSeparator.BackColor = System.Drawing.SystemColors.Control;
            this.grbSupportFormSeparator.Location = new System.Drawing.Point(17, 137);
            this.grbSupportFormSeparator.Name = "grbSupportFormSeparator";
            this.grbSupportFormSeparator.Size = new System.Drawing.Size(555, 9);
            this.grbSupportFormSeparator.TabIndex = 42;
            this.grbSupportFormSeparator.TabStop = false;
            // 
            // lblSupportFormCompanyDetails
            // 
            this.lblSupportFormCompanyDetails.AutoSize = true;
            this.lblSupportFormCompanyDetails.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.lblSupportFormCompanyDetails.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblSupportFormCompanyDetails.ForeColor = System.Drawing.Color.Black;
            this.lblSupportFormCompanyDetails.Location = new System.Drawing.Point(340, 92);
            this.lblSupportFormCompanyDetails.Name = "lblSupportFormCompanyDetails";
            this.lblSupportFormCompanyDetails.Size = new System.Drawing.Size(93, 13);
            this.lblSupportFormCompanyDetails.TabIndex = 43;
            this.lblSupportFormCompanyDetails.Text = "Company website:";
            // 
            // llSupportFormCompanyDetails
            // 
            this.llSupportFormCompanyDetails.AutoSize = true;
            this.llSupportFormCompanyDetails.BackColor = System.Drawing.Color.Transparent;
            this.llSupportFormCompanyDetails.Location = new System.Drawing.Point(439, 92);
            this.llSupportFormCompanyDetails.Name = "llSupportFormCompanyDetails";
            this.llSupportFormCompanyDetails.Size = new System.Drawing.Size(134, 13);
            this.llSupportFormCompanyDetails.TabIndex = 44;
            this.llSupportFormCompanyDetails.TabStop = true;
            this.llSupportFormCompanyDetails.Text = "http://www.vendor.example";
            this.llSupportFormCompanyDetails.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llSupportFormSupportDetails_LinkClicked);
            // 
            // grbSupportFormSupportDetails
            // 
            this.grbSupportFormSupportDetails.BackColor = System.Drawing.Color.Transparent;
            this.grbSupportFormSupportDetails.Controls.Add(this.lblSupportFormSupportDetailsGreek);
            this.grbSupportFormSupportDetails.Controls.Add(this.llSupportFormSupportDetailsGreek);
            this.grbSupportFormSupportDetails.Controls.Add(this.lblSupportFormSupportDetailsHebrew);
            this.grbSupportFormSupportDetails.Controls.Add(this.lblSupportFormSupportDetailsJapanese);
            this.grbSupportFormSupportDetails.Controls.Add(this.llSupportFormSupportDetailsHebrew);
            this.grbSupportFormSupportDetails.Controls.Add(this.llSupportFormSupportDetailsJapanese);
            this.grbSupportFormSupportDetails.Controls.Add(this.lblSupportFormSupportDetailsItalian);
            this.grbSupportFormSupportDetails.Controls.Add(this.lblSupportFormSupportDetailsFrench);
            this.grbSupportFormSupportDetails.Controls.Add(this.lblSupportFormSupportDetailsGerman);
            this.grbSupportFormSupportDetails.Controls.Add(this.lblSupportFormSupportDetailsEnglishNA);
            this.grbSupportFormSupportDetails.Controls.Add(this.lblSupportFormSupportDetailsEnglishWW);
            this.grbSupportFormSupportDetails.Controls.Add(this.llSupportFormSupportDetailsEnglishNA);
            this.grbSupportFormSupportDetails.Controls.Add(this.llSupportFormSupportDetailsItalian);
            this.grbSupportFormSupportDetails.Controls.Add(this.llSupportFormSupportDetailsFrench);
            this.grbSupportFormSupportDetails.Controls.Add(this.llSupportFormSupportDetailsGerman);
            this.grbSupportFormSupportDetails.Controls.Add(this.llSupportFormSupportDetailsEnglishWW);
            this.grbSupportFormSupportDetails.Location = new System.Drawing.Point(16, 152);
            this.grbSupportFormSupportDetails.Name = "grbSupportFormSupportDetails";
            this.grbSupportFormSupportDetails.Size = new System.Drawing.Size(417, 218);
            this.grbSupportFormSupportDetails.TabIndex = 45;
            this.grbSupportFormSupportDetails.TabStop = false;
            this.grbSupportFormSupportDetails.Text = "Support Details";
            // 
            // lblSupportFormSupportDetailsGreek
            // 
            this.lblSupportFormSupportDetailsGreek.AutoSize = true;
            this.lblSupportFormSupportDetailsGreek.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.lblSupportFormSupportDetailsGreek.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblSupportFormSupportDetailsGreek.ForeColor = System.Drawing.Color.Black;
            this.lblSupportFormSupportDetailsGreek.Location = new System.Drawing.Point(15, 195);
            this.lblSupportFormSupportDetailsGreek.Name = "lblSupportFormSupportDetailsGreek";
            this.lblSupportFormSupportDetailsGreek.Size = new System.Drawing.Size(36, 13);
            this.lblSupportFormSupportDetailsGreek.TabIndex = 90;
            this.lblSupportFormSupportDetailsGreek.Text = "Greek";
            // 
            // llSupportFormSupportDetailsGreek
            // 
            this.llSupportFormSupportDetailsGreek.AutoSize = true;
            this.llSupportFormSupportDetailsGreek.Location = new System.Drawing.Point(145, 195);
            this.llSupportFormSupportDetailsGreek.Name = "llSupportFormSupportDetailsGreek";
            this.llSupportFormSupportDetailsGreek.Size = new System.Drawing.Size(262, 13);
            this.llSupportFormSupportDetailsGreek.TabIndex = 89;
            this.llSupportFormSupportDetailsGreek.TabStop = true;
            this.llSupportFormSupportDetailsGreek.Text = "http://gr.vendor.example/minisite/gr/?section=support";
            this.llSupportFormSupportDetailsGreek.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llSupportFormSupportDetails_LinkClicked);
            // 
            // lblSupportFormSupportDetailsHebrew
            // 
            this.lblSupportFormSupportDetailsHebrew.AutoSize = true;
            this.lblSupportFormSupportDetailsHebrew.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.lblSupportFormSupportDetailsHebrew.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblSupportFormSupportDetailsHebrew.ForeColor = System.Drawing.Color.Black;
            this.lblSupportFormSupportDetailsHebrew.Location = new System.Drawing.Point(15, 171);
            this.lblSupportFormSupportDetailsHebrew.Name = "lblSupportFormSupportDetailsHebrew";
            this.lblSupportFormSupportDetailsHebrew.Size = new System.Drawing.Size(44, 13);
            this.lblSupportFormSupportDetailsHebrew.TabIndex = 88;
            this.lblSupportFormSupportDetailsHebrew.Text = "Hebrew";
            // 
            // lblSupportFormSupportDetailsJapanese
            // 
            this.lblSupportFormSupportDetailsJapanese.AutoSize = true;
            this.lblSupportFormSupportDetailsJapanese.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.lblSupportFormSupportDetailsJapanese.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblSupportFormSupportDetailsJapanese.ForeColor = System.Drawing.Color.Black;
            this.lblSupportFormSupportDetailsJapanese.Location = new System.Drawing.Point(15, 145);
            this.lblSupportFormSupportDetailsJapanese.Name = "lblSupportFormSupportDetailsJapanese";
            this.lblSupportFormSupportDetailsJapanese.Size = new System.Drawing.Size(53, 13);
            this.lblSupportFormSupportDetailsJapanese.TabIndex = 87;
            this.lblSupportFormSupportDetailsJapanese.Text = "Japanese";
            // 
            // llSupportFormSupportDetailsHebrew
            // 
            this.llSupportFormSupportDetailsHebrew.AutoSize = true;
            this.llSupportFormSupportDetailsHebrew.Location = new System.Drawing.Point(145, 171);
            this.llSupportFormSupportDetailsHebrew.Name = "llSupportFormSupportDetailsHebrew";
            this.llSupportFormSupportDetailsHebrew.Size = new System.Drawing.Size(267, 13);
            this.llSupportFormSupportDetailsHebrew.TabIndex = 86;
            this.llSupportFormSupportDetailsHebrew.TabStop = true;
            this.llSupportFormSupportDetailsHebrew.Text = "http://il.vendor.example/minisite/il/?section=support";
            this.llSupportFormSupportDetailsHebrew.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llSupportFormSupportDetails_LinkClicked);
            // 
            // llSupportFormSupportDetailsJapanese
            // 
            this.llSupportFormSupportDetailsJapanese.AutoSize = true;
            this.llSupportFormSupportDetailsJapanese.Location = new System.Drawing.Point(145, 145);
            this.llSupportFormSupportDetailsJapanese.Name = "llSupportFormSupportDetailsJapanese";
            this.llSupportFormSupportDetailsJapanese.Size = new System.Drawing.Size(260, 13);
            this.llSupportFormSupportDetailsJapanese.TabIndex = 85;
            this.llSupportFormSupportDetailsJapanese.TabStop = true;
            this.llSupportFormSupportDetailsJapanese.Text = "http://jp.vendor.example/minisite/jp/?section=support";
            this.llSupportFormSupportDetailsJapanese.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llSupportFormSupportDetails_LinkClicked);
            // 
            // lblSupportFormSupportDetailsItalian
            // 
            this.lblSupportFormSupportDetailsItalian.AutoSize = true;
            this.lblSupportFormSupportDetailsItalian.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.lblSupportFormSupportDetailsItalian.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblSupportFormSupportDetailsItalian.ForeColor = System.Drawing.Color.Black;
            this.lblSupportFormSupportDetailsItalian.Location = new System.Drawing.Point(15, 122);
            this.lblSupportFormSupportDetailsItalian.Name = "lblSupportFormSupportDetailsItalian";
            this.lblSupportFormSupportDetailsItalian.Size = new System.Drawing.Size(41, 13);
            this.lblSupportFormSupportDetailsItalian.TabIndex = 84;
            this.lblSupportFormSupportDetailsItalian.Text = "Italiano";
            // 
            // lblSupportFormSupportDetailsFrench
            // 
            this.lblSupportFormSupportDetailsFrench.AutoSize = true;
            this.lblSupportFormSupportDetailsFrench.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.lblSupportFormSupportDetailsFrench.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblSupportFormSupportDetailsFrench.ForeColor = System.Drawing.Color.Black;
            this.lblSupportFormSupportDetailsFrench.Location = new System.Drawing.Point(15, 98);
            this.lblSupportFormSupportDetailsFrench.Name = "lblSupportFormSupportDetailsFrench";
            this.lblSupportFormSupportDetailsFrench.Size = new System.Drawing.Size(47, 13);
            this.lblSupportFormSupportDetailsFrench.TabIndex = 83;
            this.lblSupportFormSupportDetailsFrench.Text = "Français";
            // 
            // lblSupportFormSupportDetailsGerman
            // 
            this.lblSupportFormSupportDetailsGerman.AutoSize = true;
            this.lblSupportFormSupportDetailsGerman.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.lblSupportFormSupportDetailsGerman.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblSupportFormSupportDetailsGerman.ForeColor = System.Drawing.Color.Black;
            this.lblSupportFormSupportDetailsGerman.Location = new System.Drawing.Point(15, 74);
            this.lblSupportFormSupportDetailsGerman.Name = "lblSupportFormSupportDetailsGerman";
            this.lblSupportFormSupportDetailsGerman.Size = new System.Drawing.Size(47, 13);
            this.lblSupportFormSupportDetailsGerman.TabIndex = 82;
            this.lblSupportFormSupportDetailsGerman.Text = "Deutsch";
            // 
            // lblSupportFormSupportDetailsEnglishNA
            // 
            this.lblSupportFormSupportDetailsEnglishNA.AutoSize = true;
            this.lblSupportFormSupportDetailsEnglishNA.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.lblSupportFormSupportDetailsEnglishNA.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblSupportFormSupportDetailsEnglishNA.ForeColor = System.Drawing.Color.Black;
            this.lblSupportFormSupportDetailsEnglishNA.Location = new System.Drawing.Point(15, 49);
            this.lblSupportFormSupportDetailsEnglishNA.Name = "lblSupportFormSupportDetailsEnglishNA";
            this.lblSupportFormSupportDetailsEnglishNA.Size = new System.Drawing.Size(117, 13);
            this.lblSupportFormSupportDetailsEnglishNA.TabIndex = 81;
            this.lblSupportFormSupportDetailsEnglishNA.Text = "English (North America)";
            // 
            // lblSupportFormSupportDetailsEnglishWW
            // 
            this.lblSupportFormSupportDetailsEnglishWW.AutoSize = true;
            this.lblSupportFormSupportDetailsEnglishWW.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.lblSupportFormSupportDetailsEnglishWW.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblSupportFormSupportDetailsEnglishWW.ForeColor = System.Drawing.Color.Black;
            this.lblSupportFormSupportDetailsEnglishWW.Location = new System.Drawing.Point(15, 25);
            this.lblSupportFormSupportDetailsEnglishWW.Name = "lblSupportFormSupportDetailsEnglishWW";
            this.lblSupportFormSupportDetailsEnglishWW.Size = new System.Drawing.Size(100, 13);
            this.lblSupportFormSupportDetailsEnglishWW.TabIndex = 80;
            this.lblSupportFormSupportDetailsEnglishWW.Text = "English (Worldwide)";
            // 
            // llSupportFormSupportDetailsEnglishNA
            // 
            this.llSupportFormSupportDetailsEnglishNA.AutoSize = true;
            this.llSupportFormSupportDetailsEnglishNA.Location = new System.Drawing.Point(145, 49);
            this.llSupportFormSupportDetailsEnglishNA.Name = "llSupportFormSupportDetailsEnglishNA";
            this.llSupportFormSupportDetailsEnglishNA.Size = new System.Drawing.Size(265, 13);
            this.llSupportFormSupportDetailsEnglishNA.TabIndex = 79;
            this.llSupportFormSupportDetailsEnglishNA.TabStop = true;
            this.llSupportFormSupportDetailsEnglishNA.Text = "http://us.vendor.example/groups/us/service/overview";
            this.llSupportFormSupportDetailsEnglishNA.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llSupportFormSupportDetails_LinkClicked);
            // 
            // llSupportFormSupportDetailsItalian
            // 
            this.llSupportFormSupportDetailsItalian.AutoSize = true;
            this.llSupportFormSupportDetailsItalian.Location = new System.Drawing.Point(145, 122);
            this.llSupportFormSupportDetailsItalian.Name = "llSupportFormSupportDetailsItalian";
            this.llSupportFormSupportDetailsItalian.Size = new System.Drawing.Size(254, 13);
            this.llSupportFormSupportDetailsItalian.TabIndex = 78;
            this.llSupportFormSupportDetailsItalian.TabStop = true;
            this.llSupportFormSupportDetailsItalian.Text = "http://it.vendor.example/minisite/it/?section=support";
            this.llSupportFormSupportDetailsItalian.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llSupportFormSupportDetails_LinkClicked);
            // 
            // llSupportFormSupportDetailsFrench
            // 
            this.llSupportFormSupportDetailsFrench.AutoSize = true;
            this.llSupportFormSupportDetailsFrench.Location = new System.Drawing.Point(145, 98);
            this.llSupportFormSupportDetailsFrench.Name = "llSupportFormSupportDetailsFrench";
            this.llSupportFormSupportDetailsFrench.Size = new System.Drawing.Size(244, 13);
            this.llSupportFormSupportDetailsFrench.TabIndex = 77;
            this.llSupportFormSupportDetailsFrench.TabStop = true;
            this.llSupportFormSupportDetailsFrench.Text = "http://fr.vendor.example/groups/service/overview";
            this.llSupportFormSupportDetailsFrench.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llSupportFormSupportDetails_LinkClicked);
            // 
            // llSupportFormSupportDetailsGerman
            // 
            this.llSupportFormSupportDetailsGerman.AutoSize = true;
            this.llSupportFormSupportDetailsGerman.Location = new System.Drawing.Point(145, 74);
            this.llSupportFormSupportDetailsGerman.Name = "llSupportFormSupportDetailsGerman";
            this.llSupportFormSupportDetailsGerman.Size = new System.Drawing.Size(250, 13);
            this.llSupportFormSupportDetailsGerman.TabIndex = 76;
            this.llSupportFormSupportDetailsGerman.TabStop = true;
            this.llSupportFormSupportDetailsGerman.Text = "http://de.vendor.example/groups/service/overview";
            this.llSupportFormSupportDetailsGerman.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llSupportFormSupportDetails_LinkClicked);
            // 
            // llSupportFormSupportDetailsEnglishWW
            // 
            this.llSupportFormSupportDetailsEnglishWW.AutoSize = true;
            this.llSupportFormSupportDetailsEnglishWW.Location = new System.Drawing.Point(145, 25);
            this.llSupportFormSupportDetailsEnglishWW.Name = "llSupportFormSupportDetailsEnglishWW";
            this.llSupportFormSupportDetailsEnglishWW.Size = new System.Drawing.Size(258, 13);
            this.llSupportFormSupportDetailsEnglishWW.TabIndex = 75;
            this.llSupportFormSupportDetailsEnglishWW.TabStop = true;
            this.llSupportFormSupportDetailsEnglishWW.Text = "http://www.vendor.example/groups/service/overview";
            this.llSupportFormSupportDetailsEnglishWW.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llSupportFormSupportDetails_LinkClicked);
            // 
            // btnSupportClose
            // 
            this.btnSupportClose.Location = new System.Drawing.Point(442, 341);
            this.btnSupportClose.Name = "btnSupportClose";
            this.btnSupportClose.Size = new System.Drawing.Size(130, 26);
            this.btnSupportClose.TabIndex = 46;
            this.btnSupportClose.Text = "Close";
            this.btnSupportClose.UseVisualStyleBackColor = true;
            this.btnSupportClose.Click += new System.EventHandler(this.btnSupportClose_Click);
            // 
            // btnSupportContactUs
            // 
            this.btnSupportContactUs.Location = new System.Drawing.Point(442, 112);
            this.btnSupportContactUs.Name = "btnSupportContactUs";
            this.btnSupportContactUs.Size = new System.Drawing.Size(130, 26);
            this.btnSupportContactUs.TabIndex = 47;
            this.btnSupportContactUs.Text = "Contact Us";
            this.btnSupportContactUs.UseVisualStyleBackColor = true;
            this.btnSupportContactUs.Click += new System.EventHandler(this.btnSupportContactUs_Click);
            // 
            // btnSupportUSBAssistance
            // 
            this.btnSupportUSBAssistance.Location = new System.Drawing.Point(442, 156);
            this.btnSupportUSBAssistance.Name = "btnSupportUSBAssistance";
            this.btnSupportUSBAssistance.Size = new System.Drawing.Size(130, 26);
            this.btnSupportUSBAssistance.TabIndex = 48;
            this.btnSupportUSBAssistance.Text = "USB Connection Help";
            this.btnSupportUSBAssistance.UseVisualStyleBackColor = true;
            this.btnSupportUSBAssistance.Click += new System.EventHandler(this.btnSupportUSBAssistance_Click);
            // 
            // SupportForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(586, 382);
            this.Controls.Add(this.btnSupportUSBAssistance);
            this.Controls.Add(this.btnSupportContactUs);
            this.Controls.Add(this.btnSupportClose);
            this.Controls.Add(this.grbSupportFormSupportDetails);
            this.Controls.Add(this.llSupportFormCompanyDetails);
            this.Controls.Add(this.lblSupportFormCompanyDetails);
            this.Controls.Add(this.grbSupportFormSeparator);
            this.Controls.Add(this.pbSupportFormCompanyDetails);
            this.Controls.Add(this.lblSupportFormAppDetailsAppVersion);
            this.Controls.Add(this.lblSupportFormAppDetailsCopyright);
            this.Controls.Add(this.lblSupportFormHeader);
            this.Controls.Add(this.lblSupportFormAppDetailsAppName);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.Name = "SupportForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "SupportForm";
            this.TransparencyKey = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            ((System.ComponentModel.ISupportInitialize)(this.pbSupportFormCompanyDetails)).EndInit();
            this.grbSupportFormSupportDetails.ResumeLayout(false);
            this.grbSupportFormSupportDetails.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #region Constructor

        public SupportForm()
        {
            InitializeComponent();
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Looks up each control's text by using its Name as the key. The Greek, Hebrew and
        /// Japanese rows are not looked up, so they keep the text set in InitializeComponent.
        /// </summary>
        void UpdateScreenTexts()
        {
            SEDictionary dict = _dm.Dictionary;

            lblSupportFormHeader.Text = dict[lblSupportFormHeader.Name];
            lblSupportFormAppDetailsAppName.Text = dict[lblSupportFormAppDetailsAppName.Name];
            lblSupportFormAppDetailsCopyright.Text = dict[lblSupportFormAppDetailsCopyright.Name];
            SWVersion ver = _dm.ApplicationVersion;
            string txt = "";
            string s = dict[lblSupportFormAppDetailsAppVersion.Name];
            string s1 = "{0}.{1}.{2}.{3}";
            object[] o1 = new object[] {ver.Major, ver.Minor, ver.Build, ver.Revision };
            txt = String.Format(s, String.Format(s1, o1));
            lblSupportFormAppDetailsAppVersion.Text = txt;
            lblSupportFormCompanyDetails.Text = dict[lblSupportFormCompanyDetails.Name];
            llSupportFormCompanyDetails.Text = dict[llSupportFormCompanyDetails.Name];

            btnSupportContactUs.Text = dict[btnSupportContactUs.Name];

            grbSupportFormSupportDetails.Text = dict[grbSupportFormSupportDetails.Name];
            lblSupportFormSupportDetailsEnglishWW.Text = dict[lblSupportFormSupportDetailsEnglishWW.Name];
            llSupportFormSupportDetailsEnglishWW.Text = dict[llSupportFormSupportDetailsEnglishWW.Name];
            lblSupportFormSupportDetailsEnglishNA.Text = dict[lblSupportFormSupportDetailsEnglishNA.Name];
            llSupportFormSupportDetailsEnglishNA.Text = dict[llSupportFormSupportDetailsEnglishNA.Name];
            lblSupportFormSupportDetailsGerman.Text = dict[lblSupportFormSupportDetailsGerman.Name];
            llSupportFormSupportDetailsGerman.Text = dict[llSupportFormSupportDetailsGerman.Name];
            lblSupportFormSupportDetailsFrench.Text = dict[lblSupportFormSupportDetailsFrench.Name];
            llSupportFormSupportDetailsFrench.Text = dict[llSupportFormSupportDetailsFrench.Name];
            lblSupportFormSupportDetailsItalian.Text = dict[lblSupportFormSupportDetailsItalian.Name];
            llSupportFormSupportDetailsItalian.Text = dict[llSupportFormSupportDetailsItalian.Name];
            btnSupportUSBAssistance.Text = dict[btnSupportUSBAssistance.Name];

            btnSupportClose.Text = dict[btnSupportClose.Name];
        }

        #region Mouse Down/Up/Move

        /// <summary>
        /// Limits the drag area to the full width and to the band from the top edge down to maxY.
        /// </summary>
        void HandleMouseDown(int x, int y, int maxY)
        {
            HandleMouseDown(x, y, 0, Width, 0, maxY);
        }

        void HandleMouseDown(int x, int y, int minX, int maxX, int minY, int maxY)
        {
            // All bounds are inclusive. A press outside them leaves any earlier capture state
            // unchanged.
            if (x < minX) { return; }
            if (x > maxX) { return; }
            if (y < minY) { return; }
            if (y > maxY) { return; }

            _beginCapture = true;
            _touchPoint = new Point(x, y);
        }

        /// <summary>
        /// The window moves by the offset between the pointer and the press point. For example, a
        /// press at (50,10) and a move to (58,13) shift the window by (8,3). Because the
        /// coordinates are relative to the moved window, the pointer is back at (50,10) afterwards,
        /// so _touchPoint needs no update.
        /// </summary>
        void HandleMouseMove(int x, int y)
        {
            if (!_beginCapture) { return; }
            
            // continue capture
            _endPoint = new Point(x, y);

            int xMove = _endPoint.X - _touchPoint.X;
            int yMove = _endPoint.Y - _touchPoint.Y;

            Location = new Point(Location.X + xMove, Location.Y + yMove);
        }

        /// <summary>
        /// Clears all drag state, so the next move is ignored until a new press starts a capture.
        /// </summary>
        void HandleMouseUp(int x, int y)
        {
            _beginCapture = false;
            _touchPoint = new Point(0, 0);
            _endPoint = new Point(0, 0);
        }
        #endregion

        #endregion

        #region Overrides of Form

        /// <summary>
        /// Texts are applied after base.OnLoad has raised Load and before the form is first shown.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            UpdateScreenTexts();
        }
        
        /// <summary>
        /// The header label starts at y=3 and is 36 high, so a limit of 36 in form coordinates
        /// covers roughly the header strip.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            HandleMouseDown(e.X, e.Y, lblSupportFormHeader.Size.Height);
            base.OnMouseDown(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            HandleMouseMove(e.X, e.Y);
            base.OnMouseMove(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            HandleMouseUp(e.X, e.Y);
            base.OnMouseUp(e);
        }
        #endregion

        #region Dispose
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Event handlers

        /// <summary>
        /// These coordinates are relative to the label, not the form. Down and move events both
        /// come from the label, so their offsets stay consistent.
        /// </summary>
        private void lblConnectionFormHeader_MouseDown(object sender, MouseEventArgs e)
        {
            HandleMouseDown(e.X, e.Y, lblSupportFormHeader.Size.Height);
        }

        private void lblConnectionFormHeader_MouseMove(object sender, MouseEventArgs e)
        {
            HandleMouseMove(e.X, e.Y);
        }

        private void lblConnectionFormHeader_MouseUp(object sender, MouseEventArgs e)
        {
            HandleMouseUp(e.X, e.Y);
        }

        /// <summary>
        /// All link labels share this handler. The displayed text is the target, so a localized
        /// link text must itself be a usable link.
        /// </summary>
        void llSupportFormSupportDetails_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            LinkLabel ll = (LinkLabel)sender;
            string Link = ll.Text;
            _dm.ShowLink(Link);
        }

        void btnSupportContactUs_Click(object sender, EventArgs e)
        {
            _dm.SendMail("support@vendor.example");
        }

        void btnSupportUSBAssistance_Click(object sender, EventArgs e)
        {
            // If the instructions folder does not exist, the button silently does nothing.
            var Link = Paths.DATA_SOURCE_PATH_APP_RESOURCES_INSTRUCTIONS;

            if (System.IO.Directory.Exists(Link))
            {
                // Opens the folder in the shell's file browser, where the shell can.
                _dm.ShowLink(Link);
            }
        }

        void btnSupportClose_Click(object sender, EventArgs e)
        {
            // Sets OK before closing, so a caller using ShowDialog receives OK from this button.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        #endregion

        #region Controls

        Label lblSupportFormHeader;

        PictureBox pbSupportFormCompanyDetails;
        Label lblSupportFormAppDetailsAppName;
        Label lblSupportFormAppDetailsCopyright;
        Label lblSupportFormAppDetailsAppVersion;
        GroupBox grbSupportFormSeparator;
        Label lblSupportFormCompanyDetails;
        LinkLabel llSupportFormCompanyDetails;
        GroupBox grbSupportFormSupportDetails;
		Label lblSupportFormSupportDetailsEnglishWW;
		LinkLabel llSupportFormSupportDetailsEnglishNA;
		LinkLabel llSupportFormSupportDetailsItalian;
		LinkLabel llSupportFormSupportDetailsFrench;
		LinkLabel llSupportFormSupportDetailsGerman;
		LinkLabel llSupportFormSupportDetailsEnglishWW;
        Label lblSupportFormSupportDetailsFrench;
        Label lblSupportFormSupportDetailsGerman;
        Label lblSupportFormSupportDetailsEnglishNA;
        Label lblSupportFormSupportDetailsItalian;
        Button btnSupportClose;
        Button btnSupportContactUs;
        Button btnSupportUSBAssistance;
        private Label lblSupportFormSupportDetailsGreek;
        private LinkLabel llSupportFormSupportDetailsGreek;
        private Label lblSupportFormSupportDetailsHebrew;
        private Label lblSupportFormSupportDetailsJapanese;
        private LinkLabel llSupportFormSupportDetailsHebrew;
        private LinkLabel llSupportFormSupportDetailsJapanese;
        IContainer components;
        #endregion
    }
}
