/*
 * Shows the ACTIVE, PENDING, TRANS or BATTERY report as a scrolling image, and lets the user print
 * it or open help. The constructor draws the report once to measure its height, then again into
 * TheBitmap, which Inpanel_Paint copies onto the panel. Printing calls the same drawing methods
 * with print-page arguments instead of a bitmap. On closing, a 16-character id has its transaction
 * rows flagged 'F' and saved.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Diagnostics;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Linq;

namespace CydaNix
{
    public partial class ViewReport : Form
    {
        private Bitmap TheBitmap;
        private string lowbat = "";
        private string report;
        private string ibutton_id;
        /// <summary>
        /// Pixel height returned by the report drawing. It stays 0 when nothing was found, no
        /// report name matched, or drawing threw, and then the first paint closes the form.
        /// </summary>
        private int ReportHeight;
        private int skipped;
        /// <summary>
        /// Decides which rows FormClosing flags: true flags only 'R' rows, false flags every row
        /// not already 'F'.
        /// </summary>
        private bool retr;

        /// <summary>
        /// Each report is drawn twice. The first pass uses a scratch bitmap the size of Inpanel to
        /// get the height. Inpanel is then grown to that height, and the report is drawn again into
        /// a TheBitmap of the same size. For example, a height of 900 makes Inpanel 762 by 900, and
        /// Outpanel scrolls over it.
        /// </summary>
        public ViewReport(string rep, string ib_id, bool retrieved)
        {
            InitializeComponent();
            CNetHelpProvider.HelpNamespace = Common.ProgPath() + "Fenlefen_Vendor_Key.chm";
            this.report = rep;
            this.ibutton_id = ib_id;
            this.retr = retrieved;
            Bitmap tmpbmp = new Bitmap(Inpanel.Width, Inpanel.Height); 
            try
            {
                if ((report.Equals("ACTIVE")) || (report.Equals("PENDING")))
                {
                    ReportHeight = ActiveReport(tmpbmp);
                    tmpbmp.Dispose();
                    // Returning here leaves ReportHeight at 0 and TheBitmap unset, so
                    // Inpanel_Paint closes the form instead of drawing.
                    if (ReportHeight == 0)
                    {
                        String msg;
                        msg = report.Equals("ACTIVE") ? Language.NoActive : Language.NoPending;
                        MessageBox.Show(msg, Language.ProgramName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    Inpanel.Height = ReportHeight;
                    TheBitmap = new Bitmap(Inpanel.Width, Inpanel.Height);
                    ActiveReport(TheBitmap);

                    
                }
                if (report.Equals("TRANS"))
                {
                    ReportHeight = TransReport(tmpbmp);
                    tmpbmp.Dispose();
                    if (ReportHeight == 0)
                    {
                        MessageBox.Show(Language.NoAudits, Language.ProgramName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    Inpanel.Height = ReportHeight;
                    TheBitmap = new Bitmap(Inpanel.Width, Inpanel.Height);
                    TransReport(TheBitmap);
                    // The battery warning applies only to 16-character ids, and only when lowbat
                    // holds more than one character after TransReport has run.
                    if ((ib_id.Length == 16)&&(lowbat.Length>1))
                    {
                        MessageBox.Show(Language.Replace1 + lowbat + Language.Replace2, Language.ProgramName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }

                }
                if (report.Equals("BATTERY"))
                {
                    ReportHeight = BatReport(tmpbmp);
                    tmpbmp.Dispose();
                    if (ReportHeight == 0)
                    {
                        MessageBox.Show(Language.NoLow, Language.ProgramName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    Inpanel.Height = ReportHeight;
                    TheBitmap = new Bitmap(Inpanel.Width, Inpanel.Height);
                    BatReport(TheBitmap);
                   
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and shown but not rethrown, so the form is still built.
                Common.ErrorLog(ex.Message, ex.StackTrace);
                MessageBox.Show(ex.Message, Language.ProgramName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            finally
            {
                // Also when the drawing throws or the report name matches none.
                tmpbmp.Dispose();
            }
        }






        private void Printbutton_Click(object sender, EventArgs e)
        {
            try
            {
                PrintDocument printer = new PrintDocument();//First declare the printer
                printer.PrintPage += new PrintPageEventHandler(printDoc_PrintPage);//Add the handler
                printDialog.Document = printer;//Let the dialog see what to print
                // A new PrintDocument is made on each click. Print runs only if the user confirms
                // the dialog, and printDoc_PrintPage draws the page content.
                if (printDialog.ShowDialog() == DialogResult.OK)
                {
                    printer.Print();
                }
            }
            catch (Exception ex)
            {
                Common.ErrorLog(ex.Message, ex.StackTrace);
                MessageBox.Show(ex.Message, Language.ProgramName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }



        private void printDoc_PrintPage(object sender, PrintPageEventArgs e)
        {
            try
            {
                // Each report name calls the overload of the same drawing method that takes
                // print-page arguments. An unmatched name draws nothing on the page.
                if ((report.Equals("ACTIVE")) || (report.Equals("PENDING")))
                {
                    ActiveReport(e);
                }

                if (report.Equals("TRANS"))
                {
                    TransReport(e);
                }

                if (report.Equals("BATTERY"))
                {
                    BatReport(e);
                }

            }
            catch (Exception ex)
            {
                Common.ErrorLog(ex.Message, ex.StackTrace);
                MessageBox.Show(ex.Message, Language.ProgramName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void Inpanel_Paint(object sender, PaintEventArgs e)
        {
            // This is how a report with nothing to show ends. It also keeps DrawImage from getting
            // an unset TheBitmap.
            if (ReportHeight == 0)
            {
                Close();
                return;
            }
            Graphics g = e.Graphics;
            Point End;
            // AutoScrollPosition is negative once the panel is scrolled, so drawing at it shifts
            // the image by the scrolled amount. For example, scrolling 200 down draws at Y = -200.
            Point Origin = Inpanel.AutoScrollPosition;
            End = new Point(Origin.X, Inpanel.AutoScrollPosition.Y);
            g.DrawImage(TheBitmap, End);
        }

        private void button1_Click(object sender, EventArgs e)
        {
            String str;
            // Unknown report names fall back to the same help topic as ACTIVE.
            switch (report)
            {
                case "ACTIVE":
                    str = "Fenlefen_Vendor_Key_Form_View_Report.htm";
                        break;
                case "PENDING":
                    str = "Pending_iButtons.htm";
                    break;
                case "TRANS":
                    str = "Fenlefen_Vendor_Key_Form_Transactions.htm";
                    break;
                case "BATTERY":
                    str = "LowBattery.htm";
                    break;
                default:
                    str = "Fenlefen_Vendor_Key_Form_View_Report.htm";
                    break;
            }
            basHtmlHelp.HTMLHelp.OpenTopic(str, basHtmlHelp.HelpFile());
        }
        

        private void View_Report_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                if (ibutton_id.Length == 16)
                {
                    IQueryable<transaction> trns1;
                    if (retr)//Device read
                    {
                        trns1 = from t in DB.VendorKey.transactions where t.newread.Equals('R') select t;
                        foreach (transaction trns in trns1)
                        {
                            trns.newread = 'F';
                        }
                    }
                    else  //Just viewing
                    {
                        trns1 = from t in DB.VendorKey.transactions where !t.newread.Equals('F') select t;
                        foreach (transaction trns in trns1)
                        {
                            trns.newread = 'F';
                        }
                    }
                    // One SubmitChanges call writes all the flag changes made above. If it fails,
                    // the error is logged and shown, and the form still closes.
                    DB.VendorKey.SubmitChanges();  //Update the transactions
                }
            }
            catch (Exception ex)
            {
                Common.ErrorLog(ex.Message, ex.StackTrace);
                MessageBox.Show(ex.Message, Language.ProgramName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

        }










        /// <summary>
        /// The width comes from the bounds of a character range that covers the whole string, laid
        /// out in a 1000 by 1000 box. It is then padded by 10 percent plus one pixel and truncated,
        /// so a right edge of 100 gives 111.
        /// </summary>
        private static int MeasureDisplayStringWidth(Graphics graphics, string text, Font font)
        {
            System.Drawing.StringFormat format = new System.Drawing.StringFormat();
            System.Drawing.RectangleF rect = new System.Drawing.RectangleF(0, 0, 1000, 1000);
            System.Drawing.CharacterRange[] ranges 
                    = { new System.Drawing.CharacterRange(0, text.Length) };
            System.Drawing.Region[] regions = new System.Drawing.Region[1];

            format.SetMeasurableCharacterRanges(ranges);

            regions = graphics.MeasureCharacterRanges(text, font, rect, format);
            rect = regions[0].GetBounds(graphics);

            return (int)(rect.Right * 1.1 + 1);
        }
    }
}
