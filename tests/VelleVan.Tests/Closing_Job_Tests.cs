/*
 * Covers the ways the program ends, plus one cursor case that needs an untouched form. Each test
 * builds its own Oscilloscope and acts through the form. It then checks the message box text and
 * that the program closed; for a user close it also checks that the serial port ended closed and
 * the form disposed. The using blocks dispose the Oscilloscope even when an assertion fails.
 */
using System;
using System.Diagnostics;
using System.IO.Ports;
using Xunit;
using static VelleVan.Tests.Oscilloscope;

namespace VelleVan.Tests
{
    // The jobs that end the program, each with a Form1 of its own.
    public class Closing_Job_Tests
    {
        [Fact]
        public void Job_01_no_port_chosen_shows_device_not_found_and_closes()
        {
            using (Oscilloscope Scope = new Oscilloscope(null))
            {
                Assert.Equal("Error: Device not found", Answer_Message_Box());
                Assert.True(Scope.Closed());
            }
        }

        [Fact]
        public void Job_16_close_stops_acquisition_closes_the_port_and_exits()
        {
            using (Oscilloscope Scope = new Oscilloscope())
            {
                // The SerialPort is taken from Form1's uart field before closing, so its IsOpen
                // can still be read once the form is gone.
                SerialPort Port = Scope.Field<UART>("uart").myPort;
                Assert.True(Port.IsOpen);
                Scope.Do(() => Scope.Form.Close());
                Assert.True(Scope.Closed());
                Assert.False(Port.IsOpen);
                Assert.True(Scope.Form.IsDisposed);
            }
        }

        [Fact]
        public void Job_17_lost_device_shows_the_error_and_closes()
        {
            using (Oscilloscope Scope = new Oscilloscope())
            {
                // pkill -f matches whole command lines, here a mono process run from the device's
                // build folder; ending it mid-run makes the port fail, and the form must report
                // that and close.
                Process.Start("pkill", "-f \"^mono .*stubs/Oscilloscope/bin/\"").WaitForExit();
                Assert.Equal("Error: Input/output error on the port", Answer_Message_Box());
                Assert.True(Scope.Closed());
            }
        }
    }

    // Cases that need a Form1 fresh from its start, each with a Form1 of its own.
    public class Fresh_Start_Tests
    {
        [Fact]
        public void Job_10_track_cursor_stops_at_the_first_and_last_samples()
        {
            using (Oscilloscope Scope = new Oscilloscope())
            {
                // Paused before B is ever the cursor source: B's cursor samples span pixels 0 to 899.
                Scope.Click("play_pause_button");
                // The condition never holds, so the call only waits out its timeout.
                Wait(() => false, 1);
                Scope.Click("cursors_button");
                Scope.Click("settings_button");
                Scope.Choose(Window(Open => Open is Settings_Window), "cursor_source_chB");
                Func<string> Ts = () => Scope.Text("chB_measure4_label");

                // At 1 ms/div the 900 pixels cover 18 ms, 20 us each: pixel 899 is 17.98 ms, and
                // forward there leaves the cursor on the last sample.
                Scope.Click_Screen(899, 250);
                Scope.Click("chB_foward_cursor_button");
                Assert.Equal("Ts = 17.98 ms", Ts());
                Scope.Click("chB_backward_cursor_button");
                Assert.Equal("Ts = 17.96 ms", Ts());
                Scope.Click_Screen(899, 250);
                Assert.Equal("Ts = 17.98 ms", Ts());

                Scope.Click_Screen(0, 250);
                Scope.Click("chB_foward_cursor_button");
                Scope.Click_Screen(0, 250);
                Assert.Equal("Ts = 0.00 ns", Ts());
                Scope.Click_Screen(1, 250);
                Scope.Click("chB_backward_cursor_button");
                Assert.Equal("Ts = 20.00 us", Ts());
            }
        }
    }
}
