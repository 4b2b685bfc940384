/*
 * Turns HPGL text into line segments kept in Form1's static arrays. Each segment carries a layer,
 * a Z safety height, a depth that depends on its layer, and feeds, all taken from the shared
 * variablen settings. lese_hpgl_file tracks pen position and pen state in variablen, filling
 * Form1.hpglLine1 and a master list that indexes into it. tiefe_aktualisieren later rewrites the
 * heights and depths of those lines. ArcModule reads code/value line pairs through GetLineCouple
 * into Form1.hpglArc1, using the row counters of the form passed to Initialize, so Initialize must
 * run first.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace nc_hpgl
{
  internal class hpglread
  {
    static Form1 zg_Form1;
    static FileInfo theSourceFile = null;

    /// <summary>
    /// Stores the form whose zeileArc and zeileMaster counters ArcModule reads and advances.
    /// </summary>
    public static void Initialize(Form1 oki_my_Form1)
    {
      zg_Form1 = oki_my_Form1;
    }

    public static void ReadFromFile(string textFile)
    {
      using (FileStream SourceStream = File.OpenRead(textFile))
      {
        // The file is streamed in 1024-byte blocks through one Decoder, which keeps state between
        // reads, so a UTF-8 sequence split across two blocks still decodes; the char buffer fits
        // the largest decode of one block.
        byte[] buffer = new byte[1024];
        UTF8Encoding temp = new UTF8Encoding(true);
        Decoder dekoder = temp.GetDecoder();
        char[] zeichen = new char[temp.GetMaxCharCount(buffer.Length)];
        int count;
        while ((count = SourceStream.Read(buffer, 0, buffer.Length)) > 0)
        {
          Console.Write(zeichen, 0, dekoder.GetChars(buffer, 0, count, zeichen, 0));
        }
      }
    }
    /// <summary>
    /// Liest eine HPGL-Datei: Befehle getrennt durch tz2, Werte durch tz1. SPn wählt den Layer,
    /// PU/PD/PA fahren zu den Punkten, jede Fahrt mit gesenktem Stift wird eine Linie.
    /// </summary>
    public static void lese_hpgl_file(string pfad)
    {
      List<Form1.hpglLine> linien = new List<Form1.hpglLine>();
      List<Form1.hpglMaster> master = new List<Form1.hpglMaster>();
      // Position starts at 0,0 with layer "0" and the pen up, so a file that opens with PD draws
      // from the origin.
      variablen.x1 = 0;
      variablen.y1 = 0;
      variablen.layer = "0";
      variablen.pudu1 = "PU";
      // Only the first character of tz2 separates commands and only the first of tz1 separates
      // values; trimmed commands under two characters are skipped.
      foreach (string teil in File.ReadAllText(pfad).Split(variablen.tz2[0]))
      {
        string befehl = teil.Trim();
        if (befehl.Length < 2) continue;
        string art = befehl.Substring(0, 2);
        // SP only sets the layer, trimmed, then reaches the continue below; for example, "SP3"
        // later selects zTief_layer[3].
        if (art == "SP") variablen.layer = befehl.Substring(2).Trim();
        if (art != "PU" && art != "PD" && art != "PA") continue;
        // PA keeps the previous pen state, so PA points after a PD keep drawing.
        if (art != "PA") variablen.pudu1 = art;
        string[] werte = befehl.Substring(2).Split(variablen.tz1[0]);
        for (int i = 0; i + 1 < werte.Length; i += 2)
        {
          variablen.x2 = Convert.ToDouble(werte[i], CultureInfo.InvariantCulture);
          variablen.y2 = Convert.ToDouble(werte[i + 1], CultureInfo.InvariantCulture);
          if (variablen.pudu1 == "PD" && (variablen.x2 != variablen.x1 || variablen.y2 != variablen.y1))
          {
            Form1.hpglLine linie = new Form1.hpglLine();
            // The cast truncates toward zero, so 10.7 is stored as 10.
            linie.x1 = (int)variablen.x1;
            linie.y1 = (int)variablen.y1;
            linie.x2 = (int)variablen.x2;
            linie.y2 = (int)variablen.y2;
            linie.layer = variablen.layer;
            linie.zhoch = variablen.pos_z_hoch;
            linie.ztief = get_tiefe_layer(variablen.layer);
            linie.speedXY = variablen.feed_xy_G01;
            linie.speedZ = variablen.feed_z_G01;
            Form1.hpglMaster element = new Form1.hpglMaster();
            // Master entries are numbered in order, and referenz is the index this line gets in
            // linien.
            element.lfdnr = master.Count;
            element.art = "LINE";
            element.referenz = linien.Count;
            linien.Add(linie);
            master.Add(element);
          }
          // The position advances for every pair, pen-up moves included, so the next drawn segment
          // starts there.
          variablen.x1 = variablen.x2;
          variablen.y1 = variablen.y2;
        }
      }
      Form1.hpglLine1 = linien.ToArray();
      Form1.hpglMaster1 = master.ToArray();
      // Arcs are reset to empty because this reader produces only lines.
      Form1.hpglArc1 = new Form1.hpglArc[0];
      variablen.datei_name = Path.GetFileName(pfad);
      variablen.pfad_load_hpgl = pfad;
    }

    /// <summary>
    /// Nach "Aktualisieren": jede Linie bekommt Z hoch und die Tiefe ihres Layers, wie beim Lesen.
    /// </summary>
    public static void tiefe_aktualisieren()
    {
      // Needs hpglLine1 to be set, as lese_hpgl_file does; coordinates stay and only heights and
      // depths change.
      for (int i = 0; i < Form1.hpglLine1.Length; i++)
      {
        Form1.hpglLine1[i].zhoch = variablen.pos_z_hoch;
        Form1.hpglLine1[i].ztief = get_tiefe_layer(Form1.hpglLine1[i].layer);
      }
    }

    /// <summary>
    /// Holt 2 Zeilen aus dem Stream.
    /// </summary>
    /// <param name="theReader">Der Stream</param>
    /// <param name="line1">Zeile 1</param>
    /// <param name="line2">Zeile2</param>
    private static void GetLineCouple(StreamReader theReader, out string line1, out string line2)
    {
      string dec = System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator;
      line1 = line2 = "";

      if (theReader == null) return;
      // At end of stream ReadLine gives null, which is passed out and ends ArcModule's loop.
      line1 = theReader.ReadLine();
      if (line1 != null) { line1 = line1.Trim(); line1 = line1.Replace('.', dec[0]); }

      line2 = theReader.ReadLine();
      if (line2 != null) { line2 = line2.Trim(); line2 = line2.Replace('.', dec[0]); }
    }

    /// <summary>
    /// Modul für Linie
    /// </summary>
    /// <param name="reader">An den Stream übergeben</param>
    private static void LineModule(StreamReader reader)
    {
      double oki_pos_z_hoch = variablen.pos_z_hoch;
      double oki_zTief_layer_andere = variablen.zTief_layer_andere;
      double oki_feed_xy_G01 = variablen.feed_xy_G01;
      double oki_feed_z_G01 = variablen.feed_z_G01;
    } //ende von LineModule

    private static void CircleModule(StreamReader reader)
    {
    }

    private static void ArcModule(StreamReader reader)
    {
      string line1, line2;
      // Einige Variablen, im Modul ohne Bedeutung / Not used
      double oki_pos_z_hoch = variablen.pos_z_hoch;
      double oki_zTief_layer_andere = variablen.zTief_layer_andere;
      double oki_feed_xy_G01 = variablen.feed_xy_G01;
      double oki_feed_z_G01 = variablen.feed_z_G01;
      //
      double mp_x = 0.0;
      double mp_y = 0.0;
      double radius = 0.0;
      double start_winkel = 0.0;
      double ende_winkel = 0.0;


      // Each pass reads a code and its value: 10 and 20 give the centre, 40 the radius, 50 the
      // start angle, 51 the end angle. Values go into row zeileArc, so hpglArc1 must already hold
      // that row.
      do
      {
        GetLineCouple(reader, out line1, out line2);
        if(line1 == "10"){
          mp_x = Convert.ToDouble(line2);
          Form1.hpglArc1[zg_Form1.zeileArc].mpx = mp_x;
        }
        if (line1 == "20")
        {
          mp_y = Convert.ToDouble(line2);
          Form1.hpglArc1[zg_Form1.zeileArc].mpy = mp_y;
        }
        if (line1 == "40")
        {
          radius = Convert.ToDouble(line2);
          Form1.hpglArc1[zg_Form1.zeileArc].radius = radius;
        }
        if (line1 == "50")
        {
          start_winkel = Convert.ToDouble(line2);
          Form1.hpglArc1[zg_Form1.zeileArc].startwinkel = start_winkel;
        }
        // Code 51 completes the arc: endpoints come from the values read so far (0 for any code
        // not seen), then both row counters advance and the loop ends.
        if (line1 == "51")
        {
          ende_winkel = Convert.ToDouble(line2);
          Form1.hpglArc1[zg_Form1.zeileArc].endewinkel = ende_winkel;
          double x1, y1, x2, y2;
          Rechnen.Arc_anfang_ende_koordinaten(mp_x,mp_y,radius,start_winkel,ende_winkel,
            out x1,out y1,out x2,out y2);
          Form1.hpglArc1[zg_Form1.zeileArc].x1 = x1;
          Form1.hpglArc1[zg_Form1.zeileArc].y1 = y1;
          Form1.hpglArc1[zg_Form1.zeileArc].x2 = x2;
          Form1.hpglArc1[zg_Form1.zeileArc].y2 = y2;
          zg_Form1.zeileMaster++;
          zg_Form1.zeileArc++;
        }
      } while (line1 != null && line1 != "51");

    } // Ende von ArcModule

    private static void LWPolylineModule(StreamReader reader)
    {
    }

    /// <summary>
    /// Liefert die Tiefezustellung für eine Ebene (hier ein String).
    /// Der Bereich 0-7 muss erkannt werden, für jede Angabe gibt es eine Tiefe, der Rest entspricht der ('zTief_layer_andere').
    /// </summary>
    /// <param name="layer">Ebene</param>
    private static double get_tiefe_layer(string layer)
    {
      // Only the exact strings "0" to "7" pick a zTief_layer entry; any other value, such as "8",
      // "12" or null, gets zTief_layer_andere.
      double layer_tief = variablen.zTief_layer_andere;
      if (layer == "0") layer_tief = variablen.zTief_layer[0];
      if (layer == "1") layer_tief = variablen.zTief_layer[1];
      if (layer == "2") layer_tief = variablen.zTief_layer[2];
      if (layer == "3") layer_tief = variablen.zTief_layer[3];
      if (layer == "4") layer_tief = variablen.zTief_layer[4];
      if (layer == "5") layer_tief = variablen.zTief_layer[5];
      if (layer == "6") layer_tief = variablen.zTief_layer[6];
      if (layer == "7") layer_tief = variablen.zTief_layer[7];
      return layer_tief;     
    }
  }
}
