/*
 * Unit tests of the settings classes, run without the form or a device. Each test calls their
 * update methods, then checks the DAC values they compute, the clamping at the ends of each range
 * and the ASCII commands they build. The offset and trigger tests first load calibration bytes
 * laid out as the EEPROM holds them, high byte first. Parallel runs are disabled because every
 * instance of a class reads and writes the same statics, so two tests at once would see each
 * other's settings.
 */
using System.Text;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VelleVan.Tests
{
    // The controllers keep their state in statics, as Form1 shares it: every test leaves
    // the timebase at 1 ms/div and both channels at 1 V/div, where Form1 starts.
    public class Offset_Class_Tests
    {
        private readonly Offset_Class Offset = new Offset_Class();
        private readonly Volts_x_Division_Class VoltsxDiv = new Volts_x_Division_Class();

        public Offset_Class_Tests()
        {
            // Sample index 0: A high 2040, A low 2044, B high 2052, B low 2056; index 1: 1000, 1004, 1012, 1016.
            byte[] Eeprom = new byte[56];
            // i % 8 repeats the eight words, so the four words of sample index k come from the
            // first set when k is even and from the second when k is odd.
            int[] Words = { 2040, 2044, 2052, 2056, 1000, 1004, 1012, 1016 };
            for (int i = 0; i < 28; i++)
            {
                // High byte first, as Offset_Initilization rebuilds each word as Offsets[2i] * 256
                // + Offsets[2i + 1].
                Eeprom[2 * i] = (byte)(Words[i % 8] >> 8);
                Eeprom[2 * i + 1] = (byte)(Words[i % 8] & 0xFF);
            }
            Offset.Offset_Initilization(Eeprom);
            Offset.Set_Offsets(0);
        }

        [Fact]
        public void Offset_DAC_follows_the_value_the_V_div_and_the_range()
        {
            // Value 150 is 0 V: (150 - 150) / 30 adds nothing, so the DAC is the A high
            // calibration word itself.
            Offset.Update_Offset(false, 150);
            Assert.Equal(2040, Offset.Get_Offset_Value(false));

            // One division up at 1 V/div, high range: 1 V / (20/2048 V) = 102.4 counts.
            Offset.Update_Offset(false, 180);
            // Math.Round(102.4) gives 102, added to the zero word 2040.
            Assert.Equal(2142, Offset.Get_Offset_Value(false));

            // At 200 mV/div the low range: 0.2 V / (1/2048 V) = 409.6 counts over the low range's zero.
            VoltsxDiv.Decrease_Scale(false);
            VoltsxDiv.Decrease_Scale(false);
            Offset.Update_Offset(false, 180);
            Assert.Equal(2044 + 410, Offset.Get_Offset_Value(false));
            // Two steps up bring channel A back to 1 V/div.
            VoltsxDiv.Increase_Scale(false);
            VoltsxDiv.Increase_Scale(false);
        }

        [Fact]
        public void Offset_DAC_is_clamped_to_12_bits()
        {
            for (int i = 0; i < 2; i++) VoltsxDiv.Increase_Scale(true);
            // From 1 V/div two steps up reach 5 V/div on B. Value 300 is five divisions, 25 V, or
            // 2560 counts over B's high zero 2052; 4612 clamps to 4095, and value 0 gives 2052 -
            // 2560 = -508, clamped to 0.
            Offset.Update_Offset(true, 300);
            Assert.Equal(4095, Offset.Get_Offset_Value(true));
            Offset.Update_Offset(true, 0);
            Assert.Equal(0, Offset.Get_Offset_Value(true));
            for (int i = 0; i < 2; i++) VoltsxDiv.Decrease_Scale(true);
        }

        [Fact]
        public void Set_Offsets_picks_the_calibration_of_the_sample_index()
        {
            // Index 1 selects words 4 to 7; B high is word 4 + 2 + 0 = 6, which is 1012, and value
            // 150 adds nothing to it.
            Offset.Set_Offsets(1);
            Offset.Update_Offset(true, 150);
            Assert.Equal(1012, Offset.Get_Offset_Value(true));
            Offset.Set_Offsets(0);
        }

        [Fact]
        public void Offset_command_names_the_channel_updated_last()
        {
            // A at 150 stays 2040; B at 180 is 2052 + 102 = 2154. Get_Offset_Command follows the
            // last update, B, while the initialization command is built for the channel passed in.
            Offset.Update_Offset(false, 150);
            Offset.Update_Offset(true, 180);
            Assert.True(Offset.Get_Offset_Channel());
            Assert.Equal("O B 2154\n", Encoding.ASCII.GetString(Offset.Get_Offset_Command()));
            Assert.Equal("O A 2040\n", Encoding.ASCII.GetString(Offset.Get_Offset_Initialization_Command(false)));
        }
    }

    public class Timebase_Tests
    {
        private readonly Timebase Timebase_Settings = new Timebase();

        private string Command(byte[] Bytes)
        {
            return Encoding.ASCII.GetString(Bytes);
        }

        private void Press(int Zoom, int Times)
        {
            // Calls Update_Timebase Times times with the same Zoom step.
            for (int i = 0; i < Times; i++) Timebase_Settings.Update_Timebase(Zoom);
        }

        [Fact]
        public void Index_is_clamped_at_both_ends()
        {
            // Thirty presses overshoot both ends: the index stops at 23 on top and at 1, a 1e-6
            // setting, at the bottom.
            Press(+1, 30);
            Assert.Equal(23, Timebase_Settings.Get_Timebase_Index());
            Assert.Equal("BJ\n", Command(Timebase_Settings.Get_Timebase_Command()));
            Press(-1, 30);
            Assert.Equal(1, Timebase_Settings.Get_Timebase_Index());
            Assert.Equal(1e-6, Timebase_Settings.Get_Timebase_Setting());
            // Nine steps up from index 1 return to index 10, the 1 ms/div start.
            Press(+1, 9);
        }

        [Fact]
        public void Scan_mode_from_200_ms_per_division_and_back()
        {
            // Six steps from 1 ms/div reach 100 ms/div, still Sampling_Mode (false); the seventh,
            // 200 ms/div, gives Scan_mode (true), and one step back returns to sampling.
            Press(+1, 6);
            Assert.False(Timebase_Settings.Get_Timebase_Mode());
            Press(+1, 1);
            Assert.True(Timebase_Settings.Get_Timebase_Mode());
            Assert.Equal("BD\n", Command(Timebase_Settings.Get_Timebase_Command()));
            Press(-1, 1);
            Assert.False(Timebase_Settings.Get_Timebase_Mode());
            Press(-1, 6);
        }

        [Fact]
        public void Auto_period_and_sample_period_follow_the_timebase()
        {
            // A step of 0 leaves the index at 1 ms/div, as the -9, +15 and -6 presses after it,
            // summing to zero, confirm.
            Timebase_Settings.Update_Timebase(0);
            Assert.Equal("a 3125\n", Command(Timebase_Settings.Get_AutoPeriod_Command()));
            Assert.Equal("B6\n", Command(Timebase_Settings.Get_Timebase_Command()));
            Assert.Equal(1 / 51200.0, Timebase_Settings.Get_SamplePeriod(), 12);
            Press(-1, 9);
            // Index 1 gives 1000, and index 16, 100 ms/div, gives 62500.
            Assert.Equal("a 1000\n", Command(Timebase_Settings.Get_AutoPeriod_Command()));
            Press(+1, 15);
            Assert.Equal("a 62500\n", Command(Timebase_Settings.Get_AutoPeriod_Command()));
            Press(-1, 6);
        }
    }

    public class Volts_x_Division_Tests
    {
        private readonly Volts_x_Division_Class VoltsxDiv = new Volts_x_Division_Class();

        [Fact]
        public void Index_is_clamped_at_both_ends()
        {
            // Five presses up end at 5 V and ten down at 10 mV, more than either end needs, so
            // both show the clamping; six steps up from 10 mV restore 1 V/div.
            for (int i = 0; i < 5; i++) VoltsxDiv.Increase_Scale(false);
            Assert.Equal("5 V", VoltsxDiv.Get_VoltsxDiv_String_Value(false));
            for (int i = 0; i < 10; i++) VoltsxDiv.Decrease_Scale(false);
            Assert.Equal("10 mV", VoltsxDiv.Get_VoltsxDiv_String_Value(false));
            Assert.Equal(0.01f, VoltsxDiv.Get_VoltsxDiv_Scale(false));
            for (int i = 0; i < 6; i++) VoltsxDiv.Increase_Scale(false);
        }

        [Fact]
        public void Range_command_switches_between_index_4_and_5()
        {
            // One step down from 1 V/div is 500 mV/div, still the high range with an upper-case B;
            // the second, 200 mV/div, is index 4 and gives lower-case b. A, untouched, stays upper
            // case.
            VoltsxDiv.Decrease_Scale(true);
            Assert.Equal("P B\n", Encoding.ASCII.GetString(VoltsxDiv.Get_VoltsxDiv_Command(true)));
            VoltsxDiv.Decrease_Scale(true);
            Assert.Equal("P b\n", Encoding.ASCII.GetString(VoltsxDiv.Get_VoltsxDiv_Command(true)));
            Assert.Equal("P A\n", Encoding.ASCII.GetString(VoltsxDiv.Get_VoltsxDiv_Command(false)));
            VoltsxDiv.Increase_Scale(true);
            Assert.Equal("P B\n", Encoding.ASCII.GetString(VoltsxDiv.Get_VoltsxDiv_Command(true)));
            VoltsxDiv.Increase_Scale(true);
            Assert.Equal("D B\n", Encoding.ASCII.GetString(VoltsxDiv.Get_Coupling_Command(true)));
        }
    }

    public class Trigger_Class_Tests
    {
        private readonly Trigger_Class Trigger = new Trigger_Class();
        private readonly Offset_Class Offset = new Offset_Class();

        public Trigger_Class_Tests()
        {
            // All 28 calibration words are 2040, so channel A's offset at value 150 is 2040
            // whatever the range.
            byte[] Eeprom = new byte[56];
            for (int i = 0; i < 28; i++)
            {
                Eeprom[2 * i] = 2040 >> 8;
                Eeprom[2 * i + 1] = 2040 & 0xFF;
            }
            Offset.Offset_Initilization(Eeprom);
            Offset.Set_Offsets(0);
            Offset.Update_Offset(false, 150);
            // Reset because the height is a static that other code may change.
            Globals.Graphic_Height = 500;
            // Trigger words: A high 2000, A low 2047, B high 2047, B low 2047.
            Trigger.Trigger_Initialization(new byte[] { 2000 >> 8, 2000 & 0xFF, 0x07, 0xFF, 0x07, 0xFF, 0x07, 0xFF });
        }

        [Fact]
        public void Trigger_DAC_follows_the_trackbar_offset_and_the_calibration()
        {
            // Offset 2040, correction 2047 - 2000 = 47.
            Assert.Equal(2087, Trigger.Update_Trigger(false, 0));
            // 30 trackbar steps = 1 division = 1 V = 102.4 counts down.
            Assert.Equal(2087 - 102, Trigger.Update_Trigger(false, 30));
            // 2087 - 102 = 1985, sent for trigger source A (false).
            Assert.Equal("T 1985\n", Encoding.ASCII.GetString(Trigger.Get_Trigger_Command()));
            Assert.False(Trigger.Get_Trigger_Source());
        }

        [Fact]
        public void Trigger_DAC_is_clamped_to_12_bits()
        {
            // Larger trackbar values lower the DAC: 3000 clamps at 0 and -3000 at 4095.
            Assert.Equal(0, Trigger.Update_Trigger(false, 3000));
            Assert.Equal(4095, Trigger.Update_Trigger(false, -3000));
        }

        [Fact]
        public void Mode_slope_and_source_commands()
        {
            // Mode 0 sends R and q, mode 3 sends r and Q; below, the slope sends - for true and +
            // for false, and the source sends s for B and S for A.
            Trigger.Update_Trigger_Mode(0);
            Assert.Equal("R\n", Encoding.ASCII.GetString(Trigger.Get_Trigger_Mode_Command()));
            Assert.Equal("q\n", Encoding.ASCII.GetString(Trigger.Get_External_Trigger_Command()));
            Trigger.Update_Trigger_Mode(3);
            Assert.Equal("r\n", Encoding.ASCII.GetString(Trigger.Get_Trigger_Mode_Command()));
            Assert.Equal("Q\n", Encoding.ASCII.GetString(Trigger.Get_External_Trigger_Command()));
            Assert.Equal(3, Trigger.Get_Trigger_Mode());
            Trigger.Update_Trigger_Slope(true);
            Assert.Equal("-\n", Encoding.ASCII.GetString(Trigger.Get_Trigger_Slope_Command()));
            Trigger.Update_Trigger_Slope(false);
            Assert.Equal("+\n", Encoding.ASCII.GetString(Trigger.Get_Trigger_Slope_Command()));
            Trigger.Update_Trigger_Source(true);
            Assert.Equal("s\n", Encoding.ASCII.GetString(Trigger.Get_Trigger_Source_Command()));
            Trigger.Update_Trigger_Source(false);
            Assert.Equal("S\n", Encoding.ASCII.GetString(Trigger.Get_Trigger_Source_Command()));
            Trigger.Initialize_Hysteresis_Trigger();
            Assert.Equal("H 15 15\n", Encoding.ASCII.GetString(Trigger.Get_Hysteresis_Trigger()));
            // Back to mode 0 for the other tests.
            Trigger.Update_Trigger_Mode(0);
        }
    }
}
