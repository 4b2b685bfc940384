/*
 * Keeps the static query and update helpers over the shared element list hpglMaster1, whose
 * records point through art and referenz into the line and arc lists. kontur_ermitteln chains
 * elements whose endpoints meet into numbered contours. It fills kontur_nr, nr_in_kontur, the
 * partner links, the swap flag and element_type. The many counting and find helpers read these
 * fields back. The tree_ and swap_ finders also claim elements by writing kontur_nr and advancing
 * variablen.kontur_nummer. baue_tree then turns the numbered contours into the form's TreeView,
 * which needs Initialize to have stored the form first.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Linq.Expressions;
using static System.Net.Mime.MediaTypeNames;
using System.Windows.Forms;
using static nc_hpgl.Form1;

namespace nc_hpgl
{
    class Daten
    {

        #region Variablen private
        /// <summary>
        /// Form reference used only by baue_tree to reach treeView1; it stays null until Initialize
        /// runs.
        /// </summary>
        private static Form1 zg_Form1;


        #endregion Variablen private

        public static void Initialize(Form1 oki_my_Form1)
        {
            zg_Form1 = oki_my_Form1;

        }
        #region final Arbeitsdaten
       /// <summary>
       /// Copies start (x1,y1) and end (x2,y2) of line record nr_in_hpgl; a negative index yields
       /// -999 for all four outputs instead of reading the list, while an index past the end is not
       /// checked here.
       /// </summary>
       public static void LINE_punkte(int nr_in_hpgl,out int p1x,out int p1y, out int p2x,out int p2y)
        {
        
            if (nr_in_hpgl< 0)
            {
                p1x = -999;
                p1y = -999;
                p2x = -999;
                p2y= -999;
                return;
            }
            p1x =  hpglLine1[nr_in_hpgl].x1;
            p1y = hpglLine1[nr_in_hpgl].y1;
            p2x = hpglLine1[nr_in_hpgl].x2;
            p2y= hpglLine1[nr_in_hpgl].y2;


        }
        /// <summary>
        /// Same as LINE_punkte but for the arc list and with double coordinates; a negative index
        /// again gives -999 everywhere.
        /// </summary>
        public static void ARC_punkte(int nr_in_hpgl, out double p1x, out double p1y, out double p2x, out double p2y)
        {

            if (nr_in_hpgl < 0)
            {
                p1x = -999;
                p1y = -999;
                p2x = -999;
                p2y = -999;
                return;
            }
            p1x = hpglArc1[nr_in_hpgl].x1;
            p1y = hpglArc1[nr_in_hpgl].y1;
            p2x = hpglArc1[nr_in_hpgl].x2;
            p2y = hpglArc1[nr_in_hpgl].y2;


        }

        /// <summary>
        /// Fetches both endpoints of two master records; the outputs are preset to 1001 to 1008 and
        /// keep those values when the indices are equal, out of range or negative, or when a record
        /// is not a LINE.
        /// </summary>
        public static void lese_zwei_master(int satz1, int satz2, out int p1x_m1, out int p1y_m1, out int p2x_m1, out int p2y_m1, out int p1x_m2, out int p1y_m2, out int p2x_m2, out int p2y_m2)
        {
            p1x_m1 = 1001;
            p1y_m1 = 1002;
            p2x_m1 = 1003;
            p2y_m1 = 1004;
            p1x_m2 = 1005;
            p1y_m2 = 1006;
            p2x_m2 = 1007;
            p2y_m2 = 1008;
            // Equal indices return early, so comparing an element with itself never reads real
            // coordinates.
            if (satz1 == satz2)
            {
                return;
            }
            if(satz1 >= hpglMaster1.Count())
            {
                return;
            }
            if (satz2 >= hpglMaster1.Count())
            {
                return;
            }
            if (satz1< 0)
            {
                return;
            }
            if (satz2 < 0)
            {
                return;
            }

          

            string art1 = hpglMaster1[satz1].art;
            string art2 = hpglMaster1[satz2].art;
            int ref1 = hpglMaster1[satz1].referenz;
            int ref2 = hpglMaster1[satz2].referenz;

            // Only LINE records are resolved; any other art leaves that record's outputs at their
            // preset values.
            if (art1 == "LINE")
            {
                LINE_punkte(ref1, out p1x_m1, out p1y_m1, out p2x_m1, out p2y_m1);
            }
            if (art2 == "LINE")
            {
                LINE_punkte(ref2, out p1x_m2, out p1y_m2, out p2x_m2, out p2y_m2);
            }
        }
        /// <summary>
        /// Claims the first type-1 element (a lone element with no contour) by giving it the next
        /// contour number and advancing variablen.kontur_nummer; both outputs stay -1 when none is
        /// free.
        /// </summary>
        public static void return_einzelne_ohne_Kontur(out int kontur_nummer, out int master_lfd_nummer)
        {
            kontur_nummer = -1;
            master_lfd_nummer = -1;
            for (int i = 0; i <= hpglMaster1.Count() - 1; i++)
            {
                if (hpglMaster1[i].element_type == 1 && hpglMaster1[i].kontur_nr < 0)
                {
                    hpglMaster1[i].kontur_nr = variablen.kontur_nummer;
                    master_lfd_nummer = hpglMaster1[i].lfdnr;
                    kontur_nummer = variablen.kontur_nummer;
                    variablen.kontur_nummer++;
                    // Setting i to Count ends the loop after the first match, so only one element
                    // is claimed per call.
                    i = hpglMaster1.Count();
                }
                else
                {
                    // Reset on every non-matching record; after a match the loop has ended, so a
                    // found number is not overwritten.
                    kontur_nummer = -1;
                }
            }
        }
        /// <summary>
        /// Same claim as return_einzelne_ohne_Kontur without the per-record reset of kontur_nummer,
        /// so the result is identical.
        /// </summary>
        public static void tree_return_einzelne_ohne_Kontur(out int kontur_nummer, out int master_lfd_nummer)
        {
            kontur_nummer = -1;
            master_lfd_nummer = -1;
            for (int i = 0; i <= hpglMaster1.Count() - 1; i++)
            {

                if (hpglMaster1[i].element_type == 1 && hpglMaster1[i].kontur_nr < 0)
                {
                    hpglMaster1[i].kontur_nr = variablen.kontur_nummer;
                    master_lfd_nummer = hpglMaster1[i].lfdnr;
                    kontur_nummer = variablen.kontur_nummer;
                    variablen.kontur_nummer++;
                    i = hpglMaster1.Count();
                }

            }
        }
        /// <summary>
        /// Claims the first free type-2 (start) element with the current contour number, but leaves
        /// variablen.kontur_nummer unchanged, so elements claimed afterwards with that counter
        /// share the number.
        /// </summary>
        public static void tree_return_erste_ohne_Anfang(out int kontur_nummer, out int master_lfd_nummer)
        {
            kontur_nummer = -1;
            master_lfd_nummer = -1;
            for (int i = 0; i <= hpglMaster1.Count() - 1; i++)
            {

                if (hpglMaster1[i].element_type == 2 && hpglMaster1[i].kontur_nr < 0)
                {
                    hpglMaster1[i].kontur_nr = variablen.kontur_nummer;
                    master_lfd_nummer = hpglMaster1[i].lfdnr;
                    kontur_nummer = variablen.kontur_nummer;
                    
                    i = hpglMaster1.Count();
                }

            }
        }

        /// <summary>
        /// True only when at least one free start element (type 2) and at least one free end
        /// element (type 3) both exist; freedom means kontur_nr below zero.
        /// </summary>
        public static bool swap_return_anzahl_freie_anfang_und_ende() 
        {
            int z1 = 0;
            int z3 = 0;
            int l = hpglMaster1.Count();
            for (int i = 0; i < l; i++)
            {
                if(hpglMaster1[i].element_type==2)
                {
                    if(hpglMaster1[i].kontur_nr < 0)
                    {
                        z1++;
                    }
                }
            }

            for (int i = 0; i < l; i++)
            {
                if (hpglMaster1[i].element_type == 3)
                {
                    if (hpglMaster1[i].kontur_nr < 0)
                    {
                        z3++;
                    }
                }
            }

            if(z1>0)
            {
                if(z3>0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Counts type-3 elements whose nr_in_kontur is negative, which differs from the kontur_nr
        /// test used by the neighbouring helpers.
        /// </summary>
        public static int swap_return_anzahl_freie_ende()
        {
            int z3 = 0;
            int l = hpglMaster1.Count();
      

            for (int i = 0; i < l; i++)
            {
                if (hpglMaster1[i].element_type == 3)
                {
                    if (hpglMaster1[i].nr_in_kontur < 0)
                    {
                        z3++;
                    }
                }
            }

            return z3;
        }
        /// <summary>
        /// Counts type-4 (middle) elements with a negative nr_in_kontur.
        /// </summary>
        public static int swap_return_anzahl_freie_mitte()
        {
           
            int z1 = 0;
            int l = hpglMaster1.Count();
            for (int i = 0; i < l; i++)
            {
                if (hpglMaster1[i].element_type == 4)
                {
                    if (hpglMaster1[i].nr_in_kontur < 0)
                    {
                        z1++;
                    }
                }
            }

         
            return z1;
        }

        /// <summary>
        /// Returns the lfdnr of the first free start element, but only if some free end element
        /// also exists; otherwise -5.
        /// </summary>
        public static int find_freien_type2_und_3()
        {
            int master2 = -5;
            int z3 = 0;
            int l = hpglMaster1.Count();
            for (int i = 0; i < l; i++)
            {
                if (hpglMaster1[i].element_type == 2)
                {
                    if (hpglMaster1[i].kontur_nr < 0)
                    {
                        master2 = hpglMaster1[i].lfdnr;
                        // Setting i to l stops the scan at the first free start element.
                        i = l;

                    }
                }
            }

            for (int i = 0; i < l; i++)
            {
                if (hpglMaster1[i].element_type == 3)
                {
                    if (hpglMaster1[i].kontur_nr < 0)
                    {
                        z3++;
                    }
                }
            }

            if (master2 > -1)
            {
                if (z3 > 0)
                {
                    return master2;
                }
            }
            return -5;


            
        }
        /// <summary>
        /// Same condition as swap_return_anzahl_freie_anfang_und_ende, found with flags instead of
        /// counters; both loops always run to the end.
        /// </summary>
        public static bool exist_freien_type2_und_3()
        {
            bool master2 = false;
            bool master3 = false;
           
            int l = hpglMaster1.Count();
            for (int i = 0; i < l; i++)
            {
                if (hpglMaster1[i].element_type == 2)
                {
                    if (hpglMaster1[i].kontur_nr < 0)
                    {
                        master2 = true;
                      

                    }
                }
            }

            for (int i = 0; i < l; i++)
            {
                if (hpglMaster1[i].element_type == 3)
                {
                    if (hpglMaster1[i].kontur_nr < 0)
                    {
                        master3 = true;
                    }
                }
            }

            if (master2)
            {
                if (master3)
                {
                    return true;
                }
            }
            return false;



        }
        /// <summary>
        /// True when the record at this index is a free end element; the value is used directly as
        /// a list index, so it must be below Count.
        /// </summary>
        public static bool swap_return_letzter(int master_lfd_nummer)
        {
            bool letzter = false;
            if (master_lfd_nummer < 0)
            {
                return false;
            }
                if (hpglMaster1[master_lfd_nummer].element_type == 3)
                {
                    if (hpglMaster1[master_lfd_nummer].kontur_nr < 0)
                    {
                        letzter = true;
                    }
                }
            


            return letzter;
        }
        /// <summary>
        /// True if any free middle (4) or end (3) element remains.
        /// </summary>
        public static bool swap_return_vorhanden_4_oder_3()
        {
            int l = hpglMaster1.Count();
            bool has_one = false;

            for (int i = 0; i < l; i++)
            {
                if (hpglMaster1[i].element_type == 4 || hpglMaster1[i].element_type == 3)
                {
                    if (hpglMaster1[i].kontur_nr < 0)
                    {
                        has_one = true;
                    }
                }
            }

            return has_one;
        }

        /// <summary>
        /// True if any free middle element (type 4) remains; types 2 and 3 are not checked.
        /// </summary>
        public static bool exist_freien_type()
        {
            int l = hpglMaster1.Count();
            bool has_one = false;

            for (int i = 0; i < l; i++)
            {
                if (hpglMaster1[i].element_type == 4)
                {
                    if (hpglMaster1[i].kontur_nr < 0)
                    {
                        has_one = true;
                    }
                }
            }

            
            return has_one;
        }


        /// <summary>
        /// Follows the end link of a record; nr_partner_ende is -1 after a reset and for the last
        /// element of an open contour, which sets letzter.
        /// </summary>
        public static void swap_return_nächster_von_anfang(int master_lfd_nummer,out int nexter_master_nummer,out bool letzter)
        {
            letzter = false;
            nexter_master_nummer = hpglMaster1[master_lfd_nummer].nr_partner_ende;
            if (hpglMaster1[master_lfd_nummer].nr_partner_ende == -1)
            {
                letzter = true;
            }
         
            
        }

        /// <summary>
        /// Returns the end partner of a record only when that partner has no contour yet, else -7;
        /// a negative input also gives -7.
        /// </summary>
        public static int swap_return_passendes_element(int master_lfd_nummer)
        {
            int master = -7;

            if (master_lfd_nummer > -1)
            {
            
                int ende = hpglMaster1[master_lfd_nummer].nr_partner_ende;
                if (ende > -1)
                {
                    if (hpglMaster1[ende].kontur_nr < 0)
                    {
                        master = ende;
                        return master;
                    }
                }
            }
            return master;


        }
        /// <summary>
        /// Returns the lfdnr of the first free middle element, or -1; hasone keeps later matches
        /// from replacing the first.
        /// </summary>
        public static int swap_return_freies_mitten_element()
        {
            int m3ndx = -1;
            int l = hpglMaster1.Count();
            bool hasone = false;
            for (int i = 0; i < l; i++)
            {
                if (hpglMaster1[i].element_type == 4)
                {
                    if (hpglMaster1[i].kontur_nr < 0)
                    {
                        if (hasone == false)
                        {
                            m3ndx = hpglMaster1[i].lfdnr;
                            hasone = true;
                        }
                    }
                }
            }


            return m3ndx;
        }
        /// <summary>
        /// Claims the first free middle element with the current contour number without advancing
        /// the counter; the kontur_nummer argument is overwritten and never read.
        /// </summary>
        public static void return_mitten_element(int kontur_nummer, out int master_lfd_nummer)
        {
            kontur_nummer = -1;
            master_lfd_nummer = -1;
            for (int i = 0; i <= hpglMaster1.Count() - 1; i++)
            {
                if (hpglMaster1[i].element_type == 4 && hpglMaster1[i].kontur_nr < 0)
                {
                    hpglMaster1[i].kontur_nr = variablen.kontur_nummer;
                    master_lfd_nummer = hpglMaster1[i].lfdnr;
                    kontur_nummer = variablen.kontur_nummer;
                 
                    i = hpglMaster1.Count();
                }
            }
        }
        /// <summary>
        /// Claims the first free middle element and, unlike return_mitten_element, advances
        /// variablen.kontur_nummer afterwards.
        /// </summary>
        public static void tree_return_mitten_element(out int kontur_nummer, out int master_lfd_nummer)
        {
            kontur_nummer = -1;
            master_lfd_nummer = -1;
            for (int i = 0; i <= hpglMaster1.Count() - 1; i++)
            {
                if (hpglMaster1[i].element_type == 4 && hpglMaster1[i].kontur_nr < 0)
                {
                    hpglMaster1[i].kontur_nr = variablen.kontur_nummer;
                    master_lfd_nummer = hpglMaster1[i].lfdnr;
                    kontur_nummer = variablen.kontur_nummer;
                    variablen.kontur_nummer++;
                    i = hpglMaster1.Count();
                }
            }
        }

        /// <summary>
        /// Counts all records without a contour, whatever their type; -123 from reset_kontur_nr
        /// counts as free as well.
        /// </summary>
        public static int ohne_kontur()
        {
            int zähl = 0;
            for (int i = 0;i<= Form1.hpglMaster1.Count()-1;i++)
            {
                if(Form1.hpglMaster1[i].kontur_nr < 0)
                {
                    zähl++;
                }
            }
            return zähl;
        }
        /// <summary>
        /// Complement of ohne_kontur: every record with kontur_nr of 0 or more.
        /// </summary>
        public static int mit_kontur()
        {
            int zähl = 0;
            for (int i = 0; i <= Form1.hpglMaster1.Count() - 1; i++)
            {
                if (Form1.hpglMaster1[i].kontur_nr > -1)
                {
                    zähl++;
                }
            }
            return zähl;
        }
        /// <summary>
        /// Counts free records of element_type 5; kontur_ermitteln never assigns 5, so only other
        /// code can produce such records.
        /// </summary>
        public static int nicht_zugeordnet_element()
        {
            int zähl = 0;
            for (int i = 0; i <= Form1.hpglMaster1.Count() - 1; i++)
            {
                if (Form1.hpglMaster1[i].element_type == 5 && Form1.hpglMaster1[i].kontur_nr < 0)
                {
                    zähl++;
                }
            }
            return zähl;
        }



        /// <summary>
        /// Counts type-1 (single) elements that are still free.
        /// </summary>
        public static int single_element_freie()
        {
            int l = hpglMaster1.Count();
            int zähl = 0;
            for (int i = 0; i <= l - 1; i++)
            {
                if (hpglMaster1[i].element_type == 1)
                {
                    if(hpglMaster1[i].kontur_nr < 0)
                    {
                        zähl++;
                    }
                }

            }
            return zähl;
        }

       
        /// <summary>
        /// Counts all type-1 elements, free or not.
        /// </summary>
        public static int single_element_alle()
        {
            int l = hpglMaster1.Count();
            int zähl = 0;
            for (int i = 0; i <= l - 1; i++)
            {
                if (hpglMaster1[i].element_type == 1)
                {

                    zähl++;


                }

            }
            return zähl;
        }
        /// <summary>
        /// Counts all type-2 (start) elements.
        /// </summary>
        public static int start_elemente_alle()
        {
            int l = hpglMaster1.Count();
            int zähl = 0;
            for (int i = 0; i <= l - 1; i++)
            {
                if (hpglMaster1[i].element_type == 2)
                {

                    zähl++;


                }

            }
            return zähl;
        }
        /// <summary>
        /// Counts type-2 elements not yet in a contour.
        /// </summary>
        public static int start_elemente_freie()
        {
            int l = hpglMaster1.Count();
            int zähl = 0;
            for (int i = 0; i <= l - 1; i++)
            {
                if (hpglMaster1[i].element_type == 2)
                {
                    if(hpglMaster1[i].kontur_nr < 0)
                    {
                        zähl++;
                    }

                }

            }
            return zähl;
        }
        /// <summary>
        /// Counts all type-3 (end) elements.
        /// </summary>
        public static int ende_elemente_alle()
        {
            int l = hpglMaster1.Count();
            int zähl = 0;
            for (int i = 0; i <= l - 1; i++)
            {
                if (hpglMaster1[i].element_type == 3)
                {

                    zähl++;


                }

            }
            return zähl;
        }
        /// <summary>
        /// Counts type-3 elements not yet in a contour.
        /// </summary>
        public static int ende_elemente_freie()
        {
            int l = hpglMaster1.Count();
            int zähl = 0;
            for (int i = 0; i <= l - 1; i++)
            {
                if (hpglMaster1[i].element_type == 3)
                {
                    if(hpglMaster1[i].kontur_nr < 0)
                    {
                        zähl++;
                    }
                }

            }
            return zähl;
        }
        /// <summary>
        /// Counts all type-4 (middle) elements.
        /// </summary>
        public static int mitte_elemente_alle()
        {
            int l = hpglMaster1.Count();
            int zähl = 0;
            for (int i = 0; i <= l - 1; i++)
            {
                if (hpglMaster1[i].element_type == 4)
                {

                    zähl++;
                }
                
            }
            return zähl;
        }


        /// <summary>
        /// Same count as ohne_kontur and anzahl_ohne_kontur.
        /// </summary>
        public static int return_alle_ohne_kontur_zuweisung()
        {
            int l = hpglMaster1.Count();
            int zähl = 0;
            for (int i = 0; i <= l - 1; i++)
            {
                if (hpglMaster1[i].kontur_nr < 0)
                {

                    zähl++;
                }

            }
            return zähl;
        }
        /// <summary>
        /// Counts type-4 elements not yet in a contour.
        /// </summary>
        public static int mitte_elemente_freie()
        {
            int l = hpglMaster1.Count();
            int zähl = 0;
            for (int i = 0; i <= l - 1; i++)
            {
                if (hpglMaster1[i].element_type == 4)
                {
                    if(hpglMaster1[i].kontur_nr < 0)
                    {
                        zähl++;
                    }
                }
            }
            return zähl;
        }
        /// <summary>
        /// Stores the start point of a LINE as the closed-contour start used by ist_letzter; other
        /// arts leave the stored start unchanged.
        /// </summary>
        public static void merke_start(int master_lfd_nummer)
        {
            int hpgl_ndx = hpglMaster1[master_lfd_nummer].referenz;
            if (hpglMaster1[master_lfd_nummer].art == "LINE")
            {
                variablen.geschlossene_K_start_x = hpglLine1[hpgl_ndx].x1;
                variablen.geschlossene_K_start_y = hpglLine1[hpgl_ndx].y1;
            }
        }
        /// <summary>
        /// Stores the end of a LINE as the closed-contour end, then compares it with the start kept
        /// by merke_start through Rechnen.Vergleiche_int; for a negative index or a non-LINE the
        /// previous end values are compared.
        /// </summary>
        public static bool ist_letzter(int master_lfd_nummer)
        {
            bool letzter = false;
            if (master_lfd_nummer > -1)
                {
                int hpgl_ndx = hpglMaster1[master_lfd_nummer].referenz;
                if (hpglMaster1[master_lfd_nummer].art == "LINE")
                {
                    variablen.geschlossene_K_ende_x = hpglLine1[hpgl_ndx].x2;
                    variablen.geschlossene_K_ende_y = hpglLine1[hpgl_ndx].y2;
                }

                }

        
            letzter = Rechnen.Vergleiche_int(variablen.geschlossene_K_start_x, variablen.geschlossene_K_start_y, variablen.geschlossene_K_ende_x, variablen.geschlossene_K_ende_y);
            if (letzter == true)
            {
                letzter = true;
            }
            else
            {
                letzter = false;
            }
            return letzter;
        }
        /// <summary>
        /// Maps layer names "0" to "7" onto variablen.color_layer[0..7]; any other name, including
        /// null, gets color_layer_andere.
        /// </summary>
        public static Color farbe(string layer)
        {

            Color color_layer = variablen.color_layer_andere;

                if (layer == "0")
                {
                    color_layer = variablen.color_layer[0];
                }
                if (layer == "1")
                {
                    color_layer = variablen.color_layer[1];
                }
                if (layer == "2")
                {
                    color_layer = variablen.color_layer[2];
                }
                if (layer == "3")
                {
                    color_layer = variablen.color_layer[3];
                }
                if (layer == "4")
                {
                    color_layer = variablen.color_layer[4];
                }
                if (layer == "5")
                {
                    color_layer = variablen.color_layer[5];
                }
                if (layer == "6")
                {
                    color_layer = variablen.color_layer[6];
                }
                if (layer == "7")
                {
                    color_layer = variablen.color_layer[7];
                }
           
            return color_layer;
        }

        /// <summary>
        /// Finds the record at position nr_in_kontur of a contour and returns its lfdnr, or -7 when
        /// none exists; setting i past Count stops at the first match.
        /// </summary>
        public static int kontur_exist(int kontur_nummer, int nr_in_kontur)
        {
            int master_lfd_nr = -7;
            for (int i = 0; i <= hpglMaster1.Count() - 1; i++)
            {
                if (hpglMaster1[i].kontur_nr == kontur_nummer && hpglMaster1[i].nr_in_kontur == nr_in_kontur)
                {
                        master_lfd_nr = hpglMaster1[i].lfdnr;
                    i = hpglMaster1.Count() + 1;
                }

            }
            return master_lfd_nr;
        }
        
        /// <summary>
        /// Number of records carrying this contour number, which equals the contour's length after
        /// kontur_ermitteln.
        /// </summary>
        public static int anzahl_in_kontur(int kontur_nummer)
        {
            int zähl = 0;
     
                for (int i = 0; i <= hpglMaster1.Count() - 1; i++)
                {
                    if (hpglMaster1[i].kontur_nr == kontur_nummer)
                    {
                        zähl++;
                    }

                }
                return zähl;
            }
        
        /// <summary>
        /// Largest contour number among records at position 0 of a contour; it starts at 0, so an
        /// empty list and a list holding only contour 0 both give 0.
        /// </summary>
        public static int max_kontur()
        {
            int neu = 0;
            for (int i = 0; i <= hpglMaster1.Count() - 1; i++)
            {
                if (hpglMaster1[i].kontur_nr > neu && hpglMaster1[i].nr_in_kontur == 0)
                {
                    neu = hpglMaster1[i].kontur_nr;
                }

            }
            return neu;
        }

        


      
        /// <summary>
        /// Counts records of this contour that are not yet marked ist_in_cnc.
        /// </summary>
        public static int tree_anzahl_freie_mit_dieser_kontur_nummer(int kontur_nummer)
        {
            int anzahl = 0;
         
                for (int i = 0; i <= hpglMaster1.Count()-1; i++)
                {
                    if(hpglMaster1[i].kontur_nr==kontur_nummer)
                    {
                    if (Form1.hpglMaster1[i].ist_in_cnc==false)
                    {
                        anzahl++;
                    }
                }

                }
          
            return anzahl;
        }
       
        /// <summary>
        /// Counts records that baue_tree has not yet put into the tree.
        /// </summary>
        public static int tree_anzahl_freie_elemente()
        {
            int anzahl = 0;
         
                for (int i = 0; i <= hpglMaster1.Count()-1; i++)
                {
                    if (hpglMaster1[i].ist_in_tree == false)
                    {
                        anzahl++;
                    }
                }
            
            return anzahl;
        }
        /// <summary>
        /// Counts records without a contour, as ohne_kontur does.
        /// </summary>
        public static int anzahl_ohne_kontur()
        {
            int anzahl = 0;

            for (int i = 0; i < hpglMaster1.Count(); i++)
            {
                if (hpglMaster1[i].kontur_nr <  0)
                {
                    anzahl++;
                }
            }

            return anzahl;
        }
        /// <summary>
        /// Same count as tree_anzahl_freie_mit_dieser_kontur_nummer, with both conditions in one
        /// test.
        /// </summary>
        public static int anzahl_in_kontur_und_nicht_in_cnc(int kontur_nummer)
        {
            int anzahl = 0;
            for (int i = 0; i <= hpglMaster1.Count() - 1; i++)
            {
                if (hpglMaster1[i].kontur_nr == kontur_nummer && hpglMaster1[i].ist_in_cnc == false)
                {

                    anzahl++;
                }
            }

            return anzahl;
        }
        /// <summary>
        /// Returns every record to the unlinked state: no partners, no position, no contour, not in
        /// tree or CNC; kontur_ermitteln relies on this to treat all records as free.
        /// </summary>
        public static void reset_for_start()
        {
            int ndx = 0;
            int m = Form1.hpglMaster1.Count();
            for (ndx = 0; ndx < m; ndx++)
            {
                Form1.hpglMaster1[ndx].nr_partner_anfang = -1;
                Form1.hpglMaster1[ndx].nr_partner_ende = -1;
                Form1.hpglMaster1[ndx].nr_in_kontur = -1;
                Form1.hpglMaster1[ndx].kontur_nr = -1;
                Form1.hpglMaster1[ndx].ist_in_tree= false;
                Form1.hpglMaster1[ndx].ist_in_cnc = false;
            }
        }
        /// <summary>
        /// Clears only the partner links and keeps contour membership.
        /// </summary>
        public static void reset_anfang_ende()
        {
            int ndx = 0;
            int m = Form1.hpglMaster1.Count();
            for (ndx = 0; ndx < m; ndx++)
            {
                Form1.hpglMaster1[ndx].nr_partner_anfang = -1;
                Form1.hpglMaster1[ndx].nr_partner_ende = -1;
            }
        }
        /// <summary>
        /// Clears the ist_in_cnc marks so every element counts as not yet output.
        /// </summary>
        public static void reset_ist_in_cnc()
        {
            int ndx = 0;
            int m = Form1.hpglMaster1.Count();
            for (ndx = 0; ndx < m; ndx++)
            {
                Form1.hpglMaster1[ndx].ist_in_cnc = false;
            }
        }
        /// <summary>
        /// Restores every element to its stored direction; kontur_ermitteln calls it before trying
        /// orientations.
        /// </summary>
        public static void reset_swap()
        {
            int ndx = 0;
            int m = Form1.hpglMaster1.Count();
            for (ndx = 0; ndx < m; ndx++)
            {
                Form1.hpglMaster1[ndx].swap = false;
            }
        }
        /// <summary>
        /// Marks every record as contour-free with -123; any negative value counts as free in the
        /// helpers above.
        /// </summary>
        public static void reset_kontur_nr()
        {
            int ndx = 0;
            int m = Form1.hpglMaster1.Count();
            for (ndx = 0; ndx < m; ndx++)
            {
                Form1.hpglMaster1[ndx].kontur_nr = -123;
            }
        }

        /// <summary>
        /// Does master1's end meet master2's start, both in stored direction.
        /// </summary>
        public static bool ende_anfang_passt(int master1,int master2)
        {
            int p1x_m1, p1y_m1, p2x_m1, p2y_m1, p1x_m2, p1y_m2, p2x_m2, p2y_m2;
            lese_zwei_master(master1, master2, out p1x_m1, out p1y_m1, out p2x_m1, out p2y_m1, out p1x_m2, out p1y_m2, out p2x_m2, out p2y_m2);
            return Rechnen.Vergleiche_int(p2x_m1, p2y_m1, p1x_m2, p1y_m2);
        }
        /// <summary>
        /// Does master1's end meet master2's end.
        /// </summary>
        public static bool ende_ende_passt(int master1, int master2)
        {
            int p1x_m1, p1y_m1, p2x_m1, p2y_m1, p1x_m2, p1y_m2, p2x_m2, p2y_m2;
            lese_zwei_master(master1, master2, out p1x_m1, out p1y_m1, out p2x_m1, out p2y_m1, out p1x_m2, out p1y_m2, out p2x_m2, out p2y_m2);
            return Rechnen.Vergleiche_int(p2x_m1, p2y_m1, p2x_m2, p2y_m2);
        }
        /// <summary>
        /// Does master1's start meet master2's start.
        /// </summary>
        public static bool anfang_anfang_passt(int master1, int master2)
        {
            int p1x_m1, p1y_m1, p2x_m1, p2y_m1, p1x_m2, p1y_m2, p2x_m2, p2y_m2;
            lese_zwei_master(master1, master2, out p1x_m1, out p1y_m1, out p2x_m1, out p2y_m1, out p1x_m2, out p1y_m2, out p2x_m2, out p2y_m2);
            return Rechnen.Vergleiche_int(p1x_m1, p1y_m1, p1x_m2, p1y_m2);
        }
        /// <summary>
        /// Does master1's start meet master2's end.
        /// </summary>
        public static bool anfang_ende_passt(int master1, int master2)
        {
            int p1x_m1, p1y_m1, p2x_m1, p2y_m1, p1x_m2, p1y_m2, p2x_m2, p2y_m2;
            lese_zwei_master(master1, master2, out p1x_m1, out p1y_m1, out p2x_m1, out p2y_m1, out p1x_m2, out p1y_m2, out p2x_m2, out p2y_m2);
            return Rechnen.Vergleiche_int(p1x_m1, p1y_m1, p2x_m2, p2y_m2);
        }

        // passt das Ende von master1 an den Anfang von master2, beide in Fräsrichtung (swap)
        public static bool folgt(int master1, int master2)
        {
            // A swapped element is milled backwards, so its effective end is its stored start; the
            // four cases pick the matching pair of stored points.
            bool swap1 = hpglMaster1[master1].swap;
            bool swap2 = hpglMaster1[master2].swap;
            // Example: master1 unswapped, master2 swapped gives the end-to-end test, since master2
            // is entered from its stored end.
            if (!swap1 && !swap2) return ende_anfang_passt(master1, master2);
            if (!swap1 && swap2) return ende_ende_passt(master1, master2);
            if (swap1 && !swap2) return anfang_anfang_passt(master1, master2);
            return anfang_ende_passt(master1, master2);
        }

        // sucht ein Element ohne Kontur, das hinter (davor == false) oder vor master passt; dreht es wenn nötig
        public static int finde_anschluss(int master, bool davor)
        {
            // Only free records are tried, so the caller must give master a contour number first
            // or it could match itself.
            for (int i = 0; i < hpglMaster1.Count(); i++)
            {
                if (hpglMaster1[i].kontur_nr > -1) continue;
                // Each candidate is tried first as stored, then reversed; a match returns with its
                // swap flag left set, and a failed candidate is restored to unswapped.
                hpglMaster1[i].swap = false;
                // With davor the candidate must lead into master; without it the candidate must
                // follow master.
                if (davor ? folgt(i, master) : folgt(master, i)) return i;
                hpglMaster1[i].swap = true;
                if (davor ? folgt(i, master) : folgt(master, i)) return i;
                hpglMaster1[i].swap = false;
            }
            return -1;
        }

        // -- Konturen ermitteln: aneinander passende Elemente bilden eine Kontur, in Fräsrichtung nummeriert --
        public static void kontur_ermitteln()
        {
            // Both resets are needed: kontur_nr must be negative for all records to count as free,
            // and swap must start false for the orientation trials.
            reset_for_start();
            reset_swap();
            variablen.kontur_nummer = 0;
            for (int start = 0; start < hpglMaster1.Count(); start++)
            {
                // Records already taken by an earlier contour are skipped, so every record ends up
                // in exactly one contour.
                if (hpglMaster1[start].kontur_nr > -1) continue;
                List<int> kontur = new List<int>();
                kontur.Add(start);
                // The start element keeps its stored direction; the elements chained to it adapt
                // their swap flags to it.
                hpglMaster1[start].kontur_nr = variablen.kontur_nummer;
                // Extends forward, each time from the element just added, until no free element
                // fits behind it.
                for (int i = finde_anschluss(start, false); i > -1; i = finde_anschluss(i, false))
                {
                    kontur.Add(i);
                    hpglMaster1[i].kontur_nr = variablen.kontur_nummer;
                }
                // Closed when the last element leads back into the start; a single element is
                // never treated as closed, even if its ends coincide.
                bool geschlossen = kontur.Count > 1 && folgt(kontur[kontur.Count - 1], start);
                // An open contour is then extended backwards from the start, and each insertion at
                // index 0 keeps the list in milling order; a closed contour skips this.
                for (int i = geschlossen ? -1 : finde_anschluss(start, true); i > -1; i = finde_anschluss(i, true))
                {
                    kontur.Insert(0, i);
                    hpglMaster1[i].kontur_nr = variablen.kontur_nummer;
                }
                int n = kontur.Count;
                // Example: three lines forming a closed triangle give positions 0 to 2, all type
                // 4, and the modulo wraps the links, so position 0 has anfang partner kontur[2]
                // and position 2 has ende partner kontur[0].
                for (int k = 0; k < n; k++)
                {
                    int m = kontur[k];
                    hpglMaster1[m].nr_in_kontur = k;
                    // Type 4 by default; an open contour's first element becomes 2 and its last
                    // becomes 3, or 1 when it is alone, since the second test overwrites the 2
                    // when n is 1.
                    hpglMaster1[m].element_type = 4;
                    // Partners are master indices; the first element of an open contour keeps -1
                    // from reset_for_start.
                    if (k > 0 || geschlossen) hpglMaster1[m].nr_partner_anfang = kontur[(k + n - 1) % n];
                    else hpglMaster1[m].element_type = 2;
                    if (k < n - 1 || geschlossen) hpglMaster1[m].nr_partner_ende = kontur[(k + 1) % n];
                    else hpglMaster1[m].element_type = n == 1 ? 1 : 3;
                }
                variablen.kontur_nummer++;
            }
        }

        // -- Baum: die Datei, darunter die Konturen (Tag = Anzahl), darunter ihre Elemente (Tag = Master-Nummer) --
        public static void baue_tree()
        {
            // Needs zg_Form1 from Initialize; the tree is rebuilt from scratch on every call.
            zg_Form1.treeView1.Nodes.Clear();
            TreeNode datei = zg_Form1.treeView1.Nodes.Add(variablen.datei_name);
            // Relies on kontur_ermitteln numbering contours 0 to kontur_nummer-1 and positions 0
            // to length-1 without gaps, so kontur_exist finds every element.
            for (int k = 0; k < variablen.kontur_nummer; k++)
            {
                int anzahl = anzahl_in_kontur(k);
                TreeNode kontur = datei.Nodes.Add("Kontur " + k);
                // The contour node's Tag holds its element count; the element nodes' Tags hold
                // master indices.
                kontur.Tag = anzahl;
                for (int n = 0; n < anzahl; n++)
                {
                    int master = kontur_exist(k, n);
                    kontur.Nodes.Add(hpglMaster1[master].art + " " + master).Tag = master;
                    hpglMaster1[master].ist_in_tree = true;
                }
            }
            datei.Expand();
            // Records how many contour nodes the tree now holds.
            variablen.tn_kontur_summe = variablen.kontur_nummer;
        }

        #endregion final Arbeitsdaten
        public static void lumpensammler()
        {
            int ndx = 0;
            int m = Form1.hpglMaster1.Count();
            for (ndx = 0; ndx < m; ndx++)
            {


            }
        }
    }
}
