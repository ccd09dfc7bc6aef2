using System;
using System.Text;

namespace VelleVan
{
    class Offset_Class
    {
        #region Variables
        private Globals Gbls = new Globals();
        private Volts_x_Division_Class VoltsxDiv_Settings = new Volts_x_Division_Class();

        //Calibration words of the EEPROM: A high, A low, B high, B low for each sample index
        private static int[] Calibration = new int[28];

        private static byte Sample_Index;

        //Offset DAC of each channel and the channel updated last
        private static int CHA_Offset;
        private static int CHB_Offset;
        private static bool Offset_Channel;
        #endregion

        #region "Get/Set Functions"

        /// <summary>
        /// GETTER of the offset DAC value (0..4095).
        /// </summary>
        /// <param name="Channel">Channel A or B.</param>
        public int Get_Offset_Value(bool Channel)
        {
            if (Channel == Gbls.Channel_A)
            {
                return CHA_Offset;
            }
            else
            {
                return CHB_Offset;
            }
        }

        /// <summary>
        /// GETTER of the channel updated last.
        /// </summary>
        public bool Get_Offset_Channel()
        {
            return Offset_Channel;
        }

        /// <summary>
        /// GETTER of the offset command of the channel updated last (Byte[]).
        /// </summary>
        public byte[] Get_Offset_Command()
        {
            return Get_Offset_Initialization_Command(Offset_Channel);
        }

        /// <summary>
        /// GETTER of the offset command (Byte[]).
        /// </summary>
        /// <param name="Channel">Channel A or B.</param>
        public byte[] Get_Offset_Initialization_Command(bool Channel)
        {
            string Channel_Name = (Channel == Gbls.Channel_A) ? "A" : "B";

            return Encoding.ASCII.GetBytes("O " + Channel_Name + " " + Get_Offset_Value(Channel).ToString() + "\n");
        }

        /// <summary>
        /// GETTER of the ADC step in volts.
        /// </summary>
        /// <param name="High_Step">High range (V/div index > 4) or low range.</param>
        public float Get_Step_Size(bool High_Step)
        {
            if (High_Step == Gbls.High_Step)
            {
                return 20f / 1024f;
            }
            else
            {
                return 1f / 1024f;
            }
        }
        #endregion

        #region "Functions"

        /// <summary>
        /// Keeps the offset calibration words (EEPROM bytes 0..55).
        /// </summary>
        /// <param name="Offsets">EEPROM bytes, high byte first.</param>
        public void Offset_Initilization(byte[] Offsets)
        {
            for (int i = 0; i < Calibration.Length; i++)
            {
                Calibration[i] = (Offsets[2 * i] * 256) + Offsets[(2 * i) + 1];
            }
        }

        /// <summary>
        /// Picks the calibration of a sample index.
        /// </summary>
        /// <param name="Index">Sample index of the timebase (0..6).</param>
        public void Set_Offsets(byte Index)
        {
            Sample_Index = Index;
        }

        /// <summary>
        /// Updates the offset DAC of a channel.
        /// </summary>
        /// <param name="Channel">Channel A or B.</param>
        /// <param name="Value">300 - offset trackbar.</param>
        public void Update_Offset(bool Channel, int Value)
        {
            bool High_Range = VoltsxDiv_Settings.Get_VoltsxDiv_Index(Channel) > 4;
            float Step = Get_Step_Size(High_Range);
            int Zero = Calibration[(4 * Sample_Index) + (Channel == Gbls.Channel_A ? 0 : 2) + (High_Range ? 0 : 1)];

            float Voltage = (Value - 150) / 30f * VoltsxDiv_Settings.Get_VoltsxDiv_Scale(Channel);
            int Offset = Zero + (int)Math.Round(Voltage / (Step / 2));

            Offset = Math.Max(0, Math.Min(4095, Offset));

            if (Channel == Gbls.Channel_A)
            {
                CHA_Offset = Offset;
            }
            else
            {
                CHB_Offset = Offset;
            }
            Offset_Channel = Channel;
        }

        #endregion
    }
}
