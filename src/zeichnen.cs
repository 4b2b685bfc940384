/*
 * Draws onto Form1's pictureBox1 through CreateGraphics: the bed frame, HPGL lines, circles and
 * arcs, each pushed to the screen at once. Initialize must run first to store the form, otherwise
 * every draw call fails on a null reference. All methods take coordinates with y pointing up and
 * flip them against the box height minus twice its margin, because GDI+ counts y downward. The
 * control does not keep what is drawn this way, so it is gone after the box repaints.
 */
using System.Drawing;

namespace nc_hpgl
{
    class zeichnen
    {
        private static Form1 zg_Form1;

        public static void Initialize(Form1 oki_my_Form1)
        {
            zg_Form1 = oki_my_Form1;
        }

        public static void gravLine(double x1_start, double y1_start, double x2_ende, double y2_ende, System.Drawing.Color farbe)
        {
            // Example: a box 206 pixels high with margin 3 gives 200, so y = 50 is drawn at row
            // 150.
            double grafik_hoch = zg_Form1.pictureBox1.Size.Height - zg_Form1.pictureBox1.Margin.All * 2;

            using (Pen gr_stift = new System.Drawing.Pen(farbe))
            using (Graphics gr = zg_Form1.pictureBox1.CreateGraphics())
                gr.DrawLine(gr_stift, (float)x1_start, (float)(grafik_hoch - y1_start), (float)x2_ende, (float)(grafik_hoch - y2_ende));
            zg_Form1.pictureBox1.Update();
        }

        // -- Maschinenbett und die Linien aller angezeigten Layer; mm * grafik_zoom = Pixel --
        public static void zeichne_hpgl()
        {
            float bx = variablen.bettX * variablen.grafik_zoom;
            float by = variablen.bettY * variablen.grafik_zoom;
            if (variablen.bett_show)
            {
                gravLine(0, 0, bx, 0, variablen.bett_color);
                gravLine(bx, 0, bx, by, variablen.bett_color);
                gravLine(bx, by, 0, by, variablen.bett_color);
                gravLine(0, by, 0, 0, variablen.bett_color);
            }
            float f = variablen.scale_hpgl * variablen.grafik_zoom;
            foreach (Form1.hpglLine linie in Form1.hpglLine1)
            {
                // nur die Layer "0" bis "7" lassen sich ausblenden
                int nr = "01234567".IndexOf(linie.layer);
                // The length test is needed because IndexOf finds substrings: "12" gives index 1
                // and "" gives 0. Any name that isn't one character, and "8" or "9" with index -1,
                // is always drawn.
                if (linie.layer.Length != 1 || nr < 0 || variablen.layer_disp[nr])
                    gravLine(linie.x1 * f, linie.y1 * f, linie.x2 * f, linie.y2 * f, Daten.farbe(linie.layer));
            }
        }

        public static void gravKreis(double mpx, double mpy, double radius, System.Drawing.Color farbe)
        {
            mpy = zg_Form1.pictureBox1.Size.Height - zg_Form1.pictureBox1.Margin.All * 2 - mpy;

            using (Pen gr_stift = new System.Drawing.Pen(farbe, 1))
            using (Graphics gr = zg_Form1.pictureBox1.CreateGraphics())
                gr.DrawEllipse(gr_stift, (float)(mpx - radius), (float)(mpy - radius), (float)(radius * 2), (float)(radius * 2));
            zg_Form1.pictureBox1.Update();
        }

        /// <summary>
        /// winkel_start and bogen_lang go to DrawArc unchanged, as degrees measured clockwise on
        /// screen from the x axis; only the centre is flipped.
        /// </summary>
        public static void gravArc(double mpx, double mpy, double winkel_start, double bogen_lang, double radius, System.Drawing.Color farbe)
        {
            mpy = zg_Form1.pictureBox1.Size.Height - zg_Form1.pictureBox1.Margin.All * 2 - mpy;

            using (Pen gr_stift = new System.Drawing.Pen(farbe, 1))
            using (Graphics gr = zg_Form1.pictureBox1.CreateGraphics())
                gr.DrawArc(gr_stift, (float)(mpx - radius), (float)(mpy - radius), (float)(radius * 2), (float)(radius * 2), (float)winkel_start, (float)bogen_lang);

            zg_Form1.pictureBox1.Update();
        }
    }
}
