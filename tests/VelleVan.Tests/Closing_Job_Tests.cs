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
                Process.Start("pkill", "-f \"^mono .*stubs/Oscilloscope/bin/\"").WaitForExit();
                Assert.Equal("Error: Input/output error on the port", Answer_Message_Box());
                Assert.True(Scope.Closed());
            }
        }
    }
}
