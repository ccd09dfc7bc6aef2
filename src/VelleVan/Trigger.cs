/*
 * Turns trigger settings from the interface into short newline-terminated ASCII commands and
 * caches each one until a getter encodes it to bytes. Trigger_Initialization loads per-channel
 * calibration offsets from device bytes. Update_Trigger then turns a trackbar position into a
 * 12-bit DAC count from the channel's volts-per-division scale, the Offset_Class step size and
 * those offsets, keeping a separate level string per channel. The mode, slope, source and
 * hysteresis updaters each rebuild one fixed command string. The level getter uses the channel
 * last set by either Update_Trigger or Update_Trigger_Source.
 */
using System;
using System.Linq;
using System.Text;

/******************/
/****** Trigger Controller *******/
/******************/

namespace VelleVan
{
    class Trigger_Class
    {
        /*******************************/
        /******** Variables ************/
        /*******************************/
        private Globals Gbls = new Globals();
        private Offset_Class Offset_Settings = new Offset_Class();
        private Volts_x_Division_Class VoltsxDiv_Settings = new Volts_x_Division_Class();

        /// <summary>
        /// Arguments to Get_Step_Size that select the step for small (false) or large (true)
        /// volts-per-division settings.
        /// </summary>
        private readonly bool 
        Low_Scale_Trigger = false,
        High_Scale_Trigger = true;

        /// <summary>
        /// Static, so the last mode set is shared by every instance.
        /// </summary>
        private static byte
        Trigger_Mode;

        private readonly string 
        Trigger_String_Header = "T ",
        Hysteresis_Trigger_String_Header = "H ";

        private readonly byte 
        External_Trigger = 3;

        /// <summary>
        /// Defaults match a nonzero, non-external mode, a false slope and a false source.
        /// </summary>
        private string 
        Trigger_Mode_String = "r\n",
        Trigger_Mode_Command,
        Trigger_Slope_String = "+\n",
        Trigger_Source_String = "S\n",
        External_Trigger_String = "q\n";

        private bool 
        Trigger_Slope,
        Trigger_Source;

        private string
        Trigger_Slope_Command,
        Trigger_Source_Command,
        External_Trigger_Command;

        private string
        CHA_Trigger_String,
        CHB_Trigger_String,
        Hysteresis_Trigger_String;

        /// <summary>
        /// Calibration corrections in DAC counts, filled only by Trigger_Initialization; until then
        /// they are 0 and add nothing.
        /// </summary>
        private int CHA_Trigger_Offset_Low, CHA_Trigger_Offset_High,
        CHB_Trigger_Offset_Low, CHB_Trigger_Offset_High;

        /*******************************/
        /******** Getter Functions *****/
        /*******************************/
        public bool Get_Trigger_Source()
        {
            return Trigger_Source;
        }

        public byte Get_Trigger_Mode()
        {
            return Trigger_Mode;
        }

        /// <summary>
        /// Returns channel A's level when Trigger_Source is false and channel B's when it is true;
        /// only Update_Trigger builds these strings, so it must have run for the channel now
        /// selected.
        /// </summary>
        public byte[] Get_Trigger_Command()             //callback for trigger level commands
        {
            if (Trigger_Source == false)
            {
                return Encoding.ASCII.GetBytes(CHA_Trigger_String);
            }
            else
            {
                return Encoding.ASCII.GetBytes(CHB_Trigger_String);
            }
        }

        public byte[] Get_Trigger_Mode_Command()         //callback for trigger mode commands
        {
            return Encoding.ASCII.GetBytes(Trigger_Mode_String);
        }

        public byte[] Get_Trigger_Source_Command()         //callback for trigger source commands
        {
            return Encoding.ASCII.GetBytes(Trigger_Source_String);
        }

        public byte[] Get_Trigger_Slope_Command()         //callback for trigger slope commands
        {
            return Encoding.ASCII.GetBytes(Trigger_Slope_String);
        }

        public byte[] Get_External_Trigger_Command()            //callback for trigger mode select
        {
            return Encoding.ASCII.GetBytes(External_Trigger_String);
        }

        /// <summary>
        /// Initialize_Hysteresis_Trigger must run first, since it alone builds this string.
        /// </summary>
        public byte[] Get_Hysteresis_Trigger()
        {
            return Encoding.ASCII.GetBytes(Hysteresis_Trigger_String);
        }

        /*******************************/
        /* Called From Form1 */
        public int Update_Trigger(bool Channel, int Trigger_TrackBar)
        {
            // Returns the new DAC level, caches it as "T <count>\n" for the chosen channel, and
            // records Channel as the trigger source.
            int Old_Trigger = 0;
            int Trigger = 0;
            int Mode_Offset_Low = 0;
            int Mode_Offset_High = 0;
            int Trigger_Output = 0;

            float offset = 0;
            float division = 0;
            float voltage = 0;
            float step = 0;

            string Trigger_String = "";

            //High resolution for high A/div settings
            Trigger_Source = Channel;

            if (Trigger_Source == false)
            {
                Mode_Offset_Low = CHA_Trigger_Offset_Low;
                Mode_Offset_High = CHA_Trigger_Offset_High;
            }
            else if (Trigger_Source == true)
            {
                Mode_Offset_Low = CHB_Trigger_Offset_Low;
                Mode_Offset_High = CHB_Trigger_Offset_High;
            }

            // Graphic_Height cancels in the next two steps, so the shift is Trigger_TrackBar / 30
            // divisions: a value of 300 moves ten divisions.
            Old_Trigger = Offset_Settings.Get_Offset_Value(Trigger_Source);          //current non-shifted trigger level

            /* trackbar value to a displacement across the graphic */
            offset = Globals.Graphic_Height * (Trigger_TrackBar / 300f);            //this equals how much physical displacement the graph has moved

            /* displacement to divisions */
            division = offset / (Globals.Graphic_Height / 10f);                     //this equals how many divisions away from the current trigger position

            /* division to voltage */
            voltage = division * VoltsxDiv_Settings.Get_VoltsxDiv_Scale(Trigger_Source);        //this equals how much voltage to move the trigger by

            // Scale indexes above 4 use the high-scale step and offset. With assumed values:
            // trackbar 60 gives 2 divisions, a scale of 0.5 gives 1.0, and a step of 0.01 gives
            // -round(1.0 / 0.005) = -200, so an old level of 2047 with an offset of 47 becomes
            // 1894. A positive trackbar value lowers the count.
            if (VoltsxDiv_Settings.Get_VoltsxDiv_Index(Trigger_Source) > 4)
            {
                step = Offset_Settings.Get_Step_Size(High_Scale_Trigger);                //grab the applicable dac step size
                                                                             
                Trigger = -1 * (int)Math.Round(voltage / (step/2));                      //each dac count displacement above voltage/(step/2) is an extra dac count

                Trigger_Output = Old_Trigger + Trigger + Mode_Offset_High;               //this is the new dac count
            }
            else
            {
                step = Offset_Settings.Get_Step_Size(Low_Scale_Trigger);

                Trigger = -1 * (int)Math.Round(voltage / (step/2));                      //each dac count displacement above voltage/(step/2) is an extra dac count

                Trigger_Output = Old_Trigger + Trigger + Mode_Offset_Low;               //this is the new dac count
            }

            // Clamped to 0-4095, the range of a 12-bit count.
            if (Trigger_Output > 4095)
            {
                Trigger_Output = 4095;
            }
            else if (Trigger_Output < 0)
            {
                Trigger_Output = 0;
            }

            Trigger_String = Trigger_String_Header + Trigger_Output.ToString() + "\n";

            if (Trigger_Source == false)
            {
                CHA_Trigger_String = Trigger_String;
            }
            else if (Trigger_Source == true)
            {
                CHB_Trigger_String = Trigger_String;
            }

            return Trigger_Output;
        }

        public void Initialize_Hysteresis_Trigger()
        {
            int upper = 15, lower = 15;
            
            // The string is "H 15 15\n" on every call.
            Hysteresis_Trigger_String = upper.ToString() + " " + lower.ToString();
            Hysteresis_Trigger_String = Hysteresis_Trigger_String_Header + Hysteresis_Trigger_String + "\n";
        }

        /// <summary>
        /// Reads four big-endian 16-bit values from the first eight bytes in the order A high, A
        /// low, B high, B low, and stores each as 2047 minus the value; bytes 0x07, 0xD0 (2000)
        /// give 47. C# evaluates operands left to right, so each high byte is read before its low
        /// byte, and input shorter than eight bytes throws IndexOutOfRangeException.
        /// </summary>
        public void Trigger_Initialization(byte[] Input)
        {
            int j = 0;
            CHA_Trigger_Offset_High = 2047 - ((Input[j++] * 256) + Input[j++]);
            CHA_Trigger_Offset_Low = 2047 - ((Input[j++] * 256) + Input[j++]);
            CHB_Trigger_Offset_High = 2047 - ((Input[j++] * 256) + Input[j++]);
            CHB_Trigger_Offset_Low = 2047 - ((Input[j++] * 256) + Input[j++]);

            Console.Write("High A = " + CHA_Trigger_Offset_High + "\n");
            Console.Write("Low A = " + CHA_Trigger_Offset_Low + "\n");
            Console.Write("High B = " + CHB_Trigger_Offset_High + "\n");
            Console.Write("Low B = " + CHB_Trigger_Offset_Low + "\n");

        }

        /*******************************/
        /* called from form */
        public void Update_Trigger_Mode(int Mode)
        {
            // Mode 0 selects "R\n" and every other mode "r\n"; separately, only mode 3 selects
            // "Q\n" for the external command. The cast keeps only the low byte of Mode.
            Trigger_Mode = (byte)Mode;

            if (Mode == 0)
            {
                Trigger_Mode_String = "R\n";
            }
            else
            {
                Trigger_Mode_String = "r\n";
            }

            // A hexadecimal form is kept beside each string, but the getters encode the plain
            // strings.
            Trigger_Mode_Command = Gbls.To_Hexadecimal_String(Trigger_Mode_String);

            if (Mode == External_Trigger)
            {
                External_Trigger_String = "Q\n";
            }
            else
            {
                External_Trigger_String = "q\n";
            }
            External_Trigger_Command = Gbls.To_Hexadecimal_String(External_Trigger_String);
        }

        /*******************************/
        public void Update_Trigger_Slope(bool Slope)
        {
            Trigger_Slope = Slope;

            if (Slope == false)
            {
                Trigger_Slope_String = "+\n";
            }
            else
            {
                Trigger_Slope_String = "-\n";
            }

            Trigger_Slope_Command = Gbls.To_Hexadecimal_String(Trigger_Slope_String);
        }

        public void Update_Trigger_Source(bool Channel)
        {
            // Also changes which cached level Get_Trigger_Command returns.
            Trigger_Source = Channel;

            if (Channel == false)
            {
                Trigger_Source_String = "S\n";
            }
            else
            {
                Trigger_Source_String = "s\n";
            }

            Trigger_Source_Command = Gbls.To_Hexadecimal_String(Trigger_Source_String);
        }
    }
}
