/*
 * Main window: loads an HPGL file into the static master, line and arc arrays, lets the user set
 * per-layer milling, display and depth values and the safe Z height, and writes G-code into
 * textBox1 for saving. A load runs the read, the contour search and the tree build in that order,
 * then invalidates the picture box so Paint queues the drawing. The arrays are static, so all
 * instances and the helper classes given this form share one loaded file.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace nc_hpgl
{
    public partial class Form1 : Form
    {
        // -- Datensätze der HPGL-Datei: Master verweist über art + referenz auf Linie oder Bogen --
        public struct hpglMaster
        {
            /// <summary>
            /// lfdnr is the record's own index; for art "LINE" referenz indexes hpglLine1, and the
            /// tests expect both to be 5 for the sixth element.
            /// </summary>
            public int lfdnr;
            public string art;
            public int referenz;
            /// <summary>
            /// Master index of the element touching this one's start or end, or -1 when none does;
            /// in a closed contour the links wrap round.
            /// </summary>
            public int nr_partner_anfang;
            public int nr_partner_ende;
            public int nr_in_kontur;
            public int kontur_nr;
            public int element_type;
            /// <summary>
            /// Set when the element's end meets the chain, so it is run from end to start.
            /// </summary>
            public bool swap;
            public bool ist_in_tree;
            public bool ist_in_cnc;
        }

        public struct hpglLine
        {
            public int x1, y1, x2, y2;      // HPGL-Einheiten
            public string layer;
            /// <summary>
            /// Copied from the element's layer and variablen when read; tiefe_aktualisieren
            /// refreshes them for lines already loaded.
            /// </summary>
            public double zhoch, ztief;
            public int speedXY, speedZ;
        }

        public struct hpglArc
        {
            public double mpx, mpy, radius, startwinkel, endewinkel, x1, y1, x2, y2;
        }

        /// <summary>
        /// Replaced wholesale on each load, never merged, so only one file is held at a time.
        /// </summary>
        public static hpglMaster[] hpglMaster1 = new hpglMaster[0];
        public static hpglLine[] hpglLine1 = new hpglLine[0];
        public static hpglArc[] hpglArc1 = new hpglArc[0];
        public int zeileArc = 0;
        public int zeileMaster = 0;

        public Form1()
        {
            InitializeComponent();
            Daten.Initialize(this);
            zeichnen.Initialize(this);
            hpglread.Initialize(this);
            ncCode.Initialize(this);
            this.Text = variablen.Name + variablen.Version;

            // -- Startwerte der Layer 0-7: eigene Farbe, angezeigt, gefräst --
            Color[] farben = { Color.Gray, Color.Red, Color.Blue, Color.Magenta, Color.DarkOrange, Color.DarkCyan, Color.Brown, Color.Purple };
            // Rows go in layer order so button2_Click reads Rows[i] as layer i; every new form
            // resets all layers to the common depth.
            for (int i = 0; i < 8; i++)
            {
                variablen.color_layer[i] = farben[i];
                variablen.layer_cnc[i] = true;
                variablen.layer_disp[i] = true;
                variablen.zTief_layer[i] = variablen.zTief_layer_andere;
                dataGridView1.Rows.Add(i.ToString(), true, true, variablen.zTief_layer[i]);
            }
            variablen.pos_z_hoch = Properties.Settings.Default.pos_z_hoch;
            textBox_z_hoch.Text = variablen.pos_z_hoch.ToString();
        }

        // -- Datei > HPGL öffnen --
        private void hpglÖffnenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "HPGL (*.plt;*.hpgl)|*.plt;*.hpgl|Alle Dateien (*.*)|*.*";
            if (dialog.ShowDialog() == DialogResult.OK) hpgl_laden(dialog.FileName);
        }

        public void hpgl_laden(string pfad)
        {
            hpglread.lese_hpgl_file(pfad);
            Daten.kontur_ermitteln();
            Daten.baue_tree();
            pictureBox1.Invalidate();
        }

        private void pictureBox1_Paint(object sender, PaintEventArgs e)
        {
            // gravLine zeichnet direkt auf die pictureBox, also erst wenn sie neu gezeichnet ist
            BeginInvoke(new MethodInvoker(zeichnen.zeichne_hpgl));
        }

        // -- G-Code schreiben --
        private void button1_Click(object sender, EventArgs e)
        {
            // Handed to the writer so it can advance the bar; writing runs synchronously on this
            // thread, so the window closes as soon as the text is done.
            startup_warten warten = new startup_warten();
            warten.Show(this);
            ncCode.ncCode_schreiben(warten);
            warten.Close();
        }

        // -- Aktualisieren: Layer-Tabelle und Z hoch übernehmen --
        private void button2_Click(object sender, EventArgs e)
        {
            // Commits a cell still being edited; otherwise a just-typed depth or tick would be
            // read as its old value.
            dataGridView1.EndEdit();
            for (int i = 0; i < 8; i++)
            {
                DataGridViewRow zeile = dataGridView1.Rows[i];
                variablen.layer_cnc[i] = Convert.ToBoolean(zeile.Cells[1].Value);
                variablen.layer_disp[i] = Convert.ToBoolean(zeile.Cells[2].Value);
                variablen.zTief_layer[i] = Convert.ToDouble(zeile.Cells[3].Value);
            }
            // Text that is not a number throws here, after the layer values above are taken over
            // but before anything is saved.
            variablen.pos_z_hoch = Convert.ToDouble(textBox_z_hoch.Text);
            variablen.zhoch = variablen.pos_z_hoch;
            Properties.Settings.Default.pos_z_hoch = variablen.pos_z_hoch;
            Properties.Settings.Default.Save();
            hpglread.tiefe_aktualisieren();
            pictureBox1.Invalidate();
        }

        // -- Datei > G-Code speichern --
        private void gCodeSpeichernToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.Filter = "G-Code (*.nc)|*.nc|Alle Dateien (*.*)|*.*";
            if (dialog.ShowDialog() == DialogResult.OK) gcode_speichern(dialog.FileName);
        }

        public void gcode_speichern(string pfad)
        {
            variablen.pfad_save_gcode = pfad;
            File.WriteAllText(pfad, textBox1.Text);
        }

        // -- Hilfe --
        private void kontaktToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MessageBox.Show(Properties.Resources.Hilfe_Kontakt, "Kontakt");
        }

        private void überToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MessageBox.Show(Properties.Resources.Hilfe_Ueber, variablen.Name + variablen.Version);
        }

        private void nachUpdatesSuchenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MessageBox.Show(update_suchen(), variablen.Name + variablen.Version);
        }

        public string update_suchen()
        {
            variablen.version_neuer = false;
            if (!Updater.version_vorhanden())
                return "Der Update-Server oder die Versionsdatei ist nicht erreichbar.";
            Updater.lese_version_txt();
            variablen.version_neuer = Updater.ist_die_version_neuer();
            if (!variablen.version_neuer)
                return "Die installierte Version " + variablen.Version + " ist aktuell.";
            // The reply's first line is the newer version; the download link, joined from lines
            // two and three, is added only when msi_vorhanden succeeds.
            string text = "Version " + variablen.url_version_zeile_1 + " ist neuer.\r\n" + variablen.url_kommentar;
            if (Updater.msi_vorhanden())
                text = text + "Download: " + variablen.url_version_zeile_2 + variablen.url_version_zeile_3;
            return text;
        }
    }
}
