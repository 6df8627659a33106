/*
 * Shows a borderless settings dialog that compares what the user enters against a starting access
 * level and the stored user settings, and applies only what differs. OnLoad fills the controls
 * from the starting AccessLevelData and DataManager.UserSettings. Every edit reruns WasDataChanged
 * to decide whether Accept is enabled. Accept tries a level-by-level login through LoginItem when
 * the credentials differ and saves the settings when they differ. It closes with OK only if every
 * step it tried returned true. Because the form has no border, the header strip works as a drag
 * handle that moves the window with the mouse.
 */
#region NameSpaces

using ConfigurationTool.Src.Data;
using ConfigurationTool.Src.Model.Devices.Base;
using SESecurity;
using SEStorage;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;


#endregion

namespace ConfigurationTool.Src.Ui.Screens
{
    /// <summary>
    /// Options screen, allows changing various settings.
    /// </summary>
    public class OptionsForm : Form
    {

        #region Controls

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblOptionsFormHeader;
        private System.Windows.Forms.GroupBox grbOptionsFormAccessControl;
        private System.Windows.Forms.Label lblOptionsFormAccessControlCurrentAccessLevelValue;
        private System.Windows.Forms.Label lblOptionsFormAccessControlCurrentAccessLevel;
        private System.Windows.Forms.TextBox txtOptionsFormAccessControlUserName;
        private System.Windows.Forms.Label lblOptionsFormAccessControlSetNewLevel;
        private System.Windows.Forms.Label lblOptionsFormAccessControlPassword;
        private System.Windows.Forms.TextBox txtOptionsFormAccessControlPassword;
        private System.Windows.Forms.Label lblOptionsFormAccessControlUserName;
        private System.Windows.Forms.GroupBox grbOptionsFormApplicationOptions;
        private System.Windows.Forms.Label lblOptionsFormApplicationOptionsLanguage;
        private System.Windows.Forms.Label lblOptionsFormApplicationOptionsDisplayConnectionFormAtStart;
        private System.Windows.Forms.CheckBox chkOptionsFormApplicationOptionsDisplayConnectionFormAtStart;
        private System.Windows.Forms.ComboBox cmbOptionsFormApplicationOptionsLanguage;
        private System.Windows.Forms.Button btnOptionsAccept;
        private System.Windows.Forms.Button btnOptionsCancel;
        private System.Windows.Forms.CheckBox chkOptionsFormAccessControlPasswordHide;

        #endregion

        /// <summary>
        /// The data manager instance.
        /// </summary>
        private DataManager _dm = DataManager.Instance;

        /// <summary>
        /// The end point.
        /// </summary>
        private Point _endPoint = new Point(0, 0);

        // temp data 
        /// <summary>
        /// The start info.
        /// </summary>
        private AccessLevelData _startingAccessLevelData;

                    
        /// <summary>
        /// The touch point.
        /// </summary>
        private Point _touchPoint = new Point(0, 0);

        /// <summary>
        /// Set only by HandleMouseDown when the press falls inside the drag strip; HandleMouseMove
        /// does nothing while it is false, and HandleMouseUp clears it.
        /// </summary>
        private bool _beginCapture;

        /// <summary>
        /// Rewritten on every call to ApplicationSettingsChanged, including calls made by edit
        /// events, so it holds the result of the latest comparison and not only the one made on
        /// Accept.
        /// </summary>
        private bool _wasLanguageChanged;

        /// <summary>
        /// The access level data.
        /// </summary>
        private AccessLevelData _accessLevelData;

        #region Properties

        /// <summary>
        /// Flag that indicates if the language was changed.
        /// </summary>
        public bool WasLangaugeChanged
        {
            // Reads the flag that ApplicationSettingsChanged sets as a side effect.
            get { return _wasLanguageChanged; }
            set { _wasLanguageChanged = value; }
        }

        /// <summary>
        /// The access level data attained by the login.
        /// </summary>
        public AccessLevelData AccessLevelDataAttained
        {
            // Stays null until UpdateAccessControl succeeds; a refused, failed or already-master
            // login sets it back to null.
            get { return _accessLevelData; }
            set { _accessLevelData = value; }
        }

        #endregion

        #region CTor & Dispose

        /// <summary>
        /// Default CTor.
        /// </summary>
        public OptionsForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Use this overload before showing the form: OnLoad, AccessControlChanged and
        /// UpdateAccessControl all read _startingAccessLevelData, which the parameterless
        /// constructor leaves null.
        /// </summary>
        public OptionsForm(AccessLevelData accessLevelData) : this()
        {
            // The text boxes are compared against these values to decide whether the credentials
            // were edited.
            _startingAccessLevelData = accessLevelData;
        }


        /// <summary>
        /// Dispose of component.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
                if (components != null)
                    components.Dispose();

            base.Dispose(disposing);
        }

        #endregion

        #region Private Methods


        /// <summary>
        /// Accept starts disabled, and the password box starts masked to match the checked Hide
        /// box. TransparencyKey equals BackColor, so that colour is drawn see-through and the
        /// background image gives the window its look. The header's mouse events go to the same
        /// drag handlers the form uses.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblOptionsFormHeader = new System.Windows.Forms.Label();
            this.grbOptionsFormAccessControl = new System.Windows.Forms.GroupBox();
            this.chkOptionsFormAccessControlPasswordHide = new System.Windows.Forms.CheckBox();
            this.lblOptionsFormAccessControlPassword = new System.Windows.Forms.Label();
            this.txtOptionsFormAccessControlPassword = new System.Windows.Forms.TextBox();
            this.lblOptionsFormAccessControlUserName = new System.Windows.Forms.Label();
            this.lblOptionsFormAccessControlCurrentAccessLevelValue = new System.Windows.Forms.Label();
            this.lblOptionsFormAccessControlCurrentAccessLevel = new System.Windows.Forms.Label();
            this.txtOptionsFormAccessControlUserName = new System.Windows.Forms.TextBox();
            this.lblOptionsFormAccessControlSetNewLevel = new System.Windows.Forms.Label();
            this.grbOptionsFormApplicationOptions = new System.Windows.Forms.GroupBox();
            this.chkOptionsFormApplicationOptionsDisplayConnectionFormAtStart = new System.Windows.Forms.CheckBox();
            this.cmbOptionsFormApplicationOptionsLanguage = new System.Windows.Forms.ComboBox();
            this.lblOptionsFormApplicationOptionsLanguage = new System.Windows.Forms.Label();
            this.lblOptionsFormApplicationOptionsDisplayConnectionFormAtStart = new System.Windows.Forms.Label();
            this.btnOptionsAccept = new System.Windows.Forms.Button();
            this.btnOptionsCancel = new System.Windows.Forms.Button();
            this.grbOptionsFormAccessControl.SuspendLayout();
            this.grbOptionsFormApplicationOptions.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblOptionsFormHeader
            // 
            this.lblOptionsFormHeader.BackColor = System.Drawing.Color.Transparent;
            this.lblOptionsFormHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblOptionsFormHeader.ForeColor = System.Drawing.Color.Black;
            this.lblOptionsFormHeader.Location = new System.Drawing.Point(4, 0);
            this.lblOptionsFormHeader.Name = "lblOptionsFormHeader";
            this.lblOptionsFormHeader.Size = new System.Drawing.Size(429, 36);
            this.lblOptionsFormHeader.TabIndex = 1;
            this.lblOptionsFormHeader.Text = "Settings";
            this.lblOptionsFormHeader.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblOptionsFormHeader.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblConnectionFormHeader_MouseDown);
            this.lblOptionsFormHeader.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lblConnectionFormHeader_MouseMove);
            this.lblOptionsFormHeader.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lblConnectionFormHeader_MouseUp);
            // 
            // grbOptionsFormAccessControl
            // 
            this.grbOptionsFormAccessControl.BackColor = System.Drawing.Color.Transparent;
            this.grbOptionsFormAccessControl.Controls.Add(this.chkOptionsFormAccessControlPasswordHide);
            this.grbOptionsFormAccessControl.Controls.Add(this.lblOptionsFormAccessControlPassword);
            this.grbOptionsFormAccessControl.Controls.Add(this.txtOptionsFormAccessControlPassword);
            this.grbOptionsFormAccessControl.Controls.Add(this.lblOptionsFormAccessControlUserName);
            this.grbOptionsFormAccessControl.Controls.Add(this.lblOptionsFormAccessControlCurrentAccessLevelValue);
            this.grbOptionsFormAccessControl.Controls.Add(this.lblOptionsFormAccessControlCurrentAccessLevel);
            this.grbOptionsFormAccessControl.Controls.Add(this.txtOptionsFormAccessControlUserName);
            this.grbOptionsFormAccessControl.Controls.Add(this.lblOptionsFormAccessControlSetNewLevel);
            this.grbOptionsFormAccessControl.Location = new System.Drawing.Point(12, 49);
            this.grbOptionsFormAccessControl.Name = "grbOptionsFormAccessControl";
            this.grbOptionsFormAccessControl.Size = new System.Drawing.Size(412, 133);
            this.grbOptionsFormAccessControl.TabIndex = 2;
            this.grbOptionsFormAccessControl.TabStop = false;
            this.grbOptionsFormAccessControl.Text = "Access Control";
            // 
            // chkOptionsFormAccessControlPasswordHide
            // 
            this.chkOptionsFormAccessControlPasswordHide.AutoSize = true;
            this.chkOptionsFormAccessControlPasswordHide.Checked = true;
            this.chkOptionsFormAccessControlPasswordHide.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkOptionsFormAccessControlPasswordHide.Location = new System.Drawing.Point(306, 106);
            this.chkOptionsFormAccessControlPasswordHide.Name = "chkOptionsFormAccessControlPasswordHide";
            this.chkOptionsFormAccessControlPasswordHide.Size = new System.Drawing.Size(96, 17);
            this.chkOptionsFormAccessControlPasswordHide.TabIndex = 46;
            this.chkOptionsFormAccessControlPasswordHide.Text = "Hide password";
            this.chkOptionsFormAccessControlPasswordHide.UseVisualStyleBackColor = true;
            this.chkOptionsFormAccessControlPasswordHide.CheckedChanged += new System.EventHandler(this.chkOptionsFormAccessControlPasswordHide_CheckedChanged);
            // 
            // lblOptionsFormAccessControlPassword
            // 
            this.lblOptionsFormAccessControlPassword.AutoSize = true;
            this.lblOptionsFormAccessControlPassword.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.lblOptionsFormAccessControlPassword.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblOptionsFormAccessControlPassword.ForeColor = System.Drawing.Color.Black;
            this.lblOptionsFormAccessControlPassword.Location = new System.Drawing.Point(149, 80);
            this.lblOptionsFormAccessControlPassword.Name = "lblOptionsFormAccessControlPassword";
            this.lblOptionsFormAccessControlPassword.Size = new System.Drawing.Size(71, 16);
            this.lblOptionsFormAccessControlPassword.TabIndex = 43;
            this.lblOptionsFormAccessControlPassword.Text = "Password:";
            // 
            // txtOptionsFormAccessControlPassword
            // 
            this.txtOptionsFormAccessControlPassword.Location = new System.Drawing.Point(301, 80);
            this.txtOptionsFormAccessControlPassword.Name = "txtOptionsFormAccessControlPassword";
            this.txtOptionsFormAccessControlPassword.Size = new System.Drawing.Size(105, 20);
            this.txtOptionsFormAccessControlPassword.TabIndex = 42;
            this.txtOptionsFormAccessControlPassword.UseSystemPasswordChar = true;
            this.txtOptionsFormAccessControlPassword.TextChanged += new System.EventHandler(this.txtOptionsFormAccessControlPassword_TextChanged);
            // 
            // lblOptionsFormAccessControlUserName
            // 
            this.lblOptionsFormAccessControlUserName.AutoSize = true;
            this.lblOptionsFormAccessControlUserName.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.lblOptionsFormAccessControlUserName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblOptionsFormAccessControlUserName.ForeColor = System.Drawing.Color.Black;
            this.lblOptionsFormAccessControlUserName.Location = new System.Drawing.Point(149, 52);
            this.lblOptionsFormAccessControlUserName.Name = "lblOptionsFormAccessControlUserName";
            this.lblOptionsFormAccessControlUserName.Size = new System.Drawing.Size(146, 16);
            this.lblOptionsFormAccessControlUserName.TabIndex = 41;
            this.lblOptionsFormAccessControlUserName.Text = "Username / Product ID:";
            // 
            // lblOptionsFormAccessControlCurrentAccessLevelValue
            // 
            this.lblOptionsFormAccessControlCurrentAccessLevelValue.BackColor = System.Drawing.Color.White;
            this.lblOptionsFormAccessControlCurrentAccessLevelValue.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblOptionsFormAccessControlCurrentAccessLevelValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblOptionsFormAccessControlCurrentAccessLevelValue.ForeColor = System.Drawing.Color.Black;
            this.lblOptionsFormAccessControlCurrentAccessLevelValue.Location = new System.Drawing.Point(149, 18);
            this.lblOptionsFormAccessControlCurrentAccessLevelValue.Name = "lblOptionsFormAccessControlCurrentAccessLevelValue";
            this.lblOptionsFormAccessControlCurrentAccessLevelValue.Size = new System.Drawing.Size(257, 25);
            this.lblOptionsFormAccessControlCurrentAccessLevelValue.TabIndex = 40;
            this.lblOptionsFormAccessControlCurrentAccessLevelValue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblOptionsFormAccessControlCurrentAccessLevel
            // 
            this.lblOptionsFormAccessControlCurrentAccessLevel.AutoSize = true;
            this.lblOptionsFormAccessControlCurrentAccessLevel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.lblOptionsFormAccessControlCurrentAccessLevel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblOptionsFormAccessControlCurrentAccessLevel.ForeColor = System.Drawing.Color.Black;
            this.lblOptionsFormAccessControlCurrentAccessLevel.Location = new System.Drawing.Point(6, 22);
            this.lblOptionsFormAccessControlCurrentAccessLevel.Name = "lblOptionsFormAccessControlCurrentAccessLevel";
            this.lblOptionsFormAccessControlCurrentAccessLevel.Size = new System.Drawing.Size(137, 16);
            this.lblOptionsFormAccessControlCurrentAccessLevel.TabIndex = 39;
            this.lblOptionsFormAccessControlCurrentAccessLevel.Text = "Current Access Level:";
            // 
            // txtOptionsFormAccessControlUserName
            // 
            this.txtOptionsFormAccessControlUserName.Location = new System.Drawing.Point(301, 52);
            this.txtOptionsFormAccessControlUserName.Name = "txtOptionsFormAccessControlUserName";
            this.txtOptionsFormAccessControlUserName.Size = new System.Drawing.Size(105, 20);
            this.txtOptionsFormAccessControlUserName.TabIndex = 38;
            this.txtOptionsFormAccessControlUserName.TextChanged += new System.EventHandler(this.txtOptionsFormAccessControlUserName_TextChanged);
            // 
            // lblOptionsFormAccessControlSetNewLevel
            // 
            this.lblOptionsFormAccessControlSetNewLevel.AutoSize = true;
            this.lblOptionsFormAccessControlSetNewLevel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.lblOptionsFormAccessControlSetNewLevel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblOptionsFormAccessControlSetNewLevel.ForeColor = System.Drawing.Color.Black;
            this.lblOptionsFormAccessControlSetNewLevel.Location = new System.Drawing.Point(6, 52);
            this.lblOptionsFormAccessControlSetNewLevel.Name = "lblOptionsFormAccessControlSetNewLevel";
            this.lblOptionsFormAccessControlSetNewLevel.Size = new System.Drawing.Size(90, 16);
            this.lblOptionsFormAccessControlSetNewLevel.TabIndex = 37;
            this.lblOptionsFormAccessControlSetNewLevel.Text = "Set new level:";
            // 
            // grbOptionsFormApplicationOptions
            // 
            this.grbOptionsFormApplicationOptions.BackColor = System.Drawing.Color.Transparent;
            this.grbOptionsFormApplicationOptions.Controls.Add(this.chkOptionsFormApplicationOptionsDisplayConnectionFormAtStart);
            this.grbOptionsFormApplicationOptions.Controls.Add(this.cmbOptionsFormApplicationOptionsLanguage);
            this.grbOptionsFormApplicationOptions.Controls.Add(this.lblOptionsFormApplicationOptionsLanguage);
            this.grbOptionsFormApplicationOptions.Controls.Add(this.lblOptionsFormApplicationOptionsDisplayConnectionFormAtStart);
            this.grbOptionsFormApplicationOptions.Location = new System.Drawing.Point(12, 188);
            this.grbOptionsFormApplicationOptions.Name = "grbOptionsFormApplicationOptions";
            this.grbOptionsFormApplicationOptions.Size = new System.Drawing.Size(412, 84);
            this.grbOptionsFormApplicationOptions.TabIndex = 3;
            this.grbOptionsFormApplicationOptions.TabStop = false;
            this.grbOptionsFormApplicationOptions.Text = "Application options";
            // 
            // chkOptionsFormApplicationOptionsDisplayConnectionFormAtStart
            // 
            this.chkOptionsFormApplicationOptionsDisplayConnectionFormAtStart.AutoSize = true;
            this.chkOptionsFormApplicationOptionsDisplayConnectionFormAtStart.Location = new System.Drawing.Point(391, 56);
            this.chkOptionsFormApplicationOptionsDisplayConnectionFormAtStart.Name = "chkOptionsFormApplicationOptionsDisplayConnectionFormAtStart";
            this.chkOptionsFormApplicationOptionsDisplayConnectionFormAtStart.Size = new System.Drawing.Size(15, 14);
            this.chkOptionsFormApplicationOptionsDisplayConnectionFormAtStart.TabIndex = 45;
            this.chkOptionsFormApplicationOptionsDisplayConnectionFormAtStart.UseVisualStyleBackColor = true;
            this.chkOptionsFormApplicationOptionsDisplayConnectionFormAtStart.CheckedChanged += new System.EventHandler(this.chkOptionsFormApplicationOptionsDisplayConnectionFormAtStart_CheckedChanged);
            // 
            // cmbOptionsFormApplicationOptionsLanguage
            // 
            this.cmbOptionsFormApplicationOptionsLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOptionsFormApplicationOptionsLanguage.FormattingEnabled = true;
            this.cmbOptionsFormApplicationOptionsLanguage.Location = new System.Drawing.Point(186, 21);
            this.cmbOptionsFormApplicationOptionsLanguage.Name = "cmbOptionsFormApplicationOptionsLanguage";
            this.cmbOptionsFormApplicationOptionsLanguage.Size = new System.Drawing.Size(220, 21);
            this.cmbOptionsFormApplicationOptionsLanguage.TabIndex = 44;
            this.cmbOptionsFormApplicationOptionsLanguage.SelectedIndexChanged += new System.EventHandler(this.cmbOptionsFormApplicationOptionsLanguage_SelectedIndexChanged);
            // 
            // lblOptionsFormApplicationOptionsLanguage
            // 
            this.lblOptionsFormApplicationOptionsLanguage.AutoSize = true;
            this.lblOptionsFormApplicationOptionsLanguage.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.lblOptionsFormApplicationOptionsLanguage.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblOptionsFormApplicationOptionsLanguage.ForeColor = System.Drawing.Color.Black;
            this.lblOptionsFormApplicationOptionsLanguage.Location = new System.Drawing.Point(16, 22);
            this.lblOptionsFormApplicationOptionsLanguage.Name = "lblOptionsFormApplicationOptionsLanguage";
            this.lblOptionsFormApplicationOptionsLanguage.Size = new System.Drawing.Size(72, 16);
            this.lblOptionsFormApplicationOptionsLanguage.TabIndex = 39;
            this.lblOptionsFormApplicationOptionsLanguage.Text = "Language:";
            // 
            // lblOptionsFormApplicationOptionsDisplayConnectionFormAtStart
            // 
            this.lblOptionsFormApplicationOptionsDisplayConnectionFormAtStart.AutoSize = true;
            this.lblOptionsFormApplicationOptionsDisplayConnectionFormAtStart.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.lblOptionsFormApplicationOptionsDisplayConnectionFormAtStart.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblOptionsFormApplicationOptionsDisplayConnectionFormAtStart.ForeColor = System.Drawing.Color.Black;
            this.lblOptionsFormApplicationOptionsDisplayConnectionFormAtStart.Location = new System.Drawing.Point(16, 52);
            this.lblOptionsFormApplicationOptionsDisplayConnectionFormAtStart.Name = "lblOptionsFormApplicationOptionsDisplayConnectionFormAtStart";
            this.lblOptionsFormApplicationOptionsDisplayConnectionFormAtStart.Size = new System.Drawing.Size(233, 16);
            this.lblOptionsFormApplicationOptionsDisplayConnectionFormAtStart.TabIndex = 37;
            this.lblOptionsFormApplicationOptionsDisplayConnectionFormAtStart.Text = "Display connection window on startup:";
            // 
            // btnOptionsAccept
            // 
            this.btnOptionsAccept.BackColor = System.Drawing.Color.White;
            this.btnOptionsAccept.Enabled = false;
            this.btnOptionsAccept.Location = new System.Drawing.Point(219, 276);
            this.btnOptionsAccept.Name = "btnOptionsAccept";
            this.btnOptionsAccept.Size = new System.Drawing.Size(99, 26);
            this.btnOptionsAccept.TabIndex = 4;
            this.btnOptionsAccept.Text = "Accept";
            this.btnOptionsAccept.UseVisualStyleBackColor = true;
            this.btnOptionsAccept.Click += new System.EventHandler(this.btnOptionsAccept_Click);
            // 
            // btnOptionsCancel
            // 
            this.btnOptionsCancel.BackColor = System.Drawing.Color.White;
            this.btnOptionsCancel.Location = new System.Drawing.Point(114, 276);
            this.btnOptionsCancel.Name = "btnOptionsCancel";
            this.btnOptionsCancel.Size = new System.Drawing.Size(99, 26);
            this.btnOptionsCancel.TabIndex = 5;
            this.btnOptionsCancel.Text = "Cancel";
            this.btnOptionsCancel.UseVisualStyleBackColor = true;
            this.btnOptionsCancel.Click += new System.EventHandler(this.btnOptionsCancel_Click);
            // 
            // OptionsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.BackgroundImage = global::ConfigurationTool.Properties.Resources.background_Tools_CommTest_Status4;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.ClientSize = new System.Drawing.Size(436, 311);
            this.Controls.Add(this.btnOptionsCancel);
            this.Controls.Add(this.btnOptionsAccept);
            this.Controls.Add(this.grbOptionsFormApplicationOptions);
            this.Controls.Add(this.grbOptionsFormAccessControl);
            this.Controls.Add(this.lblOptionsFormHeader);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "OptionsForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "OptionsForm";
            this.TransparencyKey = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.grbOptionsFormAccessControl.ResumeLayout(false);
            this.grbOptionsFormAccessControl.PerformLayout();
            this.grbOptionsFormApplicationOptions.ResumeLayout(false);
            this.grbOptionsFormApplicationOptions.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Sets the strings to correct language.
        /// </summary>
        private void UpdateScreenTexts()
        {
            // Each text is looked up with the control's Name as the key, so renaming a control
            // also needs a matching dictionary key.
            SEDictionary dict = _dm.Dictionary;
            lblOptionsFormHeader.Text = dict[lblOptionsFormHeader.Name];

            grbOptionsFormAccessControl.Text = dict[grbOptionsFormAccessControl.Name];
            lblOptionsFormAccessControlCurrentAccessLevel.Text = dict[lblOptionsFormAccessControlCurrentAccessLevel.Name];
            lblOptionsFormAccessControlSetNewLevel.Text = dict[lblOptionsFormAccessControlSetNewLevel.Name];
            lblOptionsFormAccessControlUserName.Text = dict[lblOptionsFormAccessControlUserName.Name];
            lblOptionsFormAccessControlPassword.Text = dict[lblOptionsFormAccessControlPassword.Name];
            chkOptionsFormAccessControlPasswordHide.Text = dict[chkOptionsFormAccessControlPasswordHide.Name];

            grbOptionsFormApplicationOptions.Text = dict[grbOptionsFormApplicationOptions.Name];
            lblOptionsFormApplicationOptionsLanguage.Text = dict[lblOptionsFormApplicationOptionsLanguage.Name];
            lblOptionsFormApplicationOptionsDisplayConnectionFormAtStart.Text = dict[lblOptionsFormApplicationOptionsDisplayConnectionFormAtStart.Name];

            btnOptionsAccept.Text = dict[btnOptionsAccept.Name];
            btnOptionsCancel.Text = dict[btnOptionsCancel.Name];
        }

        /// <summary>
        /// Checks if data was changed.
        /// </summary>
        /// <returns>True - data was changed</returns>
        private bool WasDataChanged()
        {
            // access control
            if (AccessControlChanged())
            {
                return true;
            }

            // app settings
            if (ApplicationSettingsChanged())
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Checks if the access control levels were changed.
        /// </summary>
        /// <returns>True - access control was edited</returns>
        private bool AccessControlChanged()
        {
            // Reads the live text box values, so the result follows what is typed, even before
            // Accept.
            string userName = txtOptionsFormAccessControlUserName.Text;
            string password = txtOptionsFormAccessControlPassword.Text;

            // An empty username or password counts as no change, so clearing a field never enables
            // Accept on the access side.
            if ((string.IsNullOrEmpty(userName)) || (string.IsNullOrEmpty(password)))
            {
                return false;
            }

            // user name
            string curUserName = _startingAccessLevelData.UserName;
            // Username is checked first; any difference ends the check without comparing
            // passwords.
            if (!curUserName.Equals(userName))
            {
                return true;
            }

            //or password
            string curPassword = _startingAccessLevelData.Password;
            if (!curPassword.Equals(password))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Checks if the application settings were changed.
        /// </summary>
        /// <returns>True - settings were edited</returns>
        private bool ApplicationSettingsChanged()
        {
            // language
            string curLanguage = _dm.UserSettings.SelectedApplicationLanguageKey;
            // The combo index is mapped to its key by skipping the keys that OnLoad gave no combo
            // item.
            int selectedIndex = cmbOptionsFormApplicationOptionsLanguage.SelectedIndex;

            List<string> languages = _dm.Dictionary.GetLanguageKeys();
            // No selection (-1) maps to an empty string, which differs from any non-empty stored
            // key and so counts as a change.
            string selLanguage = selectedIndex > -1 ? GetLanguageKeyAtComboIndex(languages, selectedIndex) : "";

            // Stored before returning, so the flag is also updated by the edit events that call
            // this method.
            _wasLanguageChanged = !curLanguage.Equals(selLanguage);
            if (_wasLanguageChanged)
            {
                return true;
            }

            // connection screen on start
            bool connectionScreenBool = _dm.UserSettings.ShowConnectionOnStart;
            // Compared only when the language is unchanged; a language change already returned
            // true.
            bool connectionScreenBoolUi = chkOptionsFormApplicationOptionsDisplayConnectionFormAtStart.Checked;
            if (connectionScreenBool != connectionScreenBoolUi)
            {
                return true;
            }

            return false;
        }

        private string GetLanguageKeyAtComboIndex(List<string> languages, int comboIndex)
        {
            int itemIndex = -1;
            foreach (string key in languages)
            {
                if (!string.IsNullOrEmpty(_dm.Dictionary.GetLangaugeByKey(key)) && ++itemIndex == comboIndex)
                {
                    return key;
                }
            }
            return "";
        }

        private void HandleMouseDown(int x, int y, int maxY)
        {

            // The drag strip spans the full form width and runs from the top down to maxY, which
            // callers pass as the header height.
            HandleMouseDown(x, y, 0, Width, 0, maxY);
        }

        private void HandleMouseDown(int x, int y, int minX, int maxX, int minY, int maxY)
        {
            // Bounds are inclusive: with a header 36 high, a press at y = 36 still starts a drag,
            // and one at y = 37 does not.
            if (x < minX)
            {
                return;
            }

            if (x > maxX)
            {
                return;
            }

            if (y < minY)
            {
                return;
            }

            if (y > maxY)
            {
                return;
            }

            _beginCapture = true;
            _touchPoint = new Point(x, y);
        }

        private void HandleMouseMove(int x, int y)
        {

            if (_beginCapture == false)
                return;

            // Coordinates are relative to the control, and the window moves with the pointer, so
            // the touch point stays fixed for the whole drag.
            _endPoint = new Point(x, y);

            int diffX = _endPoint.X - _touchPoint.X;
            int diffY = _endPoint.Y - _touchPoint.Y;

            // Example: touch at (100,10), move to (105,12). The form shifts 5 right and 2 down,
            // which puts the pointer back at (100,10) in client coordinates.
            Location = new Point(Location.X + diffX, Location.Y + diffY);
        }

        private void HandleMouseUp(int x, int y)
        {

            // Clearing both points and the flag means a stray move after release cannot shift the
            // window.
            _beginCapture = false;

            _touchPoint = new Point(0, 0);
            _endPoint = new Point(0, 0);
        }

        private bool UpdateAccessControl()
        {
            // Stays true unless a branch below reports a failure; a false return keeps the dialog
            // open.
            bool result = true;

            LoginItem loginItem = new LoginItem(_startingAccessLevelData.AccessLevel);
            loginItem.ShouldValidateAdminOffline = false;

            var userName = txtOptionsFormAccessControlUserName.Text;
            var password = txtOptionsFormAccessControlPassword.Text;

            DateTime currentTime = DateTime.Now;
            
            // userId is always the full typed text. A hyphen splits it: "AB-12" gives domain "AB"
            // and deviceId "12", and "A-B-C" gives "A" and "B", with "C" unused. Without a hyphen
            // the domain is the whole text and deviceId stays null.
            var userId = userName;
            var domain = userName;
            string deviceId = null;

            if (userName.Contains("-"))
            {
                var splitted = userName.Split(new string[] { "-" }, StringSplitOptions.None);
                domain = splitted[0];
                deviceId = splitted[1];
            }

            LoginCredentials credentials = new LoginCredentials(userId, domain, deviceId, currentTime);

            LoginData newLoginData = new LoginData(credentials, password, _startingAccessLevelData.AccessLevel);
            LoginData loginData = null;

            // access control only
            bool wasSuccessful = false;
            int startSearchingFrom = (int)_startingAccessLevelData.AccessLevel;
            bool shouldOverrideTech = false;

            // A user who already has master access or higher cannot be raised further, so this
            // shows an error and returns false.
            if (LoginItem.IsAtLeastMasterAccess(_startingAccessLevelData.AccessLevel))
            {
                _accessLevelData = null;
                result = false;
                MessageBox.Show(_dm.Dictionary["msgLoginFailAlreadyAdminMessage"], _dm.Dictionary["msgLoginFailAlreadyAdminHeader"], MessageBoxButtons.OK, MessageBoxIcon.Error);
                return result;
            }
            else
            {
                // Tries each level from the one just above the current level up to AdminWebApps
                // inclusive. A later success overwrites loginData, so the highest accepted level
                // wins. Levels with no case here are skipped.
                for (int i = startSearchingFrom + 1, numOlfLevels = (int)AccessLevels.AdminWebApps + 1; i < numOlfLevels; i++)
                {
                    switch ((AccessLevels)i)
                    {
                        case AccessLevels.Technician:
                            // Passes shouldOverrideTech, which becomes true only after an accepted
                            // advanced-technician login, and that same flag also ends the loop.
                            LoginData techLogin = loginItem.QuerryCredentialsTechnician(newLoginData, shouldOverrideTech);
                            if (techLogin != null && techLogin.Successful && techLogin.LevelAttained == AccessLevels.Technician)
                            {
                                SEProduct dev = _dm.GetSelectedProduct();

                                // Technician access needs a selected product unless the returned
                                // credentials' user name equals the literal checked here.
                                // Returning false stops the whole search and leaves
                                // _accessLevelData unchanged.
                                if ((dev == null) && (!techLogin.Credentials.UserName.Equals("FFFFFFFF-FF")))
                                {
                                    MessageBox.Show(_dm.Dictionary["msgLoginFailedNoDevicePresentForTechMessage"], _dm.Dictionary["msgLoginFailedNoDevicePresentForTechHeader"], MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    return false;
                                }

                                // If the user declines the disclaimer, this level is not taken,
                                // and the loop still goes on to higher levels.
                                DialogResult result2 = MessageBox.Show(_dm.Dictionary["msgLoginSuccessDisclaimerMessage"], _dm.Dictionary["msgLoginSuccessDisclaimerHeader"], MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                                if (result2 == DialogResult.Yes)
                                {
                                    wasSuccessful = true;
                                    loginData = techLogin;
                                }

                            }
                            break;
                        case AccessLevels.AdvancedToechnician:
                            LoginData advancedTechLogin = loginItem.QuerryCredentialsTechnician(newLoginData, true);
                            if (advancedTechLogin != null && advancedTechLogin.Successful && advancedTechLogin.LevelAttained == AccessLevels.AdvancedToechnician)
                            {
                                SEProduct dev = _dm.GetSelectedProduct();

                                // Same product requirement and early return as the technician
                                // case.
                                if ((dev == null) && (!advancedTechLogin.Credentials.UserName.Equals("FFFFFFFF-FF")))
                                {
                                    MessageBox.Show(_dm.Dictionary["msgLoginFailedNoDevicePresentForTechMessage"], _dm.Dictionary["msgLoginFailedNoDevicePresentForTechHeader"], MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    return false;
                                }

                                DialogResult result2 = MessageBox.Show(_dm.Dictionary["msgLoginSuccessDisclaimerAdvTechMessage"], _dm.Dictionary["msgLoginSuccessDisclaimerAdvTechHeader"], MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                                if (result2 == DialogResult.Yes)
                                {
                                    wasSuccessful = true;
                                    loginData = advancedTechLogin;
                                }
                                // True only when the advanced-technician disclaimer was accepted;
                                // the check after the switch then stops the loop before higher
                                // levels.
                                shouldOverrideTech = result2 == DialogResult.Yes;
                            }
                            break;
                        case AccessLevels.MasterAccess:
                            // Master and web-app admin levels need no selected product and no
                            // disclaimer.
                            LoginData masterLogin = loginItem.QuerryCredentialsAdmin(newLoginData);
                            if (masterLogin != null && masterLogin.Successful && masterLogin.LevelAttained == AccessLevels.MasterAccess)
                            {
                                wasSuccessful = true;
                                loginData = masterLogin;
                            }
                            break;
                        case AccessLevels.AdminWebApps:
                            LoginData adminWebAppLogin = loginItem.QuerryCredentialsAdminApps(newLoginData);
                            if (adminWebAppLogin != null && adminWebAppLogin.Successful && adminWebAppLogin.LevelAttained == AccessLevels.AdminWebApps)
                            {
                                wasSuccessful = true;
                                loginData = adminWebAppLogin;
                            }
                            break;
                    }

                    // Checked after every level, so an accepted advanced-technician login ends the
                    // search at once.
                    if (shouldOverrideTech)
                    {
                        break;
                    }
                }

                // A lower level's success still counts here even if every higher level failed.
                if (wasSuccessful)
                {
                    // Stores the typed username and password with the attained level, so the next
                    // time the dialog opens it starts from these values.
                    _accessLevelData = new AccessLevelData(loginData.LevelAttained, userName, password);
                    MessageBox.Show(_dm.Dictionary["msgLoginSuccessMessage"], _dm.Dictionary["msgLoginSuccessHeader"], MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    // Any failure clears the attained data and returns false, which keeps the
                    // dialog open.
                    _accessLevelData = null;
                    result = false;
                    MessageBox.Show(_dm.Dictionary["msgLoginFailedMessage"], _dm.Dictionary["msgLoginFailedHeader"], MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }

            return result;
        }

        private bool UpdateApplicationSettings()
        {
            bool result = true;

            // Language
            List<string> languages = _dm.Dictionary.GetLanguageKeys();
            // Sets both the saved key and the dictionary's active language, so lookups made after
            // Accept use the new language.
            if (cmbOptionsFormApplicationOptionsLanguage.SelectedIndex > -1)
            {
                string language = GetLanguageKeyAtComboIndex(languages, cmbOptionsFormApplicationOptionsLanguage.SelectedIndex);
                _dm.UserSettings.SelectedApplicationLanguageKey = language;
                _dm.Dictionary.SelectedLanguage = language;
            }

            // Display connection screen on start
            bool displayConnectionOnStart = chkOptionsFormApplicationOptionsDisplayConnectionFormAtStart.Checked;
            _dm.UserSettings.ShowConnectionOnStart = displayConnectionOnStart;

            // Saves both settings together, even if only one of them changed.
            _dm.UserSettings.Save();

            return result;
        }

        protected override void OnLoad(EventArgs e)
        {
            // Runs first so the labels show the current language before the values are filled in.
            UpdateScreenTexts();

            SEDictionary dict = _dm.Dictionary;

            // Setting the text fires TextChanged and recomputes Accept. The SelectedIndex and
            // Checked assignments further down can fire their own events, and the last event to
            // fire sets the final state.
            txtOptionsFormAccessControlUserName.Text = _startingAccessLevelData.UserName;
            txtOptionsFormAccessControlPassword.Text = _startingAccessLevelData.Password;
            String text = _startingAccessLevelData.AccessLevel.ToString();
            // The access level's enum name is the key for its display text.
            lblOptionsFormAccessControlCurrentAccessLevelValue.Text = dict[text];

            string currentLanguage = _dm.UserSettings.SelectedApplicationLanguageKey;
            List<string> languages = dict.GetLanguageKeys();
            int indexOfLanguage = -1;
            int numOfLanguages = languages.Count;
            // Only keys with a non-empty display name get a combo item; indexOfLanguage is the
            // position in the combo list.
            for (int i = 0; i < numOfLanguages; i++)
            {
                string curlanguageKey = languages[i];
                string language = dict.GetLangaugeByKey(curlanguageKey);
                if (!string.IsNullOrEmpty(language))
                {
                    if (curlanguageKey.Equals(currentLanguage))
                    {
                        indexOfLanguage = cmbOptionsFormApplicationOptionsLanguage.Items.Count;
                    }

                    cmbOptionsFormApplicationOptionsLanguage.Items.Add(language);
                }
            }

            // Leaves nothing selected when the stored key was not found or its index falls outside
            // the items that were added.
            if ((indexOfLanguage > -1) && (cmbOptionsFormApplicationOptionsLanguage.Items.Count > indexOfLanguage))
            {
                cmbOptionsFormApplicationOptionsLanguage.SelectedIndex = indexOfLanguage;
            }

            chkOptionsFormApplicationOptionsDisplayConnectionFormAtStart.Checked = _dm.UserSettings.ShowConnectionOnStart;

            base.OnLoad(e);
        }

        private void txtOptionsFormAccessControlUserName_TextChanged(object sender, EventArgs e)
        {
            // Every edit reruns the full check, so Accept is enabled only while something differs
            // from the starting values.
            btnOptionsAccept.Enabled = WasDataChanged();
        }

        private void txtOptionsFormAccessControlPassword_TextChanged(object sender, EventArgs e)
        {
            btnOptionsAccept.Enabled = WasDataChanged();
        }

        /// <summary>
        /// Runs each check again and applies only what differs. If the login fails but the language
        /// changed, the settings are still saved, yet the dialog stays open because result becomes
        /// false.
        /// </summary>
        private void btnOptionsAccept_Click(object sender, EventArgs e)
        {
            var result = true;
            this.Cursor = Cursors.WaitCursor;

            if (AccessControlChanged())
            {
                // &= keeps result false once any step fails, whatever the later steps return.
                result &= UpdateAccessControl();
            }

            if (ApplicationSettingsChanged())
            {
                result &= UpdateApplicationSettings();
            }

            this.Cursor = Cursors.Arrow;

            // On failure the dialog stays open so the user can correct the entry or cancel.
            if (result)
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        private void btnOptionsCancel_Click(object sender, EventArgs e)
        {
            // Closes without applying anything; the two public properties keep whatever values
            // they already had.
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void cmbOptionsFormApplicationOptionsLanguage_SelectedIndexChanged(object sender, EventArgs e)
        {
            btnOptionsAccept.Enabled = WasDataChanged();
        }

        private void chkOptionsFormApplicationOptionsDisplayConnectionFormAtStart_CheckedChanged(object sender, EventArgs e)
        {
            btnOptionsAccept.Enabled = WasDataChanged();
        }

        private void chkOptionsFormAccessControlPasswordHide_CheckedChanged(object sender, EventArgs e)
        {
            // Checked means masked, matching the initial checked state set in InitializeComponent.
            txtOptionsFormAccessControlPassword.UseSystemPasswordChar = chkOptionsFormAccessControlPasswordHide.Checked;
        }

        #endregion

        #region Event Overrides

        /// <summary>
        /// The MouseDown event handler.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Only presses in the top strip, as tall as the header label, start a drag from the
            // form's own surface.
            HandleMouseDown(e.X, e.Y, lblOptionsFormHeader.Size.Height);
            base.OnMouseDown(e);
        }

        /// <summary>
        /// The MouseMove event handler.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            HandleMouseMove(e.X, e.Y);
            base.OnMouseMove(e);
        }

        /// <summary>
        /// The mouse up event.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            HandleMouseUp(e.X, e.Y);
            base.OnMouseUp(e);
        }


        private void lblConnectionFormHeader_MouseDown(object sender, MouseEventArgs e)
        {
            // The coordinates are relative to the label, but the x bound is still the form's
            // Width. Because the label sits near the form's origin, this roughly matches the
            // form-level strip.
            HandleMouseDown(e.X, e.Y, lblOptionsFormHeader.Size.Height);
        }

        private void lblConnectionFormHeader_MouseMove(object sender, MouseEventArgs e)
        {
            HandleMouseMove(e.X, e.Y);
        }

        private void lblConnectionFormHeader_MouseUp(object sender, MouseEventArgs e)
        {
            HandleMouseUp(e.X, e.Y);
        }
        #endregion
    }
}
