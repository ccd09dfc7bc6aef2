/*
 * Steps the scope's horizontal scale through a fixed table of seconds-per-division entries and
 * builds the ASCII commands that carry the choice. Update_Timebase moves a static index one entry
 * up or down and clamps it. It then derives a sample code for Offset_Class, toggles a slow mode
 * across the 100 ms/200 ms boundary, and caches the "B" timebase command and, outside slow mode,
 * the "a" auto-period command. The command getters only encode those cached strings, so they
 * return empty arrays until Update_Timebase has run. The index and command strings are static and
 * shared by every instance, while the mode and setting are per instance.
 */
using System;
using System.Linq;
using System.Text;

/******************/
/****** Timebase Controller *******/
/******************/

namespace VelleVan
{
    /// <summary>
    /// Pairs one scale in seconds per division with the ID character sent after the "B" header; six
    /// entries share ID '1', so an ID alone does not identify a scale.
    /// </summary>
    public struct Valid_Timebase
    {
        public double Time;
        public char ID;
        
        public Valid_Timebase(double time, char id)
        {
            Time = time;
            ID = id;
        }
    }

    class Timebase
    {
        /*******************************/
        /***** Valid Timebase Array ****/
        /*******************************/
        /*
         * The valid timebases of the device are:
         * 
         * 500 ns/div, ID code = '0'
         * 1 us/div,   ID code = '1'
         * 2 us/div,   ID code = '1'
         * 5 us/div,   ID code = '1'
         * 10 us/div,  ID code = '1'
         * 20 us/div,  ID code = '1'
         * 50 us/div,  ID code = '1'
         * 100 us/div, ID code = '2'
         * 200 us/div, ID code = '3'
         * 500 us/div, ID code = '5'
         * 1 ms/div,   ID code = '6'
         * 2 ms/div,   ID code = '7'
         * 5 ms/div,   ID code = '8'
         * 10 ms/div,  ID code = '9'
         * 20 ms/div,  ID code = 'A'
         * 50 ms/div,  ID code = 'B'
         * 100 ms/div, ID code = 'C'
         * 200 ms/div, ID code = 'D'
         * 500 ms/div, ID code = 'E'
         * 1 s/div,    ID code = 'F'
         * 2 s/div,    ID code = 'G'
         * 5 s/div,    ID code = 'H'
         * 10 s/div,   ID code = 'I'
         * 20 s/div,   ID code = 'J'
         */
        private Valid_Timebase[] ValidTimebases = new[]
        {
            new Valid_Timebase(500e-9, '0'),
            new Valid_Timebase(1e-6, '1'),     
            new Valid_Timebase(2e-6, '1'),
            new Valid_Timebase(5e-6, '1'),        
            new Valid_Timebase(10e-6, '1'),
            new Valid_Timebase(20e-6, '1'),
            new Valid_Timebase(50e-6, '1'),
            new Valid_Timebase(100e-6, '2'),
            new Valid_Timebase(200e-6, '3'),
            new Valid_Timebase(500e-6, '5'),
            new Valid_Timebase(1e-3, '6'),
            new Valid_Timebase(2e-3, '7'),
            new Valid_Timebase(5e-3, '8'),
            new Valid_Timebase(10e-3, '9'),
            new Valid_Timebase(20e-3, 'A'),
            new Valid_Timebase(50e-3, 'B'),
            new Valid_Timebase(100e-3, 'C'),
            new Valid_Timebase(200e-3, 'D'),
            new Valid_Timebase(500e-3, 'E'),
            new Valid_Timebase(1, 'F'),
            new Valid_Timebase(2, 'G'),
            new Valid_Timebase(5, 'H'),
            new Valid_Timebase(10, 'I'),
            new Valid_Timebase(20, 'J')
        };

        /// <summary>
        /// Indexed by the position of an ID character in the sequence '0'-'9' followed by 'A'-'J',
        /// twenty entries in all; Get_SamplePeriod returns the reciprocal of the selected entry.
        /// </summary>
        private double[] Prescalers = new[]
        {
            2e6,
            1e6,
            500e3,
            250e3,
            125e3,
            62.5e3,
            51.2e3,
            25.6e3,
            10.24e3,
            5.12e3,
            2.56e3,
            1.024e3,
            512,
            50,
            20,
            10,
            5,
            2,
            1,
            .5
        };

        /*******************************/
        /******** Variables ************/
        /*******************************/
        private Globals Gbls = new Globals();
        private Offset_Class Offset_Settings = new Offset_Class();

        /// <summary>
        /// Start value 10 is the 1 ms/div entry, matching the Timebase_Setting default of 1e-3.
        /// </summary>
        private static byte
        Timebase_Index = 10,
        New_Timebase_Index = 10;

        private static string
        AutoPeriod_String_Header = "a ",
        AutoPeriod_String = "";

        private static string
        Timebase_String_Header = "B",
        Timebase_String = "";

        /// <summary>
        /// Set when a step moves above 100 ms/div and cleared when a step moves back below 200
        /// ms/div; while it is set, the auto-period string is not rebuilt.
        /// </summary>
        private bool Timebase_Mode;

        private double Timebase_Setting = 1e-3;

        public byte[] Get_AutoPeriod_Command()
        {
            return Encoding.ASCII.GetBytes(AutoPeriod_String);
        }

        public byte[] Get_Timebase_Command()
        {
            return Encoding.ASCII.GetBytes(Timebase_String);
        }

        public bool Get_Timebase_Mode()
        {
            return Timebase_Mode;
        }

        public byte Get_Timebase_Index()
        {
            return Timebase_Index;
        }

        /// <summary>
        /// The switch maps '0'-'9' to prescaler indexes 0-9 and 'A'-'J' to 10-19. At the default 1
        /// ms/div the ID is '6', so the prescaler is 51.2e3 and the result is 1/51200, about
        /// 19.5e-6 s.
        /// </summary>
        public double Get_SamplePeriod()
        {
            double prescaler = 0;
            switch(ValidTimebases[Timebase_Index].ID)
            {
                case '0':
                    prescaler = Prescalers[0];
                    break;
                case '1':
                    prescaler = Prescalers[1];
                    break;
                case '2':
                    prescaler = Prescalers[2];
                    break;
                case '3':
                    prescaler = Prescalers[3];
                    break;
                case '4':
                    prescaler = Prescalers[4];
                    break;
                case '5':
                    prescaler = Prescalers[5];
                    break;
                case '6':
                    prescaler = Prescalers[6];
                    break;
                case '7':
                    prescaler = Prescalers[7];
                    break;
                case '8':
                    prescaler = Prescalers[8];
                    break;
                case '9':
                    prescaler = Prescalers[9];
                    break;
                case 'A':
                    prescaler = Prescalers[10];
                    break;
                case 'B':
                    prescaler = Prescalers[11];
                    break;
                case 'C':
                    prescaler = Prescalers[12];
                    break;
                case 'D':
                    prescaler = Prescalers[13];
                    break;
                case 'E':
                    prescaler = Prescalers[14];
                    break;
                case 'F':
                    prescaler = Prescalers[15];
                    break;
                case 'G':
                    prescaler = Prescalers[16];
                    break;
                case 'H':
                    prescaler = Prescalers[17];
                    break;
                case 'I':
                    prescaler = Prescalers[18];
                    break;
                case 'J':
                    prescaler = Prescalers[19];
                    break;
            }

            return 1/prescaler;
        }

        public double Get_Timebase_Setting()
        {
            return Timebase_Setting;
        }

        /*******************************/
        /*******************************/
        /* called from form1 */
        public void Update_Timebase(int Zoom)
        {
            // Zoom sets only the direction: 1 or more moves one entry slower, -1 or less one entry
            // faster, and 0 leaves New_Timebase_Index at its value from the last call, which
            // equals Timebase_Index.
            double Old_Timebase = 1e-3, New_Timebase = 1e-3, New_AutoPeriod = 0;

            if (Zoom >= 1)
            {
                New_Timebase_Index = (byte)(Timebase_Index + 1);
                
            }
            else if(Zoom <= -1)
            {
                New_Timebase_Index =  (byte)(Timebase_Index - 1);
            }

            // Clamps to entries 1 through 23, so the 500 ns/div entry at index 0 is never chosen
            // here; from index 1 a step down gives 0, which is raised back to 1.
            if (New_Timebase_Index < 1)
            {
                New_Timebase_Index = 1;
            }
            else if (New_Timebase_Index > (ValidTimebases.Length - 1))
            {
                New_Timebase_Index = (byte)(ValidTimebases.Length - 1);
            }
           
            Old_Timebase = ValidTimebases[Timebase_Index].Time;
            New_Timebase = ValidTimebases[New_Timebase_Index].Time;

            Timebase_Setting = New_Timebase;

            Timebase_Index = New_Timebase_Index;

            //force to allowable timebases
            Gbls.Timebase_SampleIndex = ValidTimebases[Timebase_Index].ID;

            //if it's numeric
            if(Gbls.Timebase_SampleIndex.ToString().All(char.IsNumber))
            {
                //if this value is too large (allowable)
                if (char.GetNumericValue(Gbls.Timebase_SampleIndex) > 5)
                {
                    Gbls.Timebase_SampleIndex = '0';
                }
            }
            else //else it's an id char
            {
                Gbls.Timebase_SampleIndex = '0';
            }

            // Only IDs '0' through '5' reach Offset_Class unchanged, and larger digits and letters
            // become '0': 500 us/div passes 5, while 1 ms/div (ID '6') and 20 ms/div (ID 'A') pass
            // 0.
            Offset_Settings.Set_Offsets((byte)(char.GetNumericValue(Gbls.Timebase_SampleIndex)));

            // The mode changes only when a step crosses the boundary: 100 ms to 200 ms sets it,
            // 200 ms to 100 ms clears it, and steps on one side, or a Zoom of 0, keep the old
            // value.
            if(New_Timebase > 100e-3 && Old_Timebase < 200e-3)
            {
                Timebase_Mode = true;
            }
            else if(New_Timebase < 200e-3 && Old_Timebase > 100e-3)
            {
                Timebase_Mode = false;
            }

            if (!Timebase_Mode)
            {
                // The auto period is 100 times the per-division time counted in 32 us units,
                // clamped to 1000-62500. At 1 ms/div, 0.1 / 32e-6 = 3125 gives "a 3125\n"; 10
                // us/div gives 31, which is raised to 1000; 20 ms/div gives exactly 62500.
                New_AutoPeriod = Math.Round((100 * ValidTimebases[Timebase_Index].Time) / 32e-6);
                if (New_AutoPeriod > 62500)                 //max value allowed for cm4
                {
                    New_AutoPeriod = 62500;
                }
                else if (New_AutoPeriod < 1000)             //min value allowed for the cm4
                {
                    New_AutoPeriod = 1000;
                }

                AutoPeriod_String = AutoPeriod_String_Header + New_AutoPeriod.ToString() + "\n";
            }
            
            // Rebuilt on every call, for example "B6\n" at 1 ms/div and "B1\n" for any entry from
            // 1 to 50 us/div.
            Timebase_String = Timebase_String_Header + ValidTimebases[Timebase_Index].ID.ToString() + "\n";
        }
    }
}
