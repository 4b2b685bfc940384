/*
 * Checks over HTTP whether an update exists, reads the version text file from the net and compares
 * its version with the local one. Results go into static fields of variablen, so the calls must
 * follow an order. version_vorhanden sets version_text_vorhanden. lese_version_txt downloads only
 * when that flag is true and fills the line fields. msi_vorhanden and ist_die_version_neuer then
 * use those lines.
 */
using Microsoft.Win32;
using System;
using System.Net;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace nc_hpgl
{
    class Updater
    {
        // -- ist ein File im Internet vorhanden ?? --
        public static bool IsReachableUri(string uriInput)
        {
            bool lb_hin;

            WebRequest webRequest;
            // Create sits outside the try, so a malformed address throws out of this method
            // instead of returning false.
            webRequest = WebRequest.Create(uriInput);
            webRequest.Timeout = 15000; //Timeout n Millisek.
            try
            {
                // Only getting an answer matters, so the response is closed at once; any
                // exception, including the 15 second timeout, gives false.
                webRequest.GetResponse().Close();
                lb_hin = true;
            }
            catch (Exception)
            {
                lb_hin = false;
            }
            return lb_hin;
        }

        // -- ist die reine Version-txt vorhanden ??   --
        public static bool version_vorhanden()
        {
            // The result is stored as well as returned because lese_version_txt reads the flag
            // instead of checking the address again.
            if (IsReachableUri(variablen.url_version_file))
            {
                variablen.version_text_vorhanden = true;
                return true;
            }
            else
            {
                variablen.version_text_vorhanden = false;
                return false;
            }
        }

        // -- ist die  Installationsdateien im Netz vorhanden / von der Version im Netz--
        public static bool msi_vorhanden()
        {
            // --setzt sich zusammen aus der Downloadadresse und dem dateinamen
            if (IsReachableUri(variablen.url_version_zeile_2 + variablen.url_version_zeile_3))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        // -- lese die Version aus der Versions-Datei im Netz --
        public static void lese_version_txt()
        {
            System.Net.HttpWebRequest httprequest = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(variablen.url_version_file);
            httprequest.ContentType = "application/x-www-form-urlencoded; charset=UTF-8";
            httprequest.Method = "POST";
            httprequest.ContentLength = 0;
            // Cleared first so that comment lines from an earlier call are not appended to.
            variablen.url_kommentar = "";
            if (variablen.version_text_vorhanden == true)
            {
                using (System.Net.WebResponse httpResponse = httprequest.GetResponse())
                {
                    using (Stream stream = httpResponse.GetResponseStream())
                    {
                        using (StreamReader streamReader = new StreamReader(stream, Encoding.UTF8))
                        {
                            variablen.url_version_zeile_1 = streamReader.ReadLine();
                            variablen.url_version_zeile_2 = streamReader.ReadLine();
                            variablen.url_version_zeile_3 = streamReader.ReadLine();
                            variablen.url_version_zeile_4 = streamReader.ReadLine();
                            variablen.url_version_zeile_merker = streamReader.ReadLine();
                            while (variablen.url_version_zeile_merker != null)
                            {
                                variablen.url_kommentar = variablen.url_kommentar + variablen.url_version_zeile_merker + "\r\n";
                                variablen.url_version_zeile_merker = streamReader.ReadLine();
                            }
                        } // end of using streamReader
                    } // end of using stream
                } // end of using response
            }
            else
            {
                // new Version can't parse these placeholders, so ist_die_version_neuer must only
                // run after a successful read.
                variablen.url_version_zeile_1 = "leer 1";
                variablen.url_version_zeile_2 = "leer 2";
                variablen.url_version_zeile_3 = "leer 3";
                variablen.url_version_zeile_4 = "leer 4";
                variablen.url_version_zeile_merker = "kein Komentar in Variablen.txt gefunden";
            }
        }

        // -- vergleicht die Version lokal und im Netz --
        public static bool ist_die_version_neuer()
        {
            Version v_lok = new Version(variablen.Version);
            Version v_netz = new Version(variablen.url_version_zeile_1);
            if (v_netz > v_lok)
                return true;
            else
                return false;
        }
    }
}
