using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using Xunit;

namespace VelleVan.Tests
{
    public class UART_Tests
    {
        // A device beside the stand-in's port path whose reply to an EEPROM read, "e" and the byte,
        // reaches the line in two parts, 0.3 s apart, as a serial line may deliver it.
        [Fact]
        public void Eeprom_read_waits_for_the_whole_reply()
        {
            string Port = Environment.GetEnvironmentVariable("VELLEVAN_PORT") + "-eeprom";
            // socat cannot listen where a file of that name is left from an earlier run.
            File.Delete(Port);
            // head consumes the five bytes of "e 64\n" before the split reply is sent.
            Process Device = Process.Start("socat", "UNIX-LISTEN:" + Port + " SYSTEM:\"head -c 5 >/dev/null; printf e; sleep 0.3; printf A\"");
            try
            {
                Assert.True(Oscilloscope.Wait(() => File.Exists(Port)));
                UART Uart = new UART();
                Assert.Equal(1, Uart.OpenPort(Port));
                byte[] Input = new byte[2];
                Assert.Equal(1, Uart.Send_Data(Encoding.ASCII.GetBytes("e 64\n"), 0, 5));
                Assert.Equal(1, Uart.Read_Eeprom_Data(Input, 0, 2));
                Assert.Equal((byte)'A', Input[1]);
                Uart.ClosePort();
            }
            finally
            {
                // socat ends after the one exchange; it is killed only if it has not.
                if (!Device.WaitForExit(2000)) Device.Kill();
                File.Delete(Port);
            }
        }
    }
}
