/*
 * Offers the system's serial port names under the Str_Select_Port text and, on Connect, stores the
 * shown text in the static Globals.Port_Name before closing.
 */
using System;
using System.IO.Ports;
using MetroFramework.Forms;

namespace VelleVan
{
    public partial class Connect_Window : MetroForm
    {
        public Connect_Window()
        {
            InitializeComponent();

            Text = Lang.Get_String(Lang.Str_Select_Port);

            // Closing the window without Connect leaves this prompt text as the port name.
            Globals.Port_Name = Lang.Get_String(Lang.Str_Select_Port);

            port_comboBox.Items.Add(Globals.Port_Name);
            port_comboBox.Items.AddRange(SerialPort.GetPortNames());
            port_comboBox.SelectedIndex = 0;
        }

        private void connect_button_Click(object sender, EventArgs e)
        {
            Globals.Port_Name = port_comboBox.Text;

            Close();
        }
    }
}
