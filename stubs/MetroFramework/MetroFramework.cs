// Replaces MetroFramework, which no registry here serves: the forms, controls, tool tip
// and message box that VelleVan calls, built on the plain Windows Forms ones.
using System.Drawing;
using System.Windows.Forms;

namespace MetroFramework
{
    /// <summary>
    /// Imitates the MetroFramework types the app uses with plain Windows Forms controls; the Style,
    /// Theme, StyleManager, FontWeight and UseSelectable properties are only stored here and change
    /// no drawing, unlike MetroFramework, whose controls paint with them.
    /// </summary>
    public enum MetroColorStyle { Blue, Red, White, Yellow }

    public enum MetroThemeStyle { Light }

    public enum MetroLabelSize { Small, Tall }

    public enum MetroLabelWeight { Bold }

    public enum MetroCheckBoxSize { Tall }

    public enum MetroCheckBoxWeight { Bold }

    public static class MetroMessageBox
    {
        public static DialogResult Show(IWin32Window owner, string message, string title, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            // Shows the standard Windows message dialog here, not MetroFramework's themed box.
            return MessageBox.Show(owner, message, title, buttons, icon);
        }
    }

    internal static class MetroFonts
    {
        public static Font Get(bool tall)
        {
            return new Font("Segoe UI", tall ? 14f : 9f, FontStyle.Bold);
        }
    }
}

namespace MetroFramework.Forms
{
    public enum MetroFormTextAlign { Center }

    public class MetroForm : Form
    {
        // Metro's title area: docked controls start below it.
        public MetroForm()
        {
            BackColor = Color.White;
            Padding = new Padding(20, 60, 20, 20);
        }

        public bool Resizable
        {
            get { return FormBorderStyle == FormBorderStyle.Sizable; }
            set { FormBorderStyle = value ? FormBorderStyle.Sizable : FormBorderStyle.FixedSingle; }
        }

        public MetroColorStyle Style { get; set; }

        public MetroFormTextAlign TextAlign { get; set; }
    }
}

namespace MetroFramework.Controls
{
    public class MetroButton : Button
    {
        public MetroButton()
        {
            ForeColor = Color.Black;
        }

        public bool UseSelectable { get; set; }
    }

    public class MetroLabel : Label
    {
        private MetroLabelSize size;

        public MetroLabel()
        {
            ForeColor = Color.Black;
        }

        public MetroLabelSize FontSize
        {
            get { return size; }
            set { size = value; Font = MetroFonts.Get(value == MetroLabelSize.Tall); }
        }

        public MetroLabelWeight FontWeight { get; set; }
    }

    public class MetroCheckBox : CheckBox
    {
        public MetroCheckBox()
        {
            ForeColor = Color.Black;
        }

        // Metro paints the theme's background, whatever the form sets.
        public override Color BackColor
        {
            get { return base.BackColor; }
            set { }
        }

        public MetroCheckBoxSize FontSize
        {
            get { return MetroCheckBoxSize.Tall; }
            set { Font = MetroFonts.Get(true); }
        }

        public MetroCheckBoxWeight FontWeight { get; set; }

        public MetroColorStyle Style { get; set; }

        public bool UseSelectable { get; set; }
    }

    public class MetroComboBox : ComboBox
    {
        public MetroComboBox()
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
        }

        public bool UseSelectable { get; set; }
    }

    public class MetroTextBox : TextBox
    {
        public bool UseSelectable { get; set; }
    }
}

namespace MetroFramework.Components
{
    public class MetroToolTip : ToolTip
    {
        public MetroColorStyle Style { get; set; }

        public object StyleManager { get; set; }

        public MetroThemeStyle Theme { get; set; }
    }
}
