/*
 * xUnit tests that load HPGL through Form1.hpgl_laden and check the static arrays, contour links
 * and tree it leaves behind. Every test writes its input to the same temp file and reads shared
 * static state. Beispiel holds a closed square on layer 1, a two-element chain on layer 2 whose
 * second element is drawn backwards, and a single line on layer 3.
 */
using System.IO;
using Xunit;

// Die Klassen teilen sich die statischen Arrays von Form1 und variablen.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace nc_hpgl
{
    public class HpglTests
    {
        // das Beispiel aus dem README: geschlossenes Quadrat, Kette aus 2, einzelne Linie
        public const string Beispiel = "IN;SP1;PU0,0;PD2000,0,2000,2000,0,2000,0,0;\r\n"
            + "SP2;PU3000,0;PD3500,0;PU4000,0;PD3500,0;\r\nSP3;PU0,2500;PD1000,2500;PU;\r\n";

        /// <summary>
        /// Always the same path, overwritten on each call, so a test must be done with one file
        /// before writing the next.
        /// </summary>
        public static string Datei(string hpgl)
        {
            string pfad = Path.Combine(Path.GetTempPath(), "nc-hpgl-test.plt");
            File.WriteAllText(pfad, hpgl);
            return pfad;
        }

        [Fact]
        public void Lesen_gibt_jede_Fahrt_mit_gesenktem_Stift_als_Linie()
        {
            using (Form1 form = new Form1())
            {
                variablen.zTief_layer[2] = -0.5;
                string pfad = Datei(Beispiel);
                form.hpgl_laden(pfad);

                // Seven: the four-point PD of the square gives four lines, the chain two and layer
                // 3 one; each line gets exactly one master record.
                Assert.Equal(7, Form1.hpglLine1.Length);
                Assert.Equal(7, Form1.hpglMaster1.Length);
                Form1.hpglLine linie = Form1.hpglLine1[4];
                Assert.Equal(new[] { 3000, 0, 3500, 0 }, new[] { linie.x1, linie.y1, linie.x2, linie.y2 });
                Assert.Equal("2", linie.layer);
                // Layer 2 takes the -0.5 set above, while layer 3 keeps the depth the constructor
                // gave every layer.
                Assert.Equal(-0.5, linie.ztief);
                Assert.Equal(-0.1, Form1.hpglLine1[6].ztief);
                Assert.Equal(variablen.pos_z_hoch, linie.zhoch);
                Assert.Equal(variablen.feed_xy_G01, linie.speedXY);
                Assert.Equal(variablen.feed_z_G01, linie.speedZ);
                Assert.Equal("LINE", Form1.hpglMaster1[5].art);
                Assert.Equal(5, Form1.hpglMaster1[5].lfdnr);
                Assert.Equal(5, Form1.hpglMaster1[5].referenz);
                Assert.Equal("nc-hpgl-test.plt", variablen.datei_name);
                Assert.Equal(pfad, variablen.pfad_load_hpgl);
            }
        }

        [Fact]
        public void Lesen_Layer_0_vor_SP_PA_behaelt_den_Stift_und_neue_Datei_ersetzt_die_alte()
        {
            using (Form1 form = new Form1())
            {
                form.hpgl_laden(Datei(Beispiel));
                // PA100,0 ist der aktuelle Punkt, PU;PA300,0 fährt oben, VS wird übersprungen
                form.hpgl_laden(Datei("IN;PD100,0;PA100,0,200,0;PU;PA300,0;PD300,0;VS10;\nPD300,100;"));

                // Only the second file's lines remain. With the pen already at 100,0 and 300,0,
                // PA100,0 and PD300,0 add no line, and without SP every line is on layer 0.
                Assert.Equal(3, Form1.hpglLine1.Length);
                Assert.Equal(3, Form1.hpglMaster1.Length);
                Assert.All(Form1.hpglLine1, l => Assert.Equal("0", l.layer));
                Assert.Equal(new[] { 100, 0, 200, 0 }, new[] { Form1.hpglLine1[1].x1, Form1.hpglLine1[1].y1, Form1.hpglLine1[1].x2, Form1.hpglLine1[1].y2 });
                Assert.Equal(new[] { 300, 0, 300, 100 }, new[] { Form1.hpglLine1[2].x1, Form1.hpglLine1[2].y1, Form1.hpglLine1[2].x2, Form1.hpglLine1[2].y2 });
            }
        }

        [Fact]
        public void Konturen_geschlossen_offen_mit_Drehung_und_einzeln()
        {
            using (Form1 form = new Form1())
            {
                form.hpgl_laden(Datei(Beispiel));

                // Trace for Beispiel: elements 0-3 form closed contour 0 with wrapping partners (0
                // starts at 3, 3 ends at 0); 5 runs 4000,0 to 3500,0, meets 4 end to end and is
                // swapped; 6 touches nothing and has -1 on both sides.
                Assert.Equal(new[] { 0, 0, 0, 0, 1, 1, 2 }, Spalte(m => m.kontur_nr));
                Assert.Equal(new[] { 0, 1, 2, 3, 0, 1, 0 }, Spalte(m => m.nr_in_kontur));
                Assert.Equal(new[] { 4, 4, 4, 4, 2, 3, 1 }, Spalte(m => m.element_type));
                Assert.Equal(new[] { 0, 0, 0, 0, 0, 1, 0 }, Spalte(m => m.swap ? 1 : 0));
                Assert.Equal(new[] { 3, 0, 1, 2, -1, 4, -1 }, Spalte(m => m.nr_partner_anfang));
                Assert.Equal(new[] { 1, 2, 3, 0, 5, -1, -1 }, Spalte(m => m.nr_partner_ende));
            }
        }

        [Fact]
        public void Konturen_offene_Kette_wird_vom_Anfang_her_nummeriert()
        {
            using (Form1 form = new Form1())
            {
                // das erste Element liegt in der Mitte, das zweite passt Anfang an Anfang davor
                form.hpgl_laden(Datei("SP1;PU1000,0;PD2000,0;PU1000,0;PD0,0;PU2000,0;PD3000,0;"));

                // Element 1 starts where element 0 starts, so the chain's free end is 0,0: element
                // 1 becomes position 0 and is swapped, element 0 follows, and element 2 joins at
                // 2000,0 as the last.
                Assert.Equal(new[] { 0, 0, 0 }, Spalte(m => m.kontur_nr));
                Assert.Equal(new[] { 1, 0, 2 }, Spalte(m => m.nr_in_kontur));
                Assert.Equal(new[] { 4, 2, 3 }, Spalte(m => m.element_type));
                Assert.Equal(new[] { 0, 1, 0 }, Spalte(m => m.swap ? 1 : 0));
            }
        }

        [Fact]
        public void Konturen_Punkte_mit_anderem_Vorzeichen_sind_getrennt_und_werden_angehoben()
        {
            using (Form1 form = new Form1())
            {
                // Shown so that PerformClick on button1 raises Click, which WinForms only does for
                // a visible control.
                form.Show();
                form.hpgl_laden(Datei("IN;SP1;PU-1000,0;PD0,0;PU1000,0;PD2000,0;PU;"));
                form.button1.PerformClick();
                string hoch = "G00" + ncCode.wert_to_string3("Z", Properties.Settings.Default.pos_z_hoch) + "\r\n";

                // -1000,0 and 1000,0 have equal absolute values but are different points, so the
                // two lines form two contours and the tool is raised after each.
                Assert.Equal(new[] { 0, 1 }, Spalte(m => m.kontur_nr));
                Assert.Contains("G00 X-25.000 Y0.000\r\nG01 Z-0.100 F25\r\nG01 X0.000 Y0.000 F50\r\n" + hoch
                    + "G00 X25.000 Y0.000\r\nG01 Z-0.100 F25\r\nG01 X50.000 Y0.000 F50\r\n" + hoch, form.textBox1.Text);
            }
        }

        [Fact]
        public void Baum_zeigt_Datei_Konturen_und_Elemente()
        {
            using (Form1 form = new Form1())
            {
                form.hpgl_laden(Datei(Beispiel));

                Assert.Equal(1, form.treeView1.Nodes.Count);
                Assert.Equal("nc-hpgl-test.plt", form.treeView1.Nodes[0].Text);
                Assert.Equal(3, form.treeView1.Nodes[0].Nodes.Count);
                Assert.Equal(3, variablen.tn_kontur_summe);
                // Contour node Tags 4, 2 and 1 equal the contours' element counts here; element
                // node Tags are master indices, 5 for the chain's second element and 6 for the
                // single line.
                Assert.Equal(new object[] { 4, 2, 1 }, new[] { form.treeView1.Nodes[0].Nodes[0].Tag, form.treeView1.Nodes[0].Nodes[1].Tag, form.treeView1.Nodes[0].Nodes[2].Tag });
                Assert.Equal(5, form.treeView1.Nodes[0].Nodes[1].Nodes[1].Tag);
                Assert.Equal(6, form.treeView1.Nodes[0].Nodes[2].Nodes[0].Tag);
            }
        }

        /// <summary>
        /// Projects one field of every master record in index order, so expected arrays list
        /// elements 0 to n-1.
        /// </summary>
        static int[] Spalte(System.Func<Form1.hpglMaster, int> feld)
        {
            return System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Select(Form1.hpglMaster1, feld));
        }
    }
}
