/*
 * Checks that a language switched through one Language instance reaches other and later instances,
 * and that the Connect window writes the chosen port into Globals.Port_Name, or its select text
 * when closed without a choice.
 */
using System.Windows.Forms;
using Xunit;

namespace VelleVan.Tests
{
    public class Language_Tests
    {
        [Fact]
        public void Language_switch_reaches_every_instance_and_is_kept()
        {
            Language Form_Language = new Language(), Settings_Language = new Language();
            Form_Language.Set_Language_To_File(0);
            Assert.Equal("Settings", Settings_Language.Get_String(Settings_Language.Str_Settings));

            Form_Language.Set_Language_To_File(1);
            Assert.Equal("Configuración", Settings_Language.Get_String(Settings_Language.Str_Settings));
            Assert.Equal(1, new Language().Get_Language());

            // Switches back to the first language because the choice persists, as the new instance
            // above shows.
            Form_Language.Set_Language_To_File(0);
            Assert.Equal(0, new Language().Get_Language());
        }
    }

    public class Connect_Window_Tests
    {
        /// <summary>
        /// Searches nested controls too; an absent name throws at the index.
        /// </summary>
        private static T Find<T>(Form Window, string Name) where T : Control
        {
            return (T)Window.Controls.Find(Name, true)[0];
        }

        [Fact]
        public void Chosen_port_is_the_port_name()
        {
            using (Connect_Window Window = new Connect_Window())
            {
                Window.Show();
                ComboBox Ports = Find<ComboBox>(Window, "port_comboBox");
                Assert.Equal("Select port", Ports.Items[0]);
                // Index 0 is the placeholder, so a real port needs index 1.
                Assert.True(Ports.Items.Count > 1, "no serial port listed");
                Ports.SelectedIndex = 1;
                Find<Button>(Window, "connect_button").PerformClick();
                Assert.Equal(Ports.Items[1], Globals.Port_Name);
            }
        }

        [Fact]
        public void Closed_without_a_choice_leaves_the_select_text()
        {
            // A prior value proves that closing overwrote it.
            Globals.Port_Name = "/dev/ttyS0";
            using (Connect_Window Window = new Connect_Window())
            {
                Window.Show();
                Window.Close();
            }
            Assert.Equal("Select port", Globals.Port_Name);
        }
    }
}
