using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace VelleVan.Tests
{
    // The program's own Form1, run as Program runs it on a thread of its own, with a port chosen
    // in the real Connect window: the stand-in's (VELLEVAN_PORT, set by stubs/with-oscilloscope)
    // or none. Every wait is bounded, so that a broken job fails instead of hanging.
    public class Oscilloscope : IDisposable
    {
        /// <summary>
        /// Assigned on the UI thread once Form1 is built, not on the thread that creates this
        /// object.
        /// </summary>
        public Form1 Form;
        private readonly Thread UI;

        public Oscilloscope() : this(Environment.GetEnvironmentVariable("VELLEVAN_PORT"))
        {
            // Each poll reads both labels on the UI thread; the capture must have been triggered
            // within Wait's 10 seconds.
            if (!Wait(() => Text("Status_label") == "Connected" && Text("trigger_status_label") == "Triggered"))
            {
                throw new Exception("no capture after connecting to " + Globals.Port_Name + ": " + Globals.Exception);
            }
        }

        internal Oscilloscope(string Port)
        {
            // Application.Run blocks until the main form closes, so this thread lives exactly as
            // long as the program's window.
            UI = new Thread(() => { Form = new Form1(); Application.Run(Form); });
            // Windows Forms expects its UI thread to be a single-threaded apartment.
            UI.SetApartmentState(ApartmentState.STA);
            UI.Start();
            Form Connect = Window(Open => Open is Connect_Window);
            // The Connect window's controls belong to the UI thread, so they are set and clicked
            // there.
            Connect.Invoke((MethodInvoker)(() =>
            {
                // With no port, connect is clicked on whatever the combo box shows by default.
                if (Port != null)
                {
                    Find<ComboBox>(Connect, "port_comboBox").SelectedItem = Port;
                }
                Find<Button>(Connect, "connect_button").PerformClick();
            }));
        }

        /// <summary>
        /// Polls every 50 ms against the wall clock; the condition is always tested at least once,
        /// even for zero seconds.
        /// </summary>
        public static bool Wait(Func<bool> Condition, double Seconds = 10)
        {
            DateTime End = DateTime.Now.AddSeconds(Seconds);
            while (!Condition())
            {
                if (DateTime.Now > End) return false;
                Thread.Sleep(50);
            }
            return true;
        }

        public static Form Window(Func<Form, bool> Match)
        {
            Form Found = null;
            Wait(() =>
            {
                try
                {
                    Found = Application.OpenForms.Cast<Form>().FirstOrDefault(Match);
                }
                catch (InvalidOperationException)
                {
                    // The UI thread opened or closed a window meanwhile: look again.
                }
                return Found != null;
            });
            // Only after the 10-second wait has run out.
            if (Found == null) throw new Exception("window not shown");
            return Found;
        }

        public static T Find<T>(Control Parent, string Name) where T : Control
        {
            // Searches nested controls too; a missing name throws IndexOutOfRangeException, and
            // with duplicate names the first is taken.
            return (T)Parent.Controls.Find(Name, true)[0];
        }

        public T Get<T>(Func<T> Read)
        {
            // Blocks until the UI thread has run Read.
            return (T)Form.Invoke(Read);
        }

        public void Do(Action Action)
        {
            Form.Invoke(Action);
        }

        public string Text(string Name)
        {
            return Get(() => Find<Control>(Form, Name).Text);
        }

        public bool Visible(string Name)
        {
            return Get(() => Find<Control>(Form, Name).Visible);
        }

        public void Click(string Name)
        {
            Do(() => Find<Button>(Form, Name).PerformClick());
        }

        public void Select(string Name, int Index)
        {
            Do(() => Find<ComboBox>(Form, Name).SelectedIndex = Index);
        }

        // A click on the scope screen at (x, y) of its 900 x 500 pixels.
        public void Click_Screen(int x, int y)
        {
            // OnClick is protected and PictureBox has no PerformClick; the handler gets a
            // MouseEventArgs carrying x and y, as from a real click.
            Do(() => typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(Find<PictureBox>(Form, "cursors_pictureBox"), new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, y, 0) }));
        }

        // Chooses an item of the Settings window's menus.
        public void Choose(Form Settings, string Item)
        {
            // Item is the name of a private field of Settings_Window; a wrong name makes GetField
            // return null.
            Do(() => ((ToolStripMenuItem)typeof(Settings_Window).GetField(Item, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Settings)).PerformClick());
        }

        // Moves a trackbar as the user's drag does: its value, then its Scroll event.
        public void Scroll(string Name, int Value)
        {
            Do(() =>
            {
                TrackBar Bar = Find<TrackBar>(Form, Name);
                // Setting Value raises ValueChanged but not Scroll, hence the call below; a value
                // outside Minimum..Maximum throws.
                Bar.Value = Value;
                typeof(TrackBar).GetMethod("OnScroll", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Bar, new object[] { EventArgs.Empty });
            });
        }

        public T Field<T>(string Name)
        {
            // Read from the test thread, not through Invoke.
            return (T)typeof(Form1).GetField(Name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Form);
        }

        // A copy of the traces' bitmap.
        public Bitmap Screen()
        {
            // Copied on the UI thread so that pixels can be read here while the next capture is
            // being drawn.
            return Get(() => new Bitmap(Find<PictureBox>(Form, "Oscilloscope_Screen").Image));
        }

        public static int Count(Bitmap Image, Rectangle Area, Func<Color, bool> Match)
        {
            int Found = 0;
            for (int x = Area.Left; x < Area.Right; x++)
                for (int y = Area.Top; y < Area.Bottom; y++)
                    if (Match(Image.GetPixel(x, y))) Found++;
            return Found;
        }

        public static bool Yellow(Color Pixel)
        {
            // Pure yellow (255, 255, 0) passes; orange (255, 165, 0) fails.
            return Pixel.R > 200 && Pixel.G > 200 && Pixel.B < 100;
        }

        public static bool Red(Color Pixel)
        {
            return Pixel.R > 200 && Pixel.G < 80 && Pixel.B < 80;
        }

        // Yellow (channel A) or red (channel B) pixels in an area of the screen.
        public bool Trace(Func<Color, bool> Color_Of_Channel, Rectangle Area)
        {
            return Count(Screen(), Area, Color_Of_Channel) > 0;
        }

        public bool Trace_Near(Func<Color, bool> Color_Of_Channel, int x, int y)
        {
            // A 7 x 7 square centred on (x, y); within 3 pixels of an edge it leaves the bitmap.
            return Trace(Color_Of_Channel, new Rectangle(x - 3, y - 3, 7, 7));
        }

        // Marks the traces' bitmap; the next capture drawn clears the mark.
        public void Mark_Screen()
        {
            Do(() => ((Bitmap)Find<PictureBox>(Form, "Oscilloscope_Screen").Image).SetPixel(1, 1, Color.Magenta));
        }

        public bool Redrawn()
        {
            // Compared by ARGB because Color equality also compares names, and a pixel read back
            // is never the named Magenta.
            return Screen().GetPixel(1, 1).ToArgb() != Color.Magenta.ToArgb();
        }

        // Answers the message box that the program shows and gives its caption and text.
        public static string Answer_Message_Box()
        {
            // Matched by type name, as the message box's form class is not public.
            Form Box = Window(Open => Open.GetType().Name == "MessageBoxForm");
            string Caption = (string)Box.Invoke((Func<string>)(() => Box.Text));
            string Message = (string)Box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Box);
            Box.Invoke((MethodInvoker)(() => Box.Close()));
            return Caption + ": " + Message;
        }

        public bool Closed()
        {
            // Longer than Wait's default, to let the program shut down.
            return Wait(() => !UI.IsAlive, 15);
        }

        public void Dispose()
        {
            if (UI.IsAlive)
            {
                // Closing the main form ends Application.Run and so the UI thread.
                Do(() => Form.Close());
                Closed();
            }
        }
    }
}
