/*
 * End-to-end tests of the running form. xUnit builds one Oscilloscope for the class and hands it
 * to every test, so the form, its settings and the device connection carry from one test to the
 * next. Each test therefore returns what it changed to the start values the next one expects. A
 * test acts on named controls through the fixture, then polls with Wait until labels or the drawn
 * screen show the result of a later capture. Screen checks look for Yellow (channel A) or Red
 * (channel B) pixels at points and bands worked out from 50-pixel divisions.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static VelleVan.Tests.Oscilloscope;

namespace VelleVan.Tests
{
    // One test a job of shared/jobs.md, through the running Form1 and the device stand-in:
    // channel A is a 1 kHz sine of 2 Vpp, channel B a 500 Hz square of 4 Vpp. On the 900 x 500
    // screen, 0 V is y = 250 and a division is 50 pixels; the trigger point is x = 450.
    public class Job_Tests : IClassFixture<Oscilloscope>
    {
        private readonly Oscilloscope Scope;

        /// <summary>
        /// xUnit passes the same fixture instance to each test's new class instance.
        /// </summary>
        public Job_Tests(Oscilloscope Scope)
        {
            this.Scope = Scope;
        }

        [Fact]
        public void Job_01_start_and_connect()
        {
            // These are the start values, connected, sampling mode and 1 ms/div, that later tests
            // restore.
            Assert.Equal("Connected", Scope.Text("Status_label"));
            Assert.Equal("Sampling Mode", Scope.Text("mode_label"));
            Assert.Equal("1 ms", Scope.Text("timebase_comboBox"));
        }

        [Fact]
        public void Job_02_live_capture_in_sampling_mode()
        {
            Scope.Mark_Screen();
            Assert.True(Wait(Scope.Redrawn));
            Assert.Equal("Triggered", Scope.Text("trigger_status_label"));
            // A rises through 0 V at the trigger point and peaks a quarter period (12.5 px) later.
            Assert.True(Scope.Trace_Near(Yellow, 450, 250));
            // At 1 ms/div one 1 ms period spans a 50-pixel division, so a quarter is 12.5 pixels,
            // x 462; the 1 V peak at 1 V/div is 50 pixels above y 250.
            Assert.True(Scope.Trace_Near(Yellow, 462, 200));
            // B's square at +2 V and -2 V.
            Assert.True(Scope.Trace(Red, new Rectangle(0, 148, 900, 5)));
            Assert.True(Scope.Trace(Red, new Rectangle(0, 348, 900, 5)));
        }

        [Fact]
        public void Job_03_volts_per_division()
        {
            Scope.Click("channelA_volts_up_button");
            Assert.Equal("2 V", Scope.Text("chA_volts_textBox"));
            // Label vN shows (N - 5) divisions times the V/div: v10 is 5 x 2 V and v4 is -1 x 2 V;
            // B's v0 and v6 below follow the same rule at 500 mV.
            Assert.Equal("10 V", Scope.Text("chA_v10_label"));
            Assert.Equal("-2 V", Scope.Text("chA_v4_label"));
            // The sine's 1 V peak now stands half a division above 0 V.
            Assert.True(Wait(() => Scope.Trace_Near(Yellow, 462, 225) && !Scope.Trace(Yellow, new Rectangle(0, 190, 900, 20))));

            Scope.Click("channelB_volts_down_button");
            Assert.Equal("500 mV", Scope.Text("chB_volts_textBox"));
            Assert.Equal("-2.5 V", Scope.Text("chB_v0_label"));
            Assert.Equal("500 mV", Scope.Text("chB_v6_label"));
            // Plus and minus 2 V at 500 mV/div are four divisions, 200 pixels, from 250: y 50 and
            // 450.
            Assert.True(Wait(() => Scope.Trace(Red, new Rectangle(0, 48, 900, 5)) && Scope.Trace(Red, new Rectangle(0, 448, 900, 5))));

            // These restore A and B to 1 V/div.
            Scope.Click("channelA_volts_down_button");
            Scope.Click("channelB_volts_up_button");
            Assert.Equal("1 V", Scope.Text("chA_volts_textBox"));
            Assert.True(Wait(() => Scope.Trace_Near(Yellow, 462, 200)));
        }

        [Fact]
        public void Job_04_channel_offset()
        {
            // 30 steps up is one division: the sine's peak moves from y = 200 to y = 150.
            Scope.Scroll("channelA_offset_trackBar", 180);
            // The trigger trackbar follows the offset to the same value, so the level moves with
            // the trace and A's rising 0 V crossing stays on x 450, now at y 200.
            Assert.Equal(180, Scope.Get(() => Find<TrackBar>(Scope.Form, "trigger_trackBar").Value));
            Assert.True(Wait(() => Scope.Trace_Near(Yellow, 462, 150) && Scope.Trace_Near(Yellow, 450, 200)));
            Assert.Equal("Triggered", Scope.Text("trigger_status_label"));

            Scope.Scroll("channelA_offset_trackBar", 150);
            Assert.Equal(150, Scope.Get(() => Find<TrackBar>(Scope.Form, "trigger_trackBar").Value));
            Assert.True(Wait(() => Scope.Trace_Near(Yellow, 462, 200)));
        }

        // Presses a timebase button as a user does, waiting for each change to reach the device.
        private void Press(string Button, int Times)
        {
            for (int i = 0; i < Times; i++)
            {
                Scope.Click(Button);
                // Timebase_Changed is Form1's own field; the next click waits until it reads
                // false.
                Assert.True(Wait(() => !Scope.Field<bool>("Timebase_Changed")));
            }
        }

        [Fact]
        public void Job_05_timebase()
        {
            Press("up_timebase_button", 1);
            Assert.Equal("2 ms", Scope.Text("timebase_comboBox"));
            // Each t label is two divisions further on: t1 is 2 x 2 ms, and t9, at 18 divisions
            // the right edge, is 18 x 2 ms.
            Assert.Equal("4 ms", Scope.Text("t1_label"));
            Assert.Equal("36 ms", Scope.Text("t9_label"));
            // At 2 ms/div the sine's quarter period is 6.25 pixels.
            Assert.True(Wait(() => Scope.Trace_Near(Yellow, 456, 200) && !Scope.Trace_Near(Yellow, 462, 200)));

            // Eight steps down from 2 ms/div reach 5 us/div, where the same rule gives t1 10 us
            // and t9 90 us.
            Press("down_timebase_button", 8);
            Assert.Equal("5 us", Scope.Text("timebase_comboBox"));
            Assert.Equal("10 us", Scope.Text("t1_label"));
            Assert.Equal("90 us", Scope.Text("t9_label"));

            // Fourteen steps up from 5 us/div reach 200 ms/div, where the mode label turns to
            // scan; one step down turns it back, and six more return to 1 ms/div.
            Press("up_timebase_button", 14);
            Assert.Equal("200 ms", Scope.Text("timebase_comboBox"));
            Assert.True(Wait(() => Scope.Text("mode_label") == "Scan Mode"));
            Press("down_timebase_button", 1);
            Assert.True(Wait(() => Scope.Text("mode_label") == "Sampling Mode"));
            Press("down_timebase_button", 6);
            Assert.Equal("1 ms", Scope.Text("timebase_comboBox"));
            Assert.True(Wait(() => Scope.Trace_Near(Yellow, 462, 200)));
        }

        [Fact]
        public void Job_06_scan_mode()
        {
            Press("up_timebase_button", 7);
            Assert.True(Wait(() => Scope.Text("mode_label") == "Scan Mode"));
            Func<int> Right_End = () =>
            {
                Bitmap Screen = Scope.Screen();
                // LastOrDefault on an int range gives 0 when no column holds yellow, so an empty
                // screen reads as a right end of 0.
                return Enumerable.Range(0, 900).LastOrDefault(x => Count(Screen, new Rectangle(x, 0, 1, 500), Yellow) > 0);
            };
            // 50 samples a second across 18 divisions of 200 ms: the screen fills in 3.6 s.
            Assert.True(Wait(() => Right_End() > 100));
            // The right end grows by another 100 pixels and then drops below the earlier reading,
            // which shows the trace starting again from the left.
            int Before = Right_End();
            Assert.True(Wait(() => Right_End() > Before + 100));
            Assert.True(Wait(() => Right_End() < Before));
            Press("down_timebase_button", 7);
            Assert.True(Wait(() => Scope.Text("mode_label") == "Sampling Mode"));
        }

        [Fact]
        public void Job_07_trigger()
        {
            // Level: 5 divisions above 0 V, over the 1 V peak.
            Scope.Scroll("trigger_trackBar", 300);
            Assert.True(Wait(() => Scope.Text("trigger_status_label") == "Not Triggered"));
            // Back at 150 the level is 0 V again, and the sine crosses it.
            Scope.Scroll("trigger_trackBar", 150);
            Assert.True(Wait(() => Scope.Text("trigger_status_label") == "Triggered"));

            // Slope: falling through 0 V at the trigger point, the trough a quarter period later.
            Scope.Select("trigger_slope_comboBox", 1);
            Assert.True(Wait(() => Scope.Trace_Near(Yellow, 462, 300)));
            // Source B, falling: the square's falling edge at the trigger point.
            Scope.Select("trigger_source_comboBox", 1);
            // B's 500 Hz square spends 50 pixels in each half, so x 440 still lies in the +2 V
            // half (y 150) and x 460 in the -2 V half (y 350).
            Assert.True(Wait(() => Scope.Trace_Near(Red, 440, 150) && Scope.Trace_Near(Red, 460, 350)));
            // Source A and the rising slope are restored, confirmed by the peak back at 462, 200.
            Scope.Select("trigger_source_comboBox", 0);
            Scope.Select("trigger_slope_comboBox", 0);
            Assert.True(Wait(() => Scope.Trace_Near(Yellow, 462, 200)));

            // Single-Shot: one capture, then another only after the reset button.
            Assert.False(Scope.Get(() => Find<Button>(Scope.Form, "single_shot_reset_button").Enabled));
            // Index 2 enables the reset button; the first Wait lets the one capture through, and
            // none follows within the next Wait until reset is pressed.
            Scope.Select("trigger_mode_comboBox", 2);
            Assert.True(Scope.Get(() => Find<Button>(Scope.Form, "single_shot_reset_button").Enabled));
            Wait(() => false, 1);
            Scope.Mark_Screen();
            Assert.False(Wait(Scope.Redrawn, 1.5));
            Scope.Click("single_shot_reset_button");
            Assert.True(Wait(Scope.Redrawn));

            // Normal: no capture while the level is over the signal.
            Scope.Select("trigger_mode_comboBox", 1);
            Scope.Scroll("trigger_trackBar", 300);
            Wait(() => false, 1);
            Scope.Mark_Screen();
            Assert.False(Wait(Scope.Redrawn, 1.5));
            // Lowering the level back to 150 lets a crossing, and so a redraw, happen again.
            Scope.Scroll("trigger_trackBar", 150);
            Assert.True(Wait(Scope.Redrawn));

            // Index 0, the start mode, must give a redraw with no further change.
            Scope.Select("trigger_mode_comboBox", 0);
            Scope.Mark_Screen();
            Assert.True(Wait(Scope.Redrawn));
        }

        [Fact]
        public void Job_08_channel_on_off()
        {
            Scope.Click("automeasures_button");
            // Clearing A's box hides A's measure labels and, on the next capture, every yellow
            // pixel, while B's labels stay visible.
            Scope.Do(() => Find<CheckBox>(Scope.Form, "channelA_checkBox").Checked = false);
            Assert.False(Scope.Visible("chA_measure1_label"));
            Assert.True(Scope.Visible("chB_measure1_label"));
            Scope.Mark_Screen();
            Assert.True(Wait(() => Scope.Redrawn() && !Scope.Trace(Yellow, new Rectangle(0, 0, 900, 500))));

            Scope.Do(() => Find<CheckBox>(Scope.Form, "channelA_checkBox").Checked = true);
            Assert.True(Scope.Visible("chA_measure1_label"));
            Assert.True(Wait(() => Scope.Trace_Near(Yellow, 462, 200)));
            Scope.Click("automeasures_button");
            Assert.False(Scope.Visible("chA_measure1_label"));
        }

        // A measurement label's value in the base unit: "f = 1.00 kHz" is 1000.
        private double Measure(string Label)
        {
            string[] Words = Scope.Text(Label).Split(' ');
            // Words[2] is the number and Words[3] the unit. Only the unit's first letter sets the
            // scale: k, m or u, and 1 for V, Hz or any other unit.
            double Scale = Words[3].StartsWith("k") ? 1e3 : Words[3].StartsWith("m") ? 1e-3 : Words[3].StartsWith("u") ? 1e-6 : 1;
            return double.Parse(Words[2]) * Scale;
        }

        [Fact]
        public void Job_09_automeasures()
        {
            Scope.Click("automeasures_button");
            Assert.True(Scope.Visible("chA_measure1_label"));
            Assert.True(Wait(() => Scope.Text("chA_measure6_label").StartsWith("f = ") && Scope.Text("chA_measure1_label").StartsWith("Vpp = ")), Scope.Text("chA_measure6_label") + "|" + Scope.Text("chA_measure1_label"));
            // For the 2 Vpp, 1 kHz sine: about 2 V, -1 V, +1 V, near 0 V, 1 ms and 1 kHz; for B's
            // 4 Vpp, 500 Hz square, about 4 V and 500 Hz.
            Assert.InRange(Measure("chA_measure1_label"), 1.9, 2.1);
            Assert.InRange(Measure("chA_measure2_label"), -1.05, -0.95);
            Assert.InRange(Measure("chA_measure3_label"), 0.95, 1.05);
            Assert.InRange(Measure("chA_measure4_label"), -0.05, 0.05);
            Assert.InRange(Measure("chA_measure5_label"), 0.98e-3, 1.02e-3);
            Assert.InRange(Measure("chA_measure6_label"), 980, 1020);
            Assert.InRange(Measure("chB_measure1_label"), 3.9, 4.1);
            Assert.InRange(Measure("chB_measure6_label"), 490, 510);
            Scope.Click("automeasures_button");
            Assert.False(Scope.Visible("chA_measure1_label"));
        }

        [Fact]
        public void Job_10_cursors()
        {
            Scope.Click("cursors_button");
            Assert.True(Scope.Visible("chA_foward_cursor_button"));
            // Track cursors at x = 225 and 675 of 900 pixels, 18 ms in all.
            Assert.True(Wait(() => Scope.Text("chA_measure4_label") == "Ts = 4.50 ms"));
            Assert.Equal("Te = 13.50 ms", Scope.Text("chA_measure5_label"));
            Assert.Equal("dT = 9.00 ms", Scope.Text("chA_measure6_label"));
            Assert.Equal("1/dT = 111.11 Hz", Scope.Text("chA_measure7_label"));
            Assert.StartsWith("Vs = ", Scope.Text("chA_measure1_label"));

            // Forward moves the start cursor one pixel, 20 us. chA_cursor_button then selects the
            // end cursor, which backward moves 20 us down to 13.48 ms.
            Scope.Click("chA_foward_cursor_button");
            Assert.Equal("Ts = 4.52 ms", Scope.Text("chA_measure4_label"));
            Scope.Click("chA_cursor_button");
            Scope.Click("chA_backward_cursor_button");
            Assert.Equal("Te = 13.48 ms", Scope.Text("chA_measure5_label"));

            // A click on the screen places the selected cursor, here the end cursor.
            Scope.Click_Screen(450, 200);
            Assert.Equal("Te = 9.00 ms", Scope.Text("chA_measure5_label"));
            // x 450 is the trigger point, where the sine crosses 0 V, so the voltage read there is
            // near 0.
            Assert.InRange(Measure("chA_measure2_label"), -0.15, 0.15);

            // This reselects the start cursor, then hides the cursors and their labels.
            Scope.Click("chA_cursor_button");
            Scope.Click("cursors_button");
            Assert.False(Scope.Visible("chA_foward_cursor_button"));
            Assert.False(Scope.Visible("chA_measure1_label"));
        }

        [Fact]
        public void Job_11_settings_window()
        {
            Scope.Click("cursors_button");
            Scope.Click("settings_button");
            Form Settings = Window(Open => Open is Settings_Window);
            Action<string> Choose = Item => Scope.Choose(Settings, Item);

            Choose("cursor_source_chB");
            Assert.True(Scope.Visible("chB_foward_cursor_button"));
            Assert.False(Scope.Visible("chA_foward_cursor_button"));
            // With time cursors, B's labels shift: Ts moves to measure1 and 1/dT to measure4, and
            // measure5 is hidden.
            Choose("cursor_type_time_menu");
            Assert.Equal("Ts = 4.50 ms", Scope.Text("chB_measure1_label"));
            Assert.Equal("1/dT = 111.11 Hz", Scope.Text("chB_measure4_label"));
            Assert.False(Scope.Visible("chB_measure5_label"));
            // Both time cursors on one spot: dT is 0 and 1/dT has no value, as an unfound frequency.
            Scope.Click_Screen(450, 100);
            Scope.Click("chB_cursor_button");
            Scope.Click_Screen(450, 100);
            // The second press reselects the start cursor, so later choices begin from it.
            Scope.Click("chB_cursor_button");
            Assert.Equal("1/dT = ? Hz", Scope.Text("chB_measure4_label"));

            Choose("language_spanish_menu");
            Assert.Equal("Canal A", Scope.Text("channelA_checkBox"));
            Assert.Equal("Base de tiempo", Scope.Text("timebase_label"));
            Assert.Equal("Configuración", Scope.Get(() => Find<Label>(Settings, "settings_label").Text));
            Assert.True(Wait(() => Scope.Text("trigger_status_label") == "Disparado"));
            // A new Language instance reads 1 too, so the choice is not held by the form's
            // instance alone.
            Assert.Equal(1, new Language().Get_Language());

            Choose("language_english_menu");
            Assert.Equal("Channel A", Scope.Text("channelA_checkBox"));
            Assert.Equal(0, new Language().Get_Language());
            Choose("cursor_type_track_menu");
            Choose("cursor_source_chA");

            // Paused, no capture redraws the cursors: each choice does. A at 2 V/div, B at 1 V/div.
            Scope.Click("cursors_button");
            Scope.Click("channelA_volts_up_button");
            Scope.Click("play_pause_button");
            Wait(() => false, 1);
            Scope.Click("cursors_button");
            // Voltage cursors sit 2.5 divisions above and below 0 V, at y 125 and 375: 5.00 V at
            // A's 2 V/div, and plus and minus 2.50 V at B's 1 V/div.
            Choose("cursor_type_voltage_menu");
            Assert.Equal("Vs = 5.00 V", Scope.Text("chA_measure1_label"));
            Choose("cursor_source_chB");
            Assert.Equal("Vs = 2.50 V", Scope.Text("chB_measure1_label"));
            Assert.Equal("Ve = -2.50 V", Scope.Text("chB_measure2_label"));
            // B's start cursor placed on the top edge steps back down.
            Scope.Click_Screen(5, 0);
            // The top edge, y 0, is five divisions up, 5.00 V at 1 V/div; a pixel is 1 V / 50 =
            // 0.02 V, so forward gives 4.98 V.
            Assert.Equal("Vs = 5.00 V", Scope.Text("chB_measure1_label"));
            Scope.Click("chB_foward_cursor_button");
            Assert.Equal("Vs = 4.98 V", Scope.Text("chB_measure1_label"));
            // Back on track cursors, the times are still 4.50 and 13.50 ms, untouched by the
            // voltage cursor moves.
            Choose("cursor_type_track_menu");
            Assert.Equal("Ts = 4.50 ms", Scope.Text("chB_measure4_label"));
            Assert.Equal("Te = 13.50 ms", Scope.Text("chB_measure5_label"));
            // The rest restores source A, closes the window, hides the cursors, resumes and sets A
            // back to 1 V/div.
            Choose("cursor_source_chA");
            Scope.Do(() => Settings.Close());
            Scope.Click("cursors_button");
            Scope.Click("play_pause_button");
            Scope.Click("channelA_volts_down_button");
        }

        [Fact]
        public void Job_12_grid_on_off()
        {
            // A vertical grid line's first dash.
            Func<int> Grid_Pixel = () => Scope.Get(() => ((Bitmap)Find<PictureBox>(Scope.Form, "background_pictureBox").Image).GetPixel(100, 35).ToArgb());
            // x 100 is two divisions across, on a vertical grid line: green with the grid on,
            // black with it off.
            Assert.Equal(Color.Green.ToArgb(), Grid_Pixel());
            Scope.Click("grid_button");
            Assert.Equal(Color.Black.ToArgb(), Grid_Pixel());
            Scope.Click("grid_button");
            Assert.Equal(Color.Green.ToArgb(), Grid_Pixel());
        }

        [Fact]
        public void Job_13_run_pause()
        {
            Scope.Click("play_pause_button");
            Assert.Equal("Pause", Scope.Text("running_state_label"));
            // While paused, the timebase buttons and A's offset trackbar are disabled, and no
            // redraw comes after the wait.
            Assert.False(Scope.Get(() => Find<Button>(Scope.Form, "up_timebase_button").Enabled));
            Assert.False(Scope.Get(() => Find<TrackBar>(Scope.Form, "channelA_offset_trackBar").Enabled));
            Wait(() => false, 1);
            Scope.Mark_Screen();
            Assert.False(Wait(Scope.Redrawn, 1.5));

            Scope.Click("play_pause_button");
            Assert.Equal("Running", Scope.Text("running_state_label"));
            // Running again re-enables them, and captures resume.
            Assert.True(Scope.Get(() => Find<Button>(Scope.Form, "up_timebase_button").Enabled));
            Assert.True(Wait(Scope.Redrawn));
        }

        [Fact]
        public void Job_14_screenshot()
        {
            string File_Name = Path.Combine(Path.GetTempPath(), "VelleVan_screenshot.bmp");
            // Deleting first keeps a file left by an earlier run from passing the checks;
            // File.Delete does nothing when the file is missing.
            File.Delete(File_Name);
            // BeginInvoke queues the click without waiting for it. Invoke would wait, and the
            // modal Save As dialog the click opens would then hold the test's thread until the
            // dialog closed.
            Scope.Form.BeginInvoke((MethodInvoker)(() => Find<Button>(Scope.Form, "screenshot_button").PerformClick()));

            Form Dialog = Window(Open => Open.Text == "Save As");
            Dialog.Invoke((MethodInvoker)(() =>
            {
                ComboBox[] Boxes = Dialog.Controls.OfType<ComboBox>().ToArray();
                // Within the dialog, the DropDownList box picks the first file type and the
                // DropDown box takes the path, and then Save is pressed.
                Boxes.First(Box => Box.DropDownStyle == ComboBoxStyle.DropDownList).SelectedIndex = 0;
                Boxes.First(Box => Box.DropDownStyle == ComboBoxStyle.DropDown).Text = File_Name;
                Dialog.Controls.OfType<Button>().First(Button => Button.Text == "Save").PerformClick();
            }));
            Assert.Equal("Message: Screenshot saved", Answer_Message_Box());

            using (Bitmap Saved = new Bitmap(File_Name))
            {
                // The saved image is 1000 x 620, larger than the 900 x 500 screen, and its pixel
                // at 100, 35 is green like the grid pixel checked in Job_12.
                Assert.Equal(new Size(1000, 620), Saved.Size);
                Assert.Equal(Color.Green.ToArgb(), Saved.GetPixel(100, 35).ToArgb());
            }
            // A BMP file starts with the two bytes BM, read here as the first two characters of
            // its text.
            Assert.Equal("BM", new string(File.ReadAllText(File_Name).Take(2).ToArray()));
        }

        [Fact]
        public void Job_15_full_window_screenshot_without_a_capture_saves_nothing()
        {
            // Alt+PrtSc puts nothing on this machine's clipboard: no Save As, and the program runs on.
            Scope.Click("full_screenshot_window_button");
            // No Save As form within the wait shows nothing was saved; a redraw afterwards shows
            // acquisition still runs.
            Assert.False(Wait(() => Scope.Get(() => Application.OpenForms.Cast<Form>().Any(Open => Open.Text == "Save As")), 2));
            Scope.Mark_Screen();
            Assert.True(Wait(Scope.Redrawn));
        }
    }
}
