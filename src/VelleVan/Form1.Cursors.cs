using System;
using System.Drawing;
using System.Windows.Forms;
using MetroFramework.Forms;

namespace VelleVan
{
    public partial class Form1 : MetroForm
    {
        /// <summary>
        /// Maps a mouse position to a horizontal voltage cursor on Channel_Cursor_Source. Y 250 is
        /// the zero-volt line, so voltage = (250 - Y) / Grid_Size divisions times the channel's
        /// volts per division. For example, with Grid_Size 50 and 2 V/div, Y 150 gives (250 - 150)
        /// / 50 * 2 = 4 V and Y 350 gives -4 V. The selection flag picks the cursor: false sets the
        /// start cursor and true sets the end cursor. X is pinned to 5 because only the height
        /// matters.
        /// </summary>
        private void Update_Voltage_Cursors(Point Mouse_Location)
        {
            //Update voltage value with the scale factor
            if(Channel_Cursor_Source == Gbls.Channel_A)
            {
                if(CHA_Cursor_Selected == false)
                {
                    CHA_Start_Cursor_Point= new Point(5, Mouse_Location.Y);
                    CHA_Start_Cursor_Voltage = (250 - Mouse_Location.Y)/(float)Grid_Size *VoltsxDiv_Settings.Get_VoltsxDiv_Scale(Gbls.Channel_A);
                    // Invoke runs the redraw on the form's thread and blocks until it finishes, so
                    // this method may be called from another thread. The point and voltage are
                    // written first so the redraw sees them.
                    Invoke(new MethodInvoker(() =>
                    {
                        Update_Cursors_Screen(Gbls.Channel_A);
                    }));      
                }
                else if(CHA_Cursor_Selected == true)
                {
                    CHA_End_Cursor_Point = new Point(5, Mouse_Location.Y);
                    CHA_End_Cursor_Voltage = (250 - Mouse_Location.Y) / (float)Grid_Size * VoltsxDiv_Settings.Get_VoltsxDiv_Scale(Gbls.Channel_A);
                    Invoke(new MethodInvoker(() =>
                    {
                        Update_Cursors_Screen(Gbls.Channel_A);
                    }));
                }
            }
            else if(Channel_Cursor_Source == Gbls.Channel_B)
            {
                if (CHB_Cursor_Selected == false)
                {
                    CHB_Start_Cursor_Point = new Point(5, Mouse_Location.Y);
                    CHB_Start_Cursor_Voltage = (250 - Mouse_Location.Y) / (float)Grid_Size * VoltsxDiv_Settings.Get_VoltsxDiv_Scale(Gbls.Channel_B);
                    Invoke(new MethodInvoker(() =>
                    {
                        Update_Cursors_Screen(Gbls.Channel_B);
                    }));
                }
                else if (CHB_Cursor_Selected == true)
                {
                    CHB_End_Cursor_Point = new Point(5, Mouse_Location.Y);
                    CHB_End_Cursor_Voltage = (250 - Mouse_Location.Y) / (float)Grid_Size * VoltsxDiv_Settings.Get_VoltsxDiv_Scale(Gbls.Channel_B);
                    Invoke(new MethodInvoker(() =>
                    {
                        Update_Cursors_Screen(Gbls.Channel_B);
                    }));
                }
            }
        }

        /// <summary>
        /// Time counterpart of Update_Voltage_Cursors. Time is X / Grid_Size divisions times the
        /// timebase, counted from the left edge. For example, with Grid_Size 50 and a 1 ms
        /// timebase, X 100 gives 2 ms. Y is pinned to 5. Calculate_Cursor_Measures later recomputes
        /// the time as 18 * timebase * X / 900, which agrees with this value only when Grid_Size is
        /// 50.
        /// </summary>
        private void Update_Time_Cursors(Point Mouse_Location)
        {
            //Update time value with the scale factor
            if (Channel_Cursor_Source == Gbls.Channel_A)
            {
                if (CHA_Cursor_Selected == false)
                {
                    CHA_Start_Cursor_Point = new Point(Mouse_Location.X, 5);
                    CHA_Start_Cursor_Time = (Mouse_Location.X/(float)Grid_Size) * Timebase_Settings.Get_Timebase_Setting();
                    Invoke(new MethodInvoker(() =>
                    {
                        Update_Cursors_Screen(Gbls.Channel_A);
                    }));
                }
                else if (CHA_Cursor_Selected == true)
                {
                    CHA_End_Cursor_Point = new Point(Mouse_Location.X, 5);
                    CHA_End_Cursor_Time = (Mouse_Location.X / (float)Grid_Size) * Timebase_Settings.Get_Timebase_Setting();
                    Invoke(new MethodInvoker(() =>
                    {
                        Update_Cursors_Screen(Gbls.Channel_A);
                    }));
                }
            }
            else if (Channel_Cursor_Source == Gbls.Channel_B)
            {
                if (CHB_Cursor_Selected == false)
                {
                    CHB_Start_Cursor_Point = new Point(Mouse_Location.X, 5);
                    CHB_Start_Cursor_Time = (Mouse_Location.X / (float)Grid_Size) * Timebase_Settings.Get_Timebase_Setting();
                    Invoke(new MethodInvoker(() =>
                    {
                        Update_Cursors_Screen(Gbls.Channel_B);
                    }));
                }
                else if (CHB_Cursor_Selected == true)
                {
                    CHB_End_Cursor_Point = new Point(Mouse_Location.X, 5);
                    CHB_End_Cursor_Time = (Mouse_Location.X / (float)Grid_Size) * Timebase_Settings.Get_Timebase_Setting();
                    Invoke(new MethodInvoker(() =>
                    {
                        Update_Cursors_Screen(Gbls.Channel_B);
                    }));
                }
            }
        }

        /// <summary>
        /// Fills the channel's measurement labels in order through Text_Index, so which label gets
        /// which row depends on Cursor_Type. Time_Tracking writes only the four time rows starting
        /// at label 0, and Voltage_Tracking writes only the three voltage rows. Any other type
        /// writes all seven, so each label array needs at least seven entries. dV and dT are
        /// absolute values, so swapping start and end gives the same result.
        /// </summary>
        private void Calculate_Cursor_Measures(bool Channel)
        {
            int Text_Index = 0;

            if (Channel == Gbls.Channel_A)
            {
                if (Cursor_Type != (int)Cursor_Menu_Opt.Time_Tracking)
                {
                    CHA_Cursor_dV = Math.Abs(CHA_End_Cursor_Voltage - CHA_Start_Cursor_Voltage);
                    Show_Measure(CHA_Measurement_Labels[Text_Index++], "Vs = ", CHA_Start_Cursor_Voltage, true, false, false);
                    Show_Measure(CHA_Measurement_Labels[Text_Index++], "Ve = ", CHA_End_Cursor_Voltage, true, false, false);
                    Show_Measure(CHA_Measurement_Labels[Text_Index++], "dV = ", CHA_Cursor_dV, true, false, false);
                }
                if (Cursor_Type != (int)Cursor_Menu_Opt.Voltage_Tracking)
                {
                    /*
                    * Full Grid = 18 Time Divisions
                    * Full Grid = 900 Pixels
                    * Time Divisions Right = X Pixels
                    * Time Divisions Right = X Pixels * 18/900
                    * Timebase_Setting = X sec
                    * Time Divisions Right = X sec * TimeBase_Setting
                    * Time Grid = 18 * TimeBase_Setting
                    * CHA_Start_Cursor_Time = 18 sec * TimeBase_Setting * CHA_Start_Cursor_Point/(900 Pixels)
                    */
                    CHA_Start_Cursor_Time = 18 * Timebase_Settings.Get_Timebase_Setting() * CHA_Start_Cursor_Point.X/900;
                    // The start and end times are rebuilt here from the cursor pixel X,
                    // overwriting whatever time was stored when the cursor moved. For example, X
                    // 450 with a 10 us timebase gives 18 * 10 us * 450 / 900 = 90 us.
                    CHA_End_Cursor_Time = 18 * Timebase_Settings.Get_Timebase_Setting() * CHA_End_Cursor_Point.X/900;
                    CHA_Cursor_dt = Math.Abs(CHA_End_Cursor_Time - CHA_Start_Cursor_Time);
                    // When both cursors sit on the same X, dt is 0 and this division gives
                    // infinity instead of throwing; Show_Measure turns that into "? Hz". For
                    // example, a dt of 0.5 ms gives 2000 Hz, shown as "2.00 kHz".
                    CHA_Cursor_Frequency = 1/(CHA_Cursor_dt);

                    Show_Measure(CHA_Measurement_Labels[Text_Index++], "Ts = ", CHA_Start_Cursor_Time, false, true, false);
                    Show_Measure(CHA_Measurement_Labels[Text_Index++], "Te = ", CHA_End_Cursor_Time, false, true, false);
                    Show_Measure(CHA_Measurement_Labels[Text_Index++], "dT = ", CHA_Cursor_dt, false, true, false);
                    Show_Measure(CHA_Measurement_Labels[Text_Index++], "1/dT = ", CHA_Cursor_Frequency, false, false, true);
                }
            }
            else if(Channel == Gbls.Channel_B)
            {
                if (Cursor_Type != (int)Cursor_Menu_Opt.Time_Tracking)
                {
                    CHB_Cursor_dV = Math.Abs(CHB_End_Cursor_Voltage - CHB_Start_Cursor_Voltage);
                    Show_Measure(CHB_Measurement_Labels[Text_Index++], "Vs = ", CHB_Start_Cursor_Voltage, true, false, false);
                    Show_Measure(CHB_Measurement_Labels[Text_Index++], "Ve = ", CHB_End_Cursor_Voltage, true, false, false);
                    Show_Measure(CHB_Measurement_Labels[Text_Index++], "dV = ", CHB_Cursor_dV, true, false, false);
                }
                if (Cursor_Type != (int)Cursor_Menu_Opt.Voltage_Tracking)
                {
                    /*
                    * Full Grid = 18 Time Divisions
                    * Full Grid = 900 Pixels
                    * Time Divisions Right = X Pixels
                    * Time Divisions Right = X Pixels * 18/900
                    * Timebase_Setting = X sec
                    * Time Divisions Right = X sec * TimeBase_Setting
                    * Time Grid = 18 * TimeBase_Setting
                    * CHB_Start_Cursor_Time = 18 sec * TimeBase_Setting * CHB_Start_Cursor_Point.X/(900 Pixels)
                    */
                    CHB_Start_Cursor_Time = 18 * Timebase_Settings.Get_Timebase_Setting() * CHB_Start_Cursor_Point.X/900;
                    CHB_End_Cursor_Time = 18 * Timebase_Settings.Get_Timebase_Setting() * CHB_End_Cursor_Point.X/900;
                    CHB_Cursor_dt = Math.Abs(CHB_End_Cursor_Time - CHB_Start_Cursor_Time);
                    CHB_Cursor_Frequency = 1 / (CHB_Cursor_dt);

                    Show_Measure(CHB_Measurement_Labels[Text_Index++], "Ts = ", CHB_Start_Cursor_Time, false, true, false);
                    Show_Measure(CHB_Measurement_Labels[Text_Index++], "Te = ", CHB_End_Cursor_Time, false, true, false);
                    Show_Measure(CHB_Measurement_Labels[Text_Index++], "dT = ", CHB_Cursor_dt, false, true, false);
                    Show_Measure(CHB_Measurement_Labels[Text_Index++], "1/dT = ", CHB_Cursor_Frequency, false, false, true);
                }
            }

        }

        /// <summary>
        /// Only the first true flag among Voltage, Time and Frequency is used; with none set, the
        /// label keeps its old text. Numbers are rounded to two decimals using the current
        /// culture's decimal separator.
        /// </summary>
        private void Show_Measure(Label Measure_Label, string Text, double Value, bool Voltage, bool Time, bool Frequency)
        {
            string Unit_Value = "";
            if(Voltage == true)
            {
                Unit_Value = Format_Voltage_Unit_String((float)Value);
                Value = Format_Voltage_Value((float)Value);
                Measure_Label.Text = Text+string.Format("{0:0.00}", Value) + Unit_Value;
            }
            else if(Time == true)
            {
                // The unit must be picked from the raw value before Value is rescaled on the next
                // line. Reversing the two would choose the unit from the already scaled number:
                // 0.0025 s would become 2.5 and be labelled " s" instead of " ms".
                Unit_Value = Format_Time_Unit_String((float)Value);
                Value = Format_Time_Value((float)Value);
                Measure_Label.Text = Text + string.Format("{0:0.00}", Value) + Unit_Value;
            }
            else if (Frequency == true)
            {
                Unit_Value = Format_Frequency_Unit_String((float)Value);
                Value = Format_Frequency_Value((float)Value);
                // Infinity stays infinite through Format_Frequency_Value, which only divides it by
                // 1000000, so this check still catches a zero dt after scaling.
                Measure_Label.Text = Text + (double.IsInfinity(Value) ? "? Hz" : string.Format("{0:0.00}", Value) + Unit_Value);
            }
        }

        /// <summary>
        /// Picks the unit for a time in seconds. Anything under 1 us, including zero and negative
        /// values, is shown in ns, and 1 s or more stays in s. The thresholds must match
        /// Format_Time_Value so that the number and the unit agree.
        /// </summary>
        private string Format_Time_Unit_String(double Time)
        {
            string Unit = "";
            //time is value in S
            if(Time < (0.000001))       //1us
                Unit = " ns"; 
            else if(Time < (0.001))     //1ms
                Unit = " us";
            else if (Time < (1)) 
                Unit = " ms";
            else
                Unit = " s";

            return Unit;
        }

        /// <summary>
        /// Scales the time to the unit chosen by Format_Time_Unit_String. For example, 0.0025 s
        /// becomes 2.5 (ms) and 0.0000004 s becomes 400 (ns). Values of 1 s or more are returned
        /// unchanged.
        /// </summary>
        private double Format_Time_Value(double Time)
        {
            if (Time < (0.000001))          //1us
                Time = Time / (0.000000001);
            else if (Time < (0.001))        //1ms   
                Time = Time / (0.000001);
            else if (Time < (1))    
                Time = Time / (0.001);

            return Time;
        }
        /// <summary>
        /// The thresholds are strict. Exactly 1000000 Hz is labelled kHz and exactly 1000 Hz is
        /// labelled Hz, which matches Format_Frequency_Value: it leaves 1000 unchanged and turns
        /// 1000000 into 1000. Anything below 1 Hz, including 0, gets " mHz". NaN fails every
        /// comparison and gets no unit.
        /// </summary>
        private string Format_Frequency_Unit_String(double Frequency)
        {
            string Unit = "";
            //frequency is value in Hz
            if (Frequency > (1000000))       //1MHz
                Unit = " MHz";
            else if (Frequency > (1000) )     //1kHz
                Unit = " kHz";
            else if (Frequency >= 1)
                Unit = " Hz";
            else if (Frequency < 1)
                Unit = " mHz";
            else if (Frequency < 0.001 )
                Unit = " uHz";
            else if (Frequency < 0.000001)
                Unit = " nHz";

            return Unit;
        }

        /// <summary>
        /// Scales the frequency to the unit chosen by Format_Frequency_Unit_String. For example,
        /// 2500000 Hz becomes 2.5 (MHz), 1500 Hz becomes 1.5 (kHz) and 0.25 Hz becomes 250 (mHz).
        /// Values from 1 through 1000 Hz are returned unchanged.
        /// </summary>
        private double Format_Frequency_Value(double Frequency)
        {
            if (Frequency > (1000000))          //1M
                Frequency = Frequency / (1000000);
            else if (Frequency > (1000))        //1k   
                Frequency = Frequency / (1000);
            else if (Frequency < (1))
                Frequency = Frequency / 0.001;
            else if (Frequency < (0.001))
                Frequency = Frequency / 0.000001;
            else if (Frequency < (0.000001))
                Frequency = Frequency / 0.000000001;

            return Frequency;
        }

        //This function shows the control panel that allows to move the cursors
        private void Show_Cursor_Controls(bool Channel)
        {
            // The controls appear only while the channel's checkbox is checked, so enabling
            // cursors on a hidden channel shows nothing. Hide_Cursor_Controls has no such
            // condition.
            if(Channel == Gbls.Channel_A && channelA_checkBox.Checked)
            {
                chA_cursor_button.Show();
                chA_backward_cursor_button.Show();
                chA_foward_cursor_button.Show();
            }
            else if(Channel == Gbls.Channel_B && channelB_checkBox.Checked )
            {
                chB_cursor_button.Show();
                chB_backward_cursor_button.Show();
                chB_foward_cursor_button.Show();
            }
        }

        //This function hides the control panel that allows to move the cursors
        private void Hide_Cursor_Controls(bool Channel)
        {
            if (Channel == Gbls.Channel_A)
            {
                chA_cursor_button.Hide();
                chA_backward_cursor_button.Hide();
                chA_foward_cursor_button.Hide();
            }
            else if (Channel == Gbls.Channel_B)
            {
                chB_cursor_button.Hide();
                chB_backward_cursor_button.Hide();
                chB_foward_cursor_button.Hide();
            }
        }
        /// <summary>
        /// When the channel is switched on, automatic measures take precedence over cursors. The
        /// cursor picture box and controls come back only if this channel is the cursor source.
        /// When the channel is switched off, its controls and labels are hidden if either mode is
        /// active.
        /// </summary>
        private void channelA_checkBox_CheckedChanged(object sender, EventArgs e)
        {
            if (channelA_checkBox.Checked == true)
            {
                if (Automeasures_Enabled == true)
                {
                    Show_Measurement_Labels(Gbls.Channel_A);
                }
                else if (Cursors_Enabled == true)
                {
                    if (Channel_Cursor_Source == Gbls.Channel_A)
                    {
                        Show_Measurement_Labels(Gbls.Channel_A);
                        Show_Cursor_Controls(Gbls.Channel_A);
                        cursors_pictureBox.Show();
                    }
                }
                
            }
            else if (channelA_checkBox.Checked == false)
            {
                if (Automeasures_Enabled == true || Cursors_Enabled == true) 
                {
                    Hide_Cursor_Controls(Gbls.Channel_A);
                    Hide_Measurement_Labels(Gbls.Channel_A);
                    //If the cursors are going to be showed on this Channel, the picturebox must be hiden.
                    if(Channel_Cursor_Source == Gbls.Channel_A)
                    {
                        // cursors_pictureBox is shared by both channels, so it is hidden only when
                        // this channel owns the cursors. Hiding it unconditionally would also
                        // remove the other channel's cursors.
                        cursors_pictureBox.Hide();
                    }
                }
            }
        }

        /// <summary>
        /// Same rules as channelA_checkBox_CheckedChanged, applied to Channel B.
        /// </summary>
        private void channelB_checkBox_CheckedChanged(object sender, EventArgs e)
        {
            if (channelB_checkBox.Checked == true)
            {
                if (Automeasures_Enabled == true)
                {
                    Show_Measurement_Labels(Gbls.Channel_B);
                }
                else if (Cursors_Enabled == true)
                {
                    if (Channel_Cursor_Source == Gbls.Channel_B)
                    {
                        Show_Measurement_Labels(Gbls.Channel_B);
                        Show_Cursor_Controls(Gbls.Channel_B);
                        cursors_pictureBox.Show();
                    }
                }

            }
            else if (channelB_checkBox.Checked == false)
            {
                if (Automeasures_Enabled == true || Cursors_Enabled == true)
                {
                    Hide_Cursor_Controls(Gbls.Channel_B);
                    Hide_Measurement_Labels(Gbls.Channel_B);
                    //If the cursors are going to be showed on this Channel, the picturebox must be hiden.
                    if (Channel_Cursor_Source == Gbls.Channel_B)
                    {
                        cursors_pictureBox.Hide();
                    }
                }
            }
        }

        //The following two buttons select is the voltage or time cursors are going to be moved.
        //Then the backward or foward buttons only update the value of the selected cursors.
        private void chA_cursor_button_Click(object sender, EventArgs e)
        {
            // Flips which cursor the backward and forward buttons move: false moves the start
            // cursor and true moves the end cursor. The button image shows the current choice.
            CHA_Cursor_Selected = !CHA_Cursor_Selected;
            if(CHA_Cursor_Selected == false)
            {
                chA_cursor_button.BackgroundImage = global::VelleVan.Properties.Resources.CHA_Cursor_Start_x32;
            }
            else if(CHA_Cursor_Selected == true)
            {
                 chA_cursor_button.BackgroundImage = global::VelleVan.Properties.Resources.CHA_Cursor_End_x32;
            }
        }

        private void chA_backward_cursor_button_Click(object sender, EventArgs e)
        {
            //Selects which cursors are going to be moved. Up/Down or Left/Rigth cursors
                if(Cursor_Type == (int)Cursor_Menu_Opt.Track)
                {
                    // Steps the cursor of Channel_Cursor_Source by one pixel, whichever channel's
                    // button was pressed. Cursor_Type decides whether the cursor moves along the
                    // trace, up and down, or left and right; any other Cursor_Type does nothing.
                    Update_Track_Cursor_Point(-1);
                }
                else if(Cursor_Type == (int)Cursor_Menu_Opt.Voltage_Tracking)
                {
                    Update_Voltaje_Cursor_Point(-1);
                }
                else if(Cursor_Type == (int)Cursor_Menu_Opt.Time_Tracking)
                {
                    Update_Time_Cursor_Point(-1);
                }

        }

        private void chA_foward_cursor_button_Click(object sender, EventArgs e)
        {
            //Selects which cursors are going to be moved. Up/Down or Left/Rigth cursors
            if (Cursor_Type == (int)Cursor_Menu_Opt.Track)
            {
                Update_Track_Cursor_Point(+1);
            }
            else if (Cursor_Type == (int)Cursor_Menu_Opt.Voltage_Tracking)
            {
                Update_Voltaje_Cursor_Point(+1);
            }
            else if (Cursor_Type == (int)Cursor_Menu_Opt.Time_Tracking)
            {
                Update_Time_Cursor_Point(+1);
            }
        }

        private void chB_cursor_button_Click(object sender, EventArgs e)
        {
            CHB_Cursor_Selected = !CHB_Cursor_Selected;
            if (CHB_Cursor_Selected == false)
            {
                chB_cursor_button.BackgroundImage = global::VelleVan.Properties.Resources.CHB_Cursor_Start_x32;
            }
            else if (CHB_Cursor_Selected == true)
            {
                chB_cursor_button.BackgroundImage = global::VelleVan.Properties.Resources.CHB_Cursor_End_x32;
            }
        }

        private void chB_backward_cursor_button_Click(object sender, EventArgs e)
        {
            //Selects which cursors are going to be moved. Up/Down or Left/Rigth cursors
            if (Cursor_Type == (int)Cursor_Menu_Opt.Track)
            {
                Update_Track_Cursor_Point(-1);
            }
            else if (Cursor_Type == (int)Cursor_Menu_Opt.Voltage_Tracking)
            {
                Update_Voltaje_Cursor_Point(-1);
            }
            else if (Cursor_Type == (int)Cursor_Menu_Opt.Time_Tracking)
            {
                Update_Time_Cursor_Point(-1);
            }
        }

        private void chB_foward_cursor_button_Click(object sender, EventArgs e)
        {
            //Selects which cursors are going to be moved. Up/Down or Left/Rigth cursors
            if (Cursor_Type == (int)Cursor_Menu_Opt.Track)
            {
                Update_Track_Cursor_Point(+1);
            }
            else if (Cursor_Type == (int)Cursor_Menu_Opt.Voltage_Tracking)
            {
                Update_Voltaje_Cursor_Point(+1);
            }
            else if (Cursor_Type == (int)Cursor_Menu_Opt.Time_Tracking)
            {
                Update_Time_Cursor_Point(+1);
            }
        }

        //This function updates cursor values and cursor location on the Track mode only.
        private void Update_Track_Cursor_Point(int Unit)
        {
            //Get More Starting Point
            if(Channel_Cursor_Source == Gbls.Channel_A)
            {
                // Track mode moves the cursor along the stored trace. The pixel X is kept within
                // 0..900 and the sample index within 0..1023, so the point and voltage arrays need
                // at least 1024 entries. Unit must be -1 or +1, because the guards keep xSample +
                // Unit in range only for a step of one. Only one of the start and end blocks runs,
                // since neither changes the selection. An early return leaves both the cursor and
                // the screen untouched.
                if (CHA_Cursor_Selected == false)
                {
                    //Do not go out from screan limits 
                    if((CHA_Start_Cursor_Point.X <= 0 || CHA_Start_Cursor_xSample == 0) && Unit < 0)
                    {
                        return;
                    }
                    else if((CHA_Start_Cursor_Point.X >= 900 || CHA_Start_Cursor_xSample == 1023) && Unit >0)
                    {
                        return;
                    }
                    CHA_Start_Cursor_Point.X += Unit;       //Update cursor(X) full value on Pixel with the Unit of change
                    // The selected trace point itself is shifted, so CHA_Cursor_Points is changed
                    // in place. The index moves to the neighbouring sample only once the shifted
                    // point has passed that neighbour's X, and the voltage is then read from that
                    // sample. For example, with points at X 10 and 12 and the cursor moving right,
                    // the point reaches 11, then 12, then 13, and the index advances on the third
                    // step. Time is not stored here; Calculate_Cursor_Measures derives it from the
                    // pixel X.
                    CHA_Cursor_Points[CHA_Start_Cursor_xSample].X += Unit;      //Update the point that the cursor has selected on the array of points

                    //Update the index of the array of points for the cursor and updates voltage value
                    if ( CHA_Cursor_Points[CHA_Start_Cursor_xSample].X < CHA_Cursor_Points[CHA_Start_Cursor_xSample + Unit].X && Unit < 0 )
                    {
                        CHA_Start_Cursor_xSample += Unit;
                        CHA_Start_Cursor_Voltage = CHA_Cursor_Voltages[CHA_Start_Cursor_xSample];
                    }
                    else if(CHA_Cursor_Points[CHA_Start_Cursor_xSample].X > CHA_Cursor_Points[CHA_Start_Cursor_xSample + Unit].X && Unit > 0)
                    {
                        CHA_Start_Cursor_xSample += Unit;
                        CHA_Start_Cursor_Voltage = CHA_Cursor_Voltages[CHA_Start_Cursor_xSample];
                    }
                    Invoke(new MethodInvoker(() =>
                    {
                        Update_Cursors_Screen(Gbls.Channel_A);
                    }));
                }
                if(CHA_Cursor_Selected == true)
                {
                    //Do not go out from screan limits 
                    if ((CHA_End_Cursor_Point.X <= 0 || CHA_End_Cursor_xSample == 0) && Unit < 0)
                    {
                        return;
                    }
                    else if ((CHA_End_Cursor_Point.X >= 900 || CHA_End_Cursor_xSample == 1023) && Unit > 0)
                    {
                        return;
                    }
                    CHA_End_Cursor_Point.X += Unit;         //Update cursor(X) full value on Pixel with the Unit of change
                    CHA_Cursor_Points[CHA_End_Cursor_xSample].X += Unit;       //Update the point that the cursor has selected on the array of points

                    //Update the index of the array of points for the cursor and updates voltage value
                    if (CHA_Cursor_Points[CHA_End_Cursor_xSample].X < CHA_Cursor_Points[CHA_End_Cursor_xSample + Unit].X && Unit < 0)
                    {
                        CHA_End_Cursor_xSample += Unit;
                        CHA_End_Cursor_Voltage = CHA_Cursor_Voltages[CHA_End_Cursor_xSample];
                    }
                    else if (CHA_Cursor_Points[CHA_End_Cursor_xSample].X > CHA_Cursor_Points[CHA_End_Cursor_xSample + Unit].X && Unit > 0)
                    {
                        CHA_End_Cursor_xSample += Unit;
                        CHA_End_Cursor_Voltage = CHA_Cursor_Voltages[CHA_End_Cursor_xSample];
                    }
                    Invoke(new MethodInvoker(() =>
                    {
                        Update_Cursors_Screen(Gbls.Channel_A);
                    }));
                }
            }
            else if(Channel_Cursor_Source == Gbls.Channel_B)
            {
                if (CHB_Cursor_Selected == false)
                {
                    //Do not go out from screan limits 
                    if ((CHB_Start_Cursor_Point.X <= 0 || CHB_Start_Cursor_xSample == 0) && Unit < 0)
                    {
                        return;
                    }
                    else if ((CHB_Start_Cursor_Point.X >= 900 || CHB_Start_Cursor_xSample == 1023) && Unit > 0)
                    {
                        return;
                    }
                    CHB_Start_Cursor_Point.X += Unit;       //Update cursor(X) full value on Pixel with the Unit of change
                    CHB_Cursor_Points[CHB_Start_Cursor_xSample].X += Unit;      //Update the point that the cursor has selected on the array of points

                    //Update the index of the array of points for the cursor and updates voltage value
                    if (CHB_Cursor_Points[CHB_Start_Cursor_xSample].X < CHB_Cursor_Points[CHB_Start_Cursor_xSample + Unit].X && Unit < 0)
                    {
                        CHB_Start_Cursor_xSample += Unit;
                        CHB_Start_Cursor_Voltage = CHB_Cursor_Voltages[CHB_Start_Cursor_xSample];
                    }
                    else if (CHB_Cursor_Points[CHB_Start_Cursor_xSample].X > CHB_Cursor_Points[CHB_Start_Cursor_xSample + Unit].X && Unit > 0)
                    {
                        CHB_Start_Cursor_xSample += Unit;
                        CHB_Start_Cursor_Voltage = CHB_Cursor_Voltages[CHB_Start_Cursor_xSample];
                    }
                    Invoke(new MethodInvoker(() =>
                    {
                        Update_Cursors_Screen(Gbls.Channel_B);
                    }));
                }
                if(CHB_Cursor_Selected == true)
                {
                    //Do not go out from screan limits 
                    if ((CHB_End_Cursor_Point.X <= 0 || CHB_End_Cursor_xSample == 0) && Unit < 0)
                    {
                        return;
                    }
                    else if ((CHB_End_Cursor_Point.X >= 900 || CHB_End_Cursor_xSample == 1023) && Unit > 0)
                    {
                        return;
                    }
                    CHB_End_Cursor_Point.X += Unit;         //Update cursor(X) full value on Pixel with the Unit of change
                    CHB_Cursor_Points[CHB_End_Cursor_xSample].X += Unit;       //Update the point that the cursor has selected on the array of points

                    //Update the index of the array of points for the cursor and updates voltage value
                    if (CHB_Cursor_Points[CHB_End_Cursor_xSample].X < CHB_Cursor_Points[CHB_End_Cursor_xSample + Unit].X && Unit < 0)
                    {
                        CHB_End_Cursor_xSample += Unit;
                        CHB_End_Cursor_Voltage = CHB_Cursor_Voltages[CHB_End_Cursor_xSample];
                    }
                    else if (CHB_Cursor_Points[CHB_End_Cursor_xSample].X > CHB_Cursor_Points[CHB_End_Cursor_xSample + Unit].X && Unit > 0)
                    {
                        CHB_End_Cursor_xSample += Unit;
                        CHB_End_Cursor_Voltage = CHB_Cursor_Voltages[CHB_End_Cursor_xSample];
                    }
                    Invoke(new MethodInvoker(() =>
                    {
                        Update_Cursors_Screen(Gbls.Channel_B);
                    }));
                }
            }
        }

        //This function updates cursor values and cursor location on the Voltage mode only.
        private void Update_Voltaje_Cursor_Point(int Unit)
        {
            //Get More Starting Point
            if (Channel_Cursor_Source == Gbls.Channel_A)
            {
                // Unit 0 moves nothing but recomputes both cursors from their current Y, for
                // example after the volts per division change. The start block toggles the
                // selection so the end block also runs in the same call, and the end block toggles
                // it back, so CHA_Cursor_Selected ends as it began. The guards never fire for Unit
                // 0. For any other Unit the selection is unchanged, so only one block runs. Y is
                // kept within 0..500, that is 250 pixels either side of zero volts.
                if (CHA_Cursor_Selected == false || Unit == 0)
                {
                    //Do not go out from screan limits 
                    if (CHA_Start_Cursor_Point.Y <= 0 && Unit < 0)
                    {
                        return;
                    }
                    else if (CHA_Start_Cursor_Point.Y >= 500 && Unit > 0)
                    {
                        return;
                    }
                    CHA_Start_Cursor_Point.Y += Unit;       //Update cursor(Y) full value on Pixel with the Unit of change
                    //Update voltage cursor value with the current screen scale
                    CHA_Start_Cursor_Voltage = (250 - CHA_Start_Cursor_Point.Y) / (float)Grid_Size * VoltsxDiv_Settings.Get_VoltsxDiv_Scale(Gbls.Channel_A);
                    Invoke(new MethodInvoker(() =>
                    {
                        Update_Cursors_Screen(Gbls.Channel_A);
                    }));
                    //If Flag set to zero, when the cursor are going to be movened it update only the start cursor
                    if (Unit == 0)
                    {
                        CHA_Cursor_Selected = !CHA_Cursor_Selected;
                    }
                }
                if (CHA_Cursor_Selected == true || Unit == 0)
                {
                    //Do not go out from screan limits 
                    if (CHA_End_Cursor_Point.Y <= 0 && Unit < 0)
                    {
                        return;
                    }
                    else if (CHA_End_Cursor_Point.Y >= 500 && Unit > 0)
                    {
                        return;
                    }
                    CHA_End_Cursor_Point.Y += Unit;       //Update cursor(Y) full value on Pixel with the Unit of change
                    //Update Voltage cursor value with the current screen scale
                    CHA_End_Cursor_Voltage = (250 - CHA_End_Cursor_Point.Y) / (float)Grid_Size * VoltsxDiv_Settings.Get_VoltsxDiv_Scale(Gbls.Channel_A);
                    Invoke(new MethodInvoker(() =>
                    {
                        Update_Cursors_Screen(Gbls.Channel_A);
                    }));
                    if (Unit == 0)
                    {
                        CHA_Cursor_Selected = !CHA_Cursor_Selected;
                        return;
                    }
                }
            }
            else if (Channel_Cursor_Source == Gbls.Channel_B)
            {
                //Get More Starting Point
                if (CHB_Cursor_Selected == false || Unit == 0)
                {
                    //Do not go out from screan limits 
                    if (CHB_Start_Cursor_Point.Y <= 0 && Unit < 0)
                    {
                        return;
                    }
                    else if(CHB_Start_Cursor_Point.Y >= 500 && Unit > 0)
                    {
                        return;
                    }
                    else
                    {
                        CHB_Start_Cursor_Point.Y += Unit;       //Update cursor(Y) full value on Pixel with the Unit of change
                        //Update voltage cursor value with the current screen scale
                        CHB_Start_Cursor_Voltage = (250 - CHB_Start_Cursor_Point.Y) / (float)Grid_Size * VoltsxDiv_Settings.Get_VoltsxDiv_Scale(Gbls.Channel_B);
                        Invoke(new MethodInvoker(() =>
                        {
                            Update_Cursors_Screen(Gbls.Channel_B);
                        }));
                    }
                    //If Flag set to zero, when the cursor are going to be movened it update only the start cursor
                    if (Unit == 0)
                    {
                        CHB_Cursor_Selected = !CHB_Cursor_Selected;
                    }

                }
                //Get More End Point
                if (CHB_Cursor_Selected == true || Unit == 0)
                {
                    //Do not go out from screan limits 
                    if (CHB_End_Cursor_Point.Y <= 0 && Unit < 0)
                    {
                        return;
                    }
                    else if (CHB_End_Cursor_Point.Y >= 500 && Unit > 0)
                    {
                        return;
                    }
                    else
                    {
                        CHB_End_Cursor_Point.Y += Unit;       //Update cursor(Y) full value on Pixel with the Unit of change
                        //Update voltage cursor value with the current screen scale
                        CHB_End_Cursor_Voltage = (250 - CHB_End_Cursor_Point.Y) / (float)Grid_Size * VoltsxDiv_Settings.Get_VoltsxDiv_Scale(Gbls.Channel_B);
                        Invoke(new MethodInvoker(() =>
                        {
                            Update_Cursors_Screen(Gbls.Channel_B);
                        }));
                    }
                    if (Unit == 0)
                    {
                        CHB_Cursor_Selected = !CHB_Cursor_Selected;
                    }
                }
            }
        }

        //This function updates cursor values and cursor location on the Time mode only.
        private void Update_Time_Cursor_Point(int Unit)
        {
            //Get More Starting Point
            if (Channel_Cursor_Source == Gbls.Channel_A)
            {
                // Same pattern as Update_Voltaje_Cursor_Point, along X and kept within 0..900.
                // Unit 0 recomputes both times at the current timebase, and the paired toggles
                // leave the selection unchanged. For example, with Grid_Size 50 and a 2 ms
                // timebase, X 125 gives 125 / 50 * 2 ms = 5 ms.
                if (CHA_Cursor_Selected == false || Unit == 0)
                {
                    //Do not go out from screan limits 
                    if (CHA_Start_Cursor_Point.X <= 0 && Unit < 0)
                    {
                        return;
                    }
                    else if (CHA_Start_Cursor_Point.X >= 900 && Unit > 0)
                    {
                        return;
                    }
                    CHA_Start_Cursor_Point.X += Unit;       //Update cursor(X) full value on Pixel with the Unit of change
                    //Update time cursor value with the current screen scale
                    CHA_Start_Cursor_Time = (CHA_Start_Cursor_Point.X/(float)Grid_Size) * Timebase_Settings.Get_Timebase_Setting();

                    Invoke(new MethodInvoker(() =>
                    {
                        Update_Cursors_Screen(Gbls.Channel_A);
                    }));
                    //If Flag set to zero, when the cursor are going to be movened it update only the start cursor
                    if (Unit == 0)
                    {
                        CHA_Cursor_Selected = !CHA_Cursor_Selected;
                    }
                }
                if (CHA_Cursor_Selected == true || Unit == 0)
                {
                    //Do not go out from screan limits 
                    if (CHA_End_Cursor_Point.X <= 0 && Unit < 0)
                    {
                        return;
                    }
                    else if (CHA_End_Cursor_Point.X >= 900 && Unit > 0)
                    {
                        return;
                    }
                    CHA_End_Cursor_Point.X += Unit;       //Update cursor(X) full value on Pixel with the Unit of change
                    //Update Time cursor value with the current screen scale
                    CHA_End_Cursor_Time = (CHA_End_Cursor_Point.X / (float)Grid_Size) * Timebase_Settings.Get_Timebase_Setting();
                    Invoke(new MethodInvoker(() =>
                    {
                        Update_Cursors_Screen(Gbls.Channel_A);
                    }));
                    if (Unit == 0)
                    {
                        CHA_Cursor_Selected = !CHA_Cursor_Selected;
                        return;
                    }
                }
            }
            else if (Channel_Cursor_Source == Gbls.Channel_B)
            {
                //Get More Starting Point
                if (CHB_Cursor_Selected == false || Unit == 0)
                {
                    //Do not go out from screan limits 
                    if (CHB_Start_Cursor_Point.X <= 0 && Unit < 0)
                    {
                        return;
                    }
                    else if (CHB_Start_Cursor_Point.X >= 900 && Unit > 0)
                    {
                        return;
                    }
                    CHB_Start_Cursor_Point.X += Unit;       //Update cursor(X) full value on Pixel with the Unit of change
                    //Update time cursor value with the current screen scale
                    CHB_Start_Cursor_Time = (CHB_Start_Cursor_Point.X / (float)Grid_Size) * Timebase_Settings.Get_Timebase_Setting();

                    Invoke(new MethodInvoker(() =>
                    {
                        Update_Cursors_Screen(Gbls.Channel_B);
                    }));
                    //If Flag set to zero, when the cursor are going to be movened it update only the start cursor
                    if (Unit == 0)
                    {
                        CHB_Cursor_Selected = !CHB_Cursor_Selected;
                    }

                }
                //Get More End Point
                if (CHB_Cursor_Selected == true || Unit == 0)
                {
                    //Do not go out from screan limits 
                    if (CHB_End_Cursor_Point.X <= 0 && Unit < 0)
                    {
                        return;
                    }
                    else if (CHB_End_Cursor_Point.X >= 900 && Unit > 0)
                    {
                        return;
                    }
                    CHB_End_Cursor_Point.X += Unit;       //Update cursor(X) full value on Pixel with the Unit of change
                    //Update Time cursor value with the current screen scale
                    CHB_End_Cursor_Time = (CHB_End_Cursor_Point.X / (float)Grid_Size) * Timebase_Settings.Get_Timebase_Setting();
                    Invoke(new MethodInvoker(() =>
                    {
                        Update_Cursors_Screen(Gbls.Channel_B);
                    }));
                    if (Unit == 0)
                    {
                        CHB_Cursor_Selected = !CHB_Cursor_Selected;
                    }
                }
            }
        }

        private void settings_button_Click(object sender, EventArgs e)
        {
            // Show is modeless, so the main form stays usable while settings are open. Each click
            // creates a new Settings_Window and replaces the reference held in Settings_Win.
            Settings_Win = new Settings_Window();
            Settings_Win.Show();
        }
    }
}
