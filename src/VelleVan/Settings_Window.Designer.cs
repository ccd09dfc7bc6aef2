namespace VelleVan
{
    partial class Settings_Window
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.settings_menu = new System.Windows.Forms.MenuStrip();
            this.channelA_menu = new System.Windows.Forms.ToolStripMenuItem();
            this.channelB_menu = new System.Windows.Forms.ToolStripMenuItem();
            this.cursors_menu = new System.Windows.Forms.ToolStripMenuItem();
            this.cursor_source_menu = new System.Windows.Forms.ToolStripMenuItem();
            this.cursor_source_chA = new System.Windows.Forms.ToolStripMenuItem();
            this.cursor_source_chB = new System.Windows.Forms.ToolStripMenuItem();
            this.cursor_type_menu = new System.Windows.Forms.ToolStripMenuItem();
            this.cursor_type_time_menu = new System.Windows.Forms.ToolStripMenuItem();
            this.cursor_type_voltage_menu = new System.Windows.Forms.ToolStripMenuItem();
            this.cursor_type_track_menu = new System.Windows.Forms.ToolStripMenuItem();
            this.language_menu = new System.Windows.Forms.ToolStripMenuItem();
            this.language_english_menu = new System.Windows.Forms.ToolStripMenuItem();
            this.language_spanish_menu = new System.Windows.Forms.ToolStripMenuItem();
            this.settings_label = new MetroFramework.Controls.MetroLabel();
            this.settings_menu.SuspendLayout();
            this.SuspendLayout();
            // 
            // settings_menu
            // 
            this.settings_menu.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.settings_menu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.channelA_menu,
            this.channelB_menu,
            this.cursors_menu,
            this.language_menu});
            this.settings_menu.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Table;
            this.settings_menu.Location = new System.Drawing.Point(20, 60);
            this.settings_menu.Name = "settings_menu";
            this.settings_menu.Size = new System.Drawing.Size(260, 104);
            this.settings_menu.TabIndex = 1;
            this.settings_menu.Text = "menuStrip1";
            // 
            // channelA_menu
            // 
            this.channelA_menu.Name = "channelA_menu";
            this.channelA_menu.Size = new System.Drawing.Size(93, 25);
            this.channelA_menu.Text = "Channel A";
            // 
            // channelB_menu
            // 
            this.channelB_menu.Name = "channelB_menu";
            this.channelB_menu.Size = new System.Drawing.Size(92, 25);
            this.channelB_menu.Text = "Channel B";
            // 
            // cursors_menu
            // 
            this.cursors_menu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cursor_source_menu,
            this.cursor_type_menu});
            this.cursors_menu.Name = "cursors_menu";
            this.cursors_menu.Size = new System.Drawing.Size(76, 25);
            this.cursors_menu.Text = "Cursors";
            // 
            // cursor_source_menu
            // 
            this.cursor_source_menu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cursor_source_chA,
            this.cursor_source_chB});
            this.cursor_source_menu.Name = "cursor_source_menu";
            this.cursor_source_menu.Size = new System.Drawing.Size(128, 26);
            this.cursor_source_menu.Text = "Source";
            // 
            // cursor_source_chA
            // 
            this.cursor_source_chA.Name = "cursor_source_chA";
            this.cursor_source_chA.Size = new System.Drawing.Size(151, 26);
            this.cursor_source_chA.Text = "Channel A";
            this.cursor_source_chA.Click += new System.EventHandler(this.cursor_source_chA_Click);
            // 
            // cursor_source_chB
            // 
            this.cursor_source_chB.Name = "cursor_source_chB";
            this.cursor_source_chB.Size = new System.Drawing.Size(151, 26);
            this.cursor_source_chB.Text = "Channel B";
            this.cursor_source_chB.Click += new System.EventHandler(this.cursor_source_chB_Click);
            // 
            // cursor_type_menu
            // 
            this.cursor_type_menu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cursor_type_time_menu,
            this.cursor_type_voltage_menu,
            this.cursor_type_track_menu});
            this.cursor_type_menu.Name = "cursor_type_menu";
            this.cursor_type_menu.Size = new System.Drawing.Size(128, 26);
            this.cursor_type_menu.Text = "Type";
            // 
            // cursor_type_time_menu
            // 
            this.cursor_type_time_menu.Name = "cursor_type_time_menu";
            this.cursor_type_time_menu.Size = new System.Drawing.Size(133, 26);
            this.cursor_type_time_menu.Text = "Time";
            this.cursor_type_time_menu.Click += new System.EventHandler(this.cursor_type_time_menu_Click);
            // 
            // cursor_type_voltage_menu
            // 
            this.cursor_type_voltage_menu.Name = "cursor_type_voltage_menu";
            this.cursor_type_voltage_menu.Size = new System.Drawing.Size(133, 26);
            this.cursor_type_voltage_menu.Text = "Voltage";
            this.cursor_type_voltage_menu.Click += new System.EventHandler(this.cursor_type_voltage_menu_Click);
            // 
            // cursor_type_track_menu
            // 
            this.cursor_type_track_menu.Name = "cursor_type_track_menu";
            this.cursor_type_track_menu.Size = new System.Drawing.Size(133, 26);
            this.cursor_type_track_menu.Text = "Track";
            this.cursor_type_track_menu.Click += new System.EventHandler(this.cursor_type_track_menu_Click);
            // 
            // language_menu
            // 
            this.language_menu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.language_english_menu,
            this.language_spanish_menu});
            this.language_menu.Name = "language_menu";
            this.language_menu.Size = new System.Drawing.Size(90, 25);
            this.language_menu.Text = "Language";
            // 
            // language_english_menu
            // 
            this.language_english_menu.Name = "language_english_menu";
            this.language_english_menu.Size = new System.Drawing.Size(135, 26);
            this.language_english_menu.Text = "English";
            this.language_english_menu.Click += new System.EventHandler(this.language_english_menu_Click);
            // 
            // language_spanish_menu
            // 
            this.language_spanish_menu.Name = "language_spanish_menu";
            this.language_spanish_menu.Size = new System.Drawing.Size(135, 26);
            this.language_spanish_menu.Text = "Spanish";
            this.language_spanish_menu.Click += new System.EventHandler(this.language_spanish_menu_Click);
            // 
            // settings_label
            // 
            this.settings_label.FontSize = MetroFramework.MetroLabelSize.Tall;
            this.settings_label.FontWeight = MetroFramework.MetroLabelWeight.Bold;
            this.settings_label.Location = new System.Drawing.Point(75, 23);
            this.settings_label.Name = "settings_label";
            this.settings_label.Size = new System.Drawing.Size(150, 25);
            this.settings_label.TabIndex = 2;
            this.settings_label.Text = "Settings";
            this.settings_label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Settings_Window
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(300, 300);
            this.Controls.Add(this.settings_label);
            this.Controls.Add(this.settings_menu);
            this.MainMenuStrip = this.settings_menu;
            this.MaximizeBox = false;
            this.Name = "Settings_Window";
            this.Resizable = false;
            this.TextAlign = MetroFramework.Forms.MetroFormTextAlign.Center;
            this.settings_menu.ResumeLayout(false);
            this.settings_menu.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.MenuStrip settings_menu;
        private System.Windows.Forms.ToolStripMenuItem channelA_menu;
        private System.Windows.Forms.ToolStripMenuItem channelB_menu;
        private System.Windows.Forms.ToolStripMenuItem cursors_menu;
        private System.Windows.Forms.ToolStripMenuItem cursor_source_menu;
        private System.Windows.Forms.ToolStripMenuItem cursor_source_chA;
        private System.Windows.Forms.ToolStripMenuItem cursor_source_chB;
        private System.Windows.Forms.ToolStripMenuItem cursor_type_menu;
        private System.Windows.Forms.ToolStripMenuItem cursor_type_time_menu;
        private System.Windows.Forms.ToolStripMenuItem cursor_type_voltage_menu;
        private System.Windows.Forms.ToolStripMenuItem cursor_type_track_menu;
        private System.Windows.Forms.ToolStripMenuItem language_menu;
        private System.Windows.Forms.ToolStripMenuItem language_english_menu;
        private System.Windows.Forms.ToolStripMenuItem language_spanish_menu;
        private MetroFramework.Controls.MetroLabel settings_label;

        private Globals Gbls = new Globals();
        private Language Lang = new Language();

        private static bool CHA_Cursor_Source = true, CHB_Cursor_Source = false;
        private static bool Cursor_Type_Time = false, Cursor_Type_Voltage = false, Cursor_Type_Track = true;
        private static bool Language_English = true, Language_Spanish = false;
    }
}
