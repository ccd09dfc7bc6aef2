using MetroFramework.Forms; 
using System; 
using System.Drawing; 
using System.Drawing.Drawing2D; 
using System.Threading; 
using System.Windows.Forms; 
using System.Windows.Forms.VisualStyles; 

namespace VelleVan
{
    public partial class Form1 : MetroForm 
    {
        /// <summary>
        /// Function that prepares the oscilloscope to run in Sampling Mode.
        /// </summary>
        private void Initialize_Sampling_Mode() 
        {
            // Accomodate to Sampling Mode screen.
            Invoke(new MethodInvoker(delegate {
                // This runs on the acquisition thread (Scan_Mode calls it), so every control
                // change is marshalled with Invoke, which waits until the UI thread has applied
                // it.
                mode_label.Text = Lang.Get_String(Lang.Str_Sampling_Mode);
            }));
            Invoke(new MethodInvoker(delegate {
                mode_label.ForeColor = Color.Yellow;
            }));

            Invoke(new MethodInvoker(delegate {
                trigger_mode_comboBox.Enabled = true;
            }));
            Invoke(new MethodInvoker(delegate {
                trigger_source_comboBox.Enabled = true;
            }));
            Invoke(new MethodInvoker(delegate {
                trigger_slope_comboBox.Enabled = true;
            }));
            Invoke(new MethodInvoker(delegate {
                // Restores the state that Initialize_Scan_Mode saved before disabling the button,
                // so a pending Single Shot reset survives a trip through scan mode.
                single_shot_reset_button.Enabled = Single_Shot_Button_State;
            }));
            Invoke(new MethodInvoker(delegate {
                trigger_trackBar.Enabled = true;
            }));

            // Besides clearing the picture, this zeroes the scan sweep position and the cursor
            // detection flags, so no scan-mode state leaks into sampling.
            Reset_Screen_Scan_Mode(); // Delete previous signals if any.

            // Same condition under which Initialize_Scan_Mode hid the labels, so they are shown
            // again only where they were hidden.
            if (Automeasures_Enabled && !Cursors_Enabled)
            {
                Invoke(new MethodInvoker(delegate {
                    Show_Measurement_Labels(Gbls.Channel_A); 
                }));
                Invoke(new MethodInvoker(delegate {
                    Show_Measurement_Labels(Gbls.Channel_B); 
                }));
            }
            // The automeasures button stays disabled while cursors are enabled.
            if (!Cursors_Enabled)
            {
                Invoke(new MethodInvoker(delegate { 
                    automeasures_button.Enabled = true; 
                }));
            }
        }
        /// <summary>
        /// Thread that captures the record of samples depending on the trigger mode.
        /// </summary>
        /// <LastModification>13/09/2021</LastModification>
        private void Sampling_Mode()
        {
            // Holds the receive result below: 1 means a full record arrived, -1 is a link error,
            // and any other value means nothing yet, so the next pass polls again.
            int i = 0;

            // 4097 bytes is one header byte plus 1024 samples of 4 bytes, 2 per channel. A new
            // buffer replaces the 4-byte one Scan_Mode leaves here.
            Input = new byte[4097];

            // Commands only accumulates here. It is sent by whichever trigger-mode block runs
            // below and is cleared only at the end of the method, so anything queued before an
            // early return is still sent on a later pass.
            if (Offset_TrackBar_Changed) // If the offset channel has been modified.
            {
                Commands.Add(Offset_Settings.Get_Offset_Command());
                // The trigger level is queued after the offset when the offset channel is the
                // trigger source, so the device receives it after the new offset.
                if (Trigger_Settings.Get_Trigger_Source() == Offset_Settings.Get_Offset_Channel()) // If the channel that is modified is the same as the trigger source.
                {
                    Commands.Add(Trigger_Settings.Get_Trigger_Command()); // Copy the new trigger value to the oscilloscope.
                }
                Offset_TrackBar_Changed = false;
            }

            if(Trigger_TrackBar_Changed) // If the trigger level has been modified.
            {
                Commands.Add(Trigger_Settings.Get_Trigger_Command()); // Copy the new trigger value to the oscilloscope.
                Trigger_TrackBar_Changed = false;
            }

            // A volts/div change resends both channel scales, then the offset, then the trigger
            // level, in the same order as the offset case.
            if (VoltsxDiv_Changed) // If the channels modify the number of volts per division.
            {
                Commands.Add(VoltsxDiv_Settings.Get_VoltsxDiv_Command(Gbls.Channel_A)); // Save recent change.
                Commands.Add(VoltsxDiv_Settings.Get_VoltsxDiv_Command(Gbls.Channel_B)); // Save recent change.
                Commands.Add(Offset_Settings.Get_Offset_Command()); // Save recent change.
                if (Trigger_Settings.Get_Trigger_Source() == Offset_Settings.Get_Offset_Channel()) // If the channel that is modified is the same as the trigger source.
                {
                    Commands.Add(Trigger_Settings.Get_Trigger_Command()); // Copy the new trigger value to the oscilloscope.
                }
                VoltsxDiv_Changed = false;
            }

            // The whole trigger configuration is resent in this order, with the offset before the
            // trigger level.
            if (Trigger_Mode_Changed) // If the trigger mode has been changed.
            {
                Commands.Add(Trigger_Settings.Get_Trigger_Mode_Command()); // Save the new trigger mode to the UART class.
                Commands.Add(Trigger_Settings.Get_Trigger_Slope_Command()); // Save the trigger slope to the UART class.
                Commands.Add(Trigger_Settings.Get_Trigger_Source_Command()); // Save the trigger source to the UART class.
                Commands.Add(Offset_Settings.Get_Offset_Command()); // Update Offset Level to the new Trigger Mode.
                Commands.Add(Trigger_Settings.Get_Trigger_Command()); // Save the new trigger level command to the UART class.
                Commands.Add(Trigger_Settings.Get_External_Trigger_Command()); // Save the external trigger value to the UART class.

                // With Waves_Drawed set, the Normal block below queues a fresh capture request
                // instead of waiting on an old one.
                if((Trigger_Settings.Get_Trigger_Mode() == 1) || Trigger_Settings.Get_Trigger_Mode() == 2) // If the oscilloscope is in Normal or Single Shot Mode.
                {
                    Waves_Drawed = true; // Do not do ReInit, capture.
                }

                // Only reached after Scan_Mode switches back, because that switch sets both
                // Plot_Mode_Changed and Trigger_Mode_Changed.
                if (Plot_Mode_Changed) // If the user has changed the oscilloscope's sampling mode.
                {
                    Commands.Add(Timebase_Settings.Get_Timebase_Command()); // Add new configuration to the config list.
                    Commands.Add(Gbls.Get_Capture); // Order the tiva board to start sampling.
                    Commands.Add(Timebase_Settings.Get_Timebase_Command()); // Copy dummy commands to avoid dummy sample.
                    Commands.Add(Gbls.Get_Capture); // Copy dummy commands to avoid dummy sample.
                    Plot_Mode_Changed = false;
                }
                Trigger_Mode_Changed = false;
            }

            if(Trigger_Source_Changed || Trigger_Slope_Changed) // If the user modifies the trigger source or the trigger slope.
            {
                Commands.Add(Trigger_Settings.Get_Trigger_Slope_Command()); // Add new configuration to the config list.
                Commands.Add(Trigger_Settings.Get_Trigger_Source_Command()); // Add new configuration to the config list.
                Commands.Add(Offset_Settings.Get_Offset_Command()); // Update Offset Level to the new trigger source.
                Commands.Add(Trigger_Settings.Get_Trigger_Command()); // Add new configuration to the config list.
                Commands.Add(Trigger_Settings.Get_External_Trigger_Command()); // Save the external trigger value to the UART class.

                Trigger_Source_Changed = false;
                Trigger_Slope_Changed = false;
            }

            // The trackbars are inverted into offsets by 300 - value, e.g. a trackbar at 100 gives
            // offset 200 and one at 300 gives 0. Invoke waits, so the value is read before
            // Update_Offset runs.
            if(Timebase_Changed) // If the user changes the Timebase Setting and or mode.
            {
                int CHA_Offset = 0;
                int CHB_Offset = 0;

                Invoke(new MethodInvoker(delegate {
                    CHA_Offset = channelA_offset_trackBar.Value;
                }));
                Offset_Settings.Update_Offset(Gbls.Channel_A, 300 - CHA_Offset);
                Commands.Add(Offset_Settings.Get_Offset_Command()); // Command Channel A Offset Level depending on its trackBar position.
                Invoke(new MethodInvoker(delegate {
                    CHB_Offset = channelB_offset_trackBar.Value;
                }));
                Offset_Settings.Update_Offset(Gbls.Channel_B, 300 - CHB_Offset);
                Commands.Add(Offset_Settings.Get_Offset_Command()); // Command Channel B Offset Level depending on its trackBar position.

                // Timebase_Changed is left set on purpose. With Plot_Mode_Changed, it makes
                // Scan_Mode's next pass reset the screen and send the scan-mode commands. The two
                // offset commands already queued stay in Commands, and Scan_Mode sends them.
                if (Timebase_Settings.Get_Timebase_Mode() == Gbls.Scan_mode)
                {
                    Initialize_Scan_Mode(); // Change to Scan Mode.
                    Plot_Mode_Changed = true;
                    Mode = 4; // Jump to scan mode state.
                    return;
                }

                Commands.Add(Timebase_Settings.Get_AutoPeriod_Command()); // Copy Auto Period measurement config.
                Commands.Add(Timebase_Settings.Get_Timebase_Command()); // Copy new timebase config.
                Commands.Add(Gbls.Get_Capture); // Request new samples.
                Timebase_Changed = false;
            }

            // Auto mode asks for a capture on every pass and then blocks until the whole record is
            // received.
            if (Trigger_Settings.Get_Trigger_Mode() == 0) // Auto Mode.
            {
                Commands.Add(Timebase_Settings.Get_Timebase_Command()); // Copy Timebase values.
                Commands.Add(Gbls.Get_Capture); // Send request for the next samples.

                for (int x = 0; x < Commands.Count; x++)
                {
                    Output = Commands[x];
                    
                    uart.Flush();
                    if (uart.Send_Data(Output, 0, Output.Length) == -1)
                    {
                        Oscilloscope_Error();
                        return;
                    }
                }
                if (uart.Auto_Trigger_Data_Received(Input, 0, Input.Length) == -1) // Wait until Auto Trigger data is received.
                {
                    Oscilloscope_Error();
                    return;
                }

                // Invoke is synchronous, so Draw_Waves has finished reading the point arrays
                // before the next Process_Samples overwrites them.
                Process_Samples(Input);
                Invoke(new MethodInvoker(Draw_Waves)); // Draws waves on the screen.
                Array.Clear(Input, 0, Input.Length);
            }

            // Normal mode requests a new capture only after the previous record was drawn.
            // Otherwise it keeps waiting for the request already sent.
            if(Trigger_Settings.Get_Trigger_Mode() == 1) // Normal Triggered Mode.
            {   
                if(Waves_Drawed)
                {
                    Commands.Add(Timebase_Settings.Get_Timebase_Command()); // Copy new configuration.
                    Commands.Add(Gbls.Get_Capture); // Send request for the next samples.
                }

                if(Commands.Count != 0)
                {
                    for (int x = 0; x < Commands.Count; x++)
                    {
                        Output = Commands[x];

                        uart.Flush(); // Clear Buffers.
                        if (uart.Send_Data(Output, 0, Output.Length) == -1) // Send command set.
                        {
                            Oscilloscope_Error();
                            return;
                        }
                        // Cleared only after a successful send, so a failed send leaves the
                        // capture request to be queued again.
                        Waves_Drawed = false;
                    }
                }

                // A non-1, non-error result leaves Waves_Drawed false, so no duplicate capture is
                // requested while the device waits for its trigger.
                i = uart.Normal_Trigger_Data_Received(Input, 0, Input.Length); 

                if (i == 1) // Action done successfully.
                {
                    Process_Samples(Input);
                    Invoke(new MethodInvoker(Draw_Waves)); // Draws waves on the screen.
                    Waves_Drawed = true;
                    Array.Clear(Input, 0, Input.Length);
                }
                else if (i == -1)
                {
                    Oscilloscope_Error();
                    return;
                }
            }

            // Single Shot requests a capture only after a reset. Until then the previous shot
            // stays on screen, because the screen is cleared only in the reset branch.
            if(Trigger_Settings.Get_Trigger_Mode() == 2) // Single Shot Mode.
            {
                if(Single_Shot_Reset)
                {
                    Commands.Add(Timebase_Settings.Get_Timebase_Command()); // Copy new configuration.
                    Commands.Add(Gbls.Get_Capture); // Send request for the next samples.   
                    Invoke(new MethodInvoker(Clear_Oscilloscope_Screen));
                    Invoke(new MethodInvoker(delegate {
                        Oscilloscope_Screen.Image = Picture;
                    }));
                }

                if(Commands.Count != 0)
                {
                    for(int x = 0; x < Commands.Count; x++)
                    {
                        Output = Commands[x];
                        
                        uart.Flush(); // Clear Buffers.
                        if (uart.Send_Data(Output, 0, Output.Length) == -1) // Send command set.
                        {
                            Oscilloscope_Error();
                            return;
                        }
                        Single_Shot_Reset = false;
                    }
                }

                i = uart.Normal_Trigger_Data_Received(Input, 0, Input.Length);

                if(i == 1) // Normal operation.
                {
                    Process_Samples(Input);
                    Invoke(new MethodInvoker(Draw_Waves)); // Draws waves on the screen.
                    Array.Clear(Input, 0, Input.Length);
                }
                else if(i == -1)
                {
                    Oscilloscope_Error();
                    return;
                }
            }
            // Early returns skip this line, so their queued commands remain for the next pass.
            Commands.Clear();
        }
        /// <summary>
        /// Thread that process the samples captured by the oscilloscope.
        /// </summary>
        /// <param name="Samples">
        /// Array that contains the samples to be processed.
        /// </param>
        /// <returns>
        /// Does not return any value, variable scope is used.
        /// </returns>
        /// <LastModification>13/09/2021</LastModification>
        private void Process_Samples(byte[] Samples)
        {
            // Record layout: Samples[0] is the trigger status, followed by 1024 groups of CHA
            // high, CHA low, CHB high and CHB low bytes. For example, the bytes 1 and 44 give the
            // value 300.
            int j = 0;
            int i = 0;
            float xOffset = 0.5f;
            // Sample 512 is placed at the horizontal centre, xOffset 0.5 of the width, so the
            // record is centred on the screen.
            const int xZero = 512;
            double SamplePeriod = Timebase_Settings.Get_SamplePeriod();
            // Time per pixel, so the full width spans 18 timebase units. With a width of 900 and a
            // timebase of 1, tDiv is 0.02. With SamplePeriod 0.01, sample 612 then lands
            // 100*0.01/0.02 = 50 pixels right of centre.
            double tDiv = 18.0d * Timebase_Settings.Get_Timebase_Setting() / ScreenWidth;
            float yChannelA_Scale;
            float yChannelB_Scale;

            // Clear arrays.
            // By writing the same variables instead of deleting, this seems to work faster.
            Array.Clear(CHA_Points, 0, 1024);
            // A disabled channel is not written below, so its arrays keep these zeros.
            Array.Clear(CHB_Points, 0, 1024);
            Array.Clear(ChannelA, 0, 4096);
            Array.Clear(ChannelB, 0, 4096);
            Array.Clear(CHA, 0, 1024);
            Array.Clear(CHB, 0, 1024);

            yChannelA_Scale = VoltsxDiv_Settings.Get_VoltsxDiv_Scale(Gbls.Channel_A); // Get Channel A Volts per division.
            yChannelB_Scale = VoltsxDiv_Settings.Get_VoltsxDiv_Scale(Gbls.Channel_B); // Get Channel B Volts per division.

            // Only a status byte of 2 is reported as triggered. Any other value shows Not
            // Triggered.
            if (Samples[0] == 2)
            {
                Invoke(new MethodInvoker(delegate { 
                    trigger_status_label.Text = Lang.Get_String(Lang.Str_Triggered); 
                }));
                Invoke(new MethodInvoker(delegate {
                    trigger_status_label.ForeColor = Color.Yellow; 
                }));
            }
            else
            {
                Invoke(new MethodInvoker(delegate {
                    trigger_status_label.Text = Lang.Get_String(Lang.Str_Not_Triggered);
                }));
                Invoke(new MethodInvoker(delegate {
                    trigger_status_label.ForeColor = Color.Red;
                })); 
            }

            // j steps 1, 5, ... 4093, so i runs 0..1023. ChannelA and ChannelB have 4096 entries,
            // but only the first 1024 are written.
            for (j = 1; j < 4097; j = j + 4) // Omit header byte.
            {
                if(channelA_checkBox.Checked) // If Channel A is enabled.
                {
                    // The raw value is inverted: raw 1023 gives 0 V and raw 1000 gives 23 steps.
                    // The step size depends on the volts/div index.
                    ChannelA[i] = (ushort)(Samples[j] * 256 + Samples[j + 1]); // Populate channel A array with sample values.
                    if (VoltsxDiv_Settings.Get_VoltsxDiv_Index(Gbls.Channel_A) > 4) // If measurement scale is in volts.
                    {
                        CHA[i] = (1023 - ChannelA[i]) * Offset_Settings.Get_Step_Size(Gbls.High_Step); // Get Channel A voltages. (HSTEP)
                    }
                    else // Measurement scale is in millivolts.
                    {
                        CHA[i] = (1023 - ChannelA[i]) * Offset_Settings.Get_Step_Size(Gbls.Low_Step); // Get Channel A voltages. (LSTEP)
                    }
                    CHA_Cursor_Voltages[i] = CHA[i]; // Save voltage values for further cursors use.
                    CHA_Points[i].X = (float)(ScreenWidth * xOffset + (i - xZero) * SamplePeriod / tDiv); // Obtain X points.
                    // 0 V sits at mid-height, and the height spans 10 divisions. With height 500,
                    // scale 1 and 2 V, Y = 250 - 100 = 150. At 5 divisions above zero, Y reaches
                    // 0.
                    CHA_Points[i].Y = (float)(ScreenHeight / 2.0d - ScreenHeight * (CHA[i] / (10.0f * yChannelA_Scale))); // Obtain Y points.
                    // A false Channel_Cursor_Source selects channel A. The detected flags make
                    // each cursor take the first sample at or past its X. Draw_Waves clears them
                    // after use, so the search repeats for every record.
                    if (!Channel_Cursor_Source && Cursor_Type == (int)Cursor_Menu_Opt.Track) // If there are modifications of cursors, the X coordinate must be looked up.
                    {
                        if (CHA_Points[i].X >= CHA_Start_Cursor_Point.X && !CHA_Start_Cursor_Voltage_Detected) // If CHA start cursor voltage has not been found.
                        {
                            CHA_Start_Cursor_xSample = i; CHA_Start_Cursor_Voltage = CHA_Cursor_Voltages[CHA_Start_Cursor_xSample]; CHA_Start_Cursor_Voltage_Detected = true; // Get cursor sample.
                        }
                        else if (CHA_Points[i].X >= CHA_End_Cursor_Point.X && !CHA_End_Cursor_Voltage_Detected) // If CHA end cursor voltage has not been found.
                        {
                            // The end voltage comes from the previous sample, the last one left of
                            // the end cursor. Because of the else, start and end are never found
                            // on the same sample.
                            CHA_End_Cursor_xSample = i; CHA_End_Cursor_Voltage = CHA_Cursor_Voltages[CHA_End_Cursor_xSample - 1]; CHA_End_Cursor_Voltage_Detected = true; // Get cursor sample.
                        }

                        CHA_Cursor_Points[i] = CHA_Points[i]; // Used for updating cursor voltage measurements.
                    }
                }
                if(channelB_checkBox.Checked) // If Channel B is enabled.
                {
                    ChannelB[i] = (ushort)(Samples[j + 2] * 256 + Samples[j + 3]); // Populate channel B array with sample values.
                    if (VoltsxDiv_Settings.Get_VoltsxDiv_Index(Gbls.Channel_B) > 4) // If measurement scale is in volts.
                    {
                        CHB[i] = (1023 - ChannelB[i]) * Offset_Settings.Get_Step_Size(Gbls.High_Step); // Get Channel B voltages. (HSTEP)
                    }
                    else // Measurement scale is in millivolts.
                    {
                        CHB[i] = (1023 - ChannelB[i]) * Offset_Settings.Get_Step_Size(Gbls.Low_Step); // Get Channel B voltages. (LSTEP)
                    }
                    CHB_Cursor_Voltages[i] = CHB[i]; // Save voltage values for further cursors use.
                    CHB_Points[i].X = (float)(ScreenWidth * xOffset + (i - xZero) * SamplePeriod / tDiv); // Obtain X points.
                    CHB_Points[i].Y = (float)(ScreenHeight / 2.0d - ScreenHeight * (CHB[i] / (10.0f * yChannelB_Scale))); // Obtain Y points.
                    if (Channel_Cursor_Source && Cursor_Type == (int)Cursor_Menu_Opt.Track) // If there are modifications of cursors, the X coordinate must be looked up.
                    {
                        if (CHB_Points[i].X >= CHB_Start_Cursor_Point.X && !CHB_Start_Cursor_Voltage_Detected) // If CHB start cursor voltage has not been found.
                        {
                            CHB_Start_Cursor_xSample = i; CHB_Start_Cursor_Voltage = CHB_Cursor_Voltages[CHB_Start_Cursor_xSample]; CHB_Start_Cursor_Voltage_Detected = true; // Get cursor sample.
                        }
                        else if (CHB_Points[i].X >= CHB_End_Cursor_Point.X && !CHB_End_Cursor_Voltage_Detected) // If CHB end cursor voltage has not been found.
                        {
                            CHB_End_Cursor_xSample = i; CHB_End_Cursor_Voltage = CHB_Cursor_Voltages[CHB_End_Cursor_xSample - 1]; CHB_End_Cursor_Voltage_Detected = true; // Get cursor sample.
                        }

                        CHB_Cursor_Points[i] = CHB_Points[i]; // Used for updating cursor voltage measurements.
                    }
                }
                i++; // Increase sample Index.
            }
            // Measurements run at most once until Automeasures_Available is set again. The timer
            // is restarted after each run to pace them.
            if (Automeasures_Enabled && Automeasures_Available) // Heaviest load of graph processing.
            {
                Calculate_Average_Voltage(ChannelA, ChannelB); // MUST BE THE FIRST ON THIS SERIE.
                Calculate_Frequencies(ChannelA, ChannelB);
                Calculate_Amplitude(Gbls.Channel_A, ChannelA);
                Calculate_Amplitude(Gbls.Channel_B, ChannelB);
                Automeasures_Available = false;
                Invoke(new MethodInvoker(delegate { 
                    automeasurements_timer.Start(); 
                }));
            }
        }
        /// <summary>
        /// Draws waves in the Oscilloscope's screen, on the UI thread that also paints it.
        /// </summary>
        /// <returns>
        /// Does not return any value. Variable scope used instead.
        /// </returns>
        /// <LastModification>13/09/2021</LastModification>
        private void Draw_Waves()
        {
            // This runs on the UI thread, so the Invoke calls inside it run inline.
            Pen CHA_Pen = new Pen(Color.Yellow, 1.0f);
            Pen CHB_Pen = new Pen(Color.Red, 1.0f);
            StringFormat stringFormat = new StringFormat();
            stringFormat.Alignment = StringAlignment.Center;

            Clear_Oscilloscope_Screen();
            if (channelA_checkBox.Checked)
            {
                // 1023 segments join the 1024 points. All of them are drawn even if part of the
                // record lies off screen.
                for (int i = 1; i <= 1023; i++)
                {
                    Oscilloscope_Signals.DrawLine(CHA_Pen, CHA_Points[i - 1], CHA_Points[i]);
                }
                if (Cursors_Enabled && Cursor_Type == (int)Cursor_Menu_Opt.Track && !Channel_Cursor_Source) // Cursors are enabled and they are horizontal.
                {
                    Invoke(new MethodInvoker(delegate {
                        Update_Cursors_Screen(Gbls.Channel_A); 
                    }));
                    // The flags are reset only after the cursor screen has used this record's
                    // detections, so the next record searches again.
                    CHA_Start_Cursor_Voltage_Detected = false; 
                    CHA_End_Cursor_Voltage_Detected = false; // Reset flags.
                    Invoke(new MethodInvoker(delegate { 
                        Calculate_Cursor_Measures(Gbls.Channel_A); 
                    })); 
                }
            }
            if (channelB_checkBox.Checked)
            {
                for (int i = 1; i <= 1023; i++)
                {
                    Oscilloscope_Signals.DrawLine(CHB_Pen, CHB_Points[i - 1], CHB_Points[i]);
                }
                if (Cursors_Enabled && Cursor_Type == (int)Cursor_Menu_Opt.Track && Channel_Cursor_Source) // Cursors are enabled and they are horizontal.
                {
                    Invoke(new MethodInvoker(delegate {
                        Update_Cursors_Screen(Gbls.Channel_B);
                    }));
                    CHB_Start_Cursor_Voltage_Detected = false;
                    CHB_End_Cursor_Voltage_Detected = false; // Reset flags.
                    Invoke(new MethodInvoker(delegate {
                        Calculate_Cursor_Measures(Gbls.Channel_B);
                    }));
                }
            }
            // Reassigning Image makes the picture box show the redrawn bitmap.
            Invoke(new MethodInvoker(delegate { 
                Oscilloscope_Screen.Image = Picture;
            }));
            CHA_Pen.Dispose();
            CHB_Pen.Dispose();
            stringFormat.Dispose();
        }
        /// <summary>
        /// Function that clears the oscilloscope's screen.
        /// </summary>
        private void Clear_Oscilloscope_Screen()
        {
            Oscilloscope_Signals.Clear(Color.Transparent);
        }
        /// <summary>
        /// Function that clears the oscilloscope's cursors screen.
        /// </summary>
        private void Clear_Oscilloscope_Cursors_Screen()
        {
            Oscilloscope_Cursors.Clear(Color.Transparent);
        }
        /// <summary>
        /// Thread that prepares the oscilloscope to run in Scan Mode.
        /// </summary>
        private void Initialize_Scan_Mode()
        {
            // Accomodate to Scan Mode screen.
            Invoke(new MethodInvoker(delegate {
                mode_label.Text = Lang.Get_String(Lang.Str_Scan_Mode);
            }));

            Invoke(new MethodInvoker(delegate {
                mode_label.ForeColor = Color.Yellow;
            }));

            Invoke(new MethodInvoker(delegate {
                trigger_mode_comboBox.Enabled = false;
            }));
            Invoke(new MethodInvoker(delegate {
                trigger_source_comboBox.Enabled = false;
            }));
            Invoke(new MethodInvoker(delegate {
                trigger_slope_comboBox.Enabled = false;
            }));
            Invoke(new MethodInvoker(delegate {
                // Saved before disabling the button, so Initialize_Sampling_Mode can restore it.
                Single_Shot_Button_State = single_shot_reset_button.Enabled; 
            }));
            Invoke(new MethodInvoker(delegate {
                single_shot_reset_button.Enabled = false;
            }));
            Invoke(new MethodInvoker(delegate {
                trigger_trackBar.Enabled = false;
            }));
            // Hidden only under the condition in which Initialize_Sampling_Mode shows them.
            if (Automeasures_Enabled && !Cursors_Enabled) // If there are not cursors to display.
            {
                // Measurement labels must not be displayed in scan mode.
                Invoke(new MethodInvoker(delegate {
                    Hide_Measurement_Labels(Gbls.Channel_A);
                }));
                Invoke(new MethodInvoker(delegate {
                    Hide_Measurement_Labels(Gbls.Channel_B); 
                }));
            }
            // Disabled whatever the cursor state. It is re-enabled on return only when cursors are
            // off.
            Invoke(new MethodInvoker(delegate {
                automeasures_button.Enabled = false;
            }));
        }
        /// <summary>
        /// A thread that sends the oscilloscope data into the screen.
        /// </summary>
        /// <LastModification>12/09/2021</LastModification>
        private void Scan_Mode()
        {
            int i = 0;

            // A scan reply holds one sample per channel, 2 bytes each, high byte first.
            Input = new byte[4];

            if (Offset_TrackBar_Changed) // If the offset channel has been modified.
            {
                Commands.Add(Offset_Settings.Get_Offset_Command());
                Offset_TrackBar_Changed = false;
            }

            if (VoltsxDiv_Changed) // If the channels modify the number of volts per division.
            {
                Commands.Add(VoltsxDiv_Settings.Get_VoltsxDiv_Command(Gbls.Channel_A)); // Save recent change.
                Commands.Add(VoltsxDiv_Settings.Get_VoltsxDiv_Command(Gbls.Channel_B)); // Save recent change.
                Commands.Add(Offset_Settings.Get_Offset_Command()); // Save recent change.

                VoltsxDiv_Changed = false;
            }

            // When coming from sampling mode, this queues the timebase, the scan-mode command and
            // a sample request. The request below is then queued as well.
            if (Timebase_Changed) // If the timebase position changed.
            {
                Reset_Screen_Scan_Mode();

                if (Plot_Mode_Changed)
                {
                    Commands.Add(Timebase_Settings.Get_Timebase_Command()); // Copy new sample rate.
                    Commands.Add(Gbls.Get_Scan_Mode_Command); // Scan mode command.
                    Commands.Add(Gbls.Get_Sample); // Command to obtain sample from the remote.
                    Plot_Mode_Changed = false;
                }
                else
                {
                    int CHA_Offset = 0;
                    int CHB_Offset = 0;
                    
                    Invoke(new MethodInvoker(delegate {
                        CHA_Offset = channelA_offset_trackBar.Value;
                    }));
                    Offset_Settings.Update_Offset(Gbls.Channel_A, 300 - CHA_Offset);
                    Commands.Add(Offset_Settings.Get_Offset_Command()); // Command Channel A Offset Level depending on its trackBar position.
                    Invoke(new MethodInvoker(delegate {
                        CHB_Offset = channelB_offset_trackBar.Value;
                    }));
                    Offset_Settings.Update_Offset(Gbls.Channel_B, 300 - CHB_Offset);

                    // Returning before Timebase_Changed is cleared makes Sampling_Mode's timebase
                    // block reapply both offsets. The two flags make it resend the trigger setup
                    // and the doubled capture. Commands already queued are sent by Sampling_Mode.
                    if (Timebase_Settings.Get_Timebase_Mode() == Gbls.Sampling_Mode)
                    {
                        Initialize_Sampling_Mode(); // Change to Sampling Mode.
                        Commands.Add(Gbls.Get_Sampling_Mode_Command); // Copy new configuration to the config data structure.
                        Invoke(new MethodInvoker(delegate {
                            CHA_Offset = channelA_offset_trackBar.Value;
                        }));
                        Offset_Settings.Update_Offset(Gbls.Channel_A, 300 - CHA_Offset); // Need to update Channel A offset as some displacements come with transfer.
                        Plot_Mode_Changed = true;
                        Trigger_Mode_Changed = true;
                        Mode = 1; // Jump to sampling mode state.
                        return;
                    }

                    Commands.Add(Offset_Settings.Get_Offset_Command()); // Command Channel B Offset Level depending on its trackBar position.
                }
                Commands.Add(Timebase_Settings.Get_Timebase_Command()); // Copy new sample rate.

                Timebase_Changed = false; 
            }

            // One sample request per pass, so each pass adds one point per channel to the sweep.
            Commands.Add(Gbls.Get_Sample); // Command to obtain sample from the remote.

            for (i = 0; i < Commands.Count; i++)
            {
                Output = Commands[i];

                uart.Flush();
                
                if (uart.Send_Data(Output, 0, Output.Length) == -1)
                {
                    Oscilloscope_Error();
                    return;
                }
            }

            // The reply starts with a status character. Only 'S' carries data, and any other
            // character ends the pass without drawing.
            i = uart.Read_Char();
            if (i == -1)
            {
                Oscilloscope_Error();
                return;
            }
            else
            {
                switch (i)
                {
                    case 'S': // Status True.
                        if (uart.Scan_Mode_Receive_Data(Input, 0, Input.Length) == -1)
                        {
                            Oscilloscope_Error();
                        }
                        else
                        {
                            Process_Scanned_Samples(Input);
                            Plot_Scanned_Samples();
                            Array.Clear(Input, 0, Input.Length);
                        }
                        break;
                }
            }    
            Commands.Clear();
        }
        /// <summary>
        /// Function that clears waves and measurement variables from the screen.
        /// </summary>
        private void Reset_Screen_Scan_Mode()
        {
            Invoke(new MethodInvoker(Clear_Oscilloscope_Screen));
            Invoke(new MethodInvoker(delegate {
                Oscilloscope_Screen.Image = Picture;
            }));
            CHA_Voltage = 0.0f;
            CHB_Voltage = 0.0f;
            x_time = 0.0f;
            CHA_Point_One.X = 0.0f; CHA_Point_One.Y = 0.0f;
            CHB_Point_One.X = 0.0f; CHB_Point_One.Y = 0.0f;
            CHA_Point_Two.X = 0.0f; CHA_Point_Two.Y = 0.0f;
            CHB_Point_Two.X = 0.0f; CHB_Point_Two.Y = 0.0f;
            // Restarting at 0 puts the sweep back at the left edge. Drawing resumes once two
            // points exist.
            StripSample = 0; // Initialize scan sample.
            CHA_Start_Cursor_Voltage_Detected = false;
            CHA_End_Cursor_Voltage_Detected = false;
            CHB_Start_Cursor_Voltage_Detected = false;
            CHB_End_Cursor_Voltage_Detected = false;
        }
        /// <summary>
        /// Thread to process scanned samples. 
        /// </summary>
        /// <param name="Samples">
        /// Array that contains the samples to be plotted.
        /// </param>
        /// <LastModification>13/09/2021</LastModification>
        private void Process_Scanned_Samples(byte[] Samples)
        {
            ushort CHA_Sample = 0;
            ushort CHB_Sample = 0;

            // Both channels arrive high byte first, as in sampling mode.
            CHA_Sample = (ushort)(Samples[0] * 256 + Samples[1]);
            CHB_Sample = (ushort)(Samples[2] * 256 + Samples[3]);
            // Uses StripSample before the increment below, so this is the time of the current
            // sample from the sweep start.
            x_time = (float)(Timebase_Settings.Get_SamplePeriod() * StripSample);

            // The width spans 18 timebase units, as in tDiv. With SamplePeriod 0.5 and timebase 1,
            // samples 0..36 fit, and sample 37 (18.5) triggers the reset. The reset zeroes x_time
            // and StripSample, so that sample is stored at index 0 and placed at the left edge.
            if (x_time > Timebase_Settings.Get_Timebase_Setting() * 18.0d) // If screen is full.
            {
                Reset_Screen_Scan_Mode();
            }
            // Scan mode always uses the high step size, whatever the volts/div index.
            CHA_Voltage = (1023 - CHA_Sample) * Offset_Settings.Get_Step_Size(Gbls.High_Step); // Get Channel A voltages. (HSTEP)
            CHB_Voltage = (1023 - CHB_Sample) * Offset_Settings.Get_Step_Size(Gbls.High_Step); // Get Channel B voltages. (HSTEP)
            CHA_Cursor_Voltages[StripSample] = CHA_Voltage; // Save voltage values for further cursor use.
            CHB_Cursor_Voltages[StripSample] = CHB_Voltage; // Save voltage values for further cursor use.
            StripSample++;
        }
        /// <summary>
        /// Plot Function.
        /// </summary>
        /// <LastModification>13/09/2021</LastModification>
        private void Plot_Scanned_Samples()
        {
            double tDiv = 0f; // This variable corresponds in 1/10 of the screen width.
            float yChannelA_Scale = 0f;
            float yChannelB_Scale = 0f;

            tDiv = 18.0d * Timebase_Settings.Get_Timebase_Setting() / ScreenWidth;
            yChannelA_Scale = VoltsxDiv_Settings.Get_VoltsxDiv_Scale(Gbls.Channel_A); // Get Channel A Volts per division.
            yChannelB_Scale = VoltsxDiv_Settings.Get_VoltsxDiv_Scale(Gbls.Channel_B); // Get Channel B Volts per division.

            // CHA W-Plot
            CHA_Point_Two.X = (float)(x_time / tDiv); // Obtain X points for each channel.
            CHA_Point_Two.Y = (float)(ScreenHeight / 2.0d - ScreenHeight * (CHA_Voltage / (10.0f * yChannelA_Scale))); // Obtain Y points.
            if (!Channel_Cursor_Source && Cursor_Type == (int)Cursor_Menu_Opt.Track) // If there are modifications of cursors, the X coordinate must be looked up.
            {
                if (CHA_Point_Two.X >= CHA_Start_Cursor_Point.X && !CHA_Start_Cursor_Voltage_Detected) // If CHA start cursor voltage has not been found.
                {
                    // StripSample has already been incremented, so the current sample is
                    // StripSample - 1.
                    CHA_Start_Cursor_xSample = StripSample - 1; CHA_Start_Cursor_Voltage = CHA_Cursor_Voltages[CHA_Start_Cursor_xSample]; CHA_Start_Cursor_Voltage_Detected = true; // Get cursor sample.
                }
                else if (CHA_Point_Two.X > CHA_End_Cursor_Point.X && !CHA_End_Cursor_Voltage_Detected) // If CHA end cursor voltage has not been found.
                {
                    // The end voltage is taken from the sample before the crossing, at StripSample
                    // - 2.
                    CHA_End_Cursor_xSample = StripSample - 1; CHA_End_Cursor_Voltage = CHA_Cursor_Voltages[CHA_End_Cursor_xSample - 1]; CHA_End_Cursor_Voltage_Detected = true; // Get cursor sample.
                }
            }

            // CHB W-Plot
            CHB_Point_Two.X = CHA_Point_Two.X; // Both channel plots happens in the same moment. Screen must be alwyas sweeping to the right side.
            // Channel B reuses channel A's X, so both traces advance together.
            CHB_Point_Two.Y = (float)(ScreenHeight / 2.0d - ScreenHeight * (CHB_Voltage / (10.0f * yChannelB_Scale))); // Obtain  points for each channel.
            if (Channel_Cursor_Source && Cursor_Type == (int)Cursor_Menu_Opt.Track) // If there are modifications of cursors, the X coordinate must be looked up.
            {
                if (CHB_Point_Two.X >= CHB_Start_Cursor_Point.X && !CHB_Start_Cursor_Voltage_Detected) // If CHB start cursor voltage has not been found.
                {
                    CHB_Start_Cursor_xSample = StripSample - 1; CHB_Start_Cursor_Voltage = CHB_Cursor_Voltages[CHB_Start_Cursor_xSample]; CHB_Start_Cursor_Voltage_Detected = true; // Get cursor sample.
                }
                else if (CHB_Point_Two.X >= CHB_End_Cursor_Point.X && !CHB_End_Cursor_Voltage_Detected) // If CHB end cursor voltage has not been found.
                {
                    CHB_End_Cursor_xSample = StripSample - 1; CHB_End_Cursor_Voltage = CHB_Cursor_Voltages[CHB_End_Cursor_xSample - 1]; CHB_End_Cursor_Voltage_Detected = true; // Get cursor sample.
                }
            }

            // Save Cursor Info.
            if (Cursors_Enabled && Cursor_Type == (int)Cursor_Menu_Opt.Track)
            {
                // Only the selected channel's point is stored, at the current sample's index.
                if (!Channel_Cursor_Source) // Channel A Chosen.
                {
                    CHA_Cursor_Points[StripSample - 1] = CHA_Point_Two;
                }
                else if (Channel_Cursor_Source) // Channel B Chosen.
                {
                    CHB_Cursor_Points[StripSample - 1] = CHB_Point_Two;
                }
            }

            // Plot Channels.
            if (StripSample > 1)
            {
                // A segment needs the previous point. Just after a reset, StripSample is 1, so the
                // first point of a sweep is not drawn and only starts the next segment.
                Invoke(new MethodInvoker(Draw_Scanned_Points)); // To avoid segmentation faults.
            }
            // New first samples.
            CHA_Point_One.X = CHA_Point_Two.X; CHA_Point_One.Y = CHA_Point_Two.Y;
            // The current point becomes the start of the next segment.
            CHB_Point_One.X = CHB_Point_Two.X; CHB_Point_One.Y = CHB_Point_Two.Y;
        }
    }
}
