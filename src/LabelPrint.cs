/*
 * Expands each label into one page per can and prints them on the default printer. PrintDocument
 * raises PrintPage once per page, and printPage takes the next entry through the nextPage counter,
 * which it shares with the pages list on the instance.
 */
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;

namespace eWeldadexClient
{
    /// <summary>
    /// Prints labels on the default printer, one page per can.
    /// </summary>
    class LabelPrint
    {
        private List<Label> pages = new List<Label>();
        private int nextPage = 0;

        public void print(ArrayList labels)
        {
            foreach (Label label in labels)
            {
                // A quantity of zero or less adds no page.
                for (int i = 0; i < label.quantity; i++)
                {
                    pages.Add(label);
                }
            }
            // With no pages, no print job is started.
            if (pages.Count == 0)
                return;

            PrintDocument document = new PrintDocument();
            document.PrintPage += new PrintPageEventHandler(printPage);
            document.Print();
        }

        private void printPage(object sender, PrintPageEventArgs e)
        {
            // Labels A with quantity 2 and B with quantity 1 give pages A, A, B, so three calls
            // take indexes 0, 1 and 2.
            Label label = pages[nextPage++];
            // Zero formula IDs and postcodes become null so the loop below skips them, while the
            // litreage line always carries Lt and is never skipped.
            List<string> lines = new List<string>
            {
                label.brand, label.colour, label.card, label.base_name, label.weldadex_range,
                label.weldadex_product_code, label.weldadex_product_name, label.litreage + "Lt",
                label.int_ext, label.undercoat, label.coats,
                label.formula_id != 0 ? "Formula " + label.formula_id : null,
                label.customer_code, label.address_line_0, label.address_line_1, label.address_line_2,
                label.address_line_3, label.address_line_4, label.address_line_5,
                label.postcode != 0 ? label.postcode.ToString() : null, label.phone_number
            };
            foreach (Tint tint in label.tints)
            {
                // The F format gives two decimals, so 1.5 prints as 1.50.
                lines.Add(tint.tinter + "  " + tint.unitVolume.ToString("F"));
            }

            using (Font font = new Font(FontFamily.GenericSansSerif, 10))
            {
                float y = e.MarginBounds.Top;
                foreach (string line in lines)
                {
                    if (string.IsNullOrWhiteSpace(line))
                        continue;
                    e.Graphics.DrawString(line, font, Brushes.Black, e.MarginBounds.Left, y);
                    y += font.GetHeight(e.Graphics);
                }
            }
            // With three pages, nextPage is 3 after the third call, which ends the job.
            e.HasMorePages = nextPage < pages.Count;
        }
    }
}
