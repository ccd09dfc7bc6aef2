/*
 * Runs the main oscilloscope window. The constructor sets the starting state, and Form1_Load asks
 * for a serial port in a modal dialog, opens it and builds the layered screen bitmaps. A one-shot
 * timer then starts a worker thread that loops on the static Mode value. In Mode 0 the worker
 * reads stored settings from the device, sends a list of setup commands, waits for one capture and
 * draws it, then moves to Mode 1. Modes 1 and 4 hand off to the sampling and scan routines unless
 * paused. Mode 3 ends the loop, closes the port and closes the form; both errors and the user's
 * close request end this way.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using MetroFramework;
using MetroFramework.Forms;
using MetroFramework.Controls;
using MetroFramework.Components;
using VelleVan.Properties;
using System.Drawing.Imaging;

namespace VelleVan
{
    public partial class Form1 : MetroForm
    {

        /// <summary>
        /// Serial link to the device. It is opened in Connect_Device, used by the worker thread for
        /// every command and reply, and closed once the worker loop ends.
        /// </summary>
        private UART uart = new UART();

        private Globals Gbls = new Globals();

        private Offset_Class Offset_Settings = new Offset_Class();

        private Trigger_Class Trigger_Settings = new Trigger_Class();

        private Volts_x_Division_Class VoltsxDiv_Settings = new Volts_x_Division_Class();

        private Timebase Timebase_Settings = new Timebase();

        private Language Lang = new Language();

        /// <summary>
        /// Setup commands that Send_Initialization_Commands collects and then sends in list order.
        /// The list is cleared before it is filled and again after the first capture.
        /// </summary>
        private List<byte[]> Commands = new List<byte[]>();

        /// <summary>
        /// Static state shared by the UI thread and the worker. 0 runs device initialization, 1
        /// sampling, 4 scan, and 3 ends the worker loop. Any other value makes the loop spin
        /// without doing work.
        /// </summary>
        private static byte Mode;

        /// <summary>
        /// Receive buffer, 4097 bytes for a capture. EEPROM replies are read into it too, and only
        /// byte 1 of those replies is kept.
        /// </summary>
        private byte[] Input;

        private byte[] Output;

        /// <summary>
        /// Raw sample storage with 4096 entries per channel, separate from the 1024-entry float and
        /// point arrays used for display.
        /// </summary>
        private ushort[] ChannelA;

        private ushort[] ChannelB;

        private float[] CHA;

        private float[] CHB;

        /// <summary>
        /// One screen point per displayed sample, 1024 per channel.
        /// </summary>
        private PointF[] CHA_Points;

        private PointF[] CHB_Points;

        private int StripSample;

        private float CHA_Voltage;

        private float CHB_Voltage;

        private float x_time;

        private PointF CHA_Point_One;

        private PointF CHB_Point_One;

        private PointF CHA_Point_Two;

        private PointF CHB_Point_Two;

        /// <summary>
        /// Set by the worker thread only after it has closed the port. Until then the closing
        /// handler cancels every close request.
        /// </summary>
        private bool Close_Enabled;

        private bool Plot_Mode_Changed;

        private bool Offset_TrackBar_Changed;

        private bool Trigger_TrackBar_Changed;

        private bool Trigger_Mode_Changed;

        private bool Trigger_Source_Changed;

        private bool Trigger_Slope_Changed;

        private bool Single_Shot_Reset;

        private bool Single_Shot_Button_State;

        private bool VoltsxDiv_Changed;

        private bool Timebase_Changed;

        private bool Grid_Status;

        private bool Pause_Status;

        private bool Automeasures_Enabled;

        private double Previous_VoltsxDiv;

        private double VoltsxDiv;

        private double Trigger_TrackBar_Real_Value;

        private int Trigger_Less_Offset;

        /// <summary>
        /// True only while the constructor gives the trigger and timebase combo boxes their first
        /// selections.
        /// </summary>
        private bool Trigger_Initializing;

        private bool Automeasures_Available;

        private bool Automeasures_Save_Status;

        // Average
        private float CHA_AutoAverage;

        private float CHB_AutoAverage;

        private double CHA_Average;

        private double CHB_Average;

        // Frequency and Period
        private double CHA_AutoPeriod;

        private double CHB_AutoPeriod;

        private double CHA_AutoFrequency;

        private double CHB_AutoFrequency;

        /// <summary>
        /// Cursor trace points, 1024 per channel. The constructor spreads their X values across the
        /// 900 px screen.
        /// </summary>
        private PointF[] CHA_Cursor_Points;

        private PointF[] CHB_Cursor_Points;

        private float[] CHA_Cursor_Voltages;

        private float[] CHB_Cursor_Voltages;

        private bool Cursors_Enabled;

        private bool CHA_Start_Cursor_Voltage_Detected;

        private bool CHA_End_Cursor_Voltage_Detected;

        private bool CHB_Start_Cursor_Voltage_Detected;

        private bool CHB_End_Cursor_Voltage_Detected;

        private bool Channel_Cursor_Source;

        private bool CHA_Cursor_Selected;

        private bool CHB_Cursor_Selected;

        private Point CHA_Start_Cursor_Point;

        private Point CHA_End_Cursor_Point;

        private Point CHB_Start_Cursor_Point;

        private Point CHB_End_Cursor_Point;

        private float CHA_Start_Cursor_Voltage;

        private float CHA_End_Cursor_Voltage;

        private float CHA_Cursor_dV;

        private double CHA_Start_Cursor_Time;

        private double CHA_End_Cursor_Time;

        private double CHA_Cursor_dt;

        private double CHA_Cursor_Frequency;

        private float CHB_Start_Cursor_Voltage;

        private float CHB_End_Cursor_Voltage;

        private float CHB_Cursor_dV;

        private double CHB_Start_Cursor_Time;

        private double CHB_End_Cursor_Time;

        private double CHB_Cursor_dt;

        private double CHB_Cursor_Frequency;

        /// <summary>
        /// Sample indexes of the cursors. They start at 256 and 768, which match the 225 and 675 px
        /// starting cursor points.
        /// </summary>
        private int CHA_Start_Cursor_xSample;

        private int CHA_End_Cursor_xSample;

        private int CHB_Start_Cursor_xSample;

        private int CHB_End_Cursor_xSample;

        private int Cursor_Type;

        /// <summary>
        /// Worker thread started by timer1_Tick. The closing handler aborts it on the second close
        /// request.
        /// </summary>
        private Thread Oscilloscope_Running;

        /*
         * Windows
         */

        private Connect_Window Connect_Win;

        private Settings_Window Settings_Win;

        /*
         * Oscilloscope Bitmap
         * Images to draw
         */
        private Graphics Oscilloscope_Background;

        private Graphics Oscilloscope_Signals;

        private Graphics Oscilloscope_Cursors;

        private Bitmap Picture;

        private Bitmap Background;

        private Bitmap Cursors_Bmp;

        private Image Screenshot;

        /// <summary>
        /// Pixels per grid division. 900 / 50 gives 18 columns and 500 / 50 gives 10 rows.
        /// </summary>
        private int Grid_Size;

        private int ScreenWidth;

        private int ScreenHeight;

        private bool Waves_Drawed;



        /*
         * Labels to show the values of the V/Div 
         * and offset of each channel
         */
        private Label[] t_Labels;

        private Label[] CHA_Voltage_Labels;

        private Label[] CHB_Voltage_Labels;



        /*
         * Labels to show the automeasurements of each channel
         */
        private int CHA_Measure_Labels_Number;

        private int CHB_Measure_Labels_Number;

        private Label[] CHA_Measurement_Labels;

        private Label[] CHB_Measurement_Labels;

        /*
         * Controls
         */
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Timer timer1;

        private ToolStripStatusLabel toolStripStatusLabel1;

        private PictureBox Oscilloscope_Screen;

        private MetroButton channelA_volts_up_button;

        private MetroButton channelA_volts_down_button;

        private MetroTextBox chA_volts_textBox;

        private MetroCheckBox channelA_checkBox;

        private MetroTextBox chB_volts_textBox;

        private MetroButton channelB_volts_up_button;

        private MetroButton channelB_volts_down_button;

        private MetroCheckBox channelB_checkBox;

        private MetroLabel Status_label;

        private MetroButton up_timebase_button;

        private MetroButton down_timebase_button;

        private MetroLabel timebase_label;

        private MetroComboBox timebase_comboBox;

        private TrackBar channelB_offset_trackBar;

        private TrackBar trigger_trackBar;

        private TrackBar channelA_offset_trackBar;

        private MetroLabel chA_offset_label;

        private MetroLabel chB_offset_label;

        private MetroComboBox trigger_mode_comboBox;

        private MetroComboBox trigger_source_comboBox;

        private MetroComboBox trigger_slope_comboBox;

        private MetroLabel trigger_mode_label;

        private MetroLabel trigger_source_label;

        private MetroLabel trigger_slope_label;

        private MetroButton single_shot_reset_button;

        private MetroLabel trigger_label;

        private PictureBox logo_pictureBox;

        private MetroButton grid_button;

        private MetroButton play_pause_button;

        private PictureBox status_pictureBox;

        private MetroButton screenshot_button;

        private PictureBox background_pictureBox;

        private MetroButton full_screenshot_window_button;

        private System.Windows.Forms.Timer full_screenshot_timer;

        private Label chA_v0_label;

        private Label chA_v1_label;

        private Label chA_v2_label;

        private Label chA_v3_label;

        private Label chA_v4_label;

        private Label chA_v5_label;

        private Label chA_v6_label;

        private Label chA_v7_label;

        private Label chA_v8_label;

        private Label chA_v9_label;

        private Label chA_v10_label;

        private Label t0_label;

        private Label t1_label;

        private Label t2_label;

        private Label t3_label;

        private Label t4_label;

        private Label t5_label;

        private Label t6_label;

        private Label t7_label;

        private Label t8_label;

        private Label t9_label;

        private Label chB_v10_label;

        private Label chB_v9_label;

        private Label chB_v8_label;

        private Label chB_v7_label;

        private Label chB_v6_label;

        private Label chB_v5_label;

        private Label chB_v4_label;

        private Label chB_v3_label;

        private Label chB_v2_label;

        private Label chB_v1_label;

        private Label chB_v0_label;

        private Label trigger_status_label;

        private Label running_state_label;

        private Label mode_label;

        private Label chA_measure4_label;

        private Label chB_measure4_label;

        private MetroButton automeasures_button;

        private System.Windows.Forms.Timer automeasurements_timer;

        private Label chB_measure5_label;

        private Label chA_measure5_label;

        private Label chB_measure6_label;

        private Label chA_measure6_label;

        private Label chB_measure2_label;

        private Label chA_measure2_label;

        private Label chB_measure3_label;

        private Label chA_measure3_label;

        private Label chB_measure1_label;

        private Label chA_measure1_label;

        private MetroToolTip metroToolTip1;

        private MetroButton cursors_button;

        private Label chA_measure7_label;

        private Label chB_measure7_label;

        private MetroButton chA_cursor_button;

        private MetroButton chA_backward_cursor_button;

        private MetroButton chA_foward_cursor_button;

        private MetroButton chB_foward_cursor_button;

        private MetroButton chB_backward_cursor_button;

        private MetroButton chB_cursor_button;

        private MetroButton settings_button;

        private PictureBox cursors_pictureBox;

        /// <summary>
        /// Sets every field to its starting value and gives the trigger and timebase controls their
        /// first selections. No port is opened and no bitmap is created here.
        /// </summary>
        public Form1()
        {
            
            InitializeComponent();

            FormClosing += Oscilloscope_Window_Closing;

            Mode = 0;

            Oscilloscope_Running = null;

            // One byte larger than the 4096-entry raw channel arrays, and the same size the
            // capture read uses later.
            Input = new byte[4097];

            Output = null;

            ChannelA = new ushort[4096];

            ChannelB = new ushort[4096];

            CHA = new float[1024];

            CHB = new float[1024];

            CHA_Points = new PointF[1024];

            CHB_Points = new PointF[1024];

            StripSample = 0;

            CHA_Voltage = 0;

            CHB_Voltage = 0;

            Close_Enabled = false;

            Plot_Mode_Changed = false;

            Offset_TrackBar_Changed = false;

            Trigger_TrackBar_Changed = false;

            Trigger_Mode_Changed = false;

            Trigger_Source_Changed = false;

            Trigger_Slope_Changed = false;

            Single_Shot_Reset = false;

            Single_Shot_Button_State = false;

            VoltsxDiv_Changed = false;

            Timebase_Changed = false;

            Grid_Status = true;

            Pause_Status = false;

            Previous_VoltsxDiv = 0f;

            VoltsxDiv = 0;

            Trigger_Less_Offset = 0;

            Trigger_TrackBar_Real_Value = 150;

            Automeasures_Enabled = false;

            Automeasures_Save_Status = false;

            Automeasures_Available = false;


            CHA_AutoAverage = 0f;

            CHB_AutoAverage = 0f;

            CHA_Average = 0f;

            CHB_Average = 0f;

            CHA_AutoPeriod = 0f;

            CHB_AutoPeriod = 0f;

            CHA_AutoFrequency = 0;

            CHB_AutoFrequency = 0;

            CHA_Cursor_Points = new PointF[1024];

            CHB_Cursor_Points = new PointF[1024];

            CHA_Cursor_Voltages = new float[1024];

            CHB_Cursor_Voltages = new float[1024];

            for (int i = 0; i < 1024; i++)
            {
                // 0.87890625 is 900 / 1024, so sample 0 sits at x 0 and sample 1023 at about
                // 899.1. A Y of 250 is the vertical middle of the 500 px screen.
                CHA_Cursor_Points[i].X = i * 0.87890625f;

                CHA_Cursor_Points[i].Y = 250f;


                // PointF is a value type, so channel B gets its own copy of each point rather than
                // a shared reference.
                CHB_Cursor_Points[i] = CHA_Cursor_Points[i];


                CHA_Cursor_Voltages[i] = 0f;

                CHB_Cursor_Voltages[i] = 0f;
            }


            Cursors_Enabled = false;

            CHA_Start_Cursor_Voltage_Detected = false;

            CHA_End_Cursor_Voltage_Detected = false;

            CHB_Start_Cursor_Voltage_Detected = false;

            CHB_End_Cursor_Voltage_Detected = false;


            Channel_Cursor_Source = false;

            CHA_Cursor_Selected = false;

            CHB_Cursor_Selected = false;

            // 225 and 675 are the pixel positions of samples 256 and 768 at 0.87890625 px per
            // sample: 256 × 0.87890625 = 225.
            CHA_Start_Cursor_Point = new Point(225, 250);

            CHA_End_Cursor_Point = new Point(675, 250);

            CHB_Start_Cursor_Point = new Point(225, 250);

            CHB_End_Cursor_Point = new Point(675, 250);

            CHA_Start_Cursor_Voltage = 0f;

            CHA_End_Cursor_Voltage = 0f;

            CHA_Cursor_dV = 0f;

            CHA_Start_Cursor_Time = 0d;

            CHA_End_Cursor_Time = 0d;

            CHA_Cursor_dt = 0d;

            CHA_Cursor_Frequency = 0d;


            CHB_Start_Cursor_Voltage = 0f;

            CHB_End_Cursor_Voltage = 0f;

            CHB_Cursor_dV = 0f;

            CHB_Start_Cursor_Time = 0d;

            CHB_End_Cursor_Time = 0d;

            CHB_Cursor_dt = 0d;

            CHB_Cursor_Frequency = 0d;


            CHA_Start_Cursor_xSample = 256;

            CHA_End_Cursor_xSample = 768;

            CHB_Start_Cursor_xSample = 256;

            CHB_End_Cursor_xSample = 768;

            Cursor_Type = (int)Cursor_Menu_Opt.Track;


            Grid_Size = 50;

            ScreenWidth = 900;

            ScreenHeight = 500;

            Waves_Drawed = false;


            // Only the arrays are made here; filling them with the designer labels happens
            // elsewhere.
            t_Labels = new Label[10];

            CHA_Voltage_Labels = new Label[11];

            CHB_Voltage_Labels = new Label[11];


            CHA_Measure_Labels_Number = 0;

            CHB_Measure_Labels_Number = 0;

            CHA_Measurement_Labels = new Label[7];

            CHB_Measurement_Labels = new Label[7];



            Trigger_Initializing = true;

            trigger_mode_comboBox.SelectedIndex = 0;

            trigger_source_comboBox.SelectedIndex = 0;

            trigger_slope_comboBox.SelectedIndex = 0;

            // Items[10] is the eleventh entry, so the timebase combo box must hold at least 11
            // items or this throws.
            timebase_comboBox.Text = timebase_comboBox.Items[10].ToString();

            single_shot_reset_button.Enabled = false;

            Trigger_Initializing = false;

            // Called last, after the controls exist. Form1_Load then applies the language to the
            // window with Update_Oscilloscope_Language.
            Lang.Get_Language();
        }

        /// <summary>
        /// Order matters here. Connect_Device starts timer1, but a Windows Forms timer raises Tick
        /// as a UI message. It cannot fire until this handler returns, and by then the screen
        /// bitmaps the worker draws on exist.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            metroToolTip1.AutoPopDelay = 3000;

            metroToolTip1.InitialDelay = 1000;

            metroToolTip1.ReshowDelay = 1000;

            metroToolTip1.ShowAlways = true;

            Update_Oscilloscope_Language();

            Initialize_Grid_Labels();

            Connect_Device();

            Create_Oscilloscope_Screen_Bitmap();
        }

        /// <summary>
        /// Closing happens in two steps. The first request only asks the worker to stop; the worker
        /// later calls Close again, and that second request is let through.
        /// </summary>
        private void Oscilloscope_Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Every close is cancelled by default. Only the branch taken after the worker has
            // finished undoes this.
            e.Cancel = true;

            if (!Close_Enabled)
            {
                // The worker loop sees Mode 3, closes the port, sets Close_Enabled and invokes
                // Close, which comes back into this handler's other branch.
                Mode = 3;
            }
            else
            {
                // At this point the worker is still inside its Invoke of Close, waiting for this
                // handler to return. It is aborted here before the close goes ahead.
                Oscilloscope_Running.Abort();

                e.Cancel = false;
            }
        }

        /// <summary>
        /// Shows Globals.Exception to the user and stops the worker by setting Mode to 3. Each UI
        /// step uses Invoke so this works from the worker thread. Invoke waits for the delegate to
        /// finish, so Mode changes only after the message box is dismissed.
        /// </summary>
        private void Oscilloscope_Error()
        {
            Invoke(new MethodInvoker(() => { Status_label.Text = Lang.Get_String(Lang.Str_Disconnected); }));

            Invoke(new MethodInvoker(() => { status_pictureBox.BackgroundImage = Resources.USB_Disconnected_Persa_x32; }));

            Invoke(new MethodInvoker(() => { MetroMessageBox.Show(this, Globals.Exception, Lang.Get_String(Lang.Str_Error), MessageBoxButtons.OK, MessageBoxIcon.Error); }));

            Mode = 3;
        }

        /// <summary>
        /// Runs on the UI thread during Form1_Load. On any failure Mode becomes 3 but the timer is
        /// still started, so the worker starts, sees Mode 3 at once, and the form closes after the
        /// error message.
        /// </summary>
        private void Connect_Device()
        {
            Connect_Win = new Connect_Window();

            Connect_Win.ShowDialog();

            String Port_Name = Globals.Port_Name;

            // The dialog leaves Globals.Port_Name equal to the localized "select port" text when
            // no port was chosen, which is reported as device not found.
            if (Port_Name != Lang.Get_String(Lang.Str_Select_Port))
            {
                Status_label.Text = Lang.Get_String(Lang.Str_Openning) + Port_Name + " ...";

                // OpenPort signals failure with -1; after that, Is_Port_Open must return 1 for the
                // link to count as connected.
                if(uart.OpenPort(Port_Name) != -1)
                {
                    if (uart.Is_Port_Open() == 1)
                    {
                        status_pictureBox.BackgroundImage = Resources.USB_Connected_x32;

                        Status_label.Text = Lang.Get_String(Lang.Str_Connected);

                        // Mode 0 makes the worker's first pass run the device initialization.
                        Mode = 0;
                    }
                    else
                    {
                        Globals.Exception = Lang.Get_String(Lang.Str_Port_Not_Open);

                        Oscilloscope_Error();
                    }
                }
                else
                {
                    Globals.Exception = Lang.Get_String(Lang.Str_Port_Could_Not_Be_Open);

                    Oscilloscope_Error();
                }
            }
            else
            {
                Globals.Exception = Lang.Get_String(Lang.Str_Device_Not_Found);

                Oscilloscope_Error();
            }

            // Started on every path, so the worker thread always runs, either to initialize or to
            // shut down.
            timer1.Start();
        } 

        /// <summary>
        /// Builds three stacked images. background_pictureBox holds the 1000x620 frame and grid,
        /// and Oscilloscope_Screen sits on it at (50,30) showing the 900x500 trace bitmap.
        /// cursors_pictureBox is a child of the screen at (0,0) with its own 900x500 bitmap for the
        /// cursors.
        /// </summary>
        public void Create_Oscilloscope_Screen_Bitmap()
        {
            Picture = new Bitmap(900, 500);

            Cursors_Bmp = new Bitmap(900, 500);

            Background = new Bitmap(1000, 620);

            Oscilloscope_Screen.Parent = background_pictureBox;

            Oscilloscope_Screen.Location = new Point(50, 30);

            cursors_pictureBox.Parent = Oscilloscope_Screen;

            cursors_pictureBox.Location = new Point(0, 0);

            // Shares the 500 px trace height through Globals with code outside this form.
            Globals.Graphic_Height = Picture.Height;

            ScreenWidth = Picture.Width;

            ScreenHeight = Picture.Height;

            Oscilloscope_Background = Graphics.FromImage(Background);

            Oscilloscope_Signals = Graphics.FromImage(Picture);

            Oscilloscope_Cursors = Graphics.FromImage(Cursors_Bmp);

            // Must come after the Graphics objects are created, because these calls draw through
            // them.
            Create_Oscilloscope_Background();

            Clear_Oscilloscope_Screen();

            Clear_Oscilloscope_Cursors_Screen();

            Oscilloscope_Screen.Image = Picture;

            cursors_pictureBox.Image = Cursors_Bmp;

            background_pictureBox.Image = Background;
        }

        /// <summary>
        /// Redraws the background bitmap: black fill, then a 2 px green frame around the 900x500
        /// screen area. When Grid_Status is set it also draws dashed green grid lines every
        /// Grid_Size pixels. Both pens are disposed before returning.
        /// </summary>
        private void Create_Oscilloscope_Background()
        {
            Pen Grid_Pen;

            Point Horizontal, Vertical;

            int y_Coordinate = 50;

            int x_Coordinate = 30;

            /*
             * Vector to create an dashed line separated as follows:
             *      Stroke    Space     Stroke  Space
             * |-     10   -| |- 5 -| |-  10  -| |- 5 -|
             */
            float[] DashValues = { 10, 5, 10, 5 };

            /*
             * Create the pen with a dashed line  
             */
            Grid_Pen = new Pen(Color.Green, 1);

            // Assign the pattern
            Grid_Pen.DashPattern = DashValues;

            Oscilloscope_Background.FillRectangle(Brushes.Black, 0, 0, 1000, 620);

            // Create the screen background
            Pen Frame_Pen = new Pen(Color.Green, 2);
            // The frame starts at (50,31), one pixel below the screen's placement at (50,30), and
            // is 900x500 like the trace bitmap.
            Oscilloscope_Background.DrawRectangle(Frame_Pen, 50, 31, 900, 500);
            Frame_Pen.Dispose();

            // If grid is enabled, create the grid
            if (Grid_Status)
            {
                Horizontal = new Point();

                Vertical = new Point();

                x_Coordinate = 30;

                // Despite its name, x_Coordinate steps through vertical positions 30, 80, … 530.
                // That gives 11 horizontal lines across the screen height, one per voltage label.
                while (x_Coordinate <= 530)
                {
                    Horizontal.X = 50;

                    Vertical.X = 950;

                    Horizontal.Y = x_Coordinate;

                    Vertical.Y = x_Coordinate;

                    Oscilloscope_Background.DrawLine(Grid_Pen, Horizontal, Vertical);

                    x_Coordinate = x_Coordinate + Grid_Size;
                }

                y_Coordinate = 50;

                // y_Coordinate steps through horizontal positions 50, 100, … 900, giving 18
                // vertical lines. The strict < stops before 950, where the frame's right edge
                // already lies.
                while (y_Coordinate < 950)
                {
                    Horizontal.X = y_Coordinate;

                    Vertical.X = y_Coordinate;

                    Horizontal.Y = 30;

                    Vertical.Y = 530;

                    Oscilloscope_Background.DrawLine(Grid_Pen, Horizontal, Vertical);

                    y_Coordinate = y_Coordinate + Grid_Size;
                }
            }

            // The screen is attached to the form while the background image is replaced, then
            // attached back to the background picture box.
            Oscilloscope_Screen.Parent = this;

            Invoke(new MethodInvoker(() => { background_pictureBox.Image = Background; }));

            Oscilloscope_Screen.Parent = background_pictureBox;
            Grid_Pen.Dispose();
        }

        /// <summary>
        /// Stopping the timer first makes each start a one-shot, so a single tick starts a single
        /// worker thread.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            timer1.Stop();

            Oscilloscope_Running = new Thread(Oscilloscope_Working);

            Oscilloscope_Running.Start();
        }

        /// <summary>
        /// Polls Mode continuously with no wait between passes. Setting Mode to 3 is the only way
        /// out of the loop.
        /// </summary>
        private void Oscilloscope_Working()
        {
            do
            {
                switch (Mode)
                {
                    case 0:
                        Send_Initialization_Commands();
                        
                        break;

                    case 1:
                        // While paused the loop keeps spinning without sampling, so clearing
                        // Pause_Status resumes on the next pass.
                        if (!Pause_Status)
                            Sampling_Mode();
                        break;

                    case 4:
                        if (!Pause_Status)
                            Scan_Mode();
                        break;
                }

            }while(Mode != 3);

            // Runs once the loop ends. The port is closed before Close_Enabled lets the form
            // actually close.
            uart.ClosePort();

            Close_Enabled = true;

            // Close must run on the UI thread, so it is invoked. This call blocks until the
            // closing handler returns.
            Invoke(new MethodInvoker(() => { Close(); }));
        }

        /// <summary>
        /// Runs on the worker thread. It checks for the device and reads the stored settings byte
        /// by byte from addresses 128–159, 0–55 and 64–71. It then builds one list of configuration
        /// and capture commands from those settings and the current controls, and sends them all.
        /// It waits for a single capture, draws it and moves to Mode 1. Any failed send or read
        /// calls Oscilloscope_Error and returns early, leaving Mode at 3.
        /// </summary>
        private void Send_Initialization_Commands()
        {
            byte[] Offsets = new byte[56];

            byte[] Trigger_Values = new byte[8];

            int CHA_Offset_TrackBar_Value = 0;

            int CHB_Offset_TrackBar_Value = 0;

            int Trigger_TrackBar_Value = 0;

            bool Trigger_Source = false;

            bool Trigger_Slope = false;

            int Trigger_Mode = 0;

            /* 
             * Write a string to check if there is a device over the port
             */
            uart.myPort.WriteLine("naelcotcejni");


            // The error command's reply is read with Read_Device_Data. A failure there is reported
            // as an unknown device rather than a lost port.
            Output = Gbls.Get_Error_Command;

            uart.Flush();

            /*
             * Send error type command.
             */
            if (uart.Send_Data(Output, 0, Output.Length) == -1)
            {
                Globals.Exception = Lang.Get_String(Lang.Str_Unknown_Device);

                Oscilloscope_Error();

                return;
            }

            // Check data received
            if (uart.Read_Device_Data() == -1)
            {
                Globals.Exception = Lang.Get_String(Lang.Str_Unknown_Device);

                Oscilloscope_Error();

                return;
            }


            Output = Gbls.Get_Version_Command;

            uart.Flush();

            /*
             * Send firmware version command.
             */
            if (uart.Send_Data(Output, 0, Output.Length) == -1)
            {
                Globals.Exception = Lang.Get_String(Lang.Str_Unknown_Device);

                Oscilloscope_Error();

                return;
            }

            // Check data received
            if (uart.Read_Data() == -1)
            {
                Globals.Exception = Lang.Get_String(Lang.Str_Unknown_Device);

                Oscilloscope_Error();

                return;
            }


            // Sent without reading a reply. The configuration commands that follow depend on the
            // device being in sampling mode.
            Output = Gbls.Get_Sampling_Mode_Command;

            uart.Flush();

            /*
             * Send Sampling mode request
             * Firmware ignore the configuration command if 
             * device is not in sampling mode
             */
            if (uart.Send_Data(Output, 0, Output.Length) == -1)
            {
                Oscilloscope_Error();

                return;
            }


            /*
             * Send configuration command to get last configuration state
             */
            for (int j = 128; j < 160; j++)
            {
                Output = System.Text.Encoding.ASCII.GetBytes("e " + j.ToString() + "\n");

                uart.Flush();

                /*
                 * Send configuration command.
                 */
                if (uart.Send_Data(Output, 0, Output.Length) == -1)
                {
                    Oscilloscope_Error();

                    return;
                }

                // Check data received
                if (uart.Read_Data() == -1)
                {
                    Globals.Exception = Lang.Get_String(Lang.Str_Port_Disconnected);

                    Oscilloscope_Error();

                    return;
                }
            }

            // Offset command values
            for (int j = 0; j < 56; j++)
            {
                Output = System.Text.Encoding.ASCII.GetBytes("e " + j.ToString() + "\n");

                uart.Flush();

                /*
                 * Send EEPROM read command
                 */
                if (uart.Send_Data(Output, 0, Output.Length) == -1)
                {
                    Oscilloscope_Error();

                    return;
                }

                // Check data received
                if (uart.Read_Eeprom_Data(Input, 0, 2) == -1)
                {
                    Globals.Exception = Lang.Get_String(Lang.Str_Port_Disconnected);

                    Oscilloscope_Error();

                    return;
                }

                Offsets[j] = Input[1];
            }

            /*
             * Initialize offset arrays from EEPROM data
             */
            Offset_Settings.Offset_Initilization(Offsets);

            // Replaced by a 2-byte buffer for the trigger reads; the 4097-byte capture buffer is
            // recreated before the capture read.
            Input = new byte[2];
            
            // Trigger command values
            for (int j = 64; j < 72; j++)
            {
                Output = System.Text.Encoding.ASCII.GetBytes("e " + j.ToString() + "\n");

                uart.Flush();

                /*
                 * Send EEPROM read command
                 */
                if (uart.Send_Data(Output, 0, Output.Length) == -1)
                {
                    Oscilloscope_Error();

                    return;
                }

                // Check data received
                if (uart.Read_Eeprom_Data(Input, 0, 2) == -1)
                {
                    Globals.Exception = Lang.Get_String(Lang.Str_Port_Disconnected);

                    Oscilloscope_Error();

                    return;
                }

                // Addresses 64 to 71 land in Trigger_Values[0] to [7]. For example, address 66
                // goes to index 2.
                Trigger_Values[j - 64] = Input[1];
            }

            Trigger_Settings.Trigger_Initialization(Trigger_Values);


            /*
             * Update timebase configuration
             * 
             * Just to check there isn't an overflow
             */
            Timebase_Settings.Update_Timebase(0);


            Commands.Clear();

            /*
             * Create a list of commands
             */
            Commands.Add(VoltsxDiv_Settings.Get_VoltsxDiv_Command(Gbls.Channel_A));

            Commands.Add(VoltsxDiv_Settings.Get_VoltsxDiv_Command(Gbls.Channel_B));

            Commands.Add(VoltsxDiv_Settings.Get_Coupling_Command(Gbls.Channel_A));

            Commands.Add(VoltsxDiv_Settings.Get_Coupling_Command(Gbls.Channel_B));


            // The worker thread reads control values through Invoke, copying them into locals.
            Invoke(new MethodInvoker(() =>
            {
                CHA_Offset_TrackBar_Value = channelA_offset_trackBar.Value;
            }));

            // The track bar's scale is inverted: a value of 100 gives an offset of 200, and 300
            // gives 0.
            Offset_Settings.Update_Offset(Gbls.Channel_A, 300 - CHA_Offset_TrackBar_Value);

            Commands.Add(Offset_Settings.Get_Offset_Initialization_Command(Gbls.Channel_A));


            Invoke(new MethodInvoker(() =>
            {
                CHB_Offset_TrackBar_Value = channelB_offset_trackBar.Value;
            }));

            Offset_Settings.Update_Offset(Gbls.Channel_B, 300 - CHB_Offset_TrackBar_Value);

            Commands.Add(Offset_Settings.Get_Offset_Initialization_Command(Gbls.Channel_B));


            Commands.Add(Timebase_Settings.Get_AutoPeriod_Command());

            Commands.Add(Timebase_Settings.Get_Timebase_Command());

            Commands.Add(Gbls.Get_Capture);

            Invoke(new MethodInvoker(() =>
            {
                Trigger_TrackBar_Value = trigger_trackBar.Value;
            }));

            Invoke(new MethodInvoker(() =>
            {
                Trigger_Mode = trigger_mode_comboBox.SelectedIndex;
            }));

            Invoke(new MethodInvoker(() =>
            {
                // Convert.ToBoolean on the index gives false for index 0 and true for any other
                // index.
                Trigger_Source = Convert.ToBoolean(trigger_source_comboBox.SelectedIndex);
            }));

            Invoke(new MethodInvoker(() =>
            {
                Trigger_Slope = Convert.ToBoolean(trigger_slope_comboBox.SelectedIndex);
            }));

            Trigger_Settings.Update_Trigger_Mode(Trigger_Mode);


            Trigger_Settings.Update_Trigger_Source(Trigger_Source);


            Trigger_Settings.Update_Trigger_Slope(Trigger_Slope);


            // Uses the Trigger_Less_Offset field, which is still 0 from the constructor unless
            // other code changed it.
            Trigger_Settings.Update_Trigger(Trigger_Source, Trigger_Less_Offset);


            Commands.Add(Trigger_Settings.Get_Trigger_Mode_Command());

            Commands.Add(Trigger_Settings.Get_Trigger_Slope_Command());

            Commands.Add(Trigger_Settings.Get_Trigger_Source_Command());

            // The trigger source flag is passed as the channel argument, so this adds the offset
            // command for whichever channel the source selects.
            Commands.Add(Offset_Settings.Get_Offset_Initialization_Command(Trigger_Source));

            Commands.Add(Trigger_Settings.Get_Trigger_Command());

            Commands.Add(Trigger_Settings.Get_External_Trigger_Command());

            /*
             * Get Samples -----
             */
            Commands.Add(Timebase_Settings.Get_Timebase_Command());

            Commands.Add(Gbls.Get_Capture);
            /*
             * -----------------
             */


            /*
             * Get Trigger -----
             */
            Commands.Add(Trigger_Settings.Get_Trigger_Command());



            // Hysteresis is set up just before its command is taken, so Get_Hysteresis_Trigger
            // returns the freshly initialized value.
            Trigger_Settings.Initialize_Hysteresis_Trigger();

            Commands.Add(Trigger_Settings.Get_Hysteresis_Trigger());

            // Fixed ASCII commands sent exactly as written.
            Commands.Add(System.Text.Encoding.ASCII.GetBytes("WA0\n") );

            Commands.Add(System.Text.Encoding.ASCII.GetBytes("WO2048\n") );

            Commands.Add(System.Text.Encoding.ASCII.GetBytes("WW0\n") );

            Commands.Add(System.Text.Encoding.ASCII.GetBytes("WR\n") );
            /*
             * -----------------
             */

            /*
             * Get Samples (auto trigger capture) -----
             */
            Commands.Add(Timebase_Settings.Get_Timebase_Command());

            Commands.Add(Gbls.Get_Capture);

            Commands.Add(System.Text.Encoding.ASCII.GetBytes("WF0 7 95\n") );

            /*
             * We need this commands to control feedback signal
             * from last command in order to send new Get_Trigger_Command
             */
            Commands.Add(Timebase_Settings.Get_Timebase_Command());

            Commands.Add(Gbls.Get_Capture);
            /*
             * -----------------
             */



            for (int i = 0; i < Commands.Count; i++)
            {
                Output = Commands[i];

                uart.Flush();

                /*
                 * Send a command from the list.
                 */
                if (uart.Send_Data(Output, 0, Output.Length) == -1)
                {
                    Oscilloscope_Error();

                    return;
                }
            }

            // A fresh capture buffer, since Input was shrunk to 2 bytes for the trigger reads.
            Input = new byte[4097];

            // Check Auto Trigger data received
            if (uart.Auto_Trigger_Data_Received(Input, 0, Input.Length) == -1)
            {
                Oscilloscope_Error();

                return;
            }

            Process_Samples(Input);

            // Drawing touches controls, so it is invoked on the UI thread after the samples are
            // processed.
            Invoke(new MethodInvoker(Draw_Waves));

            // From the next loop pass on, the worker runs Sampling_Mode.
            Mode = 1;

            Commands.Clear();
        }
    }
}
