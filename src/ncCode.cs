/*
 * Turns drawing elements listed in Form1's tree view into G-code text appended to Form1.textBox1.
 * ncCode_schreiben writes a header, walks the contour nodes up to variablen.tn_kontur_summe, hands
 * each stored master index to gCode_from_master, then writes a footer. gCode_from_master reads the
 * static hpglMaster1 and hpglLine1 tables on Form1, keeps only enabled layers, scales coordinates,
 * and picks a line writer by element_type and swap. The line writers and z_hoch_check share
 * variablen.letztes_X_im_Material and letztes_Y_im_Material, so the tool is lifted only when an
 * element does not start where the previous one ended.
 */
using System.Windows.Forms;

namespace nc_hpgl
{
    class ncCode
    {
        /// <summary>
        /// Target form for all generated text; every writer appends to its textBox1, so
        /// Initialize(Form1) must run before any of them.
        /// </summary>
        static Form1 zg_Form1;
        static Form2 zg_Form2;

        // Button1 in form1 klick / G-Code schreiben 
        public static void ncCode_schreiben(startup_warten statusProgressDialog = null)
        {
            int i = 0;
            int anz_im_node = 0;
            int anz_kontur = variablen.tn_kontur_summe;
            // With no contours the method returns before clearing the text box, so earlier output
            // stays visible.
            if (anz_kontur < 1) return;

            Daten.reset_ist_in_cnc();
            // die Lage des Fräsers ist vor dem ersten Element unbekannt: z_hoch_check hebt dann an
            variablen.letztes_X_im_Material = double.NaN;
            variablen.letztes_Y_im_Material = double.NaN;
            // Clearing first makes each run replace the previous program instead of appending to
            // it.
            zg_Form1.textBox1.Clear();
            CNC_anfang();
            if (statusProgressDialog != null)
            {
                statusProgressDialog.progressBar1.Value = 0;
                statusProgressDialog.progressBar1.Maximum = anz_kontur;
            }
            // Each child of the root node is a contour whose Tag holds its element count, and each
            // of that contour's children carries a master index in its Tag. The inner loop trusts
            // that count rather than Nodes.Count. The do-while is entered only with at least one
            // contour, which the check above guarantees.
            do
            {
                anz_im_node = System.Convert.ToInt32(zg_Form1.treeView1.Nodes[0].Nodes[i].Tag);
                for (int x = 0; x < anz_im_node; x++)
                {
                    gCode_from_master(System.Convert.ToInt32(zg_Form1.treeView1.Nodes[0].Nodes[i].Nodes[x].Tag));
                }
                i++;
                if (statusProgressDialog != null)
                {
                    // Set after each finished contour, so the bar reaches its maximum of
                    // anz_kontur after the last one.
                    statusProgressDialog.progressBar1.Value = i;
                }
            } while (i < anz_kontur);
            CNC_ende();
        }
        // double to string ohne Komma
        public static string wert_to_string0(string pre, double wert)
        {
            string wo_komma;
            // F0 rounds to a whole number with no decimal separator, so 1500 with prefix F gives "
            // F1500".
            wo_komma = string.Format("{0:F0}", wert);
            if (wo_komma.Contains(","))
            {
                wo_komma = wo_komma.Replace(",", ".");
            }
            wo_komma = " " + pre + wo_komma;
            return wo_komma;
        }
        // double to string 3 Nachkommastellen
        public static string wert_to_string3(string pre, double wert)
        {
            string drei_stellen;
            // Three decimals in the current culture, with any decimal comma turned into the point
            // G-code expects. Under a culture that would print 12,500, the value 12.5 with prefix
            // X still gives " X12.500".
            drei_stellen = string.Format("{0:F3}", wert);
            if (drei_stellen.Contains(","))
            {
                drei_stellen = drei_stellen.Replace(",", ".");
            }
            drei_stellen = " " + pre + drei_stellen;
            return drei_stellen;
        }
        public static void send_nc(string text)
        {
            // Each line ends with CR LF, matching the Windows text box.
            zg_Form1.textBox1.AppendText(text + "\r\n");
        }
        public static void CNC_anfang()
        {
            send_nc(";erzeugt aus Datei: " + variablen.datei_name);
            send_nc(";am: " + System.Convert.ToString(System.DateTime.Now));
            send_nc(";mit: nc-hpgl " + variablen.Version);
            send_nc(";-----------------------------------");
            // Standard G-code preamble: millimetre units, absolute coordinates, XY plane, spindle
            // on clockwise, then a short dwell.
            send_nc("G21");
            send_nc("G90");
            send_nc("G17");
            send_nc("M3");
            send_nc("G04 P1");
        }
        public static void CNC_ende()
        {
            double pos_z_hoch = nc_hpgl.Properties.Settings.Default.pos_z_hoch;
            // The retract height comes from the saved application settings; it is followed by
            // spindle stop (M05) and program end (M30).
            send_nc("G00" + wert_to_string3("Z", pos_z_hoch));
            send_nc("M05");
            send_nc("M30");
            send_nc(";Danke fuer die Verwendung");
            send_nc(";von: nc-hpgl " + variablen.Version);
        }

        // <Z hoch fahren>
        public static void ncZ_hoch()
        {
            zg_Form1.textBox1.AppendText(";ncCode Z_hoch\r\n");
            // Unlike CNC_ende and z_hoch_check, this reads the height from variablen.pos_z_hoch
            // instead of the saved settings.
            send_nc("G00" + wert_to_string3("Z", variablen.pos_z_hoch));
        }

        // <Punkt fahren> ist die Vorlage fuer alle Allgemeinen Funktionen
        public static void ncPunkt(double x1, double y1)
        {
            if (variablen.custom_mode == false)
                zg_Form1.textBox1.AppendText(";ncCode Punkt\r\n");
            // Offsets are added to the output only. This rapid move does not touch Z or the
            // remembered tool position, so z_hoch_check does not see it.
            x1 = x1 + variablen.offset_x;
            y1 = y1 + variablen.offset_y;
            send_nc("G00" + wert_to_string3("X", x1) + wert_to_string3("Y", y1));
        }
        // ____________________________________LINE__________________________________________
        public static void ncLine_single(double x1, double y1, double x2, double y2,
                            double zhoch, double ztief, int speedXY, int speedZ)
        {
            // The lift check runs on the raw coordinates before offsets are added, because the
            // remembered last position is also kept without offsets.
            z_hoch_check(x1, y1);
            x1 = x1 + variablen.offset_x;
            y1 = y1 + variablen.offset_y;
            x2 = x2 + variablen.offset_x;
            y2 = y2 + variablen.offset_y;
            if (variablen.custom_mode == false)
                zg_Form1.textBox1.AppendText(";ncCode LINE\r\n");
            // Rapid to the start, plunge to ztief at the Z feed, then cut to the end at the XY
            // feed. The tool stays down afterwards, and the next element's z_hoch_check decides
            // whether to lift.
            send_nc("G00" + wert_to_string3("X", x1) + wert_to_string3("Y", y1));
            send_nc("G01" + wert_to_string3("Z", ztief) + wert_to_string0("F", speedZ));
            send_nc("G01" + wert_to_string3("X", x2) + wert_to_string3("Y", y2) + wert_to_string0("F", speedXY));
            // Stored without offset: with offset_x = 10, a raw x2 of 15 is written as X25.000 and
            // remembered as 15, the value the next element's raw start is compared against.
            variablen.letztes_X_im_Material = x2 - variablen.offset_x;
            variablen.letztes_Y_im_Material = y2 - variablen.offset_y;
        }
        public static void ncLine_ohne_anfang(double x1, double y1, double x2, double y2,
                            double zhoch, double ztief, int speedXY, int speedZ)
        {
            // Emits the same three moves and end tracking as ncLine_single.
            z_hoch_check(x1, y1);
            x1 = x1 + variablen.offset_x;
            y1 = y1 + variablen.offset_y;
            x2 = x2 + variablen.offset_x;
            y2 = y2 + variablen.offset_y;
            if (variablen.custom_mode == false)
                zg_Form1.textBox1.AppendText(";ncCode LINE\r\n");
            send_nc("G00" + wert_to_string3("X", x1) + wert_to_string3("Y", y1));
            send_nc("G01" + wert_to_string3("Z", ztief) + wert_to_string0("F", speedZ));
            send_nc("G01" + wert_to_string3("X", x2) + wert_to_string3("Y", y2) + wert_to_string0("F", speedXY));
            variablen.letztes_X_im_Material = x2 - variablen.offset_x;
            variablen.letztes_Y_im_Material = y2 - variablen.offset_y;
        }
        public static void ncLine_ohne_ende(double x1, double y1, double x2, double y2,
                            double zhoch, double ztief, int speedXY, int speedZ)
        {
            // Emits the same three moves and end tracking as ncLine_single.
            z_hoch_check(x1, y1);
            x1 = x1 + variablen.offset_x;
            y1 = y1 + variablen.offset_y;
            x2 = x2 + variablen.offset_x;
            y2 = y2 + variablen.offset_y;
            if (variablen.custom_mode == false)
                zg_Form1.textBox1.AppendText(";ncCode LINE\r\n");
            send_nc("G00" + wert_to_string3("X", x1) + wert_to_string3("Y", y1));
            send_nc("G01" + wert_to_string3("Z", ztief) + wert_to_string0("F", speedZ));
            send_nc("G01" + wert_to_string3("X", x2) + wert_to_string3("Y", y2) + wert_to_string0("F", speedXY));
            variablen.letztes_X_im_Material = x2 - variablen.offset_x;
            variablen.letztes_Y_im_Material = y2 - variablen.offset_y;
        }
        public static void ncLine_eingebettet(double x1, double y1, double x2, double y2,
                            double zhoch, double ztief, int speedXY, int speedZ)
        {
            // Same three moves and end tracking as ncLine_single; only the element_type that
            // selects it differs.
            z_hoch_check(x1, y1);
            x1 = x1 + variablen.offset_x;
            y1 = y1 + variablen.offset_y;
            x2 = x2 + variablen.offset_x;
            y2 = y2 + variablen.offset_y;
            if (variablen.custom_mode == false)
                zg_Form1.textBox1.AppendText(";ncCode LINE\r\n");
            send_nc("G00" + wert_to_string3("X", x1) + wert_to_string3("Y", y1));
            send_nc("G01" + wert_to_string3("Z", ztief) + wert_to_string0("F", speedZ));
            send_nc("G01" + wert_to_string3("X", x2) + wert_to_string3("Y", y2) + wert_to_string0("F", speedXY));
            variablen.letztes_X_im_Material = x2 - variablen.offset_x;
            variablen.letztes_Y_im_Material = y2 - variablen.offset_y;
        }
        //  _________________________________________CIRCLE__________________________________                 
        public static void ncCircle_G02(double mpx, double mpy, double radius,
                double zhoch, double ztief, int speedXY, int speedZ)
        {
        }
        //  __________________________________________ARC_G02____________________________________
        public static void ncArc_G02_single(double mpx, double mpy, double radius, double x1, double y1, double x2, double y2,
                                double zhoch, double ztief, int speedXY, int speedZ)
        {
        }
        public static void ncArc_G02_ohne_anfang(double mpx, double mpy, double radius, double x1, double y1, double x2, double y2,
                                double zhoch, double ztief, int speedXY, int speedZ)
        {
        }
        public static void ncArc_G02_ohne_ende(double mpx, double mpy, double radius, double x1, double y1, double x2, double y2,
                                double zhoch, double ztief, int speedXY, int speedZ)
        {
        }
        public static void ncArc_G02_eingebettet(double mpx, double mpy, double radius, double x1, double y1, double x2, double y2,
                                double zhoch, double ztief, int speedXY, int speedZ)
        {
        }
        //  __________________________________________ARC_G03____________________________________
        public static void ncArc_G03_single(double mpx, double mpy, double radius, double x1, double y1, double x2, double y2,
                                double zhoch, double ztief, int speedXY, int speedZ)
        {
        }
        public static void ncArc_G03_ohne_anfang(double mpx, double mpy, double radius, double x1, double y1, double x2, double y2,
                                double zhoch, double ztief, int speedXY, int speedZ)
        {
        }
        public static void ncArc_G03_ohne_ende(double mpx, double mpy, double radius, double x1, double y1, double x2, double y2,
                                double zhoch, double ztief, int speedXY, int speedZ)
        {
        }
        public static void ncArc_G03_eingebettet(double mpx, double mpy, double radius, double x1, double y1, double x2, double y2,
                                double zhoch, double ztief, int speedXY, int speedZ)
        {
        }
        //  ____________________________________________________________________________________
        // Die Vorlage aus hpglMaster wird hier in gcode umgewandelt
        public static void gCode_from_master(int lfd_master_nummer)
        {
            // Negative indices are ignored and write nothing.
            if (lfd_master_nummer < 0) return;
            string typ = Form1.hpglMaster1[lfd_master_nummer].art;
            int rc = Form1.hpglMaster1[lfd_master_nummer].referenz;
            int ep_lfd = Form1.hpglMaster1[lfd_master_nummer].nr_partner_anfang;
            int ee_lfd = Form1.hpglMaster1[lfd_master_nummer].nr_partner_ende;
            bool swap = Form1.hpglMaster1[lfd_master_nummer].swap;

            // Only LINE entries produce output; any other type writes no text and leaves its
            // ist_in_cnc flag unchanged.
            if (typ == "LINE")
            {
                if (variablen.custom_mode == false)
                {
                    zg_Form1.textBox1.AppendText(";gefunden LINE in master nummer "
                                                            + lfd_master_nummer.ToString() + "\r\n");
                    zg_Form1.textBox1.AppendText(";kontur nr "
                                    + Form1.hpglMaster1[lfd_master_nummer].kontur_nr.ToString()
                                    + " nr in kontur "
                                    + Form1.hpglMaster1[lfd_master_nummer].nr_in_kontur.ToString() + "\r\n");
                }
                double x1, y1, x2, y2, zhoch, ztief;
                int speedXY, speedZ;
                // Only X and Y are multiplied by scale_hpgl; Z depths and feeds are taken as
                // stored. rc points into Form1.hpglLine1, not into the master table.
                x1 = Form1.hpglLine1[rc].x1 * variablen.scale_hpgl;
                y1 = Form1.hpglLine1[rc].y1 * variablen.scale_hpgl;
                x2 = Form1.hpglLine1[rc].x2 * variablen.scale_hpgl;
                y2 = Form1.hpglLine1[rc].y2 * variablen.scale_hpgl;
                zhoch = Form1.hpglLine1[rc].zhoch;
                ztief = Form1.hpglLine1[rc].ztief;
                speedXY = Form1.hpglLine1[rc].speedXY;
                speedZ = Form1.hpglLine1[rc].speedZ;
                // element_type 1 to 4 selects the writer, and any other value writes nothing. A
                // line is marked ist_in_cnc only when its layer is enabled and it was actually
                // written.
                if (Form1.hpglMaster1[lfd_master_nummer].element_type == 1)
                    if (layer_fräsen(lfd_master_nummer))
                    {
                        // swap reverses the cutting direction by passing the end as the start, so
                        // the tool finishes at x1, y1 and that point becomes the remembered
                        // position.
                        if (!swap)
                        {
                            ncLine_single(x1, y1, x2, y2, zhoch, ztief, speedXY, speedZ);
                            Form1.hpglMaster1[lfd_master_nummer].ist_in_cnc = true;
                        }
                        else
                        {
                            ncLine_single(x2, y2, x1, y1, zhoch, ztief, speedXY, speedZ);
                            Form1.hpglMaster1[lfd_master_nummer].ist_in_cnc = true;
                        }
                    }

                if (Form1.hpglMaster1[lfd_master_nummer].element_type == 2)
                    if (layer_fräsen(lfd_master_nummer))
                    {
                        if (!swap)
                        {
                            ncLine_ohne_anfang(x1, y1, x2, y2, zhoch, ztief, speedXY, speedZ);
                            Form1.hpglMaster1[lfd_master_nummer].ist_in_cnc = true;
                        }
                        else
                        {
                            ncLine_ohne_anfang(x2, y2, x1, y1, zhoch, ztief, speedXY, speedZ);
                            Form1.hpglMaster1[lfd_master_nummer].ist_in_cnc = true;
                        }

                    }

                if (Form1.hpglMaster1[lfd_master_nummer].element_type == 3)
                    if (layer_fräsen(lfd_master_nummer))
                    {
                        if (!swap)
                        {
                            ncLine_ohne_ende(x1, y1, x2, y2, zhoch, ztief, speedXY, speedZ);
                            Form1.hpglMaster1[lfd_master_nummer].ist_in_cnc = true;
                        }
                        else
                        {
                            ncLine_ohne_ende(x2, y2, x1, y1, zhoch, ztief, speedXY, speedZ);
                            Form1.hpglMaster1[lfd_master_nummer].ist_in_cnc = true;
                        }

                    }

                if (Form1.hpglMaster1[lfd_master_nummer].element_type == 4)
                    if (layer_fräsen(lfd_master_nummer))
                    {
                        if (!swap)
                        {
                            ncLine_eingebettet(x1, y1, x2, y2, zhoch, ztief, speedXY, speedZ);
                            Form1.hpglMaster1[lfd_master_nummer].ist_in_cnc = true;
                        }
                        else
                        {
                            ncLine_eingebettet(x2, y2, x1, y1, zhoch, ztief, speedXY, speedZ);
                            Form1.hpglMaster1[lfd_master_nummer].ist_in_cnc = true;
                        }

                    }

                return;
            }
        }
        private static bool layer_fräsen(int MasterReferenz)
        {
            bool layerf = false;
            string layer = "";
            string typ = Form1.hpglMaster1[MasterReferenz].art;
            int rc = Form1.hpglMaster1[MasterReferenz].referenz;

            // Only LINE entries carry a layer; for any other type the name stays empty and the
            // result is false.
            if (typ == "LINE") layer = Form1.hpglLine1[rc].layer;

            layerf = false;
            // Layer names "0" to "7" map to the same index in variablen.layer_cnc. Layer "3" with
            // layer_cnc[3] true enables milling, while a name such as "12" never does.
            if ((layer == "0") && variablen.layer_cnc[0])
                layerf = true;
            if ((layer == "1") && variablen.layer_cnc[1])
                layerf = true;
            if ((layer == "2") && variablen.layer_cnc[2])
                layerf = true;
            if ((layer == "3") && variablen.layer_cnc[3])
                layerf = true;
            if ((layer == "4") && variablen.layer_cnc[4])
                layerf = true;
            if ((layer == "5") && variablen.layer_cnc[5])
                layerf = true;
            if ((layer == "6") && variablen.layer_cnc[6])
                layerf = true;
            if ((layer == "7") && variablen.layer_cnc[7])
                layerf = true;
            return layerf;
        }
        private static void z_hoch_check(double x_neu, double y_neu)
        {
            double pos_z_hoch = nc_hpgl.Properties.Settings.Default.pos_z_hoch;
            double x_alt = variablen.letztes_X_im_Material;
            double y_alt = variablen.letztes_Y_im_Material;
            // A lift is written unless the new start is within 0.002 of the last end on both axes.
            // After a last end of (15, 20), a start at (15.001, 20) keeps the tool down and a
            // start at (30, 20) lifts it. The NaN set at the start of a run never compares equal,
            // so the first element always lifts.
            bool check = Rechnen.Vergleiche_double(x_neu, y_neu, x_alt, y_alt);
            if (check == false)
                send_nc("G00" + wert_to_string3("Z", pos_z_hoch));
            return;
        }
        public static void Initialize(Form1 oki_my_Form1)
        {
            // Must be called with the main form before ncCode_schreiben or any writer, since all
            // output goes to its text box.
            zg_Form1 = oki_my_Form1;
        }
        public static void Initialize(Form2 oki_my_Form2)
        {
            zg_Form2 = oki_my_Form2;
        }
    }
}
