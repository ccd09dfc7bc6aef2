namespace VelleVan
{
    //Cursor types of the Settings window (Cursor_Type of Form1)
    enum Cursor_Menu_Opt
    {
        /// <summary>
        /// These values are compared as ints against Cursor_Type, so the numbers must stay as they
        /// are, not just the names.
        /// </summary>
        Time_Tracking = 0,
        Voltage_Tracking = 1,
        Track = 2
    }
}
