/*
 * Handles the oscilloscope form's window screenshots, the grid scale labels, the automatic
 * measurements and the click-placed track cursors. The 1024-sample buffers are turned into volts
 * as (1023 - raw) times an offset step size. The average, frequency and amplitude methods write
 * their results into the measurement labels through Invoke. Calculate_Frequencies reads
 * CHA_Average and CHB_Average, so Calculate_Average_Voltage must run first on the same buffers.
 * The automeasure and cursor buttons share the measurement label arrays and their visible counts,
 * and switch each other's state.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Windows.Forms;
using MetroFramework.Forms;
using VelleVan.Properties;

namespace VelleVan {
    public partial class Form1 : MetroForm {
        /// <summary>
        /// Clears the clipboard so an older image can't be taken for the new capture. Then it sends
        /// Alt+PrintScreen ("%" is Alt in SendKeys), which puts the active window on the clipboard.
        /// The timer reads the clipboard later, because the capture is not there the moment Send
        /// returns.
        /// </summary>
        private void full_screenshot_window_button_Click (Object sender, EventArgs e) {
            Clipboard.Clear();
            SendKeys.Send("%{PRTSC}");
            full_screenshot_timer.Start();
        }

        /// <summary>
        /// Stops the timer first so it fires once per button press. The previous Screenshot is
        /// disposed before it is replaced. If the clipboard holds no image, GetImage gives null and
        /// no dialog is shown.
        /// </summary>
        private void full_screenshot_timer_Tick (Object sender, EventArgs e) {
            SaveFileDialog savefileDialog = new SaveFileDialog();
            full_screenshot_timer.Stop();
            Screenshot?.Dispose();
            Screenshot = Clipboard.GetImage();
            // Set filter options and filter index.
            savefileDialog.Filter = "bitmap files (*.bmp)|*.bmp|jpg files (*.jpg)|*.jpg|png files (*.png)|*.png|All files (*.*)|*.*";
            // FilterIndex is 1-based, so 3 preselects the png entry.
            savefileDialog.FilterIndex = 3;
            savefileDialog.RestoreDirectory = true;
            // The save format follows the chosen filter: 1 gives bmp, 2 gives jpeg, and anything
            // else gives png, including "All files" (4).
            if (Screenshot != null && savefileDialog.ShowDialog() == DialogResult.OK) {
                Stream fileStream;
                // OpenFile creates or truncates the chosen file. The stream is closed at once so
                // that Image.Save can open the same path itself.
                if ((fileStream = savefileDialog.OpenFile()) != null) {
                    fileStream.Close();
                }
                // Saves screenshot
                Screenshot.Save(savefileDialog.FileName, savefileDialog.FilterIndex == 1 ? System.Drawing.Imaging.ImageFormat.Bmp :
                    savefileDialog.FilterIndex == 2 ? System.Drawing.Imaging.ImageFormat.Jpeg : System.Drawing.Imaging.ImageFormat.Png);
                // Show confirmation
                MetroFramework.MetroMessageBox.Show(this, Lang.Get_String(Lang.Str_Screenshot_Saved), Lang.Get_String(Lang.Str_Mesagge), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            // Disposed on every path, whether or not a file was saved.
            savefileDialog.Dispose();
        }

        /// <summary>
        /// Fills the label arrays from the designer labels: 11 voltage labels per channel, 10 time
        /// labels and 7 measurement labels per channel. It then places them on the background
        /// picture box and hides all cursor controls and measurement labels.
        /// </summary>
        private void Initialize_Grid_Labels () {
            // Voltage labels start at the bottom row (y 530) and move up 50 px per index, so index
            // 10 lands at y 30.
            Int32	yPosition = 530;
            Int32	xPosition = 25;

            // Initialize voltage labels
            CHA_Voltage_Labels[ 0] = this.chA_v0_label;
            CHA_Voltage_Labels[ 1] = this.chA_v1_label;
            CHA_Voltage_Labels[ 2] = this.chA_v2_label;
            CHA_Voltage_Labels[ 3] = this.chA_v3_label;
            CHA_Voltage_Labels[ 4] = this.chA_v4_label;
            CHA_Voltage_Labels[ 5] = this.chA_v5_label;
            CHA_Voltage_Labels[ 6] = this.chA_v6_label;
            CHA_Voltage_Labels[ 7] = this.chA_v7_label;
            CHA_Voltage_Labels[ 8] = this.chA_v8_label;
            CHA_Voltage_Labels[ 9] = this.chA_v9_label;
            CHA_Voltage_Labels[10] = this.chA_v10_label;

            CHB_Voltage_Labels[ 0] = this.chB_v0_label;
            CHB_Voltage_Labels[ 1] = this.chB_v1_label;
            CHB_Voltage_Labels[ 2] = this.chB_v2_label;
            CHB_Voltage_Labels[ 3] = this.chB_v3_label;
            CHB_Voltage_Labels[ 4] = this.chB_v4_label;
            CHB_Voltage_Labels[ 5] = this.chB_v5_label;
            CHB_Voltage_Labels[ 6] = this.chB_v6_label;
            CHB_Voltage_Labels[ 7] = this.chB_v7_label;
            CHB_Voltage_Labels[ 8] = this.chB_v8_label;
            CHB_Voltage_Labels[ 9] = this.chB_v9_label;
            CHB_Voltage_Labels[10] = this.chB_v10_label;

            // Initializa time labels
            t_Labels[ 0] = this.t0_label;
            t_Labels[ 1] = this.t1_label;
            t_Labels[ 2] = this.t2_label;
            t_Labels[ 3] = this.t3_label;
            t_Labels[ 4] = this.t4_label;
            t_Labels[ 5] = this.t5_label;
            t_Labels[ 6] = this.t6_label;
            t_Labels[ 7] = this.t7_label;
            t_Labels[ 8] = this.t8_label;
            t_Labels[ 9] = this.t9_label;

            // Adjust vertical labels
            foreach (Label label in CHA_Voltage_Labels) {
                // Making the picture box the parent puts the label on top of the grid image, with
                // Location measured from the picture box.
                label.Parent = background_pictureBox;
                label.Location = new Point(0, yPosition);
                yPosition -= 50;
            }
            // Reset so channel B's column uses the same heights as channel A's, at the right edge
            // (x 951).
            yPosition = 530;
            // The bottom label is lifted to 520, apparently so it is not cut off at the lower
            // edge.
            CHA_Voltage_Labels[0].Location = new Point(0, 520);

            foreach (Label label in CHB_Voltage_Labels) {
                label.Parent = background_pictureBox;
                label.Location = new Point(951, yPosition);
                yPosition -= 50;
            }
            CHB_Voltage_Labels[0].Location = new Point(951, 520);

            // Adjust horizontal labels
            foreach (Label label in t_Labels) {
                label.Parent = background_pictureBox;
                label.Location = new Point(xPosition, 535);
                xPosition += 100;
            }
            t_Labels[0].Location = new Point(50, 535);
            t_Labels[9].Location = new Point(900, 535);

            // Initialize measurement labels
            CHA_Measure_Labels_Number = 7;
            CHB_Measure_Labels_Number = 7;

            CHA_Measurement_Labels[0] = this.chA_measure1_label;
            CHA_Measurement_Labels[1] = this.chA_measure2_label;
            CHA_Measurement_Labels[2] = this.chA_measure3_label;
            CHA_Measurement_Labels[3] = this.chA_measure4_label;
            CHA_Measurement_Labels[4] = this.chA_measure5_label;
            CHA_Measurement_Labels[5] = this.chA_measure6_label;
            CHA_Measurement_Labels[6] = this.chA_measure7_label;

            CHB_Measurement_Labels[0] = this.chB_measure1_label;
            CHB_Measurement_Labels[1] = this.chB_measure2_label;
            CHB_Measurement_Labels[2] = this.chB_measure3_label;
            CHB_Measurement_Labels[3] = this.chB_measure4_label;
            CHB_Measurement_Labels[4] = this.chB_measure5_label;
            CHB_Measurement_Labels[5] = this.chB_measure6_label;
            CHB_Measurement_Labels[6] = this.chB_measure7_label;

            // Initialize cursors
            this.Hide_Cursor_Controls(Gbls.Channel_A);
            this.Hide_Cursor_Controls(Gbls.Channel_B);
            this.Hide_Measurement_Labels(Gbls.Channel_A);
            this.Hide_Measurement_Labels(Gbls.Channel_B);
        }

        /// <summary>
        /// Writes the 11 voltage labels of one channel. j runs from -5 to 5 divisions, so index 0
        /// is the bottom -5 div line and index 10 is +5 div. Values with magnitude of 1 or more
        /// show in V. Smaller ones are shown in whole mV. For example, a scale of 0.5 V/div gives
        /// -2.5 V, -2 V, -1.5 V, -1 V, -500 mV, 0 mV, 500 mV and so on.
        /// </summary>
        private void Update_vGrid_Labels (Boolean Channel) {
            Single	vDelta = 0, vLabelValue = 0;
            Int32	i = 0;
            String	MeasurementUnit = "";

            vDelta = VoltsxDiv_Settings.Get_VoltsxDiv_Scale (Channel);
            for (Int32 j = -5; j <= 5; j++) {
                vLabelValue = j * vDelta;
                if ((vLabelValue >= 1) || (vLabelValue <= -1)) {
                    MeasurementUnit = " V";
                }else {
                    MeasurementUnit = " mV";
                    vLabelValue = (Single) Math.Round (vLabelValue * 1000.0);
                }
                // Only the array for the matching channel is written. i advances only inside these
                // branches.
                if (Channel == Gbls.Channel_A) {
                    CHA_Voltage_Labels[i++].Text = vLabelValue.ToString () + MeasurementUnit;
                }else if (Channel == Gbls.Channel_B) {
                    CHB_Voltage_Labels[i++].Text = vLabelValue.ToString () + MeasurementUnit;
                }
            }
        }

        /// <summary>
        /// Writes time labels 1 to 9 as j times the timebase value, with j = 2, 4, …, 18. Label 0
        /// is never changed. For example, a timebase of 0.0005 gives 1 ms for label 1 and 9 ms for
        /// label 9. A timebase of 0.00001 gives 20 us for label 1.
        /// </summary>
        private void Update_tGrid_Labels () {
            Double	tDelta = 0, tLabelValue = 0;
            Int32	i = 1;
            String	MeasurementUnit = "";

            tDelta = Timebase_Settings.Get_Timebase_Setting ();
            for (Int32 j = 2; j <= 18; j += 2) {
                tLabelValue = j * tDelta;
                // Values of 1 or more are shown unrounded in seconds. Values from 1 ms up to under
                // 1 s are rounded to whole ms, and anything smaller to whole us.
                if (tLabelValue >= 1) {
                    MeasurementUnit = " s";
                }else if (tLabelValue >= 0.001) {
                    MeasurementUnit = " ms";
                    tLabelValue = Math.Round (tLabelValue * 1000);
                }else {
                    MeasurementUnit = " us";
                    tLabelValue = Math.Round (tLabelValue * 1000000);
                }
                t_Labels[i++].Text = tLabelValue.ToString () + MeasurementUnit;
            }
        }

        /// <summary>
        /// Averages the first 1024 samples of each buffer, so both arrays need at least 1024
        /// entries. It stores the raw averages in CHA_Average and CHB_Average for
        /// Calculate_Frequencies, then converts them to volts for the Vavg labels.
        /// </summary>
        private void Calculate_Average_Voltage (ushort[] CHA_Samples, ushort[] CHB_Samples) {
            String	Unit = "";

            CHA_Average = 0;
            CHB_Average = 0;
            for (Int32 i = 0; i < 1024; i++) {
                CHA_Average += CHA_Samples[i];
                CHB_Average += CHB_Samples[i];
            }

            CHA_Average /= 1024;
            CHB_Average /= 1024;

            // A volts/div index above 4 uses the high offset step, otherwise the low one. Since
            // the voltage is (1023 - raw) times the step, raw 1023 reads as 0 V. With a raw
            // average of 823 and a step of 0.01, the result is 200 × 0.01 = 2.00 V.
            if (VoltsxDiv_Settings.Get_VoltsxDiv_Index (Gbls.Channel_A) > 4) {
                CHA_AutoAverage = (float) ((1023 - CHA_Average) * Offset_Settings.Get_Step_Size (Gbls.High_Step));
            }else {
                CHA_AutoAverage = (float) ((1023 - CHA_Average) * Offset_Settings.Get_Step_Size (Gbls.Low_Step));
            }
            if (VoltsxDiv_Settings.Get_VoltsxDiv_Index (Gbls.Channel_B) > 4) {
                CHB_AutoAverage = (float) ((1023 - CHB_Average) * Offset_Settings.Get_Step_Size (Gbls.High_Step));
            }else {
                CHB_AutoAverage = (float) ((1023 - CHB_Average) * Offset_Settings.Get_Step_Size (Gbls.Low_Step));
            }
            // Under 1 V the field itself is scaled to mV, so after this method CHA_AutoAverage
            // holds the displayed number, not volts. For example, 0.2 becomes 200.00 mV.
            if (Math.Abs (CHA_AutoAverage) >= 1) {
                Unit = " V";
            }else {
                CHA_AutoAverage *= 1000;
                Unit = " mV";
            }
            // Invoke runs the delegate on the UI thread and waits for it, so the label has read
            // Unit before Unit is reassigned for channel B.
            this.Invoke ((MethodInvoker) (() => {
                this.chA_measure4_label.Text = ("Vavg = " + String.Format ("{0:0.00}", CHA_AutoAverage) + Unit);
            }));
            if (Math.Abs (CHB_AutoAverage) >= 1) {
                Unit = " V";
            }else {
                CHB_AutoAverage *= 1000;
                Unit = " mV";
            }
            this.Invoke ((MethodInvoker) (() => {
                this.chB_measure4_label.Text = ("Vavg = " + String.Format ("{0:0.00}", CHB_AutoAverage) + Unit);
            }));
        }

        /// <summary>
        /// Finds rising crossings with hysteresis around each channel's raw average. A crossing is
        /// recorded when a sample rises above average + 2. The detector then waits for a sample
        /// below average - 2 before it can record again, so noise within ±2 counts doesn't add
        /// crossings. It needs CHA_Average and CHB_Average from the current buffers.
        /// </summary>
        private void Calculate_Frequencies (ushort[] CHA_Samples, ushort[] CHB_Samples) {
            string	Unit = "";
            Boolean	CHA_Searching_Flag = false, CHB_Searching_Flag = false;
            Double	CHA_Maximun = CHA_Average + 2, CHB_Maximun = CHB_Average + 2;
            Double	CHA_Minimun = CHA_Average - 2, CHB_Minimun = CHB_Average - 2;
            Double	CHA_Period = 0, CHB_Period = 0;
            // Crossing indexes fit in ushort because they range from 0 to 1023.
            List<ushort>	CHA_Crosses = new List<ushort>();
            List<ushort>	CHB_Crosses = new List<ushort>();
            Int32	CHA_Cross_Number = 0, CHB_Cross_Number = 0;

            for (Int32 Sample_Index = 0; Sample_Index < 1024; Sample_Index++) {
                if (!CHA_Searching_Flag) {
                    if (CHA_Samples[Sample_Index] > CHA_Maximun) {
                        CHA_Searching_Flag = true;
                        CHA_Crosses.Add ((ushort) Sample_Index);
                        CHA_Cross_Number++;
                    }
                }else {
                    if (CHA_Samples[Sample_Index] < CHA_Minimun) {
                        CHA_Searching_Flag = false;
                    }
                }
                if (!CHB_Searching_Flag) {
                    if (CHB_Samples[Sample_Index] > CHB_Maximun) {
                        CHB_Searching_Flag = true;
                        CHB_Crosses.Add ((ushort) Sample_Index);
                        CHB_Cross_Number++;
                    }
                }else {
                    if (CHB_Samples[Sample_Index] < CHB_Minimun) {
                        CHB_Searching_Flag = false;
                    }
                }
            }

            // Calculate frequency for Channel A
            if (CHA_Cross_Number >= 3) {
                // The sum of the gaps telescopes to the last crossing minus the first. For
                // crossings at 10, 110 and 210, that is 200 / 2 = 100 samples per period.
                for (Int32 i = 1; i < CHA_Cross_Number; i++) {
                    CHA_Period += (CHA_Crosses[i] - CHA_Crosses[i - 1]);
                }
                CHA_Period /= (CHA_Cross_Number - 1);
                // Samples are converted to seconds with the sample period. 100 samples at 1e-5 s
                // is 1e-3 s, which is 1000 Hz.
                CHA_AutoPeriod = CHA_Period * Timebase_Settings.Get_SamplePeriod ();
                CHA_AutoFrequency = 1 / CHA_AutoPeriod;
                // The unit must be chosen from the value in seconds before Format_Time_Value
                // rescales the field. After this, CHA_AutoPeriod and CHA_AutoFrequency hold
                // display values.
                Unit = Format_Time_Unit_String(CHA_AutoPeriod);
                CHA_AutoPeriod = Format_Time_Value (CHA_AutoPeriod);
                this.Invoke ((MethodInvoker) (() => {
                    this.chA_measure5_label.Text = Lang.Get_String(Lang.Str_Period) + String.Format ("{0:0.00}", CHA_AutoPeriod) + Unit;
                }));
                Unit = Format_Frequency_Unit_String (CHA_AutoFrequency);
                CHA_AutoFrequency = Format_Frequency_Value (CHA_AutoFrequency);
                this.Invoke ((MethodInvoker) (() => {
                    this.chA_measure6_label.Text = Lang.Get_String(Lang.Str_Frequency) + String.Format ("{0:0.00}", CHA_AutoFrequency) + Unit;
                }));
            }else {
                this.Invoke ((MethodInvoker) (() => {
                    this.chA_measure5_label.Text = (Lang.Get_String(Lang.Str_Period) + "? s");
                }));
                this.Invoke ((MethodInvoker) (() => {
                    this.chA_measure6_label.Text = (Lang.Get_String(Lang.Str_Frequency) + "? Hz");
                }));
            }

            // Calculate frequency for Channel B
            if (CHB_Cross_Number >= 3) {
                for (Int32 i = 1; i < CHB_Cross_Number; i++) {
                    CHB_Period += (CHB_Crosses[i] - CHB_Crosses[i - 1]);
                }
                CHB_Period /= (CHB_Cross_Number - 1);
                CHB_AutoPeriod = CHB_Period * Timebase_Settings.Get_SamplePeriod ();
                CHB_AutoFrequency = 1 / CHB_AutoPeriod;
                Unit = Format_Time_Unit_String(CHB_AutoPeriod);
                CHB_AutoPeriod = Format_Time_Value (CHB_AutoPeriod);
                this.Invoke ((MethodInvoker) (() => {
                    this.chB_measure5_label.Text = Lang.Get_String(Lang.Str_Period) + String.Format ("{0:0.00}", CHB_AutoPeriod) + Unit;
                }));
                Unit = Format_Frequency_Unit_String (CHB_AutoFrequency);
                CHB_AutoFrequency = Format_Frequency_Value (CHB_AutoFrequency);
                this.Invoke ((MethodInvoker) (() => {
                    this.chB_measure6_label.Text = Lang.Get_String(Lang.Str_Frequency) + String.Format ("{0:0.00}", CHB_AutoFrequency) + Unit;
                }));
            }else {
                this.Invoke ((MethodInvoker) (() => {
                    this.chB_measure5_label.Text = (Lang.Get_String(Lang.Str_Period) + "? s");
                }));
                this.Invoke ((MethodInvoker) (() => {
                    this.chB_measure6_label.Text = (Lang.Get_String(Lang.Str_Frequency) + "? Hz");
                }));
            }
        }

        /// <summary>
        /// Converts each of the 1024 samples to volts with the same formula as the average, and
        /// tracks the minimum and maximum. The starting values of 5000 and -5000 are replaced by
        /// the first sample. Results go to labels 1 (Vpp), 2 (Vmin) and 3 (Vmax) of the given
        /// channel.
        /// </summary>
        private void Calculate_Amplitude (Boolean Channel, ushort[] Samples) {
            Single	Voltage = 0;
            String	Unit = "";
            Single	Minimun = 5000, Maximun = -5000, Peak_to_Peak = 0;

            for (int i = 0; i < 1024; i++) {
                // Scale
                if (VoltsxDiv_Settings.Get_VoltsxDiv_Index (Channel) > 4) {
                    Voltage = (float) ((1023 - Samples[i]) * Offset_Settings.Get_Step_Size (Gbls.High_Step));
                }else {
                    Voltage = (float) ((1023 - Samples[i]) * Offset_Settings.Get_Step_Size (Gbls.Low_Step));
                }
                // Maximun
                if (Voltage > Maximun) {
                    Maximun = Voltage;
                }
                // Minimun
                if (Voltage < Minimun) {
                    Minimun = Voltage;
                }
            }
            // Peak-to-peak is taken from the unscaled volts, before Format_Voltage_Value turns
            // Minimun or Maximun into mV.
            Peak_to_Peak = Maximun - Minimun;
            // Each value picks its unit on its own. For example, Vmin 0.5 shows as 500.00 mV, Vmax
            // 2.5 as 2.50 V, and Vpp 2.0 as 2.00 V.
            Unit = Format_Voltage_Unit_String(Minimun);
            Minimun = Format_Voltage_Value (Minimun);
            if (Channel == Gbls.Channel_A) {
                this.Invoke ((MethodInvoker) (() => {
                    this.chA_measure2_label.Text = "Vmin = " + String.Format ("{0:0.00}", Minimun) + Unit;
                }));
            }else if (Channel == Gbls.Channel_B) {
                this.Invoke ((MethodInvoker) (() => {
                    this.chB_measure2_label.Text = "Vmin = " + String.Format ("{0:0.00}", Minimun) + Unit;
                }));
            }
            Unit = Format_Voltage_Unit_String(Maximun);
            Maximun = Format_Voltage_Value (Maximun);
            if (Channel == Gbls.Channel_A) {
                this.Invoke ((MethodInvoker) (() => {
                    this.chA_measure3_label.Text = "Vmax = " + String.Format ("{0:0.00}", Maximun) + Unit;
                }));
            }else if (Channel == Gbls.Channel_B) {
                this.Invoke ((MethodInvoker) (() => {
                    this.chB_measure3_label.Text = "Vmax = " + String.Format ("{0:0.00}", Maximun) + Unit;
                }));
            }
            Unit = Format_Voltage_Unit_String(Peak_to_Peak);
            Peak_to_Peak = Format_Voltage_Value (Peak_to_Peak);
            if (Channel == Gbls.Channel_A) {
                this.Invoke ((MethodInvoker) (() => {
                    this.chA_measure1_label.Text = "Vpp = " + String.Format ("{0:0.00}", Peak_to_Peak) + Unit;
                }));
            }else if (Channel == Gbls.Channel_B) {
                this.Invoke ((MethodInvoker) (() => {
                    this.chB_measure1_label.Text = "Vpp = " + String.Format ("{0:0.00}", Peak_to_Peak) + Unit;
                }));
            }
        }

        /// <summary>
        /// Scales magnitudes below 1 to thousandths: -0.25 becomes -250, while 1.0 stays 1.0. It
        /// uses the same &lt; 1 test as Format_Voltage_Unit_String. Get the unit first from the
        /// unscaled value, then scale it.
        /// </summary>
        private Single Format_Voltage_Value (Single Voltage) {
            if (Math.Abs (Voltage) < 1) {
                Voltage *= 1000;
            }
            return Voltage;
        }

        private String Format_Voltage_Unit_String (Single Voltage) {
            String	Unit = "";
            if (Math.Abs (Voltage) < 1) {
                Unit = " mV";
            }else {
                Unit = " V";
            }
            return Unit;
        }

        /// <summary>
        /// Ignored while Mode is 4. Turning on sets the visible counts to 6, so measure labels 1 to
        /// 6 show and the seventh stays hidden. Turning off stops the timer, clears
        /// Automeasures_Available and hides those six.
        /// </summary>
        private void automeasures_button_Click (Object sender, EventArgs e) {
            if (Mode != 4) {
                Automeasures_Enabled = !Automeasures_Enabled;
                if (Automeasures_Enabled == true) {
                    CHA_Measure_Labels_Number = 6;
                    CHB_Measure_Labels_Number = 6;
                    automeasurements_timer.Start ();
                    this.automeasures_button.BackgroundImage = Resources.Green_Button_x48;
                    this.Show_Measurement_Labels (Gbls.Channel_A);
                    this.Show_Measurement_Labels (Gbls.Channel_B);
                }else {
                    automeasurements_timer.Stop ();
                    Automeasures_Available = false;
                    this.automeasures_button.BackgroundImage = Resources.White_Button_x48;
                    this.Hide_Measurement_Labels (Gbls.Channel_A);
                    this.Hide_Measurement_Labels (Gbls.Channel_B);
                }
            }
        }

        /// <summary>
        /// Labels show only for a channel whose checkbox is ticked, and only the first
        /// Measure_Labels_Number of them.
        /// </summary>
        private void Show_Measurement_Labels (Boolean Channel) {
            if ((Channel == Gbls.Channel_A) && channelA_checkBox.Checked) {
                for (int i = 0; i < CHA_Measure_Labels_Number; i++) {
                    CHA_Measurement_Labels[i].Show ();
                }
            }else if ((Channel == Gbls.Channel_B) && channelB_checkBox.Checked) {
                for (int i = 0; i < CHB_Measure_Labels_Number; i++) {
                    CHB_Measurement_Labels[i].Show ();
                }
            }
        }

        /// <summary>
        /// Hides the first Measure_Labels_Number labels whatever the checkbox state, so the count
        /// must cover every label that was shown.
        /// </summary>
        private void Hide_Measurement_Labels (Boolean Channel) {
            if (Channel == Gbls.Channel_A) {
                for (int i = 0; i < CHA_Measure_Labels_Number; i++) {
                    CHA_Measurement_Labels[i].Hide ();
                }
            }else if (Channel == Gbls.Channel_B) {
                for (int i = 0; i < CHB_Measure_Labels_Number; i++) {
                    CHB_Measurement_Labels[i].Hide ();
                }
            }
        }

        /// <summary>
        /// One-shot: it stops itself after setting Automeasures_Available, so each Start gives a
        /// single tick.
        /// </summary>
        private void automeasurements_timer_Tick (Object sender, EventArgs e) {
            Automeasures_Available = true;
            automeasurements_timer.Stop ();
        }

        /// <summary>
        /// Turning cursors on records whether automeasures were running. It disables the
        /// automeasure button and resets all seven labels per channel to "?" placeholders. It stops
        /// the automeasure timer so measurements do not overwrite the cursor readouts, and
        /// subscribes the picture box click handler. Turning off restores automeasures if they were
        /// on, and removes the handler.
        /// </summary>
        private void cursors_button_Click (Object sender, EventArgs e) {
            Cursors_Enabled = !Cursors_Enabled;
            if (Cursors_Enabled == true) {
                // Written only when cursors are turned on, so on turning off it reflects the
                // automeasure state from that moment.
                Automeasures_Save_Status = Automeasures_Enabled;
                this.automeasures_button.Enabled = false;
                Update_Cursor_Type (Cursor_Type);
                Update_Cursor_Channel_Source (Channel_Cursor_Source);
                this.CHA_Measurement_Labels[0].Text = "Vs = ? V";
                this.CHA_Measurement_Labels[1].Text = "Ve = ? V";
                this.CHA_Measurement_Labels[2].Text = "dV = ? V";
                this.CHA_Measurement_Labels[3].Text = "Ts = ? s";
                this.CHA_Measurement_Labels[4].Text = "Te = ? s";
                this.CHA_Measurement_Labels[5].Text = "dT = ? s";
                this.CHA_Measurement_Labels[6].Text = "1/dT = ? Hz";
                this.CHB_Measurement_Labels[0].Text = "Vs = ? V";
                this.CHB_Measurement_Labels[1].Text = "Ve = ? V";
                this.CHB_Measurement_Labels[2].Text = "dV = ? V";
                this.CHB_Measurement_Labels[3].Text = "Ts = ? s";
                this.CHB_Measurement_Labels[4].Text = "Te = ? s";
                this.CHB_Measurement_Labels[5].Text = "dT = ? s";
                this.CHB_Measurement_Labels[6].Text = "1/dT = ? Hz";
                if (Automeasures_Save_Status == true) {
                    automeasurements_timer.Stop ();
                    Automeasures_Enabled = false;
                    Automeasures_Available = false;
                }
                this.cursors_button.BackgroundImage = Resources.Cursor_Green_x48;
                this.cursors_pictureBox.Click += new EventHandler (this.cursors_pictureBox_Click);
                this.Update_Cursors_Screen (Channel_Cursor_Source);
                this.cursors_pictureBox.Cursor = Cursors.Cross;
            }else if (Cursors_Enabled == false) {
                if (Automeasures_Save_Status == true) {
                    automeasurements_timer.Start ();
                    Automeasures_Enabled = true;
                    // Hides first with the current count, which may cover the seventh cursor
                    // label. Only then does it drop the count to 6 and show the automeasure
                    // labels.
                    this.Hide_Measurement_Labels (Gbls.Channel_A);
                    this.Hide_Measurement_Labels (Gbls.Channel_B);
                    CHA_Measure_Labels_Number = 6;
                    CHB_Measure_Labels_Number = 6;
                    if (Mode != 4) {
                        this.Show_Measurement_Labels (Gbls.Channel_A);
                        this.Show_Measurement_Labels (Gbls.Channel_B);
                    }
                }else {
                    this.Hide_Measurement_Labels (Gbls.Channel_A);
                    this.Hide_Measurement_Labels (Gbls.Channel_B);
                }
                this.Hide_Cursor_Controls (Gbls.Channel_A);
                this.Hide_Cursor_Controls (Gbls.Channel_B);
                this.Clear_Oscilloscope_Cursors_Screen ();
                this.cursors_pictureBox.Hide ();
                this.automeasures_button.Enabled = true;
                this.cursors_button.BackgroundImage = Resources.Cursor_x48;
                // Removing a new delegate for the same method and target drops the one added on
                // enable. Because toggles alternate, at most one subscription exists.
                this.cursors_pictureBox.Click -= new EventHandler (this.cursors_pictureBox_Click);
                this.cursors_pictureBox.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// The click arguments are cast to MouseEventArgs to get the click position. Cursor types
        /// other than the three listed do nothing.
        /// </summary>
        private void cursors_pictureBox_Click (Object sender, EventArgs e) {
            MouseEventArgs	mouseEvent = (MouseEventArgs) e;
            if (this.Cursor_Type == (int)Cursor_Menu_Opt.Track) {
                this.Update_Track_Cursors (mouseEvent.Location);
            }else if (this.Cursor_Type == (int)Cursor_Menu_Opt.Voltage_Tracking) {
                this.Update_Voltage_Cursors (mouseEvent.Location);
            }else if (this.Cursor_Type == (int)Cursor_Menu_Opt.Time_Tracking) {
                this.Update_Time_Cursors (mouseEvent.Location);
            }
        }

        /// <summary>
        /// Moves one cursor of the cursor source channel to the clicked point. A false
        /// Channel_Cursor_Source means channel A. The Cursor_Selected flag chooses between the
        /// start and end cursor. The sample under the click is found by walking from the cursor's
        /// previous sample index. That voltage is stored and the cursor screen is redrawn.
        /// </summary>
        private void Update_Track_Cursors (Point Mouse_Location) {
            if (!this.Channel_Cursor_Source) {
                if (!CHA_Cursor_Selected) {
                    CHA_Start_Cursor_Point = Mouse_Location;
                    // Search time sample
                    if (CHA_Start_Cursor_xSample > 0 && CHA_Start_Cursor_Point.X < CHA_Cursor_Points[CHA_Start_Cursor_xSample].X) {
                        do {
                            CHA_Start_Cursor_xSample--;
                        } while (CHA_Start_Cursor_xSample > 0 && CHA_Start_Cursor_Point.X < CHA_Cursor_Points[CHA_Start_Cursor_xSample].X);
                    }else if (CHA_Start_Cursor_xSample < 1023 && CHA_Start_Cursor_Point.X > CHA_Cursor_Points[CHA_Start_Cursor_xSample].X) {
                        do {
                            CHA_Start_Cursor_xSample++;
                        } while (CHA_Start_Cursor_xSample < 1023 && CHA_Start_Cursor_Point.X > CHA_Cursor_Points[CHA_Start_Cursor_xSample].X);
                    }
                    // The voltage comes from the same index as the found point, so
                    // CHA_Cursor_Points and CHA_Cursor_Voltages must be indexed alike.
                    CHA_Start_Cursor_Voltage = CHA_Cursor_Voltages[CHA_Start_Cursor_xSample];
                    this.Invoke ((MethodInvoker) (() =>{
                        this.Update_Cursors_Screen(Gbls.Channel_A);
                    }));
                }else if (CHA_Cursor_Selected) {
                    // The end cursor keeps its own sample index, so each cursor's search starts
                    // from where that cursor last was.
                    CHA_End_Cursor_Point = Mouse_Location;
                    // Search time sample
                    if (CHA_End_Cursor_xSample > 0 && CHA_End_Cursor_Point.X < CHA_Cursor_Points[CHA_End_Cursor_xSample].X) {
                        do {
                            CHA_End_Cursor_xSample--;
                        } while (CHA_End_Cursor_xSample > 0 && CHA_End_Cursor_Point.X < CHA_Cursor_Points[CHA_End_Cursor_xSample].X);
                    }else if (CHA_End_Cursor_xSample < 1023 && CHA_End_Cursor_Point.X > CHA_Cursor_Points[CHA_End_Cursor_xSample].X) {
                        do {
                            CHA_End_Cursor_xSample++;
                        } while (CHA_End_Cursor_xSample < 1023 && CHA_End_Cursor_Point.X > CHA_Cursor_Points[CHA_End_Cursor_xSample].X);
                    }
                    CHA_End_Cursor_Voltage = CHA_Cursor_Voltages[CHA_End_Cursor_xSample];
                    this.Invoke ((MethodInvoker) (() =>{
                        this.Update_Cursors_Screen(Gbls.Channel_A);
                    }));
                }
            }else if (this.Channel_Cursor_Source) {
                // Channel B mirrors channel A, using the CHB point, voltage and index fields and
                // redrawing channel B.
                if (!CHB_Cursor_Selected) {
                    CHB_Start_Cursor_Point = Mouse_Location;
                    // Search time sample
                    if (CHB_Start_Cursor_xSample > 0 && CHB_Start_Cursor_Point.X < CHB_Cursor_Points[CHB_Start_Cursor_xSample].X) {
                        do {
                            CHB_Start_Cursor_xSample--;
                        } while (CHB_Start_Cursor_xSample > 0 && CHB_Start_Cursor_Point.X < CHB_Cursor_Points[CHB_Start_Cursor_xSample].X);
                    }else if (CHB_Start_Cursor_xSample < 1023 && CHB_Start_Cursor_Point.X > CHB_Cursor_Points[CHB_Start_Cursor_xSample].X) {
                        do {
                            CHB_Start_Cursor_xSample++;
                        } while (CHB_Start_Cursor_xSample < 1023 && CHB_Start_Cursor_Point.X > CHB_Cursor_Points[CHB_Start_Cursor_xSample].X);
                    }
                    CHB_Start_Cursor_Voltage = CHB_Cursor_Voltages[CHB_Start_Cursor_xSample];
                    this.Invoke ((MethodInvoker) (() =>{
                        this.Update_Cursors_Screen(Gbls.Channel_B);
                    }));
                }else if (CHB_Cursor_Selected) {
                    CHB_End_Cursor_Point = Mouse_Location;
                    // Search time sample
                    if (CHB_End_Cursor_xSample > 0 && CHB_End_Cursor_Point.X < CHB_Cursor_Points[CHB_End_Cursor_xSample].X) {
                        do {
                            CHB_End_Cursor_xSample--;
                        } while (CHB_End_Cursor_xSample > 0 && CHB_End_Cursor_Point.X < CHB_Cursor_Points[CHB_End_Cursor_xSample].X);
                    }else if (CHB_End_Cursor_xSample < 1023 && CHB_End_Cursor_Point.X > CHB_Cursor_Points[CHB_End_Cursor_xSample].X) {
                        do {
                            CHB_End_Cursor_xSample++;
                        } while (CHB_End_Cursor_xSample < 1023 && CHB_End_Cursor_Point.X > CHB_Cursor_Points[CHB_End_Cursor_xSample].X);
                    }
                    CHB_End_Cursor_Voltage = CHB_Cursor_Voltages[CHB_End_Cursor_xSample];
                    this.Invoke ((MethodInvoker) (() =>{
                        this.Update_Cursors_Screen(Gbls.Channel_B);
                    }));
                }
            }
        }
    }
}
