using System;
using System.Windows.Forms;

namespace VelleVan
{
    /// <summary>
    /// Maps a per-channel index to a volts/div scale, its label and a hardware command.
    /// </summary>
    class Volts_x_Division_Class
    {
        #region Variables
        private Globals Gbls = new Globals();

        //Index possíveis para o Volts/Div
        private float[] VoltsxDiv_Scales = new float[] { 0.01f, 0.02f, 0.05f, 0.1f, 0.2f, 0.5f, 1, 2, 5 };
        //Strings possíveis para o Volts/Div
        private string[] VoltsxDiv_Strings = new string[] { "10 mV", "20 mV", "50 mV", "100 mV", "200 mV", "500 mV", "1 V", "2 V", "5 V" };

        /// <summary>
        /// The indices are static, so every instance shares them, including the one inside
        /// Trigger_Class. Both start at 6 (1 V), which is why the initial commands use the
        /// uppercase form. The scale and label arrays must keep the same length and order.
        /// </summary>
        private static byte CHA_Index = 6;
        private static byte CHB_Index = 6;
        private static string CHA_VoltsxDiv_String = "P A\n";
        private static string CHB_VoltsxDiv_String = "P B\n";
        private static string CHA_Coupling_String = "D A\n";
        private static string CHB_Coupling_String = "D B\n";
        #endregion

        #region "Get/Set Functions"

        /// <summary>
        /// GETTER Index do Volt/Div.
        /// </summary>
        /// <param name="Channel">Channel A or B.</param>       
        public byte Get_VoltsxDiv_Index(bool Channel)
        {
            if (Channel == Gbls.Channel_A)
            {
                return CHA_Index;
            }
            else
            {
                return CHB_Index;
            }

        }

        /// <summary>
        /// GETTER do valor de Volts/Div (float).
        /// </summary>
        /// <param name="Channel">Channel A or B.</param> 
        public float Get_VoltsxDiv_Scale(bool Channel)
        {
            // Anything other than Channel_A is treated as channel B.
            if (Channel == Gbls.Channel_A)
            {
                return VoltsxDiv_Scales[CHA_Index];
            }
            else
            {
                return VoltsxDiv_Scales[CHB_Index];
            }
        }

        /// <summary>
        /// GETTER do valor de Volts/Div (string).
        /// </summary>
        /// <param name="Channel">Channel A or B.</param> 
        public string Get_VoltsxDiv_String_Value(bool Channel)
        {
            if (Channel == Gbls.Channel_A)
            {
                return VoltsxDiv_Strings[CHA_Index];
            }
            else
            {
                return VoltsxDiv_Strings[CHB_Index];
            }
        }

        /// <summary>
        /// GETTER do comando de Volts/Div (string).
        /// </summary>
        /// <param name="Channel">Channel A or B.</param> 
        private string Get_VoltsxDiv_String(bool Channel)
        {
            if (Channel == Gbls.Channel_A)
            {
                return CHA_VoltsxDiv_String;
            }
            else
            {
                return CHB_VoltsxDiv_String;
            }
        }

        /// <summary>
        /// GETTER do comando de Volts/Div (Byte[]).
        /// </summary>
        /// <param name="Channel">Channel A or B.</param> 
        public byte[] Get_VoltsxDiv_Command(bool Channel)
        {
            // The command is sent as ASCII bytes, for example "P A\n".
            return System.Text.Encoding.ASCII.GetBytes(Get_VoltsxDiv_String(Channel));
        }

        /// <summary>
        /// GETTER do comando de Acoplamento A/D/GND (string).
        /// </summary>
        /// <param name="Channel">Channel A or B.</param>
        private string Get_Coupling_String(bool Channel)
        {
            if (Channel == Gbls.Channel_A)
            {
                return CHA_Coupling_String;
            }
            else
            {
                return CHB_Coupling_String;
            }
        }

        /// <summary>
        /// GETTER do comando de Acoplamento A/D/GND (Byte[]).
        /// </summary>
        /// <param name="Channel">Channel A or B.</param>
        public byte[] Get_Coupling_Command(bool Channel)
        {
            return System.Text.Encoding.ASCII.GetBytes(Get_Coupling_String(Channel));
        }
        #endregion

        #region "Functions" 

        /// <summary>
        /// Incrementa Volts por div.
        /// </summary>
        /// <param name="Channel">Channel A or B.</param>  
        public void Increase_Scale(bool Channel)
        {
            // The index stops at the last entry (5 V); the command is still rebuilt when it cannot
            // move.
            if (Channel == Gbls.Channel_A)
            {
                if (CHA_Index < (VoltsxDiv_Strings.Length - 1))
                {
                    CHA_Index++;
                }
            }
            else if (Channel == Gbls.Channel_B)
            {
                if (CHB_Index < (VoltsxDiv_Strings.Length - 1))
                {
                    CHB_Index++;
                }
            }

            Set_VoltsxDiv_Commands(Channel);

        }

        /// <summary>
        /// Decrementa Volts por div.
        /// </summary>
        /// <param name="Channel">Channel A or B.</param>  
        public void Decrease_Scale(bool Channel)
        {
            // The index stops at 0 (10 mV).
            if (Channel == Gbls.Channel_A)
            {
                if (CHA_Index > 0)
                {
                    CHA_Index--;
                }
            }
            else if (Channel == Gbls.Channel_B)
            {
                if (CHB_Index > 0)
                {
                    CHB_Index--;
                }
            }

            Set_VoltsxDiv_Commands(Channel);
        }

        /// <summary>
        /// Atualiza comando de Volts/Div.
        /// </summary>
        /// <param name="Channel">Channel A or B.</param> 
        private void Set_VoltsxDiv_Commands(bool Channel)
        {

            // Indices above 4 (500 mV/div and up) use an uppercase channel letter and lower ones a
            // lowercase letter. Trigger_Class switches step size at the same index.
            if (Channel == Gbls.Channel_A)
            {
                if (Get_VoltsxDiv_Index(Channel) > 4)
                {
                    CHA_VoltsxDiv_String = "P A\n";
                }
                else
                {
                    CHA_VoltsxDiv_String = "P a\n";
                }
            }
            if (Channel == Gbls.Channel_B)
            {
                if (Get_VoltsxDiv_Index(Channel) > 4)
                {
                    CHB_VoltsxDiv_String = "P B\n";
                }
                else
                {
                    CHB_VoltsxDiv_String = "P b\n";
                }
            }

        }

        #endregion
    }
}
