/*
 * xUnit tests that load HPGL, click "G-Code schreiben" and check the text in textBox1, plus saving
 * and the Aktualisieren button. The expected coordinates show 40 HPGL units per millimetre.
 */
using System.IO;
using Xunit;
using nc_hpgl.Properties;

namespace nc_hpgl
{
    public class NcCodeTests
    {
        /// <summary>
        /// Show comes before loading: the Paint handler uses BeginInvoke, and PerformClick only
        /// raises Click on a visible button. The caller disposes the form.
        /// </summary>
        static Form1 Geladen(string hpgl)
        {
            Form1 form = new Form1();
            form.Show();
            form.hpgl_laden(HpglTests.Datei(hpgl));
            return form;
        }

        [Fact]
        public void GCode_schreiben_fraest_die_Konturen_und_hebt_zwischen_ihnen_an()
        {
            using (Form1 form = Geladen(HpglTests.Beispiel))
            {
                form.button1.PerformClick();
                string text = form.textBox1.Text;
                string hoch = "G00" + ncCode.wert_to_string3("Z", Settings.Default.pos_z_hoch) + "\r\n";

                Assert.StartsWith(";erzeugt aus Datei: nc-hpgl-test.plt\r\n", text);
                Assert.Contains("G21\r\nG90\r\nG17\r\nM3\r\n", text);
                // The square ends back at 0,0; then the tool is raised and moves rapidly to the
                // chain start 3000,0, that is X75.000.
                Assert.Contains("G01 X0.000 Y0.000 F50\r\n" + hoch + "G00 X75.000 Y0.000\r\n", text);
                // die Kette läuft ohne Anheben weiter, das gedrehte Element vom Ende zum Anfang
                Assert.Contains("G01 X87.500 Y0.000 F50\r\nG00 X87.500 Y0.000\r\nG01 Z-0.100 F25\r\nG01 X100.000 Y0.000 F50\r\n" + hoch, text);
                // The single line ends at 1000,2500, X25.000 Y62.500; the last raise is followed
                // by spindle stop and program end.
                Assert.Contains("G01 X25.000 Y62.500 F50\r\n" + hoch + "M05\r\nM30\r\n", text);

                // ein zweites Mal aus dem Ende der geschlossenen Kontur: vor dem ersten Element wird angehoben
                form.hpgl_laden(HpglTests.Datei("SP1;PU0,0;PD2000,0,2000,2000,0,2000,0,0;"));
                form.button1.PerformClick();
                form.button1.PerformClick();
                Assert.Contains("G04 P1\r\n" + hoch + "G00 X0.000 Y0.000\r\n", form.textBox1.Text);
            }
        }

        [Fact]
        public void GCode_schreiben_ohne_Konturen_schreibt_nichts()
        {
            // A file with only a pen-up move yields no contours, and not even the header is
            // written.
            using (Form1 form = Geladen("IN;PU100,100;"))
            {
                form.button1.PerformClick();

                Assert.Equal("", form.textBox1.Text);
            }
        }

        [Fact]
        public void GCode_speichern_schreibt_den_Text_in_die_Datei()
        {
            using (Form1 form = Geladen(HpglTests.Beispiel))
            {
                form.button1.PerformClick();
                string pfad = Path.Combine(Path.GetTempPath(), "nc-hpgl-test.nc");
                form.gcode_speichern(pfad);

                Assert.Equal(form.textBox1.Text, File.ReadAllText(pfad));
                Assert.Equal(pfad, variablen.pfad_save_gcode);
            }
        }

        [Fact]
        public void Aktualisieren_setzt_Tiefe_Fraesen_und_gespeichertes_Z_hoch()
        {
            // The test saves Z hoch 7 into the user settings, so the old value is put back in
            // finally.
            double gespeichert = Settings.Default.pos_z_hoch;
            try
            {
                using (Form1 form = Geladen(HpglTests.Beispiel))
                {
                    // Row 2 sets layer 2's depth; column 1 of row 3 turns milling off for layer 3,
                    // which removes the single line at Y62.500.
                    form.dataGridView1.Rows[2].Cells[3].Value = -0.5;
                    form.dataGridView1.Rows[3].Cells[1].Value = false;
                    form.textBox_z_hoch.Text = "7";
                    form.button2.PerformClick();
                    form.button1.PerformClick();
                    string text = form.textBox1.Text;

                    Assert.Equal(-0.5, Form1.hpglLine1[5].ztief);
                    Assert.Contains("G00 X75.000 Y0.000\r\nG01 Z-0.500 F25\r\n", text);
                    Assert.Contains("G01 X0.000 Y0.000 F50\r\nG00 Z7.000\r\n", text);
                    Assert.DoesNotContain("Y62.500", text);
                    Assert.EndsWith("G00 Z7.000\r\nM05\r\nM30\r\n;Danke fuer die Verwendung\r\n;von: nc-hpgl 0.1.2.0\r\n", text);
                }
                // Reload reads the persisted setting and pos_z_hoch is reset to 5, so the 7 seen
                // after constructing a new form must come from the saved settings.
                Settings.Default.Reload();
                variablen.pos_z_hoch = 5;
                using (new Form1())
                    Assert.Equal(7, variablen.pos_z_hoch);
            }
            finally
            {
                Settings.Default.pos_z_hoch = gespeichert;
                Settings.Default.Save();
            }
        }
    }
}
