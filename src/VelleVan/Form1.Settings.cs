/*
 * Handles settings changes on the main form: which channel the measurement cursors follow, which
 * cursor type is used, and the interface language. Both cursor methods store their new value
 * first, but only touch the screen while Cursors_Enabled is set. When they do, they write the
 * shared per-channel cursor fields and then redraw through Update_Cursors_Screen for
 * Channel_Cursor_Source. The language change saves the choice through Lang and then rewrites each
 * label, combo box and tooltip text from Lang.Get_String. Dispose releases the components
 * container before the base form.
 */
using System;
using System.CodeDom;
using System.Drawing;
using System.IO.Ports;
using System.Threading;
using MetroFramework.Components;
using MetroFramework.Forms;
using Timer = System.Windows.Forms.Timer;
using System.Windows.Forms.VisualStyles;
using System.Media;


namespace VelleVan
{
    public partial class Form1 : MetroForm
    {
        /// <summary>
        /// Stores the channel choice even while cursors are off, so enabling cursors later uses it.
        /// Passing the negated flag hides the other channel's controls and labels, so only one
        /// channel's set is visible at a time.
        /// </summary>
        public void Update_Cursor_Channel_Source(bool Channel)
        {
            Channel_Cursor_Source = Channel;
            if (Cursors_Enabled)
            {
                Show_Cursor_Controls(Channel_Cursor_Source);

                Show_Measurement_Labels(Channel_Cursor_Source);

                Hide_Cursor_Controls(!Channel_Cursor_Source);

                Hide_Measurement_Labels(!Channel_Cursor_Source);


                // Channel was copied into Channel_Cursor_Source at the top, so this branch runs
                // unless one of the calls above changes that field. It wipes the old cursor
                // drawing before showing the picture box and redrawing for the new channel.
                if (Channel == Channel_Cursor_Source)
                {
                    Clear_Oscilloscope_Cursors_Screen();

                    this.cursors_pictureBox.Show();

                    Update_Cursors_Screen(Channel_Cursor_Source);
                }
            }
        }

        /// <summary>
        /// Resets both channels' cursors to fixed starting spots for the chosen type. Labels for
        /// both channels are hidden first, because each type uses a different label count, and only
        /// the selected channel's labels are shown again at the end. A Type that matches no case
        /// keeps the old positions, but the labels are still shown again.
        /// </summary>
        public void Update_Cursor_Type(int Type)
        {
            Cursor_Type = Type;
            if (Cursors_Enabled)
            {
                Hide_Measurement_Labels(Channel_Cursor_Source);
                Hide_Measurement_Labels(!Channel_Cursor_Source);

                switch (Cursor_Type)
                {
                    case (int)Cursor_Menu_Opt.Time_Tracking://Time
                        CHA_Measure_Labels_Number = 4;
                        CHB_Measure_Labels_Number = 4;

                        // Time cursors sit at x 225 and 675. The times are 4.5 and 13.5 timebase
                        // units, which is 50 pixels per unit at both ends (225 / 4.5 = 675 / 13.5
                        // = 50). With a 1 ms setting they read 4.5 ms and 13.5 ms.
                        CHA_Start_Cursor_Point = new Point(225, 5);
                        CHA_End_Cursor_Point = new Point(675, 5);

                        CHB_Start_Cursor_Point = new Point(225, 5);
                        CHB_End_Cursor_Point = new Point(675, 5);

                        CHA_Start_Cursor_Time = 4.5 * Timebase_Settings.Get_Timebase_Setting();
                        CHA_End_Cursor_Time = 13.5 * Timebase_Settings.Get_Timebase_Setting();

                        CHB_Start_Cursor_Time = 4.5 * Timebase_Settings.Get_Timebase_Setting();
                        CHB_End_Cursor_Time = 13.5 * Timebase_Settings.Get_Timebase_Setting();

                        Update_Cursors_Screen(Channel_Cursor_Source);
                        break;
                    case (int)Cursor_Menu_Opt.Voltage_Tracking://Voltage
                        CHA_Measure_Labels_Number = 3;
                        CHB_Measure_Labels_Number = 3;

                        CHA_Start_Cursor_Point = new Point(5, 125);
                        CHA_End_Cursor_Point = new Point(5, 375);

                        CHB_Start_Cursor_Point = new Point(5, 125);
                        CHB_End_Cursor_Point = new Point(5, 375);

                        // Voltage cursors sit at y 125 and 375, each 125 pixels (2.5 × 50) from y
                        // 250. So they start at plus and minus 2.5 times each channel's own
                        // volts-per-division scale. With a scale of 2 V they read +5 V and -5 V.
                        CHA_Start_Cursor_Voltage = 2.5f * VoltsxDiv_Settings.Get_VoltsxDiv_Scale(Gbls.Channel_A);
                        CHA_End_Cursor_Voltage = -2.5f * VoltsxDiv_Settings.Get_VoltsxDiv_Scale(Gbls.Channel_A);

                        CHB_Start_Cursor_Voltage = 2.5f * VoltsxDiv_Settings.Get_VoltsxDiv_Scale(Gbls.Channel_B);
                        CHB_End_Cursor_Voltage = -2.5f * VoltsxDiv_Settings.Get_VoltsxDiv_Scale(Gbls.Channel_B);


                        Update_Cursors_Screen(Channel_Cursor_Source);
                        break;
                    case (int)Cursor_Menu_Opt.Track://Time and Voltage
                        CHA_Measure_Labels_Number = 7;
                        CHB_Measure_Labels_Number = 7;

                        CHA_Start_Cursor_Point = new Point(225, 250);
                        CHA_End_Cursor_Point = new Point(675, 250);

                        
                        CHB_Start_Cursor_Point = new Point(225, 250);
                        CHB_End_Cursor_Point = new Point(675, 250);

                        // Track cursors take their voltages from the captured sample arrays at
                        // indices 256 and 768. Each array must therefore hold at least 769
                        // entries, or the lookup throws IndexOutOfRangeException.
                        CHA_Start_Cursor_xSample = 256;
                        CHA_End_Cursor_xSample = 768;

                        CHB_Start_Cursor_xSample = 256;
                        CHB_End_Cursor_xSample = 768;

                        CHA_Start_Cursor_Voltage = CHA_Cursor_Voltages[CHA_Start_Cursor_xSample];
                        CHA_End_Cursor_Voltage = CHA_Cursor_Voltages[CHA_End_Cursor_xSample];

                        CHB_Start_Cursor_Voltage = CHB_Cursor_Voltages[CHB_Start_Cursor_xSample];
                        CHB_End_Cursor_Voltage = CHB_Cursor_Voltages[CHB_End_Cursor_xSample];

                        Update_Cursors_Screen(Channel_Cursor_Source);
                        break;
                }

                Show_Measurement_Labels(Channel_Cursor_Source);
            }
        }

        public void Update_Language (int New_Language)
        {
            Lang.Set_Language_To_File(New_Language);
            Update_Oscilloscope_Language();
        }

        private void Update_Oscilloscope_Language()
        {
            // Items.Clear drops the selection, so each trigger combo box's index is saved first.
            // It is restored after the translated items are added again in the same order, which
            // keeps the same option selected. An index of -1 (nothing selected) comes back as -1.
            int Trigger_Mode_Current = 0, Trigger_Source_Current = 0, Trigger_Slope_Current = 0;

            channelA_checkBox.Text = Lang.Get_String(Lang.Str_ChannelA);
            channelB_checkBox.Text = Lang.Get_String(Lang.Str_ChannelB);
            timebase_label.Text = Lang.Get_String(Lang.Str_Timebase);
            chA_offset_label.Text = Lang.Get_String(Lang.Str_CHA_Offset);
            chB_offset_label.Text = Lang.Get_String(Lang.Str_CHB_Offset);

            trigger_label.Text = Lang.Get_String(Lang.Str_Trigger);
            trigger_source_label.Text = Lang.Get_String(Lang.Str_Trigger_Source);
            trigger_mode_label.Text = Lang.Get_String(Lang.Str_Trigger_Mode);
            trigger_slope_label.Text = Lang.Get_String(Lang.Str_Trigger_Slope);

            // Trigger_Initializing is true only while the three trigger combo boxes are rebuilt
            // and their selections put back.
            Trigger_Initializing = true;

            Trigger_Mode_Current = trigger_mode_comboBox.SelectedIndex;
            trigger_mode_comboBox.Items.Clear();
            trigger_mode_comboBox.Items.Add(Lang.Get_String(Lang.Str_Auto));
            trigger_mode_comboBox.Items.Add(Lang.Get_String(Lang.Str_Normal));
            trigger_mode_comboBox.Items.Add(Lang.Get_String(Lang.Str_Singleshot));
            trigger_mode_comboBox.SelectedIndex = Trigger_Mode_Current;


            Trigger_Source_Current = trigger_source_comboBox.SelectedIndex;
            trigger_source_comboBox.Items.Clear();
            trigger_source_comboBox.Items.Add(Lang.Get_String(Lang.Str_ChannelA));
            trigger_source_comboBox.Items.Add(Lang.Get_String(Lang.Str_ChannelB));
            trigger_source_comboBox.SelectedIndex = Trigger_Source_Current;


            Trigger_Slope_Current = trigger_slope_comboBox.SelectedIndex;
            trigger_slope_comboBox.Items.Clear();
            trigger_slope_comboBox.Items.Add(Lang.Get_String(Lang.Str_Rising));
            trigger_slope_comboBox.Items.Add(Lang.Get_String(Lang.Str_Falling));
            trigger_slope_comboBox.SelectedIndex = Trigger_Slope_Current;
            Trigger_Initializing = false;

           
            single_shot_reset_button.Text = Lang.Get_String(Lang.Str_Singleshot_Reset);

            // The status label is set to the connected text whenever the language changes,
            // whatever the link state.
            Status_label.Text = Lang.Get_String(Lang.Str_Connected);

            // Tooltips are set again so the hover text follows the new language as well.
            metroToolTip1.SetToolTip(grid_button, Lang.Get_String(Lang.Str_Grid));
            metroToolTip1.SetToolTip(screenshot_button, Lang.Get_String(Lang.Str_Screenshot));
            metroToolTip1.SetToolTip(full_screenshot_window_button, Lang.Get_String(Lang.Str_Printscreen));
            metroToolTip1.SetToolTip(play_pause_button, Lang.Get_String(Lang.Str_RunPause));
            metroToolTip1.SetToolTip(automeasures_button, Lang.Get_String(Lang.Str_Automeasures));
            metroToolTip1.SetToolTip(cursors_button, Lang.Get_String(Lang.Str_Cursors));
            metroToolTip1.SetToolTip(settings_button, Lang.Get_String(Lang.Str_Settings));

        }

        /// <summary>
        /// Empty click handlers, kept so the event wiring on these picture boxes still resolves.
        /// </summary>
        private void cursors_pictureBox_Click_1(object sender, EventArgs e)
        {

        }

        private void background_pictureBox_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Disposes the components container only on an explicit dispose (disposing true), then
        /// lets MetroForm release the form itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
