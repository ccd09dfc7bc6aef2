using System;
using System.Text;

namespace VelleVan
{
    class Globals
    {
        #region Variables

        //Channel and trigger source (index of the combo boxes)
        public readonly bool Channel_A = false, Channel_B = true;
        public readonly bool Trigger_A = false, Trigger_B = true;

        //ADC step of the high range (V/div index > 4) and of the low range
        public readonly bool High_Step = true, Low_Step = false;

        //Plot mode, as Timebase.Get_Timebase_Mode() gives it
        public readonly bool Sampling_Mode = false, Scan_mode = true;

        //Device commands
        public readonly byte[] Get_Error_Command = Encoding.ASCII.GetBytes("E\n");
        public readonly byte[] Get_Version_Command = Encoding.ASCII.GetBytes("V\n");
        public readonly byte[] Get_Sampling_Mode_Command = Encoding.ASCII.GetBytes("M\n");
        public readonly byte[] Get_Scan_Mode_Command = Encoding.ASCII.GetBytes("m\n");
        public readonly byte[] Get_Capture = Encoding.ASCII.GetBytes("C\n");
        public readonly byte[] Get_Sample = Encoding.ASCII.GetBytes("c\n");

        //Sample index of the timebase ('0'..'5')
        public char Timebase_SampleIndex = '0';

        //Last error text
        public static string Exception = "";

        //COM port chosen in the Connect window
        public static string Port_Name = "";

        //Height of the oscilloscope screen bitmap
        public static int Graphic_Height = 500;

        #endregion

        /// <summary>
        /// Writes the bytes of a text in hexadecimal.
        /// </summary>
        /// <param name="Text">Text to convert.</param>
        public string To_Hexadecimal_String(string Text)
        {
            return BitConverter.ToString(Encoding.ASCII.GetBytes(Text)).Replace("-", "");
        }
    }
}
