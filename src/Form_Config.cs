/*
 * The main settings window. Its constructor loads the saved dispense format and file path into
 * their controls, and every later edit is copied straight into Properties.Settings.Default, which
 * Program saves after the window closes. WndProc turns four private window messages into status
 * and prompt text. The two buttons open the RGB match and custom formula dialogs modally.
 */
using System;
using System.Windows.Forms;

namespace eWeldadexClient
{
    /// <summary>
    /// The main window: dispense settings, the two dialogs, and the status that other parts of the
    /// program post to it as window messages.
    /// </summary>
    public partial class Form_Config : Form
    {
        /// <summary>
        /// WM_APP (0x8000) starts the Windows range kept for an application's own messages, so the
        /// four codes below are 0x8001 to 0x8004 and clash with no system message.
        /// </summary>
        private const int WM_APP = 0x8000;
        public const int HWND_BROADCAST = WinApi.HWND_BROADCAST;
        public const int WM_ALBERTCONNECTED = WM_APP + 1;
        public const int WM_ALBERTDISCONNECTED = WM_APP + 2;
        public const int WM_PROMPTSETDISPENSE = WM_APP + 3;
        public const int WM_DISPENSETIMEOUT = WM_APP + 4;

        public Form_Config()
        {
            InitializeComponent();

            // A saved format that is not among the items leaves the index at -1, so no change
            // event fires and the setting stays as loaded.
            comboBox_DispenseFormat.SelectedItem = Properties.Settings.Default.DispenseFormat;
            textBox_DispenseFilePath.Text = Properties.Settings.Default.DispenseFilePath;
        }

        protected override void WndProc(ref Message m)
        {
            switch (m.Msg)
            {
                case WM_ALBERTCONNECTED:
                    label_AlbertStatus.Text = "Albert: connected";
                    break;

                case WM_ALBERTDISCONNECTED:
                    label_AlbertStatus.Text = "Albert: disconnected";
                    break;

                case WM_PROMPTSETDISPENSE:
                    // Restores a minimised window and brings it forward before the prompt is
                    // shown.
                    WindowState = FormWindowState.Normal;
                    Activate();
                    label_Message.Text = "Please choose a dispense format to dispense formulas.";
                    break;

                case WM_DISPENSETIMEOUT:
                    label_Message.Text = "The dispensing software did not take the dispense file. Check it is running.";
                    break;
            }
            // Every message, handled or not, still goes to the base, so normal window behaviour is
            // kept.
            base.WndProc(ref m);
        }

        #region Event Handlers
        private void comboBox_DispenseFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            Properties.Settings.Default.DispenseFormat = (string)comboBox_DispenseFormat.SelectedItem;
        }

        private void textBox_DispenseFilePath_TextChanged(object sender, EventArgs e)
        {
            Properties.Settings.Default.DispenseFilePath = textBox_DispenseFilePath.Text;
        }

        private void button_RGBMatch_Click(object sender, EventArgs e)
        {
            using (form_RGB_Match rgbMatch = new form_RGB_Match("", "", ""))
            {
                // Only OK updates the label, and the colour ID is read inside the using block,
                // before the dialog is disposed.
                if (rgbMatch.ShowDialog(this) == DialogResult.OK)
                    label_PickedColour.Text = "Picked colour ID: " + rgbMatch.pickedColourId;
            }
        }

        private void button_CustomFormula_Click(object sender, EventArgs e)
        {
            using (CustomFormula customFormula = new CustomFormula())
            {
                customFormula.ShowDialog(this);
            }
        }
        #endregion
    }
}
