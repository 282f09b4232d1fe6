/*
 * Lets the user enter an RGB triple, previews it as a colour swatch, and lists the ten closest
 * stored colours from the SQLite FormulaBook connection. The constructor can pre-fill the boxes,
 * and the Shown handler then runs the preview and the search on its own. Picking a row, by button
 * or double-click on the grid, stores that row's colour ID in pickedColourId and closes with
 * DialogResult.OK. A caller should read the property only after that result.
 */
using System;
using System.Data.SQLite;
using System.Drawing;
using System.Windows.Forms;

namespace eWeldadexClient
{
    public partial class form_RGB_Match : Form
    {
        /// <summary>
        /// Stays 0 unless a row is picked, so 0 means nothing was chosen.
        /// </summary>
        public int pickedColourId { set; get; }

        public form_RGB_Match(string r, string g, string b)
        {
            InitializeComponent();
            pickedColourId = 0;

            // Only R is tested for blank; G and B are copied as given.
            if (!string.IsNullOrWhiteSpace(r))
            {
                textBox_R.Text = r;
                textBox_G.Text = g;
                textBox_B.Text = b;
            }
        }

        private void UpdateRGBPanel(object sender, EventArgs e)
        {
            int r = 255;
            int g = 255;
            int b = 255;

            // TryParse writes 0 when it fails, so the 255 starting values are overwritten: a blank
            // or non-numeric box previews as 0, not 255.
            int.TryParse(textBox_R.Text, out r);
            int.TryParse(textBox_G.Text, out g);
            int.TryParse(textBox_B.Text, out b);

            // FromArgb throws for a component outside 0–255, such as 300. The catch then leaves
            // the swatch at its last valid colour.
            try
            {
                panel_RGB.BackColor = Color.FromArgb(r, g, b);
            }
            catch (Exception)
            {

            }
        }

        private void dataGridView_RGBMatches_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        private void button_Search_Click(object sender, EventArgs e)
        {
            int r = 255;
            int g = 255;
            int b = 255;
            dataGridView_RGBMatches.Rows.Clear();

            // Each value must parse and lie in 0–255, so "256" or an empty box stops the search.
            // The grid has already been cleared at that point.
            if (!int.TryParse(textBox_R.Text, out r) || !int.TryParse(textBox_G.Text, out g) || !int.TryParse(textBox_B.Text, out b) ||
                r < 0 || r > 255 || g < 0 || g > 255 || b < 0 || b > 255)
            {
                System.Windows.Forms.MessageBox.Show("Invalid RGB");
                return;
            }

            SQLiteCommand command = new SQLiteCommand(FormulaBook.liteCon);
            // Distance is squared Euclidean, with no square root, which keeps the ordering the
            // same. For example, a target of 200,100,50 against a stored 210,90,50 gives
            // 100+100+0=200. Results are limited to four manufacturer IDs and the ten nearest
            // colours.
            command.CommandText = @"
                WITH target_color AS (
                    SELECT @r AS r, @g AS g, @b AS b
                )
                SELECT DISTINCT
                    c.colourID,
	                c.colourName,
	                manufacturer,
	                c.reference,
                    c.rgbR,
                    c.rgbG,
                    c.rgbB,
                    ((c.rgbR - t.r) * (c.rgbR - t.r) + (c.rgbG - t.g) * (c.rgbG - t.g) + (c.rgbB - t.b) * (c.rgbB - t.b)) AS distance
                FROM
                    FormulaHeader c,
                    target_color t
                LEFT JOIN Manufacturer on c.manufacturerID = Manufacturer.manufacturerID
                WHERE c.manufacturerID IN ('HAY', 'AUS', 'NCS', 'PAN')
                ORDER BY
                    distance ASC
	                LIMIT 10
            ";
            command.Parameters.AddWithValue("@r", r);
            command.Parameters.AddWithValue("@g", g);
            command.Parameters.AddWithValue("@b", b);
            using (SQLiteDataReader sqlite_datareader = command.ExecuteReader())
            {
                while (sqlite_datareader.Read()) {
                    // The first cell stays empty; its background colour, set just below, is the
                    // swatch.
                    object[] row = { "", sqlite_datareader["colourName"], sqlite_datareader["manufacturer"],
                                    String.Format("{0},{1},{2}", sqlite_datareader["rgbR"], sqlite_datareader["rgbG"], sqlite_datareader["rgbB"]),
                                    sqlite_datareader["colourID"].ToString()};
                    int rowId = dataGridView_RGBMatches.Rows.Add(row);
                    dataGridView_RGBMatches.Rows[rowId].Cells["Column_RGBColour"].Style.BackColor =
                        Color.FromArgb((int)sqlite_datareader["rgbR"], (int)sqlite_datareader["rgbG"], (int)sqlite_datareader["rgbB"]);
                    dataGridView_RGBMatches.Rows[rowId].Cells["Column_RGBColour"].Style.SelectionBackColor=
                        Color.FromArgb((int)sqlite_datareader["rgbR"], (int)sqlite_datareader["rgbG"], (int)sqlite_datareader["rgbB"]);
                }

                // Splits the grid's height below the header into ten equal rows using integer
                // division. For example, a 231-pixel grid with a 21-pixel header gives 21-pixel
                // rows.
                int rowHeight = (dataGridView_RGBMatches.Height - dataGridView_RGBMatches.ColumnHeadersHeight) / 10;
                for (int i = 0; i < 10 && i < dataGridView_RGBMatches.Rows.Count; i++)
                {
                    dataGridView_RGBMatches.Rows[i].Height = rowHeight;
                }
            }
            command.Dispose();
        }

        private void button_pickColour_Click(object sender, EventArgs e)
        {
            if (dataGridView_RGBMatches.SelectedRows.Count == 0)
                return;
            // The ID cell was stored as a string by the search, so the cast and int.Parse match
            // that format.
            pickedColourId = int.Parse((string)dataGridView_RGBMatches.SelectedRows[0].Cells["Column_colourId"].Value);
            DialogResult = DialogResult.OK;
            this.Close();
        }

        private void form_RGB_Match_Shown(object sender, EventArgs e)
        {
            // Runs only when the constructor pre-filled R. Both handlers ignore their sender and
            // arguments, so passing null is accepted.
            if (!string.IsNullOrWhiteSpace(textBox_R.Text))
            {
                UpdateRGBPanel(null, null);
                button_Search_Click(null, null);
            }
        }
    }
}
