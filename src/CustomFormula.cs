/*
 * Dialog that edits the user settings for a custom tint formula: an actual can size picked from a
 * fixed list, plus either a target can size or a direct proportion. The constructor copies the
 * stored values into the controls and opens the tab named by the stored method, and switching tabs
 * rewrites that method setting at once. On Done, the method setting decides which text box is
 * parsed and written back to Properties.Settings.Default before the form closes; a bad number
 * shows a message and keeps the form open.
 */
using System;
using System.Windows.Forms;

namespace eWeldadexClient
{
    public partial class CustomFormula : Form
    {
        public CustomFormula()
        {
            InitializeComponent();

            // set combobox value
            comboBox_CustomCanSizeActual.SelectedItem = Properties.Settings.Default.FormulaBookCustomTintCanSize.ToString();

            // set textbox values
            textBox_ScaleCanSize.Text = Properties.Settings.Default.FormulaBookCustomTintStrength.ToString();
            textBox_ScaleProportion.Text = Properties.Settings.Default.FormulaBookCustomTintProportion.ToString();

            // set whichever tabpage is selected from settings
            tabControl1.SelectedIndex = 1;

            switch(Properties.Settings.Default.FormulaBookCustomTintMethod)
            {
                case "CanSize":
                    tabControl1.SelectedIndex = 0;
                    break;

                case "Proportion":
                    tabControl1.SelectedIndex = 1;
                    break;
            }
        }

        #region Event Handlers
        private void button_Done_Click(object sender, EventArgs e)
        {
            // set new values in user settings
            Properties.Settings.Default.FormulaBookCustomTintCanSize = decimal.Parse((string)comboBox_CustomCanSizeActual.SelectedItem);

            switch(Properties.Settings.Default.FormulaBookCustomTintMethod)
            {
                case "CanSize":
                    decimal tempDec;
                    if(decimal.TryParse(textBox_ScaleCanSize.Text, out tempDec)) // CanSize
                    {
                        Properties.Settings.Default.FormulaBookCustomTintStrength = decimal.Parse(textBox_ScaleCanSize.Text);
                        // Proportion is the target size over the actual size: tinting to 2 L with
                        // a 4 L can gives 0.5. Every listed can size is nonzero.
                        Properties.Settings.Default.FormulaBookCustomTintProportion = decimal.Parse(textBox_ScaleCanSize.Text) / decimal.Parse((string)comboBox_CustomCanSizeActual.SelectedItem);
                    }
                    else
                    {
                        MessageBox.Show("Invalid number entered for tint to can size field.");
                        return;
                    }
                    break;

                case "Proportion":
                    // Only the proportion is stored here; the can-size strength setting keeps its
                    // previous value.
                    if (decimal.TryParse(textBox_ScaleProportion.Text, out tempDec)) // Proportion
                        Properties.Settings.Default.FormulaBookCustomTintProportion = decimal.Parse(textBox_ScaleProportion.Text);
                    else
                    {
                        MessageBox.Show("Invalid number entered for scale proportion field.");
                        return;
                    }
                    break;
            }

            // Reached after either valid entry, and also when the method setting matches neither
            // case, in which only the can size was stored.
            Close();
        }

        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // update correct value in user settings
            switch(tabControl1.SelectedTab.Name)
            {
                case "tabPage_ScaleByCan":
                    Properties.Settings.Default.FormulaBookCustomTintMethod = "CanSize";
                    break;


                case "tabPage_ScaleByProportion":
                    Properties.Settings.Default.FormulaBookCustomTintMethod = "Proportion";
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Presets only fill the text box; nothing is stored until Done parses the text as a
        /// proportion.
        /// </summary>
        private void button_ScalePreset_Quarter_Click(object sender, EventArgs e)
        {
            textBox_ScaleProportion.Text = "0.25";
        }

        private void button_ScalePreset_Third_Click(object sender, EventArgs e)
        {
            textBox_ScaleProportion.Text = "0.3333333333333333333333333333333333";
        }

        private void button_ScalePreset_Half_Click(object sender, EventArgs e)
        {
            textBox_ScaleProportion.Text = "0.5";
        }

        private void button_ScalePreset_TwoThird_Click(object sender, EventArgs e)
        {
            textBox_ScaleProportion.Text = "0.6666666666666666666666666666666666";
        }

        private void button_ScalePreset_ThreeQuarter_Click(object sender, EventArgs e)
        {
            textBox_ScaleProportion.Text = "0.75";
        }
        #endregion

        private void CustomFormula_Load(object sender, EventArgs e)
        {

        }
    }
}
