// Stand-in for the two-channel USB oscilloscope that VelleVan drives, a device this machine
// lacks. It plays the device on its standard input and output as shared/oscilloscope-link.md
// describes: commands and replies, the EEPROM, its two inputs sampled at the timebase's sample
// period with each channel's offset and range, triggering, capture timing and scan samples.
// Inputs: --a SHAPE:HZ:VPP[:DC] --b SHAPE:HZ:VPP[:DC], SHAPE sine or square.
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;

namespace VelleVan.Stubs
{
    class Input
    {
        public string Shape = "sine";
        public double Frequency, Vpp, Dc;

        public Input(string Text)
        {
            string[] Fields = Text.Split(':');
            Shape = Fields[0];
            Frequency = double.Parse(Fields[1], CultureInfo.InvariantCulture);
            Vpp = double.Parse(Fields[2], CultureInfo.InvariantCulture);
            Dc = Fields.Length > 3 ? double.Parse(Fields[3], CultureInfo.InvariantCulture) : 0;
        }

        public double Volts(double Time)
        {
            double Phase = Frequency * Time - Math.Floor(Frequency * Time);
            if (Shape == "square")
            {
                return Dc + (Phase < 0.5 ? Vpp / 2 : -Vpp / 2);
            }
            return Dc + Vpp / 2 * Math.Sin(2 * Math.PI * Phase);
        }
    }

    static class Oscilloscope
    {
        // Offset calibration words (A high, A low, B high, B low) and trigger calibration word.
        static readonly int[] Zero = { 2040, 2044, 2052, 2056 };
        const int Trigger_Word = 2047;
        const string Sample_Period_Ids = "0123456789ABCDEFGHIJ";
        static readonly double[] Sample_Periods = { 0.5e-6, 1e-6, 2e-6, 4e-6, 8e-6, 16e-6, 1 / 51200.0, 1 / 25600.0,
            1 / 10240.0, 1 / 5120.0, 1 / 2560.0, 1 / 1024.0, 1 / 512.0, 1 / 50.0, 1 / 20.0, 0.1, 0.2, 0.5, 1, 2 };

        static readonly object Settings = new object();
        static readonly Stopwatch Clock = Stopwatch.StartNew();
        static Stream Output;
        static Input[] Inputs = { new Input("sine:1000:2"), new Input("square:500:4") };
        static bool[] High_Range = { true, true };
        static int[] Offset = { Zero[0], Zero[2] };
        static int Trigger_Level = Trigger_Word, Trigger_Source = 0;
        static bool Auto_Trigger, Falling, Capturing;
        static double Sample_Period = 1 / 51200.0, Last_Scan_Sample = double.MinValue;

        static void Main(string[] Args)
        {
            for (int i = 0; i + 1 < Args.Length; i += 2)
            {
                Inputs[Args[i] == "--a" ? 0 : 1] = new Input(Args[i + 1]);
            }
            Output = Console.OpenStandardOutput();
            StreamReader Commands = new StreamReader(Console.OpenStandardInput(), Encoding.ASCII);
            string Command;
            while ((Command = Commands.ReadLine()) != null)
            {
                lock (Settings)
                {
                    Apply(Command.Trim());
                    Monitor.PulseAll(Settings);
                }
            }
            Environment.Exit(0);
        }

        static void Apply(string Command)
        {
            if (Command.Length == 0)
            {
                return;
            }
            string[] Words = Command.Split(' ');
            int Channel = Words.Length > 1 && char.ToUpper(Words[1][0]) == 'B' ? 1 : 0;
            switch (Command[0])
            {
                case 'E': Send(Encoding.ASCII.GetBytes("0\n")); break;
                case 'V': Send(Encoding.ASCII.GetBytes("VelleVan stand-in 1.0\n")); break;
                case 'e': Send(new byte[] { (byte)'e', Eeprom(int.Parse(Words[1])) }); break;
                case 'P': High_Range[Channel] = char.IsUpper(Words[1][0]); break;
                case 'O': Offset[Channel] = int.Parse(Words[2]); break;
                case 'T': Trigger_Level = int.Parse(Words[1]); break;
                case 'B': Sample_Period = Sample_Periods[Sample_Period_Ids.IndexOf(Command[1])]; break;
                case 'R': Auto_Trigger = true; break;
                case 'r': Auto_Trigger = false; break;
                case '+': Falling = false; break;
                case '-': Falling = true; break;
                case 'S': Trigger_Source = 0; break;
                case 's': Trigger_Source = 1; break;
                case 'c': Scan_Sample(); break;
                case 'C':
                    if (!Capturing)
                    {
                        Capturing = true;
                        new Thread(Capture) { IsBackground = true }.Start();
                    }
                    break;
            }
        }

        static byte Eeprom(int Address)
        {
            int Word = 0;
            if (Address < 56)
            {
                Word = Zero[(Address / 2) % 4];
            }
            else if (Address >= 64 && Address < 72)
            {
                Word = Trigger_Word;
            }
            return (byte)(Address % 2 == 0 ? Word >> 8 : Word & 0xFF);
        }

        static double Step(int Channel)
        {
            return High_Range[Channel] ? 20.0 / 1024 : 1.0 / 1024;
        }

        // Input voltage plus the channel's offset, as an 11-bit sample.
        static int Sample(int Channel, double Time)
        {
            int Calibration = Zero[2 * Channel + (High_Range[Channel] ? 0 : 1)];
            double Volts = Inputs[Channel].Volts(Time) + (Calibration - Offset[Channel]) * Step(Channel) / 2;
            return Math.Max(0, Math.Min(2047, (int)Math.Round(1023 - Volts / Step(Channel))));
        }

        static double Now()
        {
            return Clock.Elapsed.TotalSeconds;
        }

        static void Scan_Sample()
        {
            double Time = Now();
            if (Time - Last_Scan_Sample < Sample_Period)
            {
                Send(new byte[] { (byte)'N' });
                return;
            }
            Last_Scan_Sample = Time;
            int A = Sample(0, Time), B = Sample(1, Time);
            Send(new byte[] { (byte)'S', (byte)(A >> 8), (byte)(A & 0xFF), (byte)(B >> 8), (byte)(B & 0xFF) });
        }

        // Takes 1024 samples, placing the first trigger crossing on sample 512; in normal mode
        // without a crossing it waits for new settings. Sent after the time a real capture takes.
        static void Capture()
        {
            byte[] Frame = new byte[4098];
            double Duration;
            lock (Settings)
            {
                double Start;
                while (true)
                {
                    Start = Now();
                    double Level = (Offset[Trigger_Source] - Trigger_Level + (2047 - Trigger_Word)) * Step(Trigger_Source) / 2;
                    int Crossing = -1;
                    for (int k = 512; k < 512 + 16384 && Crossing < 0; k++)
                    {
                        double Before = Inputs[Trigger_Source].Volts(Start + (k - 1) * Sample_Period);
                        double After = Inputs[Trigger_Source].Volts(Start + k * Sample_Period);
                        if (Falling ? (Before > Level && After <= Level) : (Before < Level && After >= Level))
                        {
                            Crossing = k;
                        }
                    }
                    if (Crossing >= 0)
                    {
                        Start += (Crossing - 512) * Sample_Period;
                        Frame[1] = 2;
                        break;
                    }
                    Frame[1] = 1;
                    if (Auto_Trigger)
                    {
                        break;
                    }
                    Monitor.Wait(Settings);
                }
                Frame[0] = (byte)'D';
                for (int k = 0; k < 1024; k++)
                {
                    int A = Sample(0, Start + k * Sample_Period), B = Sample(1, Start + k * Sample_Period);
                    Frame[2 + 4 * k] = (byte)(A >> 8);
                    Frame[3 + 4 * k] = (byte)(A & 0xFF);
                    Frame[4 + 4 * k] = (byte)(B >> 8);
                    Frame[5 + 4 * k] = (byte)(B & 0xFF);
                }
                Duration = 1024 * Sample_Period + Frame.Length * 10 / 115200.0;
            }
            Thread.Sleep(TimeSpan.FromSeconds(Duration));
            lock (Settings)
            {
                Send(Frame);
                Capturing = false;
            }
        }

        static void Send(byte[] Data)
        {
            lock (Output)
            {
                Output.Write(Data, 0, Data.Length);
                Output.Flush();
            }
        }
    }
}
