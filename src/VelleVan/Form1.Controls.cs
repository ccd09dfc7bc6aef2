/*
 * Draws the oscilloscope traces and cursor marks, and handles the front-panel controls. Each
 * enabled channel gets one new trace segment per call. In track cursor mode, the cursor overlay is
 * redrawn when a cursor's sample is the one just drawn. The volts-per-division, offset and trigger
 * handlers share Trigger_TrackBar_Real_Value and Trigger_Less_Offset, so the trigger level keeps
 * its place relative to the channel offset when scale or offset change. Control handlers raise
 * change flags such as VoltsxDiv_Changed and Timebase_Changed, which nothing here clears. The
 * screenshot handler merges background, trace, labels and cursors into one bitmap and saves it.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO.Ports;
using System.Windows.Forms;
using System.IO;
using System.Reflection;

using MetroFramework;
using MetroFramework.Forms;
using MetroFramework.Controls;
using MetroFramework.Components;


namespace VelleVan
{
    public partial class Form1 : MetroForm
    {
        /// <summary>
        /// Draws one trace segment per enabled channel through Oscilloscope_Signals, then publishes
        /// Picture to the screen control. The UI work runs through Invoke, which runs the delegate
        /// on the form's thread and blocks until it finishes.
        /// </summary>
        private void Draw_Scanned_Points()
        {
            // Channel A is yellow and channel B is red. The same colours are used for cursor marks
            // and screenshot labels, so the colours must stay matched.
            Pen CHA_Pen = new Pen(Color.Yellow, 1);
            Pen CHB_Pen = new Pen(Color.Red, 1);

            if (channelA_checkBox.Checked)
            {
                // Draws only the segment between the two current points, so the trace builds up on
                // Picture one segment at a time.
                Oscilloscope_Signals.DrawLine(CHA_Pen, CHA_Point_One, CHA_Point_Two);

                // Channel_Cursor_Source false means the cursors belong to channel A; the channel B
                // block below tests the same flag the other way.
                if (Cursors_Enabled && Cursor_Type == (int)Cursor_Menu_Opt.Track && !Channel_Cursor_Source)
                {
                    // StripSample - 1 is the index of the sample just drawn. The overlay is
                    // refreshed only on the call where a detected cursor sample is reached, not on
                    // every segment.
                    if (CHA_Start_Cursor_Voltage_Detected && CHA_Start_Cursor_xSample == StripSample - 1)
                    {
                        this.Invoke((MethodInvoker)delegate()
                            {
                                Update_Cursors_Screen(Gbls.Channel_A);
                            });
                    }

                    // Checked separately from the start cursor, so if both cursors sit on the same
                    // sample the overlay is redrawn twice.
                    if (CHA_End_Cursor_Voltage_Detected && CHA_End_Cursor_xSample == StripSample - 1)
                    {
                        this.Invoke((MethodInvoker)delegate()
                            {
                                Update_Cursors_Screen(Gbls.Channel_A);
                            });
                    }
                }
            }

            if (channelB_checkBox.Checked)
            {
                // Draws channel B's segment on the same Oscilloscope_Signals surface, after
                // channel A's, so B is painted over A where they cross.
                Oscilloscope_Signals.DrawLine(CHB_Pen, CHB_Point_One, CHB_Point_Two);

                // Same test as for channel A, but it runs only when Channel_Cursor_Source selects
                // channel B.
                if (Cursors_Enabled && Cursor_Type == (int)Cursor_Menu_Opt.Track && Channel_Cursor_Source)
                {
                    if (CHB_Start_Cursor_Voltage_Detected && CHB_Start_Cursor_xSample == StripSample - 1)
                    {
                        this.Invoke((MethodInvoker)delegate()
                            {
                                Update_Cursors_Screen(Gbls.Channel_B);
                            });
                    }

                    if (CHB_End_Cursor_Voltage_Detected && CHB_End_Cursor_xSample == StripSample - 1)
                    {
                        this.Invoke((MethodInvoker)delegate()
                            {
                                Update_Cursors_Screen(Gbls.Channel_B);
                            });
                    }
                }
            }

            // Reassigns Picture to the screen control after both channels are drawn, so the new
            // segments become visible.
            this.Invoke((MethodInvoker)delegate()
            {
                Oscilloscope_Screen.Image = Picture;
            });
            // The pens are created on each call and disposed here, after the last DrawLine has
            // used them.
            CHA_Pen.Dispose();
            CHB_Pen.Dispose();
        }

        /// <summary>
        /// Clears and redraws the cursor overlay for one channel, then recomputes the cursor
        /// measures and shows Cursors_Bmp. Where the marks go depends on Cursor_Type. Mark points
        /// start at (0,0), so if Cursor_Type matches none of the three branches, the marks are
        /// drawn at the top-left corner.
        /// </summary>
        private void Update_Cursors_Screen(bool Channel)
        {
            StringFormat drawFormat = new StringFormat();
            PointF CHA_Start_Mark_Point = new PointF(0, 0);
            PointF CHA_End_Mark_Point = new PointF(0, 0);
            PointF CHB_Start_Mark_Point = new PointF(0, 0);
            PointF CHB_End_Mark_Point = new PointF(0, 0);
            PointF Cursor_Line = new PointF(0, 0);
            // Dash pattern of 10 pixels drawn and 5 pixels blank, repeated, used for the guide
            // lines.
            float[] Dashed_Line = { 10, 5, 10, 5 };

            Pen DashPen = new Pen(Color.White, 2);
            // An 11-pixel-wide pen on an 11x11 ellipse gives a thick coloured disk, on which the
            // black "S" or "E" letter is centred.
            Pen Mark_Pen = new Pen(Channel == Gbls.Channel_A ? Color.Yellow : Color.Red, 11);
            Font Mark_Font = new Font("Microsoft Sans Serif", 8.25f);
            DashPen.DashPattern = Dashed_Line;
            drawFormat.Alignment = StringAlignment.Center;

            // Wipes the previous marks first; without this, old cursor positions would stay on the
            // overlay.
            Clear_Oscilloscope_Cursors_Screen();

            // Track mode puts the marks on sampled points. Subtracting 5 from each coordinate
            // roughly centres the 11x11 mark on the point: a sample at (200,300) gives a mark box
            // starting at (195,295).
            if (Cursor_Type == (int)Cursor_Menu_Opt.Track)
            {
                // Start and end sample indexes must be valid indexes into CHA_Cursor_Points and
                // CHB_Cursor_Points. All four marks are computed, though only the chosen channel's
                // pair is drawn below.
                CHA_Start_Mark_Point.X = CHA_Cursor_Points[CHA_Start_Cursor_xSample].X - 5;
                CHA_Start_Mark_Point.Y = CHA_Cursor_Points[CHA_Start_Cursor_xSample].Y - 5;

                CHA_End_Mark_Point.X = CHA_Cursor_Points[CHA_End_Cursor_xSample].X - 5;
                CHA_End_Mark_Point.Y = CHA_Cursor_Points[CHA_End_Cursor_xSample].Y - 5;

                CHB_Start_Mark_Point.X = CHB_Cursor_Points[CHB_Start_Cursor_xSample].X - 5;
                CHB_Start_Mark_Point.Y = CHB_Cursor_Points[CHB_Start_Cursor_xSample].Y - 5;

                CHB_End_Mark_Point.X = CHB_Cursor_Points[CHB_End_Cursor_xSample].X - 5;
                CHB_End_Mark_Point.Y = CHB_Cursor_Points[CHB_End_Cursor_xSample].Y - 5;
            }
            else if (Cursor_Type == (int)Cursor_Menu_Opt.Voltage_Tracking)
            {
                // Voltage tracking places each mark just right of the cursor point (X + 1) and
                // vertically centred on it (Y - 5). It then draws a horizontal dashed line from
                // the cursor point to X 898.
                if (Channel == Gbls.Channel_A)
                {
                    CHA_Start_Mark_Point.X = CHA_Start_Cursor_Point.X + 1;
                    CHA_Start_Mark_Point.Y = CHA_Start_Cursor_Point.Y - 5;

                    CHA_End_Mark_Point.X = CHA_End_Cursor_Point.X + 1;
                    CHA_End_Mark_Point.Y = CHA_End_Cursor_Point.Y - 5;

                    // The dashed line keeps the cursor's Y, so it marks a constant voltage level
                    // out to X 898.
                    Cursor_Line = new PointF(898, CHA_Start_Cursor_Point.Y);
                    Oscilloscope_Cursors.DrawLine(DashPen, CHA_Start_Cursor_Point, Cursor_Line);

                    Cursor_Line = new PointF(898, CHA_End_Cursor_Point.Y);
                    Oscilloscope_Cursors.DrawLine(DashPen, CHA_End_Cursor_Point, Cursor_Line);
                }
                else if (Channel == Gbls.Channel_B)
                {
                    CHB_Start_Mark_Point.X = CHB_Start_Cursor_Point.X + 1;
                    CHB_Start_Mark_Point.Y = CHB_Start_Cursor_Point.Y - 5;

                    CHB_End_Mark_Point.X = CHB_End_Cursor_Point.X + 1;
                    CHB_End_Mark_Point.Y = CHB_End_Cursor_Point.Y - 5;

                    Cursor_Line = new PointF(898, CHB_Start_Cursor_Point.Y);
                    Oscilloscope_Cursors.DrawLine(DashPen, CHB_Start_Cursor_Point, Cursor_Line);

                    Cursor_Line = new PointF(898, CHB_End_Cursor_Point.Y);
                    Oscilloscope_Cursors.DrawLine(DashPen, CHB_End_Cursor_Point, Cursor_Line);
                }

            }
            else if (Cursor_Type == (int)Cursor_Menu_Opt.Time_Tracking)
            {
                // Time tracking places each mark centred horizontally (X - 5) and just below the
                // cursor point (Y + 2). It then draws a vertical dashed line from the point down
                // to Y 499.
                if (Channel == Gbls.Channel_A)
                {
                    CHA_Start_Mark_Point.X = CHA_Start_Cursor_Point.X - 5;                    
                    CHA_Start_Mark_Point.Y = CHA_Start_Cursor_Point.Y + 2;

                    CHA_End_Mark_Point.X = CHA_End_Cursor_Point.X - 5;
                    CHA_End_Mark_Point.Y = CHA_End_Cursor_Point.Y + 2;

                    // The vertical line keeps the cursor's X, so it marks a fixed time position
                    // down to Y 499.
                    Cursor_Line = new PointF(CHA_Start_Cursor_Point.X, 499);
                    Oscilloscope_Cursors.DrawLine(DashPen, CHA_Start_Cursor_Point, Cursor_Line);

                    Cursor_Line = new PointF(CHA_End_Cursor_Point.X, 499);
                    Oscilloscope_Cursors.DrawLine(DashPen, CHA_End_Cursor_Point, Cursor_Line);
                }
                else if (Channel == Gbls.Channel_B)
                {
                    CHB_Start_Mark_Point.X = CHB_Start_Cursor_Point.X - 5;
                    CHB_Start_Mark_Point.Y = CHB_Start_Cursor_Point.Y + 2;

                    CHB_End_Mark_Point.X = CHB_End_Cursor_Point.X - 5;
                    CHB_End_Mark_Point.Y = CHB_End_Cursor_Point.Y + 2;

                    Cursor_Line = new PointF(CHB_Start_Cursor_Point.X, 499);
                    Oscilloscope_Cursors.DrawLine(DashPen, CHB_Start_Cursor_Point, Cursor_Line);

                    Cursor_Line = new PointF(CHB_End_Cursor_Point.X, 499);
                    Oscilloscope_Cursors.DrawLine(DashPen, CHB_End_Cursor_Point, Cursor_Line);
                }
                    
            }
            
            // Only the requested channel's start and end marks are drawn, even when the track
            // branch above computed all four.
            if (Channel == Gbls.Channel_A)
            {
                Oscilloscope_Cursors.DrawEllipse(Mark_Pen, CHA_Start_Mark_Point.X,
                    CHA_Start_Mark_Point.Y, 11, 11);
                // The letter is centred in the same 11x11 box as the disk, using the centre
                // alignment set on drawFormat.
                Oscilloscope_Cursors.DrawString("S", Mark_Font, Brushes.Black,
                    new RectangleF(CHA_Start_Mark_Point.X, CHA_Start_Mark_Point.Y, 11, 11), drawFormat);

                Oscilloscope_Cursors.DrawEllipse(Mark_Pen, CHA_End_Mark_Point.X,
                    CHA_End_Mark_Point.Y, 11, 11);
                Oscilloscope_Cursors.DrawString("E", Mark_Font, Brushes.Black,
                    new RectangleF(CHA_End_Mark_Point.X, CHA_End_Mark_Point.Y, 11, 11), drawFormat);
            }
            else if (Channel == Gbls.Channel_B)
            {
                Oscilloscope_Cursors.DrawEllipse(Mark_Pen, CHB_Start_Mark_Point.X,
                    CHB_Start_Mark_Point.Y, 11, 11);
                Oscilloscope_Cursors.DrawString("S", Mark_Font, Brushes.Black,
                    new RectangleF(CHB_Start_Mark_Point.X, CHB_Start_Mark_Point.Y, 11, 11), drawFormat);

                Oscilloscope_Cursors.DrawEllipse(Mark_Pen, CHB_End_Mark_Point.X,
                    CHB_End_Mark_Point.Y, 11, 11);
                Oscilloscope_Cursors.DrawString("E", Mark_Font, Brushes.Black,
                    new RectangleF(CHB_End_Mark_Point.X, CHB_End_Mark_Point.Y, 11, 11), drawFormat);
            }

            // Measures are recomputed after the marks are placed, so they follow the same cursor
            // state just drawn.
            Calculate_Cursor_Measures(Channel);

            // Assigning the bitmap to the cursor picture box shows the new overlay.
            cursors_pictureBox.Image = Cursors_Bmp;
            DashPen.Dispose();
            Mark_Pen.Dispose();
            Mark_Font.Dispose();
            drawFormat.Dispose();
        }

        /// <summary>
        /// Switches channel A to the next volts-per-division step and rescales the dependent
        /// settings. If A is the trigger source, the trigger is moved so it stays at the same
        /// voltage relative to the offset. Channel A down and the two channel B handlers follow the
        /// same steps.
        /// </summary>
        private void channelA_volts_up_button_Click(object sender, EventArgs e)
        {
            // The old scale is saved before the change; the trigger rescaling below needs both the
            // old and new values.
            Previous_VoltsxDiv = VoltsxDiv_Settings.Get_VoltsxDiv_Scale(Gbls.Channel_A);
            
            VoltsxDiv_Settings.Increase_Scale(Gbls.Channel_A);
            VoltsxDiv = VoltsxDiv_Settings.Get_VoltsxDiv_Scale(Gbls.Channel_A);
            chA_volts_textBox.Text = VoltsxDiv_Settings.Get_VoltsxDiv_String_Value(Gbls.Channel_A);

            // The offset is sent as 300 minus the track bar value, which flips the bar's
            // direction: a bar value of 270 is sent as 30.
            Offset_Settings.Update_Offset(Gbls.Channel_A, 300 - channelA_offset_trackBar.Value);
            
            if (Trigger_Settings.Get_Trigger_Source() == Gbls.Trigger_A)
            {
                // The trigger's distance from the offset is scaled by old/new scale. Example:
                // offset 150, trigger 200, scale going from 2 to 1 gives 150 + 50 * 2 = 250.
                // Trigger_TrackBar_Real_Value is not clamped here, so it can leave the 0 to 300
                // range while the bar itself is clamped.
                Trigger_TrackBar_Real_Value = channelA_offset_trackBar.Value + 
                    ((Trigger_TrackBar_Real_Value - channelA_offset_trackBar.Value) * 
                    (Previous_VoltsxDiv / VoltsxDiv));

                // The bar shows the value clamped to 0 to 300. Update_Trigger_Value then
                // recomputes Trigger_Less_Offset from the unclamped real value.
                Update_Trigger_TrackBar_Value((int)Trigger_TrackBar_Real_Value);
                Update_Trigger_Value();

                Trigger_Settings.Update_Trigger(Gbls.Trigger_A, Trigger_Less_Offset);
            }

            // The grid voltage labels depend on the new scale, so they are rebuilt after it
            // changes.
            Update_vGrid_Labels(Gbls.Channel_A);

            // Voltage cursors are repositioned only while cursors are on and Mode is not 2.
            if (Cursors_Enabled && Mode != 2)
            {
                Update_Voltaje_Cursor_Point(0);
            }

            VoltsxDiv_Changed = true;
        }

        /// <summary>
        /// Same steps as the channel A up button, but Decrease_Scale moves the scale the other way.
        /// The trigger is rescaled by old/new scale around channel A's offset.
        /// </summary>
        private void channelA_volts_down_button_Click(object sender, EventArgs e)
        {
            // Saved before Decrease_Scale so the ratio in the trigger rescaling uses the scale
            // from before this click.
            Previous_VoltsxDiv = VoltsxDiv_Settings.Get_VoltsxDiv_Scale(Gbls.Channel_A);

            VoltsxDiv_Settings.Decrease_Scale(Gbls.Channel_A);
            VoltsxDiv = VoltsxDiv_Settings.Get_VoltsxDiv_Scale(Gbls.Channel_A);
            chA_volts_textBox.Text = VoltsxDiv_Settings.Get_VoltsxDiv_String_Value(Gbls.Channel_A);

            Offset_Settings.Update_Offset(Gbls.Channel_A, 300 - channelA_offset_trackBar.Value);

            if (Trigger_Settings.Get_Trigger_Source() == Gbls.Trigger_A)
            {
                Trigger_TrackBar_Real_Value = channelA_offset_trackBar.Value +
                    ((Trigger_TrackBar_Real_Value - channelA_offset_trackBar.Value) * 
                    (Previous_VoltsxDiv / VoltsxDiv));

                Update_Trigger_TrackBar_Value((int)Trigger_TrackBar_Real_Value);
                Update_Trigger_Value();

                Trigger_Settings.Update_Trigger(Gbls.Trigger_A, Trigger_Less_Offset);
            }

            Update_vGrid_Labels(Gbls.Channel_A);

            if (Cursors_Enabled && Mode != 2)
            {
                Update_Voltaje_Cursor_Point(0);
            }

            VoltsxDiv_Changed = true;
        }

        /// <summary>
        /// Channel B version of the up button. It rescales the trigger only when Trigger_B is the
        /// source, using channel B's offset bar.
        /// </summary>
        private void channelB_volts_up_button_Click(object sender, EventArgs e)
        {
            Previous_VoltsxDiv = VoltsxDiv_Settings.Get_VoltsxDiv_Scale(Gbls.Channel_B);

            VoltsxDiv_Settings.Increase_Scale(Gbls.Channel_B);
            VoltsxDiv = VoltsxDiv_Settings.Get_VoltsxDiv_Scale(Gbls.Channel_B);
            chB_volts_textBox.Text = VoltsxDiv_Settings.Get_VoltsxDiv_String_Value(Gbls.Channel_B);

            Offset_Settings.Update_Offset(Gbls.Channel_B, 300 - channelB_offset_trackBar.Value);

            if (Trigger_Settings.Get_Trigger_Source() == Gbls.Trigger_B)
            {
                // Same formula as for channel A, with channel B's offset bar as the fixed point of
                // the scaling.
                Trigger_TrackBar_Real_Value = channelB_offset_trackBar.Value +
                    ((Trigger_TrackBar_Real_Value - channelB_offset_trackBar.Value) *
                    (Previous_VoltsxDiv / VoltsxDiv));

                Update_Trigger_TrackBar_Value((int)Trigger_TrackBar_Real_Value);
                Update_Trigger_Value();

                Trigger_Settings.Update_Trigger(Gbls.Trigger_B, Trigger_Less_Offset);
            }

            Update_vGrid_Labels(Gbls.Channel_B);

            if (Cursors_Enabled && Mode != 2)
            {
                Update_Voltaje_Cursor_Point(0);
            }

            VoltsxDiv_Changed = true;
        }

        /// <summary>
        /// Channel B version of the down button. The order is the same: save scale, change it,
        /// update offset, rescale trigger, relabel grid, move cursors, set flag.
        /// </summary>
        private void channelB_volts_down_button_Click(object sender, EventArgs e)
        {
            Previous_VoltsxDiv = VoltsxDiv_Settings.Get_VoltsxDiv_Scale(Gbls.Channel_B);

            VoltsxDiv_Settings.Decrease_Scale(Gbls.Channel_B);
            VoltsxDiv = VoltsxDiv_Settings.Get_VoltsxDiv_Scale(Gbls.Channel_B);
            chB_volts_textBox.Text = VoltsxDiv_Settings.Get_VoltsxDiv_String_Value(Gbls.Channel_B);

            Offset_Settings.Update_Offset(Gbls.Channel_B, 300 - channelB_offset_trackBar.Value);

            if (Trigger_Settings.Get_Trigger_Source() == Gbls.Trigger_B)
            {
                // The trigger keeps its voltage relative to channel B's offset while the scale
                // changes.
                Trigger_TrackBar_Real_Value = channelB_offset_trackBar.Value +
                    ((Trigger_TrackBar_Real_Value - channelB_offset_trackBar.Value) *
                    (Previous_VoltsxDiv / VoltsxDiv));

                Update_Trigger_TrackBar_Value((int)Trigger_TrackBar_Real_Value);

                Update_Trigger_Value();

                Trigger_Settings.Update_Trigger(Gbls.Trigger_B, Trigger_Less_Offset);
            }

            Update_vGrid_Labels(Gbls.Channel_B);

            if (Cursors_Enabled && Mode != 2)
            {
                Update_Voltaje_Cursor_Point(0);
            }

            VoltsxDiv_Changed = true;
        }

        /// <summary>
        /// Moves channel A's offset and drags the trigger with it when A is the trigger source. The
        /// trigger keeps its distance Trigger_Less_Offset from the offset.
        /// </summary>
        private void channelA_offset_trackBar_Scroll(object sender, EventArgs e)
        {
            Offset_TrackBar_Changed = true;

            // At volts-per-division index 8 or above, the offset bar is held within 30 to 270. A
            // drag to 285 is pulled back to 270.
            if (VoltsxDiv_Settings.Get_VoltsxDiv_Index(Gbls.Channel_A) >= 8 && 
                channelA_offset_trackBar.Value >= 270)
            {
                channelA_offset_trackBar.Value = 270;
            }

            if (VoltsxDiv_Settings.Get_VoltsxDiv_Index(Gbls.Channel_A) >= 8 &&
                channelA_offset_trackBar.Value <= 30)
            {
                channelA_offset_trackBar.Value = 30;
            }

            if (Trigger_Settings.Get_Trigger_Source() == Gbls.Trigger_A)
            {
                // Trigger_Less_Offset works out to trigger minus offset. With offset 100 and
                // Trigger_Less_Offset 20, the trigger moves to 120.
                Trigger_TrackBar_Real_Value = channelA_offset_trackBar.Value + Trigger_Less_Offset;
                Update_Trigger_TrackBar_Value((int)Trigger_TrackBar_Real_Value);
            }

            // Sent after clamping, so the hardware offset never exceeds the 30 to 270 window at
            // the higher scales.
            Offset_Settings.Update_Offset(Gbls.Channel_A, 300 - channelA_offset_trackBar.Value);

            if (Trigger_Settings.Get_Trigger_Source() == Gbls.Trigger_A)
            {
                // The trigger is resent with the unchanged Trigger_Less_Offset, so after the
                // offset update it keeps the same distance from the offset.
                Trigger_Settings.Update_Trigger(Gbls.Trigger_A, Trigger_Less_Offset);
            }

            Offset_TrackBar_Changed = true;
        }

        /// <summary>
        /// Channel B version of the offset scroll, with the same 30 to 270 clamp at scale index 8
        /// or above. Offset_TrackBar_Changed is set only once, at the end.
        /// </summary>
        private void channelB_offset_trackBar_Scroll(object sender, EventArgs e)
        {
            if (VoltsxDiv_Settings.Get_VoltsxDiv_Index(Gbls.Channel_B) >= 8 && 
                channelB_offset_trackBar.Value >= 270)
            {
                channelB_offset_trackBar.Value = 270;
            }

            if (VoltsxDiv_Settings.Get_VoltsxDiv_Index(Gbls.Channel_B) >= 8 &&
                channelB_offset_trackBar.Value <= 30)
            {
                channelB_offset_trackBar.Value = 30;
            }

            if (Trigger_Settings.Get_Trigger_Source() == Gbls.Trigger_B)
            {
                // Moves the trigger bar by the same amount as channel B's offset. The bar value is
                // clamped, but Trigger_TrackBar_Real_Value is not.
                Trigger_TrackBar_Real_Value = channelB_offset_trackBar.Value + Trigger_Less_Offset;
                Update_Trigger_TrackBar_Value((int)Trigger_TrackBar_Real_Value);
            }


            Offset_Settings.Update_Offset(Gbls.Channel_B, 300 - channelB_offset_trackBar.Value);

            if (Trigger_Settings.Get_Trigger_Source() == Gbls.Trigger_B)
            {
                Trigger_Settings.Update_Trigger(Gbls.Trigger_B, Trigger_Less_Offset);
            }

            Offset_TrackBar_Changed = true;
        }

        /// <summary>
        /// A manual trigger drag overwrites the real trigger value with the bar value. Any
        /// out-of-range real value left over from rescaling is dropped here.
        /// </summary>
        private void trigger_trackBar_Scroll(object sender, EventArgs e)
        {
            Trigger_TrackBar_Real_Value = trigger_trackBar.Value;

            Update_Trigger_Value();

            Trigger_TrackBar_Changed = true;
        }

        /// <summary>
        /// Stores the trigger level relative to the source channel's offset. (300 - offset) - (300
        /// - trigger) simplifies to trigger - offset, so offset 100 and trigger 180 give 80. If the
        /// source is neither A nor B, nothing changes.
        /// </summary>
        private void Update_Trigger_Value()
        {
            if (Trigger_Settings.Get_Trigger_Source() == Gbls.Trigger_A)
            {
                Trigger_Less_Offset = (300 - channelA_offset_trackBar.Value) - 
                    (300 - (int)Trigger_TrackBar_Real_Value);

                Trigger_Settings.Update_Trigger(Gbls.Trigger_A, Trigger_Less_Offset);
            }
            else if (Trigger_Settings.Get_Trigger_Source() == Gbls.Trigger_B)
            {
                Trigger_Less_Offset = (300 - channelB_offset_trackBar.Value) - 
                    (300 - (int)Trigger_TrackBar_Real_Value);

                Trigger_Settings.Update_Trigger(Gbls.Trigger_B, Trigger_Less_Offset);
            }
        }

        /// <summary>
        /// Clamps the value shown on the trigger bar to 0 to 300: 320 shows as 300 and -10 shows as
        /// 0. Trigger_TrackBar_Real_Value is left as it was.
        /// </summary>
        private void Update_Trigger_TrackBar_Value(int Trigger)
        {
            if (Trigger > 300)
            {
                trigger_trackBar.Value = 300;
            }
            else if (Trigger < 0)
            {
                trigger_trackBar.Value = 0;
            }
            else
            {
                trigger_trackBar.Value = Trigger;
            }
        }

        /// <summary>
        /// Trigger mode 2 enables the single-shot reset button and sets Single_Shot_Reset right
        /// away. Other modes disable the button.
        /// </summary>
        private void trigger_mode_comboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            Trigger_Settings.Update_Trigger_Mode(trigger_mode_comboBox.SelectedIndex);

            if (Trigger_Settings.Get_Trigger_Mode() == 2)
            {
                single_shot_reset_button.Enabled = true;
                Single_Shot_Reset = true;
            }
            else
            {
                single_shot_reset_button.Enabled = false;
            }
                     
            // While Trigger_Initializing is set, settings are applied without raising the change
            // flag, so setting up the controls does not count as a user change.
            if (!Trigger_Initializing)
            {
                Trigger_Mode_Changed = true;
            }
        }

        /// <summary>
        /// Only sets the flag; nothing in this file clears it.
        /// </summary>
        private void single_shot_reset_button_Click(object sender, EventArgs e)
        {
            Single_Shot_Reset = true;
        }

        /// <summary>
        /// Convert.ToBoolean turns index 0 into false and any other index, including -1, into true.
        /// The resulting bool is compared against Gbls.Channel_A.
        /// </summary>
        private void trigger_source_comboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            bool Trigger_Source_Selected = false;

            Trigger_Source_Selected = Convert.ToBoolean(trigger_source_comboBox.SelectedIndex);

            Trigger_Settings.Update_Trigger_Source(Trigger_Source_Selected);

            if (Trigger_Source_Selected == Gbls.Channel_A)
            {
                // The new source channel's offset is resent before Update_Trigger_Value, so the
                // relative trigger level is computed against that channel's offset bar.
                Offset_Settings.Update_Offset(Gbls.Channel_A, 300 - channelA_offset_trackBar.Value);
            }
            else
            {
                Offset_Settings.Update_Offset(Gbls.Channel_B, 300 - channelB_offset_trackBar.Value);
            }

            Update_Trigger_Value();

            if (!Trigger_Initializing)
            {
                Trigger_Source_Changed = true;
            }
        }

        /// <summary>
        /// Slope index 0 becomes false and any other index true. Voltage cursors are then
        /// refreshed, since their position can depend on the slope.
        /// </summary>
        private void trigger_slope_comboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            bool Trigger_Slope_Selected = false;

            Trigger_Slope_Selected = Convert.ToBoolean(trigger_slope_comboBox.SelectedIndex);

            Trigger_Settings.Update_Trigger_Slope(Trigger_Slope_Selected);

            if (!Trigger_Initializing)
            {
                Trigger_Slope_Changed = true;
            }

            if (Cursors_Enabled && Mode != 2)
            {
                Update_Voltaje_Cursor_Point(0);
            }
        }

        /// <summary>
        /// Steps the timebase by +1 and shows the matching combo box item. The timebase index must
        /// stay within the combo box item range, or the Items lookup throws.
        /// </summary>
        private void up_timebase_button_Click(object sender, EventArgs e)
        {
            Timebase_Settings.Update_Timebase(1);
            timebase_comboBox.Text = timebase_comboBox.Items[Timebase_Settings.Get_Timebase_Index()].ToString();

            // Time grid labels and time cursors are updated after the new timebase is set, then
            // Timebase_Changed is raised.
            Update_tGrid_Labels();

            if (Cursors_Enabled && Mode != 2)
            {
                Update_Time_Cursor_Point(0);
            }

            Timebase_Changed = true;
        }

        /// <summary>
        /// Steps the timebase by -1; otherwise the same as the up button.
        /// </summary>
        private void down_timebase_button_Click(object sender, EventArgs e)
        {
            Timebase_Settings.Update_Timebase(-1);
            timebase_comboBox.Text = timebase_comboBox.Items[Timebase_Settings.Get_Timebase_Index()].ToString();

            Update_tGrid_Labels();

            if (Cursors_Enabled && Mode != 2)
            {
                Update_Time_Cursor_Point(0);
            }

            Timebase_Changed = true;
        }

        /// <summary>
        /// Toggles Grid_Status and rebuilds the background either way. The button image shows the
        /// opposite state: grid off shows the grid icon.
        /// </summary>
        private void grid_button_Click(object sender, EventArgs e)
        {
            Grid_Status = !Grid_Status;

            if (!Grid_Status)
            {
                grid_button.BackgroundImage = Properties.Resources.Grid_x32;
                Create_Oscilloscope_Background();
            }
            else
            {
                grid_button.BackgroundImage = Properties.Resources.No_Grid_x32;
                Create_Oscilloscope_Background();
            }
        }

        /// <summary>
        /// Toggles pause. While paused, the channel, scale, offset, trigger level and timebase
        /// controls and the automeasure button are disabled; resuming enables them again.
        /// </summary>
        private void play_pause_button_Click(object sender, EventArgs e)
        {
            Pause_Status = !Pause_Status;

            if (Pause_Status)
            {
                play_pause_button.BackgroundImage = Properties.Resources.Play_x48;
                
                // The label's colour is read back by the screenshot routine: yellow while paused,
                // green while running.
                running_state_label.Text = Lang.Get_String(Lang.Str_Pause);
                running_state_label.ForeColor = Color.Yellow;

                automeasures_button.Enabled = false;
                channelA_offset_trackBar.Enabled = false;
                channelB_offset_trackBar.Enabled = false;
                trigger_trackBar.Enabled = false;
                channelA_volts_down_button.Enabled = false;
                channelB_volts_down_button.Enabled = false;
                channelA_volts_up_button.Enabled = false;
                channelB_volts_up_button.Enabled = false;
                down_timebase_button.Enabled = false;
                up_timebase_button.Enabled = false;
                channelA_checkBox.Enabled = false;
                channelB_checkBox.Enabled = false;
            }
            else
            {
                play_pause_button.BackgroundImage = Properties.Resources.Pause_Orange_x48;

                running_state_label.Text = Lang.Get_String(Lang.Str_Running);
                running_state_label.ForeColor = Color.Green;

                automeasures_button.Enabled = true;
                channelA_offset_trackBar.Enabled = true;
                channelB_offset_trackBar.Enabled = true;
                trigger_trackBar.Enabled = true;
                channelA_volts_down_button.Enabled = true;
                channelB_volts_down_button.Enabled = true;
                channelA_volts_up_button.Enabled = true;
                channelB_volts_up_button.Enabled = true;
                down_timebase_button.Enabled = true;
                up_timebase_button.Enabled = true;
                channelA_checkBox.Enabled = true;
                channelB_checkBox.Enabled = true;
            }
        }

        /// <summary>
        /// Builds a screenshot from a copy of Background with Picture drawn at (50,30), the plot
        /// area's corner. It adds grid labels, status texts, measurements and the cursor overlay,
        /// then saves the bitmap in the format matching the chosen filter.
        /// </summary>
        private void screenshot_button_Click(object sender, EventArgs e)
        {
            SaveFileDialog Screenshot_Dialog = new SaveFileDialog();

            Screenshot_Dialog.Filter = "bitmap files (*.bmp)|*.bmp|" +
                "jpg files (*.jpg)|*.jpg|" +
                "png files (*.png)|*.png|" +
                "All files (*.*)|*.*";

            // FilterIndex is 1-based, so 3 makes PNG the default filter.
            Screenshot_Dialog.FilterIndex = 3;
            Screenshot_Dialog.RestoreDirectory = true;

            // The Bitmap(Image) constructor makes a new bitmap, so drawing the screenshot does not
            // change Background.
            Bitmap Oscilloscope_Screenshot = new Bitmap(Background);
            Graphics Oscilloscope_Screenshot_Graphics = Graphics.FromImage(Oscilloscope_Screenshot);

            Oscilloscope_Screenshot_Graphics.DrawImage(Picture, 50, 30);

            int Data_Y = 480;
            int Data_X = 125;
            StringFormat drawFormat = new StringFormat();
            Font Grid_Labels_Font = new Font("Microsoft Sans Serif", 8.25f);
            Font Screen_Labels_Font = new Font("Microsoft Sans Serif", 9.75f);

            drawFormat.Alignment = StringAlignment.Far;

            // Channel A voltage labels are right-aligned in the 49-pixel column left of the plot.
            // Label 0 goes at Y 520.
            Oscilloscope_Screenshot_Graphics.DrawString(CHA_Voltage_Labels[0].Text,
                Grid_Labels_Font, Brushes.Yellow, new RectangleF(0, 520, 49, 13), drawFormat);

            // Labels 1 to 10 go upward in 50-pixel steps: Y 480, 430, and so on up to 30.
            for (int n = 1; n < 11; n++)
            {
                Oscilloscope_Screenshot_Graphics.DrawString(CHA_Voltage_Labels[n].Text,
                    Grid_Labels_Font, Brushes.Yellow, new RectangleF(0, Data_Y, 49, 13), drawFormat);
                Data_Y -= 50;
            }

            // Time label 0 is drawn at a point at the plot's left edge instead of in an aligned
            // box.
            Oscilloscope_Screenshot_Graphics.DrawString(t_Labels[0].Text,
                Grid_Labels_Font, Brushes.Green, new Point(50, 535));

            Data_Y = 480;
            drawFormat.Alignment = StringAlignment.Near;

            // Channel B labels mirror channel A on the right side at X 950, aligned left toward
            // the plot.
            Oscilloscope_Screenshot_Graphics.DrawString(CHB_Voltage_Labels[0].Text,
                    Grid_Labels_Font, Brushes.Red, new RectangleF(950, 520, 49, 13), drawFormat);

            for (int n = 1; n < 11; n++)
            {
                Oscilloscope_Screenshot_Graphics.DrawString(CHB_Voltage_Labels[n].Text,
                    Grid_Labels_Font, Brushes.Red, new RectangleF(950, Data_Y, 49, 13), drawFormat);
                Data_Y -= 50;
            }

            drawFormat.Alignment = StringAlignment.Center;

            // Time labels 1 to 8 are centred in 50-wide boxes starting at X 125 and stepping 100:
            // 125, 225, up to 825.
            for (int n = 1; n < 9; n++)
            {
                Oscilloscope_Screenshot_Graphics.DrawString(t_Labels[n].Text,
                    Grid_Labels_Font, Brushes.Green, new RectangleF(Data_X, 535, 50, 13), drawFormat);
                Data_X += 100;
            }

            drawFormat.Alignment = StringAlignment.Far;

            // The last time label is right-aligned in a box ending at X 950, so it ends at the
            // plot's right edge.
            Oscilloscope_Screenshot_Graphics.DrawString(t_Labels[9].Text,
                Grid_Labels_Font, Brushes.Green, new RectangleF(900, 535, 50, 13), drawFormat);

            drawFormat.Alignment = StringAlignment.Center;

            // The brush is picked from the on-screen label's colour. If the colour is neither
            // yellow nor red, the trigger status is left out.
            if (trigger_status_label.ForeColor == Color.Yellow)
            {
                Oscilloscope_Screenshot_Graphics.DrawString(trigger_status_label.Text,
                    Screen_Labels_Font, Brushes.Yellow, new RectangleF(200, 5, 100, 27), drawFormat);
            }
            else if (trigger_status_label.ForeColor == Color.Red)
            {
                Oscilloscope_Screenshot_Graphics.DrawString(trigger_status_label.Text,
                    Screen_Labels_Font, Brushes.Red, new RectangleF(200, 5, 100, 27), drawFormat);
            }

            Oscilloscope_Screenshot_Graphics.DrawString(mode_label.Text,
                Screen_Labels_Font, Brushes.Yellow, new RectangleF(445, 5, 110, 27), drawFormat);

            // Running state is drawn only if its label is green or yellow, the two colours set by
            // the pause handler.
            if (running_state_label.ForeColor == Color.Green)
            {
                Oscilloscope_Screenshot_Graphics.DrawString(running_state_label.Text,
                    Screen_Labels_Font, Brushes.Green, new RectangleF(700, 5, 100, 27), drawFormat);
            }
            else if (running_state_label.ForeColor == Color.Yellow)
            {
                Oscilloscope_Screenshot_Graphics.DrawString(running_state_label.Text,
                    Screen_Labels_Font, Brushes.Yellow, new RectangleF(700, 5, 100, 27), drawFormat);
            }
            
            // Channel A's measurement row at Y 565 is included for enabled automeasures on a
            // visible channel A, or for cursors on channel A. Labels step 128 pixels from X 51.
            if ((Automeasures_Enabled && channelA_checkBox.Checked) || 
                (Cursors_Enabled && !Channel_Cursor_Source))
            {
                Data_X = 51;

                for (int n = 0; n < CHA_Measure_Labels_Number; n++)
                {
                    Oscilloscope_Screenshot_Graphics.DrawString(CHA_Measurement_Labels[n].Text,
                            Screen_Labels_Font, Brushes.Yellow, new RectangleF(Data_X, 565, 125, 27), drawFormat);

                    Data_X += 128;
                }
            }

            // Channel B's row uses the same layout at Y 595.
            if ((Automeasures_Enabled && channelB_checkBox.Checked) ||
                    (Cursors_Enabled && Channel_Cursor_Source))
            {
                Data_X = 51;

                for (int n = 0; n < CHB_Measure_Labels_Number; n++)
                {
                    Oscilloscope_Screenshot_Graphics.DrawString(CHB_Measurement_Labels[n].Text,
                            Screen_Labels_Font, Brushes.Red, new RectangleF(Data_X, 595, 125, 27), drawFormat);

                    Data_X += 128;
                }
            }

            // The cursor overlay is drawn at the same (50,30) offset as the trace, so marks line
            // up with the waveform.
            if (Cursors_Enabled && cursors_pictureBox.Visible)
            {
                Oscilloscope_Screenshot_Graphics.DrawImage(Cursors_Bmp, 50, 30);
            }

            Oscilloscope_Screenshot_Graphics.Dispose();
            Grid_Labels_Font.Dispose();
            Screen_Labels_Font.Dispose();
            drawFormat.Dispose();
            // The previous screenshot is disposed before replacing it. The new bitmap is kept in
            // Screenshot even if the dialog is cancelled.
            Screenshot?.Dispose();
            Screenshot = Oscilloscope_Screenshot;

            if (Screenshot_Dialog.ShowDialog() == DialogResult.OK)
            {
                Stream Screenshot_Stream;

                // OpenFile creates or truncates the chosen file, and the stream is closed at once.
                // The image is written afterward by Save using the file name.
                if ((Screenshot_Stream = Screenshot_Dialog.OpenFile()) != null)
                {
                    Screenshot_Stream.Close();
                }

                // PNG is the fallback, so the PNG filter (3) and "All files" (4) both save as PNG.
                // The saved format does not depend on the file name's extension.
                ImageFormat Screenshot_Format = ImageFormat.Png;

                if (Screenshot_Dialog.FilterIndex == 1)
                {
                    Screenshot_Format = ImageFormat.Bmp;
                }
                else if (Screenshot_Dialog.FilterIndex == 2)
                {
                    Screenshot_Format = ImageFormat.Jpeg;
                }

                Screenshot.Save(Screenshot_Dialog.FileName, Screenshot_Format);

                MetroMessageBox.Show(this, Lang.Get_String(Lang.Str_Screenshot_Saved),
                    Lang.Get_String(Lang.Str_Mesagge),
                MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            Screenshot_Dialog.Dispose();
        }
    }
}
