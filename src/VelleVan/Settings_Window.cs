/*
 * Runs a settings dialog where the user picks the cursor source channel, the cursor type and the
 * interface language. Each choice is kept in static flags, so a newly opened window shows the last
 * selection, and each change is sent on to the main Form1 window when it is open. The constructor
 * builds the controls, copies the static flags into the menu check marks, sets every label through
 * Language, and derives the language flags from Lang.Get_Language(). Each click handler works like
 * a radio button: it checks its own item, unchecks its siblings, updates the matching statics and
 * then calls the matching Form1 update method.
 */
using System;
using System.Windows.Forms;
using MetroFramework.Forms;

namespace VelleVan
{
    public partial class Settings_Window : MetroForm
    {
        public Settings_Window()
        {
            InitializeComponent();

            // The flags are static, so these check marks show the last choice made in any earlier
            // instance of this window; before any choice they start at channel A and the Track
            // type.
            cursor_source_chA.Checked = CHA_Cursor_Source;
            cursor_source_chB.Checked = CHB_Cursor_Source;

            cursor_type_time_menu.Checked = Cursor_Type_Time;
            cursor_type_voltage_menu.Checked = Cursor_Type_Voltage;
            cursor_type_track_menu.Checked = Cursor_Type_Track;
            
            // Sets every menu label through Lang; the language check marks below are set
            // separately from Get_Language and are not read here.
            Update_Settings_Window_Language();

            // Any value other than 0 is treated as Spanish, so 0 checks English while 1, or any
            // other code, checks Spanish.
            if (Lang.Get_Language() == 0)
            {
                Language_English = true;
                Language_Spanish = false;
            }
            else {
                Language_English = false;
                Language_Spanish = true;
            }
            language_english_menu.Checked = Language_English;
            language_spanish_menu.Checked = Language_Spanish;
        }

        /// <summary>
        /// Selects channel A as the cursor source. It unchecks channel B, stores the choice in the
        /// statics so later instances restore it, and passes Gbls.Channel_A to Form1.
        /// </summary>
        private void cursor_source_chA_Click(object sender, EventArgs e)
        {
            cursor_source_chA.Checked = true;
            cursor_source_chB.Checked = false;

            CHA_Cursor_Source = true;
            CHB_Cursor_Source = false;

            // Finds the main window by its Name in the open-forms collection; if no form with that
            // name is open, only this window's state changes.
            if (Application.OpenForms["Form1"] != null)
                (Application.OpenForms["Form1"] as Form1).Update_Cursor_Channel_Source(Gbls.Channel_A);
        }

        /// <summary>
        /// Mirror of the channel A handler, passing Gbls.Channel_B.
        /// </summary>
        private void cursor_source_chB_Click(object sender, EventArgs e)
        {
            cursor_source_chA.Checked = false;
            cursor_source_chB.Checked = true;

            CHA_Cursor_Source = false;
            CHB_Cursor_Source = true;

            if (Application.OpenForms["Form1"] != null)
                (Application.OpenForms["Form1"] as Form1).Update_Cursor_Channel_Source(Gbls.Channel_B);
        }

        /// <summary>
        /// Time, Voltage and Track exclude one another; each handler sets exactly one of the three
        /// flags and sends Form1 the matching Cursor_Menu_Opt value cast to int, here
        /// Time_Tracking.
        /// </summary>
        private void cursor_type_time_menu_Click(object sender, EventArgs e)
        {
            cursor_type_time_menu.Checked = true;
            cursor_type_voltage_menu.Checked = false;
            cursor_type_track_menu.Checked = false;

            Cursor_Type_Time = true;
            Cursor_Type_Voltage = false;
            Cursor_Type_Track = false;

            if (Application.OpenForms["Form1"] != null)
                (Application.OpenForms["Form1"] as Form1).Update_Cursor_Type((int)Cursor_Menu_Opt.Time_Tracking);
        }

        private void cursor_type_voltage_menu_Click(object sender, EventArgs e)
        {
            cursor_type_time_menu.Checked = false;
            cursor_type_voltage_menu.Checked = true;
            cursor_type_track_menu.Checked = false;

            Cursor_Type_Time = false;
            Cursor_Type_Voltage = true;
            Cursor_Type_Track = false;

            if (Application.OpenForms["Form1"] != null)
                (Application.OpenForms["Form1"] as Form1).Update_Cursor_Type((int)Cursor_Menu_Opt.Voltage_Tracking);
        }

        private void cursor_type_track_menu_Click(object sender, EventArgs e)
        {
            cursor_type_time_menu.Checked = false;
            cursor_type_voltage_menu.Checked = false;
            cursor_type_track_menu.Checked = true;

            Cursor_Type_Time = false;
            Cursor_Type_Voltage = false;
            Cursor_Type_Track = true;

            if (Application.OpenForms["Form1"] != null)
                (Application.OpenForms["Form1"] as Form1).Update_Cursor_Type((int)Cursor_Menu_Opt.Track);
        }

        /// <summary>
        /// Code 0 is sent for English, the same 0 that Get_Language returns for English in the
        /// constructor; this window's own labels are set again after Form1 has been told.
        /// </summary>
        private void language_english_menu_Click(object sender, EventArgs e)
        {
            Language_English = true;
            Language_Spanish = false;

            language_english_menu.Checked = Language_English;
            language_spanish_menu.Checked = Language_Spanish;

            if (Application.OpenForms["Form1"] != null)
                (Application.OpenForms["Form1"] as Form1).Update_Language(0);
                
            Update_Settings_Window_Language();
        }

        /// <summary>
        /// Spanish counterpart, sending code 1 to Form1.
        /// </summary>
        private void language_spanish_menu_Click(object sender, EventArgs e)
        {
            Language_English = false;
            Language_Spanish = true;

            language_english_menu.Checked = Language_English;
            language_spanish_menu.Checked = Language_Spanish;

            if (Application.OpenForms["Form1"] != null)
                (Application.OpenForms["Form1"] as Form1).Update_Language(1);

            Update_Settings_Window_Language();
        }

        /// <summary>
        /// Fetches every visible text on the form again from Lang, so a new menu item must be added
        /// here or it keeps its designer text after a language change. The channel A and B strings
        /// serve both the top-level channel menus and the cursor source items.
        /// </summary>
        private void Update_Settings_Window_Language()
        {
            settings_label.Text = Lang.Get_String(Lang.Str_Settings);

            channelA_menu.Text = Lang.Get_String(Lang.Str_ChannelA);
            channelB_menu.Text = Lang.Get_String(Lang.Str_ChannelB);
            cursors_menu.Text = Lang.Get_String(Lang.Str_Cursors);
            cursor_source_menu.Text = Lang.Get_String(Lang.Str_Source);
            cursor_type_menu.Text = Lang.Get_String(Lang.Str_Type);
            cursor_source_chA.Text = Lang.Get_String(Lang.Str_ChannelA);
            cursor_source_chB.Text = Lang.Get_String(Lang.Str_ChannelB);
            cursor_type_time_menu.Text = Lang.Get_String(Lang.Str_Time);
            cursor_type_voltage_menu.Text = Lang.Get_String(Lang.Str_Voltage);
            cursor_type_track_menu.Text = Lang.Get_String(Lang.Str_Track);
            language_menu.Text = Lang.Get_String(Lang.Str_Language);
            language_english_menu.Text = Lang.Get_String(Lang.Str_English);
            language_spanish_menu.Text = Lang.Get_String(Lang.Str_Spanish);
        }
    }
}
