namespace VelleVan
{
    public partial class Form1 : MetroFramework.Forms.MetroForm
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.chA_volts_textBox = new MetroFramework.Controls.MetroTextBox();
            this.channelA_checkBox = new MetroFramework.Controls.MetroCheckBox();
            this.chB_volts_textBox = new MetroFramework.Controls.MetroTextBox();
            this.channelB_checkBox = new MetroFramework.Controls.MetroCheckBox();
            this.Status_label = new MetroFramework.Controls.MetroLabel();
            this.timebase_label = new MetroFramework.Controls.MetroLabel();
            this.timebase_comboBox = new MetroFramework.Controls.MetroComboBox();
            this.channelB_offset_trackBar = new System.Windows.Forms.TrackBar();
            this.trigger_trackBar = new System.Windows.Forms.TrackBar();
            this.channelA_offset_trackBar = new System.Windows.Forms.TrackBar();
            this.chA_offset_label = new MetroFramework.Controls.MetroLabel();
            this.chB_offset_label = new MetroFramework.Controls.MetroLabel();
            this.trigger_mode_comboBox = new MetroFramework.Controls.MetroComboBox();
            this.trigger_source_comboBox = new MetroFramework.Controls.MetroComboBox();
            this.trigger_slope_comboBox = new MetroFramework.Controls.MetroComboBox();
            this.trigger_mode_label = new MetroFramework.Controls.MetroLabel();
            this.trigger_source_label = new MetroFramework.Controls.MetroLabel();
            this.trigger_slope_label = new MetroFramework.Controls.MetroLabel();
            this.single_shot_reset_button = new MetroFramework.Controls.MetroButton();
            this.trigger_label = new MetroFramework.Controls.MetroLabel();
            this.full_screenshot_timer = new System.Windows.Forms.Timer(this.components);
            this.chA_v0_label = new System.Windows.Forms.Label();
            this.chA_v1_label = new System.Windows.Forms.Label();
            this.chA_v2_label = new System.Windows.Forms.Label();
            this.chA_v3_label = new System.Windows.Forms.Label();
            this.chA_v4_label = new System.Windows.Forms.Label();
            this.chA_v5_label = new System.Windows.Forms.Label();
            this.chA_v6_label = new System.Windows.Forms.Label();
            this.chA_v7_label = new System.Windows.Forms.Label();
            this.chA_v8_label = new System.Windows.Forms.Label();
            this.chA_v9_label = new System.Windows.Forms.Label();
            this.chA_v10_label = new System.Windows.Forms.Label();
            this.t0_label = new System.Windows.Forms.Label();
            this.t1_label = new System.Windows.Forms.Label();
            this.t2_label = new System.Windows.Forms.Label();
            this.t3_label = new System.Windows.Forms.Label();
            this.t4_label = new System.Windows.Forms.Label();
            this.t5_label = new System.Windows.Forms.Label();
            this.t6_label = new System.Windows.Forms.Label();
            this.t7_label = new System.Windows.Forms.Label();
            this.t8_label = new System.Windows.Forms.Label();
            this.t9_label = new System.Windows.Forms.Label();
            this.chB_v10_label = new System.Windows.Forms.Label();
            this.chB_v9_label = new System.Windows.Forms.Label();
            this.chB_v8_label = new System.Windows.Forms.Label();
            this.chB_v7_label = new System.Windows.Forms.Label();
            this.chB_v6_label = new System.Windows.Forms.Label();
            this.chB_v5_label = new System.Windows.Forms.Label();
            this.chB_v4_label = new System.Windows.Forms.Label();
            this.chB_v3_label = new System.Windows.Forms.Label();
            this.chB_v2_label = new System.Windows.Forms.Label();
            this.chB_v1_label = new System.Windows.Forms.Label();
            this.chB_v0_label = new System.Windows.Forms.Label();
            this.trigger_status_label = new System.Windows.Forms.Label();
            this.running_state_label = new System.Windows.Forms.Label();
            this.mode_label = new System.Windows.Forms.Label();
            this.chA_measure4_label = new System.Windows.Forms.Label();
            this.chB_measure4_label = new System.Windows.Forms.Label();
            this.automeasurements_timer = new System.Windows.Forms.Timer(this.components);
            this.chB_measure5_label = new System.Windows.Forms.Label();
            this.chA_measure5_label = new System.Windows.Forms.Label();
            this.chB_measure6_label = new System.Windows.Forms.Label();
            this.chA_measure6_label = new System.Windows.Forms.Label();
            this.chB_measure2_label = new System.Windows.Forms.Label();
            this.chA_measure2_label = new System.Windows.Forms.Label();
            this.chB_measure3_label = new System.Windows.Forms.Label();
            this.chA_measure3_label = new System.Windows.Forms.Label();
            this.chB_measure1_label = new System.Windows.Forms.Label();
            this.chA_measure1_label = new System.Windows.Forms.Label();
            this.metroToolTip1 = new MetroFramework.Components.MetroToolTip();
            this.chA_measure7_label = new System.Windows.Forms.Label();
            this.chB_measure7_label = new System.Windows.Forms.Label();
            this.settings_button = new MetroFramework.Controls.MetroButton();
            this.chB_foward_cursor_button = new MetroFramework.Controls.MetroButton();
            this.chB_backward_cursor_button = new MetroFramework.Controls.MetroButton();
            this.chB_cursor_button = new MetroFramework.Controls.MetroButton();
            this.chA_foward_cursor_button = new MetroFramework.Controls.MetroButton();
            this.chA_backward_cursor_button = new MetroFramework.Controls.MetroButton();
            this.chA_cursor_button = new MetroFramework.Controls.MetroButton();
            this.cursors_button = new MetroFramework.Controls.MetroButton();
            this.automeasures_button = new MetroFramework.Controls.MetroButton();
            this.full_screenshot_window_button = new MetroFramework.Controls.MetroButton();
            this.screenshot_button = new MetroFramework.Controls.MetroButton();
            this.status_pictureBox = new System.Windows.Forms.PictureBox();
            this.play_pause_button = new MetroFramework.Controls.MetroButton();
            this.grid_button = new MetroFramework.Controls.MetroButton();
            this.logo_pictureBox = new System.Windows.Forms.PictureBox();
            this.down_timebase_button = new MetroFramework.Controls.MetroButton();
            this.up_timebase_button = new MetroFramework.Controls.MetroButton();
            this.channelB_volts_down_button = new MetroFramework.Controls.MetroButton();
            this.channelB_volts_up_button = new MetroFramework.Controls.MetroButton();
            this.channelA_volts_down_button = new MetroFramework.Controls.MetroButton();
            this.channelA_volts_up_button = new MetroFramework.Controls.MetroButton();
            this.Oscilloscope_Screen = new System.Windows.Forms.PictureBox();
            this.background_pictureBox = new System.Windows.Forms.PictureBox();
            this.cursors_pictureBox = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.channelB_offset_trackBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trigger_trackBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.channelA_offset_trackBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.status_pictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.logo_pictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Oscilloscope_Screen)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.background_pictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cursors_pictureBox)).BeginInit();
            this.SuspendLayout();
            // timer1
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // toolStripStatusLabel1
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(23, 23);
            // chA_volts_textBox
            this.chA_volts_textBox.Lines = new string[] {
        "1 V"};
            this.chA_volts_textBox.Location = new System.Drawing.Point(385, 58);
            this.chA_volts_textBox.MaxLength = 32767;
            this.chA_volts_textBox.Name = "chA_volts_textBox";
            this.chA_volts_textBox.PasswordChar = '\0';
            this.chA_volts_textBox.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.chA_volts_textBox.SelectedText = "";
            this.chA_volts_textBox.Size = new System.Drawing.Size(60, 23);
            this.chA_volts_textBox.TabIndex = 41;
            this.chA_volts_textBox.Text = "1 V";
            this.chA_volts_textBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.chA_volts_textBox.UseSelectable = true;
            // channelA_checkBox
            this.channelA_checkBox.AutoSize = true;
            this.channelA_checkBox.BackColor = System.Drawing.Color.Black;
            this.channelA_checkBox.Checked = true;
            this.channelA_checkBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.channelA_checkBox.FontSize = MetroFramework.MetroCheckBoxSize.Tall;
            this.channelA_checkBox.FontWeight = MetroFramework.MetroCheckBoxWeight.Bold;
            this.channelA_checkBox.Location = new System.Drawing.Point(358, 21);
            this.channelA_checkBox.Name = "channelA_checkBox";
            this.channelA_checkBox.Size = new System.Drawing.Size(115, 25);
            this.channelA_checkBox.Style = MetroFramework.MetroColorStyle.Yellow;
            this.channelA_checkBox.TabIndex = 42;
            this.channelA_checkBox.Text = "Channel A";
            this.channelA_checkBox.UseSelectable = true;
            this.channelA_checkBox.CheckedChanged += new System.EventHandler(this.channelA_checkBox_CheckedChanged);
            // chB_volts_textBox
            this.chB_volts_textBox.Lines = new string[] {
        "1 V"};
            this.chB_volts_textBox.Location = new System.Drawing.Point(904, 58);
            this.chB_volts_textBox.MaxLength = 32767;
            this.chB_volts_textBox.Name = "chB_volts_textBox";
            this.chB_volts_textBox.PasswordChar = '\0';
            this.chB_volts_textBox.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.chB_volts_textBox.SelectedText = "";
            this.chB_volts_textBox.Size = new System.Drawing.Size(60, 23);
            this.chB_volts_textBox.TabIndex = 43;
            this.chB_volts_textBox.Text = "1 V";
            this.chB_volts_textBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.chB_volts_textBox.UseSelectable = true;
            // channelB_checkBox
            this.channelB_checkBox.AutoSize = true;
            this.channelB_checkBox.Checked = true;
            this.channelB_checkBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.channelB_checkBox.FontSize = MetroFramework.MetroCheckBoxSize.Tall;
            this.channelB_checkBox.FontWeight = MetroFramework.MetroCheckBoxWeight.Bold;
            this.channelB_checkBox.Location = new System.Drawing.Point(879, 21);
            this.channelB_checkBox.Name = "channelB_checkBox";
            this.channelB_checkBox.Size = new System.Drawing.Size(114, 25);
            this.channelB_checkBox.Style = MetroFramework.MetroColorStyle.Red;
            this.channelB_checkBox.TabIndex = 46;
            this.channelB_checkBox.Text = "Channel B";
            this.channelB_checkBox.UseSelectable = true;
            this.channelB_checkBox.CheckedChanged += new System.EventHandler(this.channelB_checkBox_CheckedChanged);
            // Status_label
            this.Status_label.FontSize = MetroFramework.MetroLabelSize.Small;
            this.Status_label.FontWeight = MetroFramework.MetroLabelWeight.Bold;
            this.Status_label.Location = new System.Drawing.Point(53, 698);
            this.Status_label.Name = "Status_label";
            this.Status_label.Size = new System.Drawing.Size(121, 17);
            this.Status_label.TabIndex = 47;
            this.Status_label.Text = "Disconnected";
            // timebase_label
            this.timebase_label.AutoSize = true;
            this.timebase_label.FontSize = MetroFramework.MetroLabelSize.Tall;
            this.timebase_label.FontWeight = MetroFramework.MetroLabelWeight.Bold;
            this.timebase_label.Location = new System.Drawing.Point(628, 21);
            this.timebase_label.Name = "timebase_label";
            this.timebase_label.Size = new System.Drawing.Size(93, 25);
            this.timebase_label.TabIndex = 50;
            this.timebase_label.Text = "Timebase";
            // timebase_comboBox
            this.timebase_comboBox.Enabled = false;
            this.timebase_comboBox.FormattingEnabled = true;
            this.timebase_comboBox.ItemHeight = 23;
            this.timebase_comboBox.Items.AddRange(new object[] {
            "500 ns",
            "1 us",
            "2 us",
            "5 us",
            "10 us",
            "20 us",
            "50 us",
            "100 us",
            "200 us",
            "500 us",
            "1 ms",
            "2 ms",
            "5 ms",
            "10 ms",
            "20 ms",
            "50 ms",
            "100 ms",
            "200 ms",
            "500 ms",
            "1 s",
            "2 s",
            "5 s",
            "10 s",
            "20 s"});
            this.timebase_comboBox.Location = new System.Drawing.Point(613, 52);
            this.timebase_comboBox.Name = "timebase_comboBox";
            this.timebase_comboBox.Size = new System.Drawing.Size(121, 29);
            this.timebase_comboBox.TabIndex = 51;
            this.timebase_comboBox.UseSelectable = true;
            // channelB_offset_trackBar
            this.channelB_offset_trackBar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.channelB_offset_trackBar.AutoSize = false;
            this.channelB_offset_trackBar.BackColor = System.Drawing.Color.White;
            this.channelB_offset_trackBar.Location = new System.Drawing.Point(1211, 116);
            this.channelB_offset_trackBar.Maximum = 300;
            this.channelB_offset_trackBar.Name = "channelB_offset_trackBar";
            this.channelB_offset_trackBar.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.channelB_offset_trackBar.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.channelB_offset_trackBar.Size = new System.Drawing.Size(45, 525);
            this.channelB_offset_trackBar.TabIndex = 54;
            this.channelB_offset_trackBar.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
            this.channelB_offset_trackBar.Value = 150;
            this.channelB_offset_trackBar.Scroll += new System.EventHandler(this.channelB_offset_trackBar_Scroll);
            // trigger_trackBar
            this.trigger_trackBar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.trigger_trackBar.BackColor = System.Drawing.Color.White;
            this.trigger_trackBar.LargeChange = 1;
            this.trigger_trackBar.Location = new System.Drawing.Point(142, 116);
            this.trigger_trackBar.Maximum = 300;
            this.trigger_trackBar.Name = "trigger_trackBar";
            this.trigger_trackBar.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.trigger_trackBar.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.trigger_trackBar.Size = new System.Drawing.Size(45, 525);
            this.trigger_trackBar.TabIndex = 53;
            this.trigger_trackBar.Value = 150;
            this.trigger_trackBar.Scroll += new System.EventHandler(this.trigger_trackBar_Scroll);
            // channelA_offset_trackBar
            this.channelA_offset_trackBar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.channelA_offset_trackBar.BackColor = System.Drawing.Color.White;
            this.channelA_offset_trackBar.Location = new System.Drawing.Point(1175, 116);
            this.channelA_offset_trackBar.Maximum = 300;
            this.channelA_offset_trackBar.Name = "channelA_offset_trackBar";
            this.channelA_offset_trackBar.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.channelA_offset_trackBar.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.channelA_offset_trackBar.Size = new System.Drawing.Size(45, 525);
            this.channelA_offset_trackBar.TabIndex = 52;
            this.channelA_offset_trackBar.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
            this.channelA_offset_trackBar.Value = 150;
            this.channelA_offset_trackBar.Scroll += new System.EventHandler(this.channelA_offset_trackBar_Scroll);
            // chA_offset_label
            this.chA_offset_label.AutoSize = true;
            this.chA_offset_label.FontSize = MetroFramework.MetroLabelSize.Small;
            this.chA_offset_label.FontWeight = MetroFramework.MetroLabelWeight.Bold;
            this.chA_offset_label.Location = new System.Drawing.Point(1172, 90);
            this.chA_offset_label.Name = "chA_offset_label";
            this.chA_offset_label.Size = new System.Drawing.Size(43, 30);
            this.chA_offset_label.TabIndex = 55;
            this.chA_offset_label.Text = "Offset\r\nCHA";
            this.chA_offset_label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // chB_offset_label
            this.chB_offset_label.AutoSize = true;
            this.chB_offset_label.FontSize = MetroFramework.MetroLabelSize.Small;
            this.chB_offset_label.FontWeight = MetroFramework.MetroLabelWeight.Bold;
            this.chB_offset_label.Location = new System.Drawing.Point(1213, 90);
            this.chB_offset_label.Name = "chB_offset_label";
            this.chB_offset_label.Size = new System.Drawing.Size(43, 30);
            this.chB_offset_label.TabIndex = 56;
            this.chB_offset_label.Text = "Offset\r\nCHB";
            this.chB_offset_label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // trigger_mode_comboBox
            this.trigger_mode_comboBox.FormattingEnabled = true;
            this.trigger_mode_comboBox.ItemHeight = 23;
            this.trigger_mode_comboBox.Items.AddRange(new object[] {
            "Auto",
            "Normal",
            "Single-Shot"});
            this.trigger_mode_comboBox.Location = new System.Drawing.Point(15, 210);
            this.trigger_mode_comboBox.Name = "trigger_mode_comboBox";
            this.trigger_mode_comboBox.Size = new System.Drawing.Size(113, 29);
            this.trigger_mode_comboBox.TabIndex = 57;
            this.trigger_mode_comboBox.UseSelectable = true;
            this.trigger_mode_comboBox.SelectedIndexChanged += new System.EventHandler(this.trigger_mode_comboBox_SelectedIndexChanged);
            // trigger_source_comboBox
            this.trigger_source_comboBox.FormattingEnabled = true;
            this.trigger_source_comboBox.ItemHeight = 23;
            this.trigger_source_comboBox.Items.AddRange(new object[] {
            "Channel A",
            "Channel B"});
            this.trigger_source_comboBox.Location = new System.Drawing.Point(15, 153);
            this.trigger_source_comboBox.Name = "trigger_source_comboBox";
            this.trigger_source_comboBox.Size = new System.Drawing.Size(113, 29);
            this.trigger_source_comboBox.TabIndex = 58;
            this.trigger_source_comboBox.UseSelectable = true;
            this.trigger_source_comboBox.SelectedIndexChanged += new System.EventHandler(this.trigger_source_comboBox_SelectedIndexChanged);
            // trigger_slope_comboBox
            this.trigger_slope_comboBox.FormattingEnabled = true;
            this.trigger_slope_comboBox.ItemHeight = 23;
            this.trigger_slope_comboBox.Items.AddRange(new object[] {
            "(+) Rising",
            "(-) Rising"});
            this.trigger_slope_comboBox.Location = new System.Drawing.Point(16, 267);
            this.trigger_slope_comboBox.Name = "trigger_slope_comboBox";
            this.trigger_slope_comboBox.Size = new System.Drawing.Size(113, 29);
            this.trigger_slope_comboBox.TabIndex = 59;
            this.trigger_slope_comboBox.UseSelectable = true;
            this.trigger_slope_comboBox.SelectedIndexChanged += new System.EventHandler(this.trigger_slope_comboBox_SelectedIndexChanged);
            // trigger_mode_label
            this.trigger_mode_label.AutoSize = true;
            this.trigger_mode_label.FontWeight = MetroFramework.MetroLabelWeight.Bold;
            this.trigger_mode_label.Location = new System.Drawing.Point(15, 185);
            this.trigger_mode_label.Name = "trigger_mode_label";
            this.trigger_mode_label.Size = new System.Drawing.Size(106, 19);
            this.trigger_mode_label.TabIndex = 60;
            this.trigger_mode_label.Text = "Trigger Mode:";
            // trigger_source_label
            this.trigger_source_label.AutoSize = true;
            this.trigger_source_label.FontWeight = MetroFramework.MetroLabelWeight.Bold;
            this.trigger_source_label.Location = new System.Drawing.Point(15, 128);
            this.trigger_source_label.Name = "trigger_source_label";
            this.trigger_source_label.Size = new System.Drawing.Size(113, 19);
            this.trigger_source_label.TabIndex = 61;
            this.trigger_source_label.Text = "Trigger Source:";
            // trigger_slope_label
            this.trigger_slope_label.AutoSize = true;
            this.trigger_slope_label.FontWeight = MetroFramework.MetroLabelWeight.Bold;
            this.trigger_slope_label.Location = new System.Drawing.Point(16, 242);
            this.trigger_slope_label.Name = "trigger_slope_label";
            this.trigger_slope_label.Size = new System.Drawing.Size(105, 19);
            this.trigger_slope_label.TabIndex = 62;
            this.trigger_slope_label.Text = "Trigger Slope:";
            // single_shot_reset_button
            this.single_shot_reset_button.Location = new System.Drawing.Point(16, 302);
            this.single_shot_reset_button.Name = "single_shot_reset_button";
            this.single_shot_reset_button.Size = new System.Drawing.Size(113, 32);
            this.single_shot_reset_button.TabIndex = 63;
            this.single_shot_reset_button.Text = "Single-Shot Reset";
            this.single_shot_reset_button.UseSelectable = true;
            this.single_shot_reset_button.Click += new System.EventHandler(this.single_shot_reset_button_Click);
            // trigger_label
            this.trigger_label.AutoSize = true;
            this.trigger_label.FontSize = MetroFramework.MetroLabelSize.Small;
            this.trigger_label.FontWeight = MetroFramework.MetroLabelWeight.Bold;
            this.trigger_label.Location = new System.Drawing.Point(126, 98);
            this.trigger_label.Name = "trigger_label";
            this.trigger_label.Size = new System.Drawing.Size(48, 15);
            this.trigger_label.TabIndex = 64;
            this.trigger_label.Text = "Trigger";
            this.trigger_label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // full_screenshot_timer
            this.full_screenshot_timer.Interval = 1000;
            this.full_screenshot_timer.Tick += new System.EventHandler(this.full_screenshot_timer_Tick);
            // chA_v0_label
            this.chA_v0_label.BackColor = System.Drawing.Color.Black;
            this.chA_v0_label.ForeColor = System.Drawing.Color.Yellow;
            this.chA_v0_label.Location = new System.Drawing.Point(174, 620);
            this.chA_v0_label.Name = "chA_v0_label";
            this.chA_v0_label.Size = new System.Drawing.Size(49, 13);
            this.chA_v0_label.TabIndex = 72;
            this.chA_v0_label.Text = "-5 V";
            this.chA_v0_label.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // chA_v1_label
            this.chA_v1_label.BackColor = System.Drawing.Color.Black;
            this.chA_v1_label.ForeColor = System.Drawing.Color.Yellow;
            this.chA_v1_label.Location = new System.Drawing.Point(174, 578);
            this.chA_v1_label.Name = "chA_v1_label";
            this.chA_v1_label.Size = new System.Drawing.Size(49, 13);
            this.chA_v1_label.TabIndex = 73;
            this.chA_v1_label.Text = "-4 V";
            this.chA_v1_label.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // chA_v2_label
            this.chA_v2_label.BackColor = System.Drawing.Color.Black;
            this.chA_v2_label.ForeColor = System.Drawing.Color.Yellow;
            this.chA_v2_label.Location = new System.Drawing.Point(174, 528);
            this.chA_v2_label.Name = "chA_v2_label";
            this.chA_v2_label.Size = new System.Drawing.Size(49, 13);
            this.chA_v2_label.TabIndex = 74;
            this.chA_v2_label.Text = "-3 V";
            this.chA_v2_label.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // chA_v3_label
            this.chA_v3_label.BackColor = System.Drawing.Color.Black;
            this.chA_v3_label.ForeColor = System.Drawing.Color.Yellow;
            this.chA_v3_label.Location = new System.Drawing.Point(174, 478);
            this.chA_v3_label.Name = "chA_v3_label";
            this.chA_v3_label.Size = new System.Drawing.Size(49, 13);
            this.chA_v3_label.TabIndex = 75;
            this.chA_v3_label.Text = "-2 V";
            this.chA_v3_label.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // chA_v4_label
            this.chA_v4_label.BackColor = System.Drawing.Color.Black;
            this.chA_v4_label.ForeColor = System.Drawing.Color.Yellow;
            this.chA_v4_label.Location = new System.Drawing.Point(174, 428);
            this.chA_v4_label.Name = "chA_v4_label";
            this.chA_v4_label.Size = new System.Drawing.Size(49, 13);
            this.chA_v4_label.TabIndex = 76;
            this.chA_v4_label.Text = "-1 V";
            this.chA_v4_label.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // chA_v5_label
            this.chA_v5_label.BackColor = System.Drawing.Color.Black;
            this.chA_v5_label.ForeColor = System.Drawing.Color.Yellow;
            this.chA_v5_label.Location = new System.Drawing.Point(174, 378);
            this.chA_v5_label.Name = "chA_v5_label";
            this.chA_v5_label.Size = new System.Drawing.Size(49, 13);
            this.chA_v5_label.TabIndex = 77;
            this.chA_v5_label.Text = "0 V";
            this.chA_v5_label.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // chA_v6_label
            this.chA_v6_label.BackColor = System.Drawing.Color.Black;
            this.chA_v6_label.ForeColor = System.Drawing.Color.Yellow;
            this.chA_v6_label.Location = new System.Drawing.Point(174, 328);
            this.chA_v6_label.Name = "chA_v6_label";
            this.chA_v6_label.Size = new System.Drawing.Size(49, 13);
            this.chA_v6_label.TabIndex = 78;
            this.chA_v6_label.Text = "1 V";
            this.chA_v6_label.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // chA_v7_label
            this.chA_v7_label.BackColor = System.Drawing.Color.Black;
            this.chA_v7_label.ForeColor = System.Drawing.Color.Yellow;
            this.chA_v7_label.Location = new System.Drawing.Point(174, 278);
            this.chA_v7_label.Name = "chA_v7_label";
            this.chA_v7_label.Size = new System.Drawing.Size(49, 13);
            this.chA_v7_label.TabIndex = 79;
            this.chA_v7_label.Text = "2 V";
            this.chA_v7_label.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // chA_v8_label
            this.chA_v8_label.BackColor = System.Drawing.Color.Black;
            this.chA_v8_label.ForeColor = System.Drawing.Color.Yellow;
            this.chA_v8_label.Location = new System.Drawing.Point(174, 228);
            this.chA_v8_label.Name = "chA_v8_label";
            this.chA_v8_label.Size = new System.Drawing.Size(49, 13);
            this.chA_v8_label.TabIndex = 80;
            this.chA_v8_label.Text = "3 V";
            this.chA_v8_label.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // chA_v9_label
            this.chA_v9_label.BackColor = System.Drawing.Color.Black;
            this.chA_v9_label.ForeColor = System.Drawing.Color.Yellow;
            this.chA_v9_label.Location = new System.Drawing.Point(174, 178);
            this.chA_v9_label.Name = "chA_v9_label";
            this.chA_v9_label.Size = new System.Drawing.Size(49, 13);
            this.chA_v9_label.TabIndex = 81;
            this.chA_v9_label.Text = "4 V";
            this.chA_v9_label.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // chA_v10_label
            this.chA_v10_label.BackColor = System.Drawing.Color.Black;
            this.chA_v10_label.ForeColor = System.Drawing.Color.Yellow;
            this.chA_v10_label.Location = new System.Drawing.Point(174, 128);
            this.chA_v10_label.Name = "chA_v10_label";
            this.chA_v10_label.Size = new System.Drawing.Size(49, 13);
            this.chA_v10_label.TabIndex = 82;
            this.chA_v10_label.Text = "5 V";
            this.chA_v10_label.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // t0_label
            this.t0_label.AutoSize = true;
            this.t0_label.BackColor = System.Drawing.Color.Black;
            this.t0_label.ForeColor = System.Drawing.Color.Green;
            this.t0_label.Location = new System.Drawing.Point(221, 631);
            this.t0_label.Name = "t0_label";
            this.t0_label.Size = new System.Drawing.Size(21, 13);
            this.t0_label.TabIndex = 83;
            this.t0_label.Text = "0 s";
            this.t0_label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // t1_label
            this.t1_label.BackColor = System.Drawing.Color.Black;
            this.t1_label.ForeColor = System.Drawing.Color.Green;
            this.t1_label.Location = new System.Drawing.Point(299, 631);
            this.t1_label.Name = "t1_label";
            this.t1_label.Size = new System.Drawing.Size(50, 13);
            this.t1_label.TabIndex = 84;
            this.t1_label.Text = "2 ms";
            this.t1_label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // t2_label
            this.t2_label.BackColor = System.Drawing.Color.Black;
            this.t2_label.ForeColor = System.Drawing.Color.Green;
            this.t2_label.Location = new System.Drawing.Point(399, 631);
            this.t2_label.Name = "t2_label";
            this.t2_label.Size = new System.Drawing.Size(50, 13);
            this.t2_label.TabIndex = 85;
            this.t2_label.Text = "4 ms";
            this.t2_label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // t3_label
            this.t3_label.BackColor = System.Drawing.Color.Black;
            this.t3_label.ForeColor = System.Drawing.Color.Green;
            this.t3_label.Location = new System.Drawing.Point(499, 631);
            this.t3_label.Name = "t3_label";
            this.t3_label.Size = new System.Drawing.Size(50, 13);
            this.t3_label.TabIndex = 86;
            this.t3_label.Text = "6 ms";
            this.t3_label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // t4_label
            this.t4_label.BackColor = System.Drawing.Color.Black;
            this.t4_label.ForeColor = System.Drawing.Color.Green;
            this.t4_label.Location = new System.Drawing.Point(599, 631);
            this.t4_label.Name = "t4_label";
            this.t4_label.Size = new System.Drawing.Size(50, 13);
            this.t4_label.TabIndex = 87;
            this.t4_label.Text = "8 ms";
            this.t4_label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // t5_label
            this.t5_label.BackColor = System.Drawing.Color.Black;
            this.t5_label.ForeColor = System.Drawing.Color.Green;
            this.t5_label.Location = new System.Drawing.Point(699, 631);
            this.t5_label.Name = "t5_label";
            this.t5_label.Size = new System.Drawing.Size(50, 13);
            this.t5_label.TabIndex = 88;
            this.t5_label.Text = "10 ms";
            this.t5_label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // t6_label
            this.t6_label.BackColor = System.Drawing.Color.Black;
            this.t6_label.ForeColor = System.Drawing.Color.Green;
            this.t6_label.Location = new System.Drawing.Point(799, 631);
            this.t6_label.Name = "t6_label";
            this.t6_label.Size = new System.Drawing.Size(50, 13);
            this.t6_label.TabIndex = 89;
            this.t6_label.Text = "12 ms";
            this.t6_label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // t7_label
            this.t7_label.BackColor = System.Drawing.Color.Black;
            this.t7_label.ForeColor = System.Drawing.Color.Green;
            this.t7_label.Location = new System.Drawing.Point(899, 631);
            this.t7_label.Name = "t7_label";
            this.t7_label.Size = new System.Drawing.Size(50, 13);
            this.t7_label.TabIndex = 90;
            this.t7_label.Text = "14 ms";
            this.t7_label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // t8_label
            this.t8_label.BackColor = System.Drawing.Color.Black;
            this.t8_label.ForeColor = System.Drawing.Color.Green;
            this.t8_label.Location = new System.Drawing.Point(999, 631);
            this.t8_label.Name = "t8_label";
            this.t8_label.Size = new System.Drawing.Size(50, 13);
            this.t8_label.TabIndex = 91;
            this.t8_label.Text = "16 ms";
            this.t8_label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // t9_label
            this.t9_label.BackColor = System.Drawing.Color.Black;
            this.t9_label.ForeColor = System.Drawing.Color.Green;
            this.t9_label.Location = new System.Drawing.Point(1074, 631);
            this.t9_label.Name = "t9_label";
            this.t9_label.Size = new System.Drawing.Size(50, 13);
            this.t9_label.TabIndex = 92;
            this.t9_label.Text = "18 ms";
            this.t9_label.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // chB_v10_label
            this.chB_v10_label.BackColor = System.Drawing.Color.Black;
            this.chB_v10_label.ForeColor = System.Drawing.Color.Red;
            this.chB_v10_label.Location = new System.Drawing.Point(1125, 128);
            this.chB_v10_label.Name = "chB_v10_label";
            this.chB_v10_label.Size = new System.Drawing.Size(49, 13);
            this.chB_v10_label.TabIndex = 103;
            this.chB_v10_label.Text = "5 V";
            this.chB_v10_label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // chB_v9_label
            this.chB_v9_label.BackColor = System.Drawing.Color.Black;
            this.chB_v9_label.ForeColor = System.Drawing.Color.Red;
            this.chB_v9_label.Location = new System.Drawing.Point(1125, 178);
            this.chB_v9_label.Name = "chB_v9_label";
            this.chB_v9_label.Size = new System.Drawing.Size(49, 13);
            this.chB_v9_label.TabIndex = 102;
            this.chB_v9_label.Text = "4 V";
            this.chB_v9_label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // chB_v8_label
            this.chB_v8_label.BackColor = System.Drawing.Color.Black;
            this.chB_v8_label.ForeColor = System.Drawing.Color.Red;
            this.chB_v8_label.Location = new System.Drawing.Point(1125, 228);
            this.chB_v8_label.Name = "chB_v8_label";
            this.chB_v8_label.Size = new System.Drawing.Size(49, 13);
            this.chB_v8_label.TabIndex = 101;
            this.chB_v8_label.Text = "3 V";
            this.chB_v8_label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // chB_v7_label
            this.chB_v7_label.BackColor = System.Drawing.Color.Black;
            this.chB_v7_label.ForeColor = System.Drawing.Color.Red;
            this.chB_v7_label.Location = new System.Drawing.Point(1125, 278);
            this.chB_v7_label.Name = "chB_v7_label";
            this.chB_v7_label.Size = new System.Drawing.Size(49, 13);
            this.chB_v7_label.TabIndex = 100;
            this.chB_v7_label.Text = "2 V";
            this.chB_v7_label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // chB_v6_label
            this.chB_v6_label.BackColor = System.Drawing.Color.Black;
            this.chB_v6_label.ForeColor = System.Drawing.Color.Red;
            this.chB_v6_label.Location = new System.Drawing.Point(1125, 328);
            this.chB_v6_label.Name = "chB_v6_label";
            this.chB_v6_label.Size = new System.Drawing.Size(49, 13);
            this.chB_v6_label.TabIndex = 99;
            this.chB_v6_label.Text = "1 V";
            this.chB_v6_label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // chB_v5_label
            this.chB_v5_label.BackColor = System.Drawing.Color.Black;
            this.chB_v5_label.ForeColor = System.Drawing.Color.Red;
            this.chB_v5_label.Location = new System.Drawing.Point(1125, 378);
            this.chB_v5_label.Name = "chB_v5_label";
            this.chB_v5_label.Size = new System.Drawing.Size(49, 13);
            this.chB_v5_label.TabIndex = 98;
            this.chB_v5_label.Text = "0 V";
            this.chB_v5_label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // chB_v4_label
            this.chB_v4_label.BackColor = System.Drawing.Color.Black;
            this.chB_v4_label.ForeColor = System.Drawing.Color.Red;
            this.chB_v4_label.Location = new System.Drawing.Point(1125, 428);
            this.chB_v4_label.Name = "chB_v4_label";
            this.chB_v4_label.Size = new System.Drawing.Size(49, 13);
            this.chB_v4_label.TabIndex = 97;
            this.chB_v4_label.Text = "-1 V";
            this.chB_v4_label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // chB_v3_label
            this.chB_v3_label.BackColor = System.Drawing.Color.Black;
            this.chB_v3_label.ForeColor = System.Drawing.Color.Red;
            this.chB_v3_label.Location = new System.Drawing.Point(1125, 478);
            this.chB_v3_label.Name = "chB_v3_label";
            this.chB_v3_label.Size = new System.Drawing.Size(49, 13);
            this.chB_v3_label.TabIndex = 96;
            this.chB_v3_label.Text = "-2 V";
            this.chB_v3_label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // chB_v2_label
            this.chB_v2_label.BackColor = System.Drawing.Color.Black;
            this.chB_v2_label.ForeColor = System.Drawing.Color.Red;
            this.chB_v2_label.Location = new System.Drawing.Point(1125, 528);
            this.chB_v2_label.Name = "chB_v2_label";
            this.chB_v2_label.Size = new System.Drawing.Size(49, 13);
            this.chB_v2_label.TabIndex = 95;
            this.chB_v2_label.Text = "-3 V";
            this.chB_v2_label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // chB_v1_label
            this.chB_v1_label.BackColor = System.Drawing.Color.Black;
            this.chB_v1_label.ForeColor = System.Drawing.Color.Red;
            this.chB_v1_label.Location = new System.Drawing.Point(1125, 578);
            this.chB_v1_label.Name = "chB_v1_label";
            this.chB_v1_label.Size = new System.Drawing.Size(49, 13);
            this.chB_v1_label.TabIndex = 94;
            this.chB_v1_label.Text = "-4 V";
            this.chB_v1_label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // chB_v0_label
            this.chB_v0_label.BackColor = System.Drawing.Color.Black;
            this.chB_v0_label.ForeColor = System.Drawing.Color.Red;
            this.chB_v0_label.Location = new System.Drawing.Point(1125, 620);
            this.chB_v0_label.Name = "chB_v0_label";
            this.chB_v0_label.Size = new System.Drawing.Size(49, 13);
            this.chB_v0_label.TabIndex = 93;
            this.chB_v0_label.Text = "-5 V";
            this.chB_v0_label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // trigger_status_label
            this.trigger_status_label.BackColor = System.Drawing.Color.Black;
            this.trigger_status_label.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.trigger_status_label.ForeColor = System.Drawing.Color.Red;
            this.trigger_status_label.Location = new System.Drawing.Point(374, 98);
            this.trigger_status_label.Name = "trigger_status_label";
            this.trigger_status_label.Size = new System.Drawing.Size(100, 27);
            this.trigger_status_label.TabIndex = 104;
            this.trigger_status_label.Text = "Not Triggered";
            this.trigger_status_label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // running_state_label
            this.running_state_label.BackColor = System.Drawing.Color.Black;
            this.running_state_label.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.running_state_label.ForeColor = System.Drawing.Color.Green;
            this.running_state_label.Location = new System.Drawing.Point(874, 98);
            this.running_state_label.Name = "running_state_label";
            this.running_state_label.Size = new System.Drawing.Size(100, 27);
            this.running_state_label.TabIndex = 105;
            this.running_state_label.Text = "Running";
            this.running_state_label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // mode_label
            this.mode_label.BackColor = System.Drawing.Color.Black;
            this.mode_label.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mode_label.ForeColor = System.Drawing.Color.Yellow;
            this.mode_label.Location = new System.Drawing.Point(619, 98);
            this.mode_label.Name = "mode_label";
            this.mode_label.Size = new System.Drawing.Size(110, 27);
            this.mode_label.TabIndex = 106;
            this.mode_label.Text = "Sampling Mode";
            this.mode_label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // chA_measure4_label
            this.chA_measure4_label.BackColor = System.Drawing.Color.Black;
            this.chA_measure4_label.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chA_measure4_label.ForeColor = System.Drawing.Color.Yellow;
            this.chA_measure4_label.Location = new System.Drawing.Point(609, 656);
            this.chA_measure4_label.Name = "chA_measure4_label";
            this.chA_measure4_label.Size = new System.Drawing.Size(125, 27);
            this.chA_measure4_label.TabIndex = 107;
            this.chA_measure4_label.Text = "Ts = ? V";
            this.chA_measure4_label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // chB_measure4_label
            this.chB_measure4_label.BackColor = System.Drawing.Color.Black;
            this.chB_measure4_label.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chB_measure4_label.ForeColor = System.Drawing.Color.Red;
            this.chB_measure4_label.Location = new System.Drawing.Point(609, 683);
            this.chB_measure4_label.Name = "chB_measure4_label";
            this.chB_measure4_label.Size = new System.Drawing.Size(125, 27);
            this.chB_measure4_label.TabIndex = 108;
            this.chB_measure4_label.Text = "Ts = ? V";
            this.chB_measure4_label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // automeasurements_timer
            this.automeasurements_timer.Interval = 1000;
            this.automeasurements_timer.Tick += new System.EventHandler(this.automeasurements_timer_Tick);
            // chB_measure5_label
            this.chB_measure5_label.BackColor = System.Drawing.Color.Black;
            this.chB_measure5_label.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chB_measure5_label.ForeColor = System.Drawing.Color.Red;
            this.chB_measure5_label.Location = new System.Drawing.Point(737, 683);
            this.chB_measure5_label.Name = "chB_measure5_label";
            this.chB_measure5_label.Size = new System.Drawing.Size(125, 27);
            this.chB_measure5_label.TabIndex = 111;
            this.chB_measure5_label.Text = "Te = ? s";
            this.chB_measure5_label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // chA_measure5_label
            this.chA_measure5_label.BackColor = System.Drawing.Color.Black;
            this.chA_measure5_label.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chA_measure5_label.ForeColor = System.Drawing.Color.Yellow;
            this.chA_measure5_label.Location = new System.Drawing.Point(737, 656);
            this.chA_measure5_label.Name = "chA_measure5_label";
            this.chA_measure5_label.Size = new System.Drawing.Size(125, 27);
            this.chA_measure5_label.TabIndex = 110;
            this.chA_measure5_label.Text = "Te = ? s";
            this.chA_measure5_label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // chB_measure6_label
            this.chB_measure6_label.BackColor = System.Drawing.Color.Black;
            this.chB_measure6_label.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chB_measure6_label.ForeColor = System.Drawing.Color.Red;
            this.chB_measure6_label.Location = new System.Drawing.Point(865, 683);
            this.chB_measure6_label.Name = "chB_measure6_label";
            this.chB_measure6_label.Size = new System.Drawing.Size(125, 27);
            this.chB_measure6_label.TabIndex = 113;
            this.chB_measure6_label.Text = "dT = ? Hz";
            this.chB_measure6_label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // chA_measure6_label
            this.chA_measure6_label.BackColor = System.Drawing.Color.Black;
            this.chA_measure6_label.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chA_measure6_label.ForeColor = System.Drawing.Color.Yellow;
            this.chA_measure6_label.Location = new System.Drawing.Point(865, 656);
            this.chA_measure6_label.Name = "chA_measure6_label";
            this.chA_measure6_label.Size = new System.Drawing.Size(125, 27);
            this.chA_measure6_label.TabIndex = 112;
            this.chA_measure6_label.Text = "dT = ? Hz";
            this.chA_measure6_label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // chB_measure2_label
            this.chB_measure2_label.BackColor = System.Drawing.Color.Black;
            this.chB_measure2_label.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chB_measure2_label.ForeColor = System.Drawing.Color.Red;
            this.chB_measure2_label.Location = new System.Drawing.Point(353, 683);
            this.chB_measure2_label.Name = "chB_measure2_label";
            this.chB_measure2_label.Size = new System.Drawing.Size(125, 27);
            this.chB_measure2_label.TabIndex = 115;
            this.chB_measure2_label.Text = "Ve = ? V";
            this.chB_measure2_label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // chA_measure2_label
            this.chA_measure2_label.BackColor = System.Drawing.Color.Black;
            this.chA_measure2_label.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chA_measure2_label.ForeColor = System.Drawing.Color.Yellow;
            this.chA_measure2_label.Location = new System.Drawing.Point(353, 656);
            this.chA_measure2_label.Name = "chA_measure2_label";
            this.chA_measure2_label.Size = new System.Drawing.Size(125, 27);
            this.chA_measure2_label.TabIndex = 114;
            this.chA_measure2_label.Text = "Ve = ? V";
            this.chA_measure2_label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // chB_measure3_label
            this.chB_measure3_label.BackColor = System.Drawing.Color.Black;
            this.chB_measure3_label.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chB_measure3_label.ForeColor = System.Drawing.Color.Red;
            this.chB_measure3_label.Location = new System.Drawing.Point(481, 683);
            this.chB_measure3_label.Name = "chB_measure3_label";
            this.chB_measure3_label.Size = new System.Drawing.Size(125, 27);
            this.chB_measure3_label.TabIndex = 117;
            this.chB_measure3_label.Text = "dV = ? V";
            this.chB_measure3_label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // chA_measure3_label
            this.chA_measure3_label.BackColor = System.Drawing.Color.Black;
            this.chA_measure3_label.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chA_measure3_label.ForeColor = System.Drawing.Color.Yellow;
            this.chA_measure3_label.Location = new System.Drawing.Point(481, 656);
            this.chA_measure3_label.Name = "chA_measure3_label";
            this.chA_measure3_label.Size = new System.Drawing.Size(125, 27);
            this.chA_measure3_label.TabIndex = 116;
            this.chA_measure3_label.Text = "dV = ? V";
            this.chA_measure3_label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // chB_measure1_label
            this.chB_measure1_label.BackColor = System.Drawing.Color.Black;
            this.chB_measure1_label.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chB_measure1_label.ForeColor = System.Drawing.Color.Red;
            this.chB_measure1_label.Location = new System.Drawing.Point(225, 683);
            this.chB_measure1_label.Name = "chB_measure1_label";
            this.chB_measure1_label.Size = new System.Drawing.Size(125, 27);
            this.chB_measure1_label.TabIndex = 119;
            this.chB_measure1_label.Text = "Vs = ? V";
            this.chB_measure1_label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // chA_measure1_label
            this.chA_measure1_label.BackColor = System.Drawing.Color.Black;
            this.chA_measure1_label.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chA_measure1_label.ForeColor = System.Drawing.Color.Yellow;
            this.chA_measure1_label.Location = new System.Drawing.Point(225, 656);
            this.chA_measure1_label.Name = "chA_measure1_label";
            this.chA_measure1_label.Size = new System.Drawing.Size(125, 27);
            this.chA_measure1_label.TabIndex = 118;
            this.chA_measure1_label.Text = "Vs = ? V";
            this.chA_measure1_label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // metroToolTip1
            this.metroToolTip1.Style = MetroFramework.MetroColorStyle.Blue;
            this.metroToolTip1.StyleManager = null;
            this.metroToolTip1.Theme = MetroFramework.MetroThemeStyle.Light;
            // chA_measure7_label
            this.chA_measure7_label.BackColor = System.Drawing.Color.Black;
            this.chA_measure7_label.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chA_measure7_label.ForeColor = System.Drawing.Color.Yellow;
            this.chA_measure7_label.Location = new System.Drawing.Point(993, 656);
            this.chA_measure7_label.Name = "chA_measure7_label";
            this.chA_measure7_label.Size = new System.Drawing.Size(125, 27);
            this.chA_measure7_label.TabIndex = 123;
            this.chA_measure7_label.Text = "1/dT = ? Hz";
            this.chA_measure7_label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // chB_measure7_label
            this.chB_measure7_label.BackColor = System.Drawing.Color.Black;
            this.chB_measure7_label.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chB_measure7_label.ForeColor = System.Drawing.Color.Red;
            this.chB_measure7_label.Location = new System.Drawing.Point(993, 683);
            this.chB_measure7_label.Name = "chB_measure7_label";
            this.chB_measure7_label.Size = new System.Drawing.Size(125, 27);
            this.chB_measure7_label.TabIndex = 124;
            this.chB_measure7_label.Text = "1/dT = ? Hz";
            this.chB_measure7_label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // settings_button
            this.settings_button.BackgroundImage = global::VelleVan.Properties.Resources.Settings_x48;
            this.settings_button.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.settings_button.Location = new System.Drawing.Point(81, 410);
            this.settings_button.Name = "settings_button";
            this.settings_button.Size = new System.Drawing.Size(48, 48);
            this.settings_button.TabIndex = 131;
            this.settings_button.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.settings_button.UseSelectable = true;
            this.settings_button.Click += new System.EventHandler(this.settings_button_Click);
            // chB_foward_cursor_button
            this.chB_foward_cursor_button.BackgroundImage = global::VelleVan.Properties.Resources.Next_Arrow_Green_x32;
            this.chB_foward_cursor_button.Location = new System.Drawing.Point(1084, 52);
            this.chB_foward_cursor_button.Name = "chB_foward_cursor_button";
            this.chB_foward_cursor_button.Size = new System.Drawing.Size(32, 32);
            this.chB_foward_cursor_button.TabIndex = 130;
            this.chB_foward_cursor_button.UseSelectable = true;
            this.chB_foward_cursor_button.Click += new System.EventHandler(this.chB_foward_cursor_button_Click);
            // chB_backward_cursor_button
            this.chB_backward_cursor_button.BackgroundImage = global::VelleVan.Properties.Resources.Back_Arrow_Green_x32;
            this.chB_backward_cursor_button.Location = new System.Drawing.Point(1008, 52);
            this.chB_backward_cursor_button.Name = "chB_backward_cursor_button";
            this.chB_backward_cursor_button.Size = new System.Drawing.Size(32, 32);
            this.chB_backward_cursor_button.TabIndex = 129;
            this.chB_backward_cursor_button.UseSelectable = true;
            this.chB_backward_cursor_button.Click += new System.EventHandler(this.chB_backward_cursor_button_Click);
            // chB_cursor_button
            this.chB_cursor_button.BackgroundImage = global::VelleVan.Properties.Resources.CHB_Cursor_Start_x32;
            this.chB_cursor_button.Location = new System.Drawing.Point(1046, 52);
            this.chB_cursor_button.Name = "chB_cursor_button";
            this.chB_cursor_button.Size = new System.Drawing.Size(32, 32);
            this.chB_cursor_button.TabIndex = 128;
            this.chB_cursor_button.UseSelectable = true;
            this.chB_cursor_button.Click += new System.EventHandler(this.chB_cursor_button_Click);
            // chA_foward_cursor_button
            this.chA_foward_cursor_button.BackgroundImage = global::VelleVan.Properties.Resources.Next_Arrow_Green_x32;
            this.chA_foward_cursor_button.Location = new System.Drawing.Point(307, 52);
            this.chA_foward_cursor_button.Name = "chA_foward_cursor_button";
            this.chA_foward_cursor_button.Size = new System.Drawing.Size(32, 32);
            this.chA_foward_cursor_button.TabIndex = 127;
            this.chA_foward_cursor_button.UseSelectable = true;
            this.chA_foward_cursor_button.Click += new System.EventHandler(this.chA_foward_cursor_button_Click);
            // chA_backward_cursor_button
            this.chA_backward_cursor_button.BackgroundImage = global::VelleVan.Properties.Resources.Back_Arrow_Green_x32;
            this.chA_backward_cursor_button.Location = new System.Drawing.Point(231, 52);
            this.chA_backward_cursor_button.Name = "chA_backward_cursor_button";
            this.chA_backward_cursor_button.Size = new System.Drawing.Size(32, 32);
            this.chA_backward_cursor_button.TabIndex = 126;
            this.chA_backward_cursor_button.UseSelectable = true;
            this.chA_backward_cursor_button.Click += new System.EventHandler(this.chA_backward_cursor_button_Click);
            // chA_cursor_button
            this.chA_cursor_button.BackgroundImage = global::VelleVan.Properties.Resources.CHA_Cursor_Start_x32;
            this.chA_cursor_button.Location = new System.Drawing.Point(269, 52);
            this.chA_cursor_button.Name = "chA_cursor_button";
            this.chA_cursor_button.Size = new System.Drawing.Size(32, 32);
            this.chA_cursor_button.TabIndex = 125;
            this.chA_cursor_button.UseSelectable = true;
            this.chA_cursor_button.Click += new System.EventHandler(this.chA_cursor_button_Click);
            // cursors_button
            this.cursors_button.BackgroundImage = global::VelleVan.Properties.Resources.Cursor_x48;
            this.cursors_button.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.cursors_button.Location = new System.Drawing.Point(80, 356);
            this.cursors_button.Name = "cursors_button";
            this.cursors_button.Size = new System.Drawing.Size(48, 48);
            this.cursors_button.TabIndex = 122;
            this.cursors_button.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.cursors_button.UseSelectable = true;
            this.cursors_button.Click += new System.EventHandler(this.cursors_button_Click);
            // automeasures_button
            this.automeasures_button.BackgroundImage = global::VelleVan.Properties.Resources.White_Button_x48;
            this.automeasures_button.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.automeasures_button.ForeColor = System.Drawing.Color.White;
            this.automeasures_button.Location = new System.Drawing.Point(16, 572);
            this.automeasures_button.Name = "automeasures_button";
            this.automeasures_button.Size = new System.Drawing.Size(48, 48);
            this.automeasures_button.TabIndex = 109;
            this.automeasures_button.UseSelectable = true;
            this.automeasures_button.Click += new System.EventHandler(this.automeasures_button_Click);
            // full_screenshot_window_button
            this.full_screenshot_window_button.BackgroundImage = global::VelleVan.Properties.Resources.Full_Screenshot_x48;
            this.full_screenshot_window_button.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.full_screenshot_window_button.Location = new System.Drawing.Point(16, 464);
            this.full_screenshot_window_button.Name = "full_screenshot_window_button";
            this.full_screenshot_window_button.Size = new System.Drawing.Size(48, 48);
            this.full_screenshot_window_button.TabIndex = 71;
            this.full_screenshot_window_button.UseSelectable = true;
            this.full_screenshot_window_button.Click += new System.EventHandler(this.full_screenshot_window_button_Click);
            // screenshot_button
            this.screenshot_button.BackgroundImage = global::VelleVan.Properties.Resources.Screenshot_Orange_x48;
            this.screenshot_button.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.screenshot_button.Location = new System.Drawing.Point(16, 410);
            this.screenshot_button.Name = "screenshot_button";
            this.screenshot_button.Size = new System.Drawing.Size(48, 48);
            this.screenshot_button.TabIndex = 69;
            this.screenshot_button.UseSelectable = true;
            this.screenshot_button.Click += new System.EventHandler(this.screenshot_button_Click);
            // status_pictureBox
            this.status_pictureBox.BackgroundImage = global::VelleVan.Properties.Resources.USB_Disconnected_Persa_x32;
            this.status_pictureBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.status_pictureBox.Location = new System.Drawing.Point(15, 690);
            this.status_pictureBox.Name = "status_pictureBox";
            this.status_pictureBox.Size = new System.Drawing.Size(32, 32);
            this.status_pictureBox.TabIndex = 68;
            this.status_pictureBox.TabStop = false;
            // play_pause_button
            this.play_pause_button.BackgroundImage = global::VelleVan.Properties.Resources.Pause_Orange_x48;
            this.play_pause_button.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.play_pause_button.Location = new System.Drawing.Point(16, 518);
            this.play_pause_button.Name = "play_pause_button";
            this.play_pause_button.Size = new System.Drawing.Size(48, 48);
            this.play_pause_button.TabIndex = 67;
            this.play_pause_button.UseSelectable = true;
            this.play_pause_button.Click += new System.EventHandler(this.play_pause_button_Click);
            // grid_button
            this.grid_button.BackgroundImage = global::VelleVan.Properties.Resources.No_Grid_x32;
            this.grid_button.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.grid_button.Location = new System.Drawing.Point(16, 356);
            this.grid_button.Name = "grid_button";
            this.grid_button.Size = new System.Drawing.Size(48, 48);
            this.grid_button.TabIndex = 66;
            this.grid_button.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.grid_button.UseSelectable = true;
            this.grid_button.Click += new System.EventHandler(this.grid_button_Click);
            // logo_pictureBox
            this.logo_pictureBox.BackgroundImage = global::VelleVan.Properties.Resources.Aldavex;
            this.logo_pictureBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.logo_pictureBox.Location = new System.Drawing.Point(15, 14);
            this.logo_pictureBox.Name = "logo_pictureBox";
            this.logo_pictureBox.Size = new System.Drawing.Size(194, 70);
            this.logo_pictureBox.TabIndex = 65;
            this.logo_pictureBox.TabStop = false;
            // down_timebase_button
            this.down_timebase_button.BackgroundImage = global::VelleVan.Properties.Resources.Minus_NightVisionGreen_x32;
            this.down_timebase_button.Location = new System.Drawing.Point(740, 52);
            this.down_timebase_button.Name = "down_timebase_button";
            this.down_timebase_button.Size = new System.Drawing.Size(32, 32);
            this.down_timebase_button.TabIndex = 49;
            this.down_timebase_button.UseSelectable = true;
            this.down_timebase_button.Click += new System.EventHandler(this.down_timebase_button_Click);
            // up_timebase_button
            this.up_timebase_button.BackgroundImage = global::VelleVan.Properties.Resources.Plus_NightVisionGreen_x32;
            this.up_timebase_button.Location = new System.Drawing.Point(575, 52);
            this.up_timebase_button.Name = "up_timebase_button";
            this.up_timebase_button.Size = new System.Drawing.Size(32, 32);
            this.up_timebase_button.TabIndex = 48;
            this.up_timebase_button.UseSelectable = true;
            this.up_timebase_button.Click += new System.EventHandler(this.up_timebase_button_Click);
            // channelB_volts_down_button
            this.channelB_volts_down_button.BackgroundImage = global::VelleVan.Properties.Resources.Minus_Red_x32;
            this.channelB_volts_down_button.Location = new System.Drawing.Point(970, 52);
            this.channelB_volts_down_button.Name = "channelB_volts_down_button";
            this.channelB_volts_down_button.Size = new System.Drawing.Size(32, 32);
            this.channelB_volts_down_button.TabIndex = 45;
            this.channelB_volts_down_button.UseSelectable = true;
            this.channelB_volts_down_button.Click += new System.EventHandler(this.channelB_volts_down_button_Click);
            // channelB_volts_up_button
            this.channelB_volts_up_button.BackgroundImage = global::VelleVan.Properties.Resources.Plus_Red_x32;
            this.channelB_volts_up_button.Location = new System.Drawing.Point(866, 52);
            this.channelB_volts_up_button.Name = "channelB_volts_up_button";
            this.channelB_volts_up_button.Size = new System.Drawing.Size(32, 32);
            this.channelB_volts_up_button.TabIndex = 44;
            this.channelB_volts_up_button.UseSelectable = true;
            this.channelB_volts_up_button.Click += new System.EventHandler(this.channelB_volts_up_button_Click);
            // channelA_volts_down_button
            this.channelA_volts_down_button.BackgroundImage = global::VelleVan.Properties.Resources.Minus_Yellow_x32;
            this.channelA_volts_down_button.Location = new System.Drawing.Point(451, 52);
            this.channelA_volts_down_button.Name = "channelA_volts_down_button";
            this.channelA_volts_down_button.Size = new System.Drawing.Size(32, 32);
            this.channelA_volts_down_button.TabIndex = 40;
            this.channelA_volts_down_button.UseSelectable = true;
            this.channelA_volts_down_button.Click += new System.EventHandler(this.channelA_volts_down_button_Click);
            // channelA_volts_up_button
            this.channelA_volts_up_button.BackgroundImage = global::VelleVan.Properties.Resources.Plus_Yellow_x32;
            this.channelA_volts_up_button.Location = new System.Drawing.Point(347, 52);
            this.channelA_volts_up_button.Name = "channelA_volts_up_button";
            this.channelA_volts_up_button.Size = new System.Drawing.Size(32, 32);
            this.channelA_volts_up_button.TabIndex = 39;
            this.channelA_volts_up_button.UseSelectable = true;
            this.channelA_volts_up_button.Click += new System.EventHandler(this.channelA_volts_up_button_Click);
            // Oscilloscope_Screen
            this.Oscilloscope_Screen.BackColor = System.Drawing.Color.Transparent;
            this.Oscilloscope_Screen.Location = new System.Drawing.Point(224, 128);
            this.Oscilloscope_Screen.Name = "Oscilloscope_Screen";
            this.Oscilloscope_Screen.Size = new System.Drawing.Size(900, 500);
            this.Oscilloscope_Screen.TabIndex = 17;
            this.Oscilloscope_Screen.TabStop = false;
            // background_pictureBox
            this.background_pictureBox.BackColor = System.Drawing.Color.Black;
            this.background_pictureBox.Location = new System.Drawing.Point(174, 98);
            this.background_pictureBox.Name = "background_pictureBox";
            this.background_pictureBox.Size = new System.Drawing.Size(1000, 620);
            this.background_pictureBox.TabIndex = 70;
            this.background_pictureBox.TabStop = false;
            this.background_pictureBox.Click += new System.EventHandler(this.background_pictureBox_Click);
            // cursors_pictureBox
            this.cursors_pictureBox.BackColor = System.Drawing.Color.Transparent;
            this.cursors_pictureBox.Location = new System.Drawing.Point(224, 128);
            this.cursors_pictureBox.Name = "cursors_pictureBox";
            this.cursors_pictureBox.Size = new System.Drawing.Size(900, 500);
            this.cursors_pictureBox.TabIndex = 132;
            this.cursors_pictureBox.TabStop = false;
            this.cursors_pictureBox.Click += new System.EventHandler(this.cursors_pictureBox_Click_1);
            // Form1
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1260, 735);
            this.Controls.Add(this.cursors_pictureBox);
            this.Controls.Add(this.settings_button);
            this.Controls.Add(this.chB_foward_cursor_button);
            this.Controls.Add(this.chB_backward_cursor_button);
            this.Controls.Add(this.chB_cursor_button);
            this.Controls.Add(this.chA_foward_cursor_button);
            this.Controls.Add(this.chA_backward_cursor_button);
            this.Controls.Add(this.chA_cursor_button);
            this.Controls.Add(this.chB_measure7_label);
            this.Controls.Add(this.chA_measure7_label);
            this.Controls.Add(this.cursors_button);
            this.Controls.Add(this.chB_measure1_label);
            this.Controls.Add(this.chA_measure1_label);
            this.Controls.Add(this.chB_measure3_label);
            this.Controls.Add(this.chA_measure3_label);
            this.Controls.Add(this.chB_measure2_label);
            this.Controls.Add(this.chA_measure2_label);
            this.Controls.Add(this.chB_measure6_label);
            this.Controls.Add(this.chA_measure6_label);
            this.Controls.Add(this.chB_measure5_label);
            this.Controls.Add(this.chA_measure5_label);
            this.Controls.Add(this.automeasures_button);
            this.Controls.Add(this.chB_measure4_label);
            this.Controls.Add(this.chA_measure4_label);
            this.Controls.Add(this.mode_label);
            this.Controls.Add(this.running_state_label);
            this.Controls.Add(this.trigger_status_label);
            this.Controls.Add(this.chB_v10_label);
            this.Controls.Add(this.chB_v9_label);
            this.Controls.Add(this.chB_v8_label);
            this.Controls.Add(this.chB_v7_label);
            this.Controls.Add(this.chB_v6_label);
            this.Controls.Add(this.chB_v5_label);
            this.Controls.Add(this.chB_v4_label);
            this.Controls.Add(this.chB_v3_label);
            this.Controls.Add(this.chB_v2_label);
            this.Controls.Add(this.chB_v1_label);
            this.Controls.Add(this.chB_v0_label);
            this.Controls.Add(this.t9_label);
            this.Controls.Add(this.t8_label);
            this.Controls.Add(this.t7_label);
            this.Controls.Add(this.t6_label);
            this.Controls.Add(this.t5_label);
            this.Controls.Add(this.t4_label);
            this.Controls.Add(this.t3_label);
            this.Controls.Add(this.t2_label);
            this.Controls.Add(this.t1_label);
            this.Controls.Add(this.t0_label);
            this.Controls.Add(this.chA_v10_label);
            this.Controls.Add(this.chA_v9_label);
            this.Controls.Add(this.chA_v8_label);
            this.Controls.Add(this.chA_v7_label);
            this.Controls.Add(this.chA_v6_label);
            this.Controls.Add(this.chA_v5_label);
            this.Controls.Add(this.chA_v4_label);
            this.Controls.Add(this.chA_v3_label);
            this.Controls.Add(this.chA_v2_label);
            this.Controls.Add(this.chA_v1_label);
            this.Controls.Add(this.chA_v0_label);
            this.Controls.Add(this.full_screenshot_window_button);
            this.Controls.Add(this.screenshot_button);
            this.Controls.Add(this.status_pictureBox);
            this.Controls.Add(this.play_pause_button);
            this.Controls.Add(this.grid_button);
            this.Controls.Add(this.logo_pictureBox);
            this.Controls.Add(this.trigger_label);
            this.Controls.Add(this.single_shot_reset_button);
            this.Controls.Add(this.trigger_slope_label);
            this.Controls.Add(this.trigger_source_label);
            this.Controls.Add(this.trigger_mode_label);
            this.Controls.Add(this.trigger_slope_comboBox);
            this.Controls.Add(this.trigger_source_comboBox);
            this.Controls.Add(this.trigger_mode_comboBox);
            this.Controls.Add(this.timebase_comboBox);
            this.Controls.Add(this.timebase_label);
            this.Controls.Add(this.down_timebase_button);
            this.Controls.Add(this.up_timebase_button);
            this.Controls.Add(this.Status_label);
            this.Controls.Add(this.channelB_checkBox);
            this.Controls.Add(this.channelB_volts_down_button);
            this.Controls.Add(this.channelB_volts_up_button);
            this.Controls.Add(this.chB_volts_textBox);
            this.Controls.Add(this.channelA_checkBox);
            this.Controls.Add(this.chA_volts_textBox);
            this.Controls.Add(this.channelA_volts_down_button);
            this.Controls.Add(this.channelA_volts_up_button);
            this.Controls.Add(this.Oscilloscope_Screen);
            this.Controls.Add(this.background_pictureBox);
            this.Controls.Add(this.trigger_trackBar);
            this.Controls.Add(this.chB_offset_label);
            this.Controls.Add(this.chA_offset_label);
            this.Controls.Add(this.channelB_offset_trackBar);
            this.Controls.Add(this.channelA_offset_trackBar);
            this.ForeColor = System.Drawing.Color.White;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "Form1";
            this.Resizable = false;
            this.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.Style = MetroFramework.MetroColorStyle.White;
            this.Load += new System.EventHandler(this.Form1_Load);
            ((System.ComponentModel.ISupportInitialize)(this.channelB_offset_trackBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trigger_trackBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.channelA_offset_trackBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.status_pictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.logo_pictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Oscilloscope_Screen)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.background_pictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cursors_pictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
