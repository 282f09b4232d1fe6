/*
 * Drives the main window and its two dialogs through TestEnv and checks the settings that the
 * custom formula dialog saves. Drive gets the main form and a chain of steps, each a function
 * returning bool, that click buttons, wait for a dialog to open or close, and fill in and check
 * controls. Dialogs found in one step go into local variables read by later steps. Message boxes
 * are found and closed through reflection.
 */
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using eWeldadexClient.Properties;
using Xunit;

namespace eWeldadexClient.Tests
{
    public class DialogTests
    {
        /// <summary>
        /// Returns the visible open form whose type name contains MessageBox, or null. It only
        /// finds boxes that are managed forms in Application.OpenForms, as under Mono, not the
        /// native Win32 box.
        /// </summary>
        static Form MessageBoxShown()
        {
            return Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name.Contains("MessageBox") && f.Visible);
        }

        /// <summary>
        /// Closes the message box that is shown and returns the texts that it holds.
        /// </summary>
        static string[] CloseMessageBox()
        {
            Form box = MessageBoxShown();
            box.Close();
            // GetFields on the runtime type gives only its own private instance fields, not those
            // of base classes. The string values among them are returned so callers can look for
            // the message text.
            return box.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance).Select(f => f.GetValue(box)).OfType<string>().ToArray();
        }

        [Fact]
        public void CustomFormulaSavesTheScaleChosen()
        {
            // Seeds the settings so the dialog opens on the proportion tab with can size 2 and
            // proportion 0.75.
            Settings.Default.FormulaBookCustomTintMethod = "Proportion";
            Settings.Default.FormulaBookCustomTintCanSize = 2;
            Settings.Default.FormulaBookCustomTintStrength = 1;
            Settings.Default.FormulaBookCustomTintProportion = 0.75m;
            Form_Config main = new Form_Config();
            CustomFormula dialog = null;
            TestEnv.Drive(main,
                () => TestEnv.Click(main, "button_CustomFormula"),
                () => (dialog = TestEnv.Open<CustomFormula>()) != null,
                () =>
                {
                    TabControl tabs = TestEnv.Find<TabControl>(dialog, "tabControl1");
                    Assert.Equal("tabPage_ScaleByProportion", tabs.SelectedTab.Name);
                    Assert.Equal("2", TestEnv.Find<ComboBox>(dialog, "comboBox_CustomCanSizeActual").SelectedItem);
                    Assert.Equal("0.75", TestEnv.Find<TextBox>(dialog, "textBox_ScaleProportion").Text);
                    // Index 0 is the can size tab, so the first Done saves an actual can size of 4
                    // and a tint to can size of 2.
                    tabs.SelectedIndex = 0;
                    TestEnv.Find<ComboBox>(dialog, "comboBox_CustomCanSizeActual").SelectedItem = "4";
                    TestEnv.Find<TextBox>(dialog, "textBox_ScaleCanSize").Text = "2";
                    return TestEnv.Click(dialog, "button_Done");
                },
                () => TestEnv.Open<CustomFormula>() == null,
                () => TestEnv.Click(main, "button_CustomFormula"),
                () => (dialog = TestEnv.Open<CustomFormula>()) != null,
                () =>
                {
                    TabControl tabs = TestEnv.Find<TabControl>(dialog, "tabControl1");
                    Assert.Equal("tabPage_ScaleByCan", tabs.SelectedTab.Name);
                    // Switching to index 1 and taking the third preset makes Done save the method
                    // Proportion and a proportion of one third.
                    tabs.SelectedIndex = 1;
                    TestEnv.Find<Button>(dialog, "button_ScalePreset_Third").PerformClick();
                    return TestEnv.Click(dialog, "button_Done");
                },
                () => TestEnv.Open<CustomFormula>() == null);

            // After both dialogs the method Proportion comes from the second one, while can size 4
            // and strength 2 come from the first, since the second changed neither.
            Assert.Equal("Proportion", Settings.Default.FormulaBookCustomTintMethod);
            Assert.Equal(4m, Settings.Default.FormulaBookCustomTintCanSize);
            Assert.Equal(2m, Settings.Default.FormulaBookCustomTintStrength);
            // This is 1m / 3m, which decimal holds to 28 places.
            Assert.Equal(0.3333333333333333333333333333m, Settings.Default.FormulaBookCustomTintProportion);
        }

        [Fact]
        public void CustomFormulaMethodNeverAssignedKeepsItsDefaultAfterSave()
        {
            // Only the can size is assigned before saving. The SettingsSaving handler in Settings
            // reassigns every property, so the never-assigned method is not stored empty and a
            // fresh instance reads back CanSize.
            Settings saved = new Settings();
            saved.FormulaBookCustomTintCanSize = 10;
            saved.Save();
            Assert.Equal("CanSize", new Settings().FormulaBookCustomTintMethod);
        }

        [Fact]
        public void CustomFormulaKeepsOpenOnAnInvalidNumber()
        {
            Settings.Default.FormulaBookCustomTintMethod = "CanSize";
            Settings.Default.FormulaBookCustomTintStrength = 3;
            Form_Config main = new Form_Config();
            CustomFormula dialog = null;
            TestEnv.Drive(main,
                () => TestEnv.Click(main, "button_CustomFormula"),
                () => (dialog = TestEnv.Open<CustomFormula>()) != null,
                () =>
                {
                    // This is not a number, so Done shows a message box instead of closing.
                    TestEnv.Find<TextBox>(dialog, "textBox_ScaleCanSize").Text = "two";
                    return TestEnv.Click(dialog, "button_Done");
                },
                () => MessageBoxShown() != null,
                () =>
                {
                    Assert.Contains("Invalid number entered for tint to can size field.", CloseMessageBox());
                    return true;
                },
                () => dialog.Visible);

            // Strength is still the seeded 3, because the invalid entry saved nothing.
            Assert.Equal(3m, Settings.Default.FormulaBookCustomTintStrength);
        }

        [Fact]
        public void RgbMatchListsTheNearestShadesAndPicksOne()
        {
            Form_Config main = new Form_Config();
            System.Windows.Forms.Label picked = TestEnv.Find<System.Windows.Forms.Label>(main, "label_PickedColour");
            form_RGB_Match dialog = null;
            DataGridView grid = null;
            TestEnv.Drive(main,
                () => TestEnv.Click(main, "button_RGBMatch"),
                () => (dialog = TestEnv.Open<form_RGB_Match>()) != null,
                () =>
                {
                    // 300 is outside the 0 to 255 range of a colour channel, so the search shows
                    // Invalid RGB and the grid stays empty.
                    TestEnv.Find<TextBox>(dialog, "textBox_R").Text = "300";
                    return TestEnv.Click(dialog, "button_Search");
                },
                () => MessageBoxShown() != null,
                () =>
                {
                    Assert.Contains("Invalid RGB", CloseMessageBox());
                    grid = TestEnv.Find<DataGridView>(dialog, "dataGridView_RGBMatches");
                    Assert.Equal(0, grid.Rows.Count);
                    TestEnv.Find<TextBox>(dialog, "textBox_R").Text = "200";
                    TestEnv.Find<TextBox>(dialog, "textBox_G").Text = "100";
                    TestEnv.Find<TextBox>(dialog, "textBox_B").Text = "50";
                    // The preview panel already shows 200, 100, 50 before the search runs.
                    Assert.Equal(Color.FromArgb(200, 100, 50).ToArgb(), TestEnv.Find<Panel>(dialog, "panel_RGB").BackColor.ToArgb());
                    TestEnv.Find<Button>(dialog, "button_Search").PerformClick();
                    // Expects ten matches named Shade 0 to Shade 9, in that order.
                    Assert.Equal(Enumerable.Range(0, 10).Select(i => "Shade " + i), grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["Column_Colour"].Value));
                    Assert.Equal(Color.FromArgb(190, 100, 50).ToArgb(), grid.Rows[2].Cells["Column_RGBColour"].Style.BackColor.ToArgb());
                    // Selecting the third row, whose colour cell is 190, 100, 50, makes the pick
                    // return its ID, which the main window shows as 3002.
                    grid.Rows[2].Selected = true;
                    return TestEnv.Click(dialog, "button_pickColour");
                },
                () => TestEnv.Open<form_RGB_Match>() == null);

            Assert.Equal("Picked colour ID: 3002", picked.Text);
        }
    }
}
