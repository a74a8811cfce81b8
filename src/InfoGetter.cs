/*
 * Shows a configuration dialog that collects a username, a beta key, the window mode, a fullscreen
 * resolution, and V-Sync and anti-aliasing choices, then hands them out through the Settings
 * property. The constructor builds the controls and wires handlers that enable the resolution and
 * sample lists only when they apply. It then reads earlier settings from a binary file in the temp
 * folder and copies them onto the controls. Clicking Proceed copies the controls into a new
 * Settings object and, if the save box is checked, writes it back to that file. LoadSavedInfo and
 * SaveInfo must read and write the fields in the same order.
 */
namespace PrisaLin
{
    using System;
    using System.Drawing;
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.IO;

    // This form gets information from the user.
    // DO NOT MODIFY THE DESIGN OF THIS FILE!
    public class InfoGetter : System.Windows.Forms.Form
    {
        /// <summary>
        /// This is the first string in the file, and LoadSavedInfo ignores any file whose first
        /// string differs.
        /// </summary>
        private const string SETTINGS_FILE_HEADER = "SettingsFile.v1";   // Marks files written by SaveInfo
        /// <summary>
        /// Stays null until a valid file is loaded or Proceed is clicked.
        /// </summary>
        private Settings settings = null;                           // Program settings...
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.CheckBox chkSaveInfo;
        private System.Windows.Forms.TextBox txtUsername;
        private System.Windows.Forms.Label lblUsername;
        private System.Windows.Forms.Label lblKey;
        private System.Windows.Forms.TextBox txtKey;
        private System.Windows.Forms.Button btnProceed;
        private System.Windows.Forms.RadioButton rbnFullscreen;
        private System.Windows.Forms.RadioButton rbnWindowed;
        private System.Windows.Forms.ComboBox cboResolution;
        private System.Windows.Forms.Label lblResolution;
        private System.Windows.Forms.CheckBox chkVSync;
        private System.Windows.Forms.CheckBox chkFSAA;
        private System.Windows.Forms.ComboBox cboFSAA;
        /// <summary>
        /// GetTempPath ends with a directory separator, so plain concatenation names a file
        /// directly inside the temp folder.
        /// </summary>
        private string tempFilePath = Path.GetTempPath() + "TALLALOR3rdPersonInfo.dat";

        // This is the constructor for the form.
        public InfoGetter()
        {
            // After loading the form 
            InitializeComponent();

            // Add event handlers
            rbnFullscreen.CheckedChanged += new EventHandler(
                delegate(Object sender, EventArgs e)
                {
                    // Resolution only matters in fullscreen mode
                    cboResolution.Enabled = rbnFullscreen.Checked;
                }
                );
            // Indeterminate counts as not in use, so the sample list is enabled only for Checked.
            chkFSAA.CheckStateChanged += new EventHandler(
                delegate(Object sender, EventArgs e)
                {
                    // Number of samples in MSAA matters only if we're using it
                    cboFSAA.Enabled = (chkFSAA.CheckState == CheckState.Checked);
                }
                );
            // Load the old information (if any) ...
            LoadSavedInfo();
            // Assign the information to the controls...
            AssignInfo();

            // ... And last, but not least, ADD AN EVENT HANDLER THAT WILL TAKE THE INFORMATION WHEN THE USER CLICKS 'PROCEED'!
            btnProceed.Click += new EventHandler(
                delegate(Object sender, EventArgs e)
                {
                    // RecordInfo must run first because SaveInfo writes the settings field that it
                    // fills. Because btnProceed has DialogResult OK, a modal dialog closes after
                    // this handler runs.
                    RecordInfo();
                    if(chkSaveInfo.Checked)
                        SaveInfo();
                }
                );
        }

        // Loads the saved program settings.
        private void LoadSavedInfo()
        {
            if (File.Exists(tempFilePath))
            {
                FileStream fileStream = new FileStream(tempFilePath, FileMode.Open);

                try
                {
                    BinaryReader reader = new BinaryReader(fileStream);
                    // ReadString reads a length-prefixed string as written by
                    // BinaryWriter.Write(string). If the header differs, settings stays null and
                    // the controls keep their designer defaults.
                    if (reader.ReadString() == SETTINGS_FILE_HEADER)
                    {
                        // Values go into a local object and reach the field only after every read
                        // succeeds, so a short or corrupt file that throws leaves settings
                        // unchanged.
                        Settings loaded = new Settings();
                        loaded.BetaKey = reader.ReadString();
                        loaded.BetaUser = reader.ReadString();
                        loaded.IsFullscreen = reader.ReadBoolean();
                        // Enums are stored as Int32, so a saved resolution of 5 is read back as
                        // FullscreenResolution 5.
                        loaded.Resolution = (FullscreenResolution)reader.ReadInt32();
                        loaded.UsesFSAA = (ThreeState)reader.ReadInt32();
                        loaded.FsaaSamples = (FSAASamples)reader.ReadInt32();
                        loaded.UsesVSync = (ThreeState)reader.ReadInt32();
                        settings = loaded;
                    }
                }
                catch (Exception exception)
                {
                    MessageBox.Show("Error during file loading (\"" + exception.Message + "\"). Settings will not be loaded.");
                }

                // Runs after the catch, whether or not reading failed.
                fileStream.Close();
                fileStream = null;
            }
        }

        // Saves the program settings.
        private void SaveInfo()
        {
            // FileMode.Create replaces any existing file with an empty one before writing.
            FileStream fileStream = new FileStream(tempFilePath, FileMode.Create);

            try
            {
                BinaryWriter writer = new BinaryWriter(fileStream);
                // The order here must match the reads in LoadSavedInfo field for field.
                writer.Write(SETTINGS_FILE_HEADER);
                writer.Write(settings.BetaKey);
                writer.Write(settings.BetaUser);
                writer.Write(settings.IsFullscreen);
                writer.Write((int)settings.Resolution);
                writer.Write((int)settings.UsesFSAA);
                writer.Write((int)settings.FsaaSamples);
                writer.Write((int)settings.UsesVSync);
                writer.Flush();
            }
            catch (Exception exception)
            {
                MessageBox.Show("Error during file saving (\"" + exception.Message + "\"). Settings will not be saved.");
            }

            fileStream.Close();
            fileStream = null;
        }

        // Records the form's information to the program's settings.
        private void RecordInfo()
        {
            settings = new Settings();
            settings.BetaKey = txtKey.Text;
            settings.BetaUser = txtUsername.Text;
            settings.IsFullscreen = rbnFullscreen.Checked;
            // The combo index becomes the enum by number: picking "1024x768" (index 5) stores
            // FullscreenResolution 5. With nothing selected, SelectedIndex is -1, and that number
            // is stored.
            settings.Resolution = (FullscreenResolution)cboResolution.SelectedIndex;
            // CheckState converts by number (Unchecked 0, Checked 1, Indeterminate 2), and
            // AssignInfo casts the same numbers back.
            settings.UsesFSAA = (ThreeState)chkFSAA.CheckState;
            settings.FsaaSamples = (FSAASamples)cboFSAA.SelectedIndex;
            settings.UsesVSync = (ThreeState)chkVSync.CheckState;
        }

        // Assigns the program's settings to the form.
        private void AssignInfo()
        {
            // When settings is null, the designer defaults remain: windowed mode, with both
            // three-state boxes indeterminate.
            if (settings != null)
            {
                txtKey.Text = settings.BetaKey;
                txtUsername.Text = settings.BetaUser;
                // The handlers are attached before this call, so turning on fullscreen here raises
                // CheckedChanged and enables the resolution list.
                rbnFullscreen.Checked = settings.IsFullscreen;
                cboResolution.SelectedIndex = (int)settings.Resolution;
                cboFSAA.SelectedIndex = (int)settings.FsaaSamples;
                chkVSync.CheckState = (CheckState)settings.UsesVSync;
                // Setting this raises CheckStateChanged, which enables cboFSAA when the loaded
                // state is Checked.
                chkFSAA.CheckState = (CheckState)settings.UsesFSAA;
            }
        }

        // Provides acces to the program's settings from other classes.
        public Settings Settings
        {
            get
            {
                // Returns the field as is, so it is null before any load or Proceed click.
                return settings;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is released only on an explicit Dispose, not during finalization;
            // base.Dispose then tears down the form and its controls.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        // THE FOLLOWING CODE IS THE FORM DESIGNER CODE, PLEASE DON'T MODIFY IT!
        private void InitializeComponent()
        {
            this.chkSaveInfo = new System.Windows.Forms.CheckBox();
            this.txtUsername = new System.Windows.Forms.TextBox();
            this.lblUsername = new System.Windows.Forms.Label();
            this.lblKey = new System.Windows.Forms.Label();
            this.txtKey = new System.Windows.Forms.TextBox();
            this.btnProceed = new System.Windows.Forms.Button();
            this.rbnFullscreen = new System.Windows.Forms.RadioButton();
            this.rbnWindowed = new System.Windows.Forms.RadioButton();
            this.cboResolution = new System.Windows.Forms.ComboBox();
            this.lblResolution = new System.Windows.Forms.Label();
            this.chkVSync = new System.Windows.Forms.CheckBox();
            this.chkFSAA = new System.Windows.Forms.CheckBox();
            this.cboFSAA = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // chkSaveInfo
            // 
            this.chkSaveInfo.AutoSize = true;
            this.chkSaveInfo.Checked = true;
            this.chkSaveInfo.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkSaveInfo.Location = new System.Drawing.Point(12, 53);
            this.chkSaveInfo.Name = "chkSaveInfo";
            this.chkSaveInfo.Size = new System.Drawing.Size(210, 17);
            this.chkSaveInfo.TabIndex = 0;
            this.chkSaveInfo.Text = "Save the information on this computer";
            this.chkSaveInfo.UseVisualStyleBackColor = true;
            // 
            // txtUsername
            // 
            this.txtUsername.Location = new System.Drawing.Point(12, 26);
            this.txtUsername.Name = "txtUsername";
            this.txtUsername.Size = new System.Drawing.Size(116, 21);
            this.txtUsername.TabIndex = 1;
            // 
            // lblUsername
            // 
            this.lblUsername.AutoSize = true;
            this.lblUsername.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUsername.Location = new System.Drawing.Point(9, 10);
            this.lblUsername.Name = "lblUsername";
            this.lblUsername.Size = new System.Drawing.Size(65, 13);
            this.lblUsername.TabIndex = 2;
            this.lblUsername.Text = "Username";
            // 
            // lblKey
            // 
            this.lblKey.AutoSize = true;
            this.lblKey.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblKey.Location = new System.Drawing.Point(131, 10);
            this.lblKey.Name = "lblKey";
            this.lblKey.Size = new System.Drawing.Size(57, 13);
            this.lblKey.TabIndex = 4;
            this.lblKey.Text = "Beta key";
            // 
            // txtKey
            // 
            this.txtKey.Location = new System.Drawing.Point(134, 26);
            this.txtKey.Name = "txtKey";
            this.txtKey.Size = new System.Drawing.Size(182, 21);
            this.txtKey.TabIndex = 3;
            // 
            // btnProceed
            // 
            this.btnProceed.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnProceed.Location = new System.Drawing.Point(12, 193);
            this.btnProceed.Name = "btnProceed";
            this.btnProceed.Size = new System.Drawing.Size(304, 37);
            this.btnProceed.TabIndex = 5;
            this.btnProceed.Text = "Proceed";
            this.btnProceed.UseVisualStyleBackColor = true;
            // 
            // rbnFullscreen
            // 
            this.rbnFullscreen.AutoSize = true;
            this.rbnFullscreen.Location = new System.Drawing.Point(13, 100);
            this.rbnFullscreen.Name = "rbnFullscreen";
            this.rbnFullscreen.Size = new System.Drawing.Size(102, 17);
            this.rbnFullscreen.TabIndex = 6;
            this.rbnFullscreen.Text = "Fullscreen Mode";
            this.rbnFullscreen.UseVisualStyleBackColor = true;
            // 
            // rbnWindowed
            // 
            this.rbnWindowed.AutoSize = true;
            this.rbnWindowed.Checked = true;
            this.rbnWindowed.Location = new System.Drawing.Point(13, 80);
            this.rbnWindowed.Name = "rbnWindowed";
            this.rbnWindowed.Size = new System.Drawing.Size(104, 17);
            this.rbnWindowed.TabIndex = 7;
            this.rbnWindowed.TabStop = true;
            this.rbnWindowed.Text = "Windowed Mode";
            this.rbnWindowed.UseVisualStyleBackColor = true;
            // 
            // cboResolution
            // 
            this.cboResolution.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboResolution.Enabled = false;
            this.cboResolution.FormattingEnabled = true;
            this.cboResolution.Items.AddRange(new object[] {
            "1600x1200",
            "1280x1024",
            "1360x768",
            "1280x800",
            "1152x864",
            "1024x768",
            "800x600",
            "640x480"});
            this.cboResolution.Location = new System.Drawing.Point(181, 96);
            this.cboResolution.Name = "cboResolution";
            this.cboResolution.Size = new System.Drawing.Size(135, 21);
            this.cboResolution.TabIndex = 8;
            // 
            // lblResolution
            // 
            this.lblResolution.AutoSize = true;
            this.lblResolution.Enabled = false;
            this.lblResolution.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblResolution.Location = new System.Drawing.Point(189, 80);
            this.lblResolution.Name = "lblResolution";
            this.lblResolution.Size = new System.Drawing.Size(127, 13);
            this.lblResolution.TabIndex = 9;
            this.lblResolution.Text = "Fullscreen Resolution";
            // 
            // chkVSync
            // 
            this.chkVSync.AutoSize = true;
            this.chkVSync.Checked = true;
            this.chkVSync.CheckState = System.Windows.Forms.CheckState.Indeterminate;
            this.chkVSync.Location = new System.Drawing.Point(12, 134);
            this.chkVSync.Name = "chkVSync";
            this.chkVSync.Size = new System.Drawing.Size(233, 17);
            this.chkVSync.TabIndex = 10;
            this.chkVSync.Text = "Limit FPS to monitor\'s refresh rate (V-Sync)";
            this.chkVSync.ThreeState = true;
            this.chkVSync.UseVisualStyleBackColor = true;
            // 
            // chkFSAA
            // 
            this.chkFSAA.AutoSize = true;
            this.chkFSAA.Checked = true;
            this.chkFSAA.CheckState = System.Windows.Forms.CheckState.Indeterminate;
            this.chkFSAA.Location = new System.Drawing.Point(12, 157);
            this.chkFSAA.Name = "chkFSAA";
            this.chkFSAA.Size = new System.Drawing.Size(196, 17);
            this.chkFSAA.TabIndex = 11;
            this.chkFSAA.Text = "Use Full-Scene Anti-Aliasing (FSAA)";
            this.chkFSAA.ThreeState = true;
            this.chkFSAA.UseVisualStyleBackColor = true;
            // 
            // cboFSAA
            // 
            this.cboFSAA.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboFSAA.Enabled = false;
            this.cboFSAA.FormattingEnabled = true;
            this.cboFSAA.Items.AddRange(new object[] {
            "8 samples",
            "6 samples",
            "4 samples",
            "2 samples"});
            this.cboFSAA.Location = new System.Drawing.Point(214, 155);
            this.cboFSAA.Name = "cboFSAA";
            this.cboFSAA.Size = new System.Drawing.Size(99, 21);
            this.cboFSAA.TabIndex = 12;
            // 
            // InfoGetter
            // 
            this.AcceptButton = this.btnProceed;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(325, 243);
            this.Controls.Add(this.cboFSAA);
            this.Controls.Add(this.chkFSAA);
            this.Controls.Add(this.chkVSync);
            this.Controls.Add(this.cboResolution);
            this.Controls.Add(this.rbnWindowed);
            this.Controls.Add(this.rbnFullscreen);
            this.Controls.Add(this.btnProceed);
            this.Controls.Add(this.txtKey);
            this.Controls.Add(this.txtUsername);
            this.Controls.Add(this.chkSaveInfo);
            this.Controls.Add(this.lblKey);
            this.Controls.Add(this.lblResolution);
            this.Controls.Add(this.lblUsername);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MaximizeBox = false;
            this.Name = "InfoGetter";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Configuration";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
