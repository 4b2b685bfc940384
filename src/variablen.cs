/*
 * Holds the program's shared state as public static fields of one class that is never
 * instantiated: file paths, mouse and pan positions, HPGL parsing state, update-check results,
 * drawing settings, machine feeds and per-layer settings. Other code reads and writes these fields
 * directly, so a value set in one step is what the next step sees. Nothing resets them between
 * files except code that assigns them. Fields without an initializer start at 0, false, null or
 * Color.Empty.
 */
using System;
using System.Drawing;

namespace nc_hpgl
{
    class variablen
    {
        public static string inputFileTxt;
        public static string pfad_load_hpgl;
        public static string pfad_save_gcode;

        public static int offset_x;
        public static int offset_y;
        public static int grafik_panX;
        public static int grafik_panY;
        public static float maus_X_start;
        public static float maus_Y_start;
        public static float maus_X_aktuell;
        public static float maus_Y_aktuell;
        public static int maus_X_old;
        public static int maus_Y_old;
        public static bool maus_start;

        public static bool layer_disp_A;
        public static int kontur_nummer;
        public static int next_kontur_nummer;
        public static int kontur_anzahl;
        public static int nummer_in_master;
        public static int geschlossene_K_start_x;
        public static int geschlossene_K_start_y;
        public static int geschlossene_K_ende_x;
        public static int geschlossene_K_ende_y;

        public static double letztes_X_im_Material;
        public static double letztes_Y_im_Material;

        public static double x1;            // aktuelle x_pos beim lesen der hpgl-Datei
        public static double y1;            // aktuelle y-pos beim lesen der hpgl-Datei
        public static double x2;            // neue x_pos beim lesen der hpgl-Datei
        public static double y2;            // neue y_pos bei lesen der hpgl-Datei
        public static double px;
        public static double py;
        public static double bulg;
        public static string layer;
        public static string akt_layer;
        public static string pudu1;
        public static string pudu2;
        public static string last_pudu;

        public static int numberOfVertices;
        public static int openOrClosed;

        public static double mpx;
        public static double mpy;
        public static double radius;
        public static double startwinkel;
        public static double endewinkel;
        public static double wilang;

        public static string Name   = "nc-hpgl ";
        /// <summary>
        /// Must stay a dotted numeric string of two to four parts, because ist_die_version_neuer
        /// builds a System.Version from it.
        /// </summary>
        public static string Version = "0.1.2.0";

        public static string url_version_file = "http://updates.example/Data/installer/nc-hpgl/Aktuelle_Version.txt";
        public static string url_download_adress = "http://updates.example/Data/installer/nc-hpgl/";
        public static string url_handbuch = "http://updates.example/Data/pdf/Handbuch_Dummy.pdf";
        public static string local_download_path = @"C:\nc-hpgl_update\";
        public static string local_download_file = "setup_nc-hpgl.msi";

        public static string url_version_zeile_1 = "";
        public static string url_version_zeile_2 = "";
        public static string url_version_zeile_3 = "";
        public static string url_version_zeile_4 = "";
        /// <summary>
        /// Holds the line just read while lese_version_txt loops, so after a successful read it
        /// ends as null.
        /// </summary>
        public static string url_version_zeile_merker = "";
        public static string url_kommentar = "";

        /// <summary>
        /// Set by version_vorhanden and read by lese_version_txt to decide whether to download at
        /// all.
        /// </summary>
        public static bool version_text_vorhanden = false;
        public static bool version_neuer = false;
        public static bool url_pfad_vorhanden = false;
        public static bool url_file_name_vorhanden = false;
        public static bool download_fertig = false;
        public static bool installation_fertig = false;

        public static string DateiName = "";
        public static string acad_version = "keine hpgl geladen";
        public static string datei_name = "keine Datei geladen";
        /// <summary>
        /// In HPGL commands such as a pen move, the comma separates coordinates and the semicolon
        /// ends a command.
        /// </summary>
        public static string tz1 = ",";     // Tz = Trenn-Zeichen bei den HpGL-Daten
        public static string tz2 = ";";     // Tz = Trenn-Zeichen bei den HpGL-Daten
        public static int max_zeilen = 50;

        public static bool custom_mode = true;
        public static bool disp_gcode = false;

        // diese Variablen zum debuggen
        public static string LogFilePfad = @"D:\05_nc-hpgl\Test_Programme\Log.txt";
        public static bool hpgl_lesen_OK = false;
        public static bool sortiere_master_OK = false;
        public static bool kontur_ermitteln = false;
        public static bool ncCode_schreiben = false;

        // -- diverse Status-Variablen
        public static int max_kontur_nummer_aus_swap;
        public static int max_offene_kontur;
        public static int max_kontur_nummer_aus_baue_tree;

        // ++ Grafische-Oberfläche ++
        //... -- Form1 --

        // ... -- picturbox --
        public static int form1_breit = 800;
        public static int form1_hoch = 400;

        public static int grafik_breit = 400;
        public static int grafik_hoch = 200;
        public static Color grafik_color = Color.LightGreen;        // LineColor of HPGL list
        public static Color selected_kontur_color = System.Drawing.Color.LightGreen;        // LineColor of picturebox
        public static int selected_kontur = 0;      // welche kontur ist selected geworden

        /// <summary>
        /// Worked example: an HPGL coordinate of 4000 gives 4000 * 0.025 = 100 mm. zeichne_hpgl
        /// also multiplies by grafik_zoom, so at zoom 3 the point lands 300 pixels from the origin.
        /// </summary>
        public static float scale_hpgl = 0.025f;       // HpGL-Einheit (0,025 mm) auf mm-Einheit
        /// <summary>
        /// Bed size in mm; zeichne_hpgl scales it by grafik_zoom alone, so 150 x 72 at zoom 3 draws
        /// a 450 x 216 pixel frame.
        /// </summary>
        public static int bettX = 150;        // Maschinentisch
        public static int bettY = 72;         // Maschinentisch
        public static Color bett_color = Color.Green;
        public static bool bett_show = true;

        /// <summary>
        /// Pixels per millimetre, used by zeichne_hpgl for both the bed frame and the HPGL lines.
        /// </summary>
        public static float grafik_zoom = 3;
        public static float maus_rad = 0;
        public static bool maus_in_picturBox = false;

        public static int feed_xy_G01 = 50;
        public static int feed_z_G01 = 25;
        public static int feed_xy_G00 = 300;
        public static int feed_z_G00 = 100;
        public static double pos_z_hoch = 5;

        //... -- Layer --
        public static double[] pos_z_runter = new double[10];
        /// <summary>
        /// Each of the ten layer arrays has one slot per layer number; colours start as Color.Empty
        /// until assigned.
        /// </summary>
        public static Color[] color_layer = new Color[10];
        public static Color color_layer_andere = Color.Black;

        //... -- Layer / Konturen --
        public static string selectet_layer = "0";
        public static string old_layer = "0";
        public static bool[] layer_cnc = new bool[10];      // Wenn `true` dann Kontur frasen
        /// <summary>
        /// zeichne_hpgl reads only slots 0 to 7, and every slot starts false, so layers "0" to "7"
        /// stay hidden until set true.
        /// </summary>
        public static bool[] layer_disp = new bool[10];       // Wenn `false` dann Kontur ausblenden
        public static double[] zTief_layer = new double[10];
        public static double zTief_layer_andere = -0.1;

        //... -- Layer -- lese_hpgl_file
        public static string[] hpgl_layer_name = new string[10];
        public static int tn_datei = 0;
        public static int tn_kontur_summe = 0;
        public static int tn_kontur_pro_datei = 0;
        public static int tn_element_summe = 0;
        public static int tn_element_pro_kontur = 0;
        public static string[] temp = new string[10];   // ist für die Infoanzeige
        // ... Temp-Variablen für lese_hpgl_file
        public static bool kontur_start_gefunden = false;
        public static bool kontur_ende_gefunden = false;

        //... -- Layer -- Temp 
        public static double zhoch = 5;         // wird von den lokalen Layer -Texboxen  mit der Taste Aktualisieren geschrieben
        public static double ztief = -0.1;      // wird von den lokalen Layer -Texboxen  mit der Taste Aktualisieren geschrieben

        public static int speedXY = 103;
        public static int speedZ = 30;

        public static string andere_layer = "keine";
    }
}
