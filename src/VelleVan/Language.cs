/*
 * Holds the interface texts in English and Spanish and picks one by a shared language index.
 * Get_String looks up a row by identifier and a column by the static Current_Language. That index
 * starts at 0 (English) and changes only through Get_Language, which reloads it from a per-user
 * file, or Set_Language_To_File, which sets it and saves it. Because the index is static, a change
 * made through any instance shows in every later lookup, and Get_Language has to run at start for
 * a saved choice to take effect.
 */
using System;
using System.IO;

namespace VelleVan
{
    /// <summary>
    /// Each Str_ identifier is the row number of its text in Texts, so a row that is added or moved
    /// must keep both lists in the same order; for example, Str_Select_Port is 35, the row holding
    /// "Select port".
    /// </summary>
    class Language
    {
        #region Variables

        //Text identifiers, read through an instance
        public readonly int
        Str_Auto = 0,
        Str_Automeasures = 1,
        Str_CHA_Offset = 2,
        Str_CHB_Offset = 3,
        Str_ChannelA = 4,
        Str_ChannelB = 5,
        Str_Connected = 6,
        Str_Cursors = 7,
        Str_Device_Not_Found = 8,
        Str_Disconnected = 9,
        Str_English = 10,
        Str_Error = 11,
        Str_Falling = 12,
        Str_Frequency = 13,
        Str_Grid = 14,
        Str_IOException = 15,
        Str_InvalidOperationException = 16,
        Str_Language = 17,
        Str_Mesagge = 18,
        Str_Normal = 19,
        Str_Not_Triggered = 20,
        Str_Openning = 21,
        Str_Pause = 22,
        Str_Period = 23,
        Str_Port_Could_Not_Be_Open = 24,
        Str_Port_Disconnected = 25,
        Str_Port_Not_Open = 26,
        Str_Printscreen = 27,
        Str_Rising = 28,
        Str_RunPause = 29,
        Str_Running = 30,
        Str_Sampling_Mode = 31,
        Str_Scan_Mode = 32,
        Str_Screenshot = 33,
        Str_Screenshot_Saved = 34,
        Str_Select_Port = 35,
        Str_Settings = 36,
        Str_Singleshot = 37,
        Str_Singleshot_Reset = 38,
        Str_Source = 39,
        Str_Spanish = 40,
        Str_Time = 41,
        Str_Timebase = 42,
        Str_TimeoutException = 43,
        Str_Track = 44,
        Str_Trigger = 45,
        Str_Trigger_Mode = 46,
        Str_Trigger_Slope = 47,
        Str_Trigger_Source = 48,
        Str_Triggered = 49,
        Str_Type = 50,
        Str_UnauthorizedAccessException = 51,
        Str_Unknown_Device = 52,
        Str_Voltage = 53;

        //Texts of each identifier: English (0), Spanish (1)
        private static readonly string[,] Texts = new string[,]
        {
            { "Auto", "Automático" },
            { "Automeasures", "Medidas automáticas" },
            { "Offset\r\nCHA", "Desvío\r\nCHA" },
            { "Offset\r\nCHB", "Desvío\r\nCHB" },
            { "Channel A", "Canal A" },
            { "Channel B", "Canal B" },
            { "Connected", "Conectado" },
            { "Cursors", "Cursores" },
            { "Device not found", "Dispositivo no encontrado" },
            { "Disconnected", "Desconectado" },
            { "English", "Inglés" },
            { "Error", "Error" },
            { "(-) Falling", "(-) Bajada" },
            { "f = ", "f = " },
            { "Grid", "Cuadrícula" },
            { "Input/output error on the port", "Error de entrada/salida en el puerto" },
            { "The port is closed", "El puerto está cerrado" },
            { "Language", "Idioma" },
            { "Message", "Mensaje" },
            { "Normal", "Normal" },
            { "Not Triggered", "No Disparado" },
            { "Opening ", "Abriendo " },
            { "Pause", "Pausa" },
            { "T = ", "T = " },
            { "The port could not be opened", "No se pudo abrir el puerto" },
            { "The port was disconnected", "El puerto se desconectó" },
            { "The port is not open", "El puerto no está abierto" },
            { "Window screenshot", "Captura de la ventana" },
            { "(+) Rising", "(+) Subida" },
            { "Run / Pause", "Ejecutar / Pausa" },
            { "Running", "Ejecutando" },
            { "Sampling Mode", "Modo Muestreo" },
            { "Scan Mode", "Modo Barrido" },
            { "Screenshot", "Captura de pantalla" },
            { "Screenshot saved", "Captura guardada" },
            { "Select port", "Seleccione el puerto" },
            { "Settings", "Configuración" },
            { "Single-Shot", "Disparo Único" },
            { "Single-Shot Reset", "Reiniciar Disparo" },
            { "Source", "Fuente" },
            { "Spanish", "Español" },
            { "Time", "Tiempo" },
            { "Timebase", "Base de tiempo" },
            { "The device did not answer in time", "El dispositivo no respondió a tiempo" },
            { "Track", "Seguimiento" },
            { "Trigger", "Disparo" },
            { "Trigger Mode:", "Modo de Disparo:" },
            { "Trigger Slope:", "Pendiente:" },
            { "Trigger Source:", "Fuente de Disparo:" },
            { "Triggered", "Disparado" },
            { "Type", "Tipo" },
            { "Access to the port was denied", "Acceso al puerto denegado" },
            { "Unknown device", "Dispositivo desconocido" },
            { "Voltage", "Voltaje" }
        };

        //Language shown by every window
        private static int Current_Language = 0;

        //File that keeps the language for the next start
        private static readonly string Language_File = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "VelleVan", "Language.txt");

        #endregion

        /// <summary>
        /// Text of an identifier in the current language.
        /// </summary>
        /// <param name="Id">Text identifier (Str_...).</param>
        public string Get_String(int Id)
        {
            // Id picks the row and Current_Language picks the column, so Get_String(35) while
            // Current_Language is 1 gives "Seleccione el puerto"; an Id outside 0..53, or a
            // language other than 0 or 1, makes the array access throw IndexOutOfRangeException.
            return Texts[Id, Current_Language];
        }

        /// <summary>
        /// Reads the language kept in the file: 0 English, 1 Spanish.
        /// </summary>
        public int Get_Language()
        {
            // A missing file means English. The file text goes through Convert.ToInt32, so text
            // that is not a whole number throws FormatException, and any number is stored without
            // checking that it is 0 or 1.
            Current_Language = File.Exists(Language_File) ? Convert.ToInt32(File.ReadAllText(Language_File)) : 0;

            // Returns the value it just stored, so the caller can set its language selector from
            // it.
            return Current_Language;
        }

        /// <summary>
        /// Changes the language and keeps it for the next start.
        /// </summary>
        /// <param name="New_Language">0 English, 1 Spanish.</param>
        public void Set_Language_To_File(int New_Language)
        {
            // The in-memory language changes first, so if saving below throws, this run still uses
            // the new language while the next start reads the old file.
            Current_Language = New_Language;

            // WriteAllText does not create folders; this line makes the VelleVan folder under the
            // roaming application data folder on the first save and does nothing once that folder
            // exists.
            Directory.CreateDirectory(Path.GetDirectoryName(Language_File));
            // Overwrites the file with just the number, for example "1", the form that
            // Get_Language parses back.
            File.WriteAllText(Language_File, New_Language.ToString());
        }
    }
}
