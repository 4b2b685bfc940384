/*
 * Provides static geometry and comparison helpers used while turning drawing data into machine
 * moves. Mp_arc_aus_bulge turns two endpoints and a bulge value into a center, a radius, and start
 * and end angles in degrees. Arc_anfang_ende_koordinaten goes the other way, from center, radius
 * and angles to the two endpoints. Arc_acad_2_graf mirrors an angle pair and derives its sweep.
 * The two coordinate comparisons use a fixed tolerance of 0.002 per axis, and Vergleiche_layer is
 * the one member that reads shared state, the static hpglMaster1 and hpglLine1 tables on Form1.
 */
using System;
using System.Windows.Forms;

namespace nc_hpgl
{
    class Rechnen
    {
        // erzeugt Mittelpunkt und winkel (start + end) aus bulge und anfangspunkt + endpunkt
        public static void Mp_arc_aus_bulge(double p1x,
                             double p1y,
                             double p2x,
                             double p2y,
                             double bulge,
                             out double mpx,
                             out double mpy,
                             out double radi,
                             out double swi,
                             out double ewi)
        {

            // Punkt auf dem Bogen
            //
            //                              *P
            //                            */ \*
            //                          */ t  \*
            //                        *b/t    R  \*
            //                      */ts          \*
            //                    */              s\*
            //                  */                  \*
            //                 *                     s*
            //               PM*-----------------------*MP
            //                 *<-------- SL --------->*
            //
            //  PM = P2    MP = P1
            //  M  = Mittelpunkt des gesuchten Bogens
            //  P  = Punkt auf der Mitte des Bogens
            //  R  = Radius
            //  t  = Winkel t
            //  s  = Winkel s
            //  b  = Winkel b = 2 * tan b
            //  SL = Sehnenlänge

            bulge -= 0.001;
            int nsegs = 2;
            mpx = 0.0;
            mpy = 0.0;
            // The included angle of the arc is four times the arctangent of the bulge, taken as a
            // magnitude. For example, a bulge of about 0.4142 (tan 22.5°) gives b = 90°; the sign
            // of the bulge is kept separately as the turning direction.
            double b = Math.Abs(Math.Atan(bulge) * 4.0);
            bool nCorr = false;
            double PI = Math.PI;
            // Arcs of 180° or more are folded to their complement, which has the same chord and
            // the same radius; nCorr then puts the center on the other side of the chord below.
            if (b >= PI)
            {
                b = (2 * PI) - b;
                nCorr = true;
            }

            // Sehnenlaenge
            double SL = Math.Sqrt((Math.Pow((p1x - p2x), 2.0)) + Math.Pow((p1y - p2y), 2.0));

            double t = (PI - b) / 2.0;
            // Radius from chord and included angle, equal to SL / (2 sin(b/2)); for b = 90° and SL
            // = 10, t = 45° and R = 10 * 0.7071 / 1 ≈ 7.071.
            double R = (SL * Math.Sin(t)) / Math.Sin(b);


            // Drehrichtung
            double dx;
            // The bulge sign picks which side of the chord the center lies on: +1 for a negative
            // bulge, -1 otherwise.
            if (bulge < 0) dx = +1.0;
            else dx = -1.0;

            // The center is the chord midpoint moved perpendicular to the chord by (SL/2) *
            // sqrt((2R/SL)² - 1). With SL = 10 and R ≈ 7.071 that factor is 1, so the center sits
            // 5 units from the midpoint; the folded case uses the opposite sign.
            if (nCorr == false)
            {
                // Mittelpunkt des Bogens: Startwinkel von P1 auf M
                // P1x und P1y muessen vertauscht werden
                mpx = ((p1x + p2x) / 2.0) - dx * ((p1y - p2y) / 2.0) * Math.Sqrt(Math.Pow((2.0 * R / SL), 2.0) - 1.0);
                mpy = ((p1y + p2y) / 2.0) + dx * ((p1x - p2x) / 2.0) * Math.Sqrt(Math.Pow((2.0 * R / SL), 2.0) - 1.0);
            }
            else
            {
                mpx = ((p1x + p2x) / 2.0) + dx * ((p1y - p2y) / 2.0) * Math.Sqrt(Math.Pow((2.0 * R / SL), 2.0) - 1.0);
                mpy = ((p1y + p2y) / 2.0) - dx * ((p1x - p2x) / 2.0) * Math.Sqrt(Math.Pow((2.0 * R / SL), 2.0) - 1.0);
            }

            // Der Winkel im Uhrzeigersinn von der X-Achse aus gemessen
            double startwi, endwi;



            // Adding π to Atan2 of the point-to-center vector gives the direction from center to
            // point in [0, 2π]. For a negative bulge P2 and P1 trade roles, so the arc runs from
            // startwi to endwi in the direction of increasing angle.
            if (bulge < 0) startwi = PI + Math.Atan2((mpy - p2y), (mpx - p2x));
            else startwi = PI + Math.Atan2((mpy - p1y), (mpx - p1x));

            if (bulge < 0) endwi = PI + Math.Atan2((mpy - p1y), (mpx - p1x));
            else endwi = PI + Math.Atan2((mpy - p2y), (mpx - p2x));

            // Only the value 2π itself reaches this; it is wrapped to 0 so both angles lie in [0,
            // 2π).
            if (startwi >= 2.0 * PI) startwi -= 2.0 * PI;
            if (endwi >= 2.0 * PI) endwi -= 2.0 * PI;



            double angleLength;
            // When the arc crosses the zero direction the span is measured through 2π. For
            // example, start 350° and end 20° give 30° before the division by nsegs.
            if (startwi > endwi)
                angleLength = (endwi + ((2.0 * PI) - startwi)) / nsegs;
            else
                angleLength = (endwi - startwi) / nsegs;

            if (bulge > 0.0)
            {
                for (int i = 0; i <= nsegs; ++i)
                {
                    double ey = (Math.Abs(R) * Math.Sin(startwi + (angleLength * i)));
                    double ex = (Math.Abs(R) * Math.Cos(startwi + (angleLength * i)));
                    double punkt_x = ex + mpx;
                    double punkt_y = ey + mpy;
                }
            }
            else
            {
                for (int i = nsegs; i >= 0; --i)
                {
                    double ey = (Math.Abs(R) * Math.Sin(startwi + (angleLength * i)));
                    double ex = (Math.Abs(R) * Math.Cos(startwi + (angleLength * i)));
                    double punkt_x = ex + mpx;
                    double punkt_y = ey + mpy;
                }
            }
            radi = R;
            // Angles are converted from radians to degrees for the caller.
            swi = startwi * 180.0 / Math.PI;
            ewi = endwi * 180.0 / Math.PI;

        }

        // erzeugt die koordinaten von anfangspunkt und endpunkt aus Startwinkel Endwinkel und radius und mittelpunkt
        public static void Arc_anfang_ende_koordinaten(
                                     double mpx, double mpy,
                                     double radius,
                                     double startwi,
                                     double endewi,
                                     out double p1x, out double p1y,
                                     out double p2x, out double p2y)
        {
            // Entfernung der Endpunkte vom Mittelpunkt P1 und P2 muss radius ergeben ...
            double swr, ewr;
            // Angles arrive in degrees. For example, center (10, 0) with radius 5, start 90° and
            // end 180° gives P1 ≈ (10, 5) and P2 ≈ (5, 0).
            swr = startwi / 180.0 * Math.PI;
            ewr = endewi / 180.0 * Math.PI;

            // Endpunktkoordinaten des Kreisbogens Rechenweg erst eindeutig Mittelpunkt
            p1x = mpx + radius * Math.Cos(swr);
            p1y = mpy + radius * Math.Sin(swr);
            p2x = mpx + radius * Math.Cos(ewr);
            p2y = mpy + radius * Math.Sin(ewr);
        }
        // Startwinkel Endwinkel umrechnen von acad auf die im co2graf verwendeten (Start + Ende+ Länge)
        public static void Arc_acad_2_graf(double acad_startwi, double acad_endewi,
                            out double grav_startwi, out double grav_endewi, out double grav_langewi)
        {
            // Equal start and end angles fall into the else branch and give a full 360° sweep.
            // Start 300° and end 30° give |300 - 30 - 360| = 90°.
            if (acad_startwi < acad_endewi)
            {
                // von start nach ende
                grav_langewi = acad_endewi - acad_startwi;
            }
            else
            {
                //    von start nach 360 kommen wir gleich zurück
                grav_langewi = Math.Abs(acad_startwi - acad_endewi - 360.0);
            }
            // Mapping each angle a to 360 - a mirrors it at the X axis, which reverses the turning
            // direction, so the old end becomes the new start. Start 30° and end 90° give 270° to
            // 330° with a 60° sweep.
            grav_startwi = Math.Abs(360.0 - acad_endewi);
            grav_endewi = Math.Abs(360.0 - acad_startwi);
        }
        // ob 2 Vektoren den gleichen Anfangspunkt und den gleichen Endpunkt haben
        public static bool Vergleiche_int(int p1x, int p1y, int p2x, int p2y)
        {
            // With int inputs a tolerance of 0.002 means exact equality of the coordinates.
            double fehler = 0.002;
            bool gleich = false;

            double xdelta = Math.Abs(p1x - p2x);
            double ydelta = Math.Abs(p1y - p2y);
            if ((xdelta < fehler) && (ydelta < fehler))
            {
                gleich = true;
            }
            else
            {
                gleich = false;
            }
            return gleich;
        }
        /// <summary>
        /// Both axis differences must be strictly below 0.002. (1.0, 1.0) against (1.0015, 1.0)
        /// counts as equal, a difference of exactly 0.002 does not, and a NaN coordinate never
        /// compares equal.
        /// </summary>
        public static bool Vergleiche_double(double p1x, double p1y, double p2x, double p2y)
        {
            double fehler = 0.002;
            bool gleich = false;

            double xdelta = Math.Abs(p1x - p2x);
            double ydelta = Math.Abs(p1y - p2y);
            if ((xdelta < fehler) && (ydelta < fehler))
            {
                gleich = true;
            }
            else
            {
                gleich = false;
            }
            return gleich;
        }
        public static bool Vergleiche_layer(int master_nr1, int master_nr2)
        {
            // Looks up the layers of the line partners attached to the start and end of two master
            // entries. The result is true if any existing partner of the first entry shares a
            // layer name with any existing partner of the second.
            bool gleich = false;
            string typ1 = Form1.hpglMaster1[master_nr1].art;
            string typ2 = Form1.hpglMaster1[master_nr2].art;
            int ep_lfd1 = Form1.hpglMaster1[master_nr1].nr_partner_anfang;
            int ee_lfd1 = Form1.hpglMaster1[master_nr1].nr_partner_ende;
            int ep_lfd2 = Form1.hpglMaster1[master_nr2].nr_partner_anfang;
            int ee_lfd2 = Form1.hpglMaster1[master_nr2].nr_partner_ende;
            string ep1_LineLayer = "keiner";
            string ee1_LineLayer = "keiner";
            string ep2_LineLayer = "keiner";
            string ee2_LineLayer = "keiner";

            // Partner numbers index Form1.hpglLine1 directly and are read only for LINE entries. A
            // value of -1 means no partner, and a layer that is not looked up keeps the
            // placeholder name.
            if (typ1 == "LINE")
            {
                if (ep_lfd1 > -1) ep1_LineLayer = Form1.hpglLine1[ep_lfd1].layer;
                if (ee_lfd1 > -1) ee1_LineLayer = Form1.hpglLine1[ee_lfd1].layer;
            }

            if (typ2 == "LINE")
            {
                if (ep_lfd2 > -1) ep2_LineLayer = Form1.hpglLine1[ep_lfd2].layer;
                if (ee_lfd2 > -1) ee2_LineLayer = Form1.hpglLine1[ee_lfd2].layer;
            }
            // The four checks cover start-start, end-end, start-end and end-start, and any single
            // match sets the result. Because placeholder names compare equal, two non-LINE entries
            // that have partners also return true.
            if ((ep_lfd1 != -1) && (ep_lfd2 != -1))
            {
                if (ep1_LineLayer == ep2_LineLayer) gleich = true;
            }
            if ((ee_lfd1 != -1) && (ee_lfd2 != -1))
            {
                if (ee1_LineLayer == ee2_LineLayer) gleich = true;
            }
            if ((ep_lfd1 != -1) && (ee_lfd2 != -1))
            {
                if (ep1_LineLayer == ee2_LineLayer) gleich = true;
            }
            if ((ee_lfd1 != -1) && (ep_lfd2 != -1))
            {
                if (ee1_LineLayer == ep2_LineLayer) gleich = true;
            }

            return gleich;
        }
    }
}
