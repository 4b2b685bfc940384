/*
 * A fixed-size dialog holding only a progress bar; button1_Click shows it with the main form as
 * owner while writing runs, so CenterParent places it over that window, and closes it afterwards.
 */
using System.Windows.Forms;

namespace nc_hpgl
{
    // -- Wartefenster, solange ncCode_schreiben den G-Code schreibt; der Balken zählt die Konturen --
    public class startup_warten : Form
    {
        public ProgressBar progressBar1;

        public startup_warten()
        {
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.progressBar1.Location = new System.Drawing.Point(12, 12);
            this.progressBar1.Size = new System.Drawing.Size(260, 23);
            this.ClientSize = new System.Drawing.Size(284, 47);
            this.Controls.Add(this.progressBar1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "G-Code wird geschrieben …";
        }
    }
}
