/*
 * Runs the update check against a local HTTP server that serves a version file, covering a newer
 * version, the installed one and an unreachable server; the version URL is pointed at that server
 * and restored afterwards.
 */
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Xunit;

namespace nc_hpgl
{
    public class UpdaterTests
    {
        [Fact]
        public void Update_suchen_meldet_neuere_aktuelle_und_unerreichbare_Version()
        {
            // Port 0 lets the system pick a free port; the listener is stopped at once so
            // HttpListener can take it.
            TcpListener frei = new TcpListener(IPAddress.Loopback, 0);
            frei.Start();
            string basis = "http://127.0.0.1:" + ((IPEndPoint)frei.LocalEndpoint).Port + "/";
            frei.Stop();
            string version = "0.1.3.0";
            HttpListener server = new HttpListener();
            server.Prefixes.Add(basis);
            server.Start();
            // Answers every request with the same reply, reading version each time, so changing it
            // below switches the result; closing the server ends the loop through
            // HttpListenerException.
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        HttpListenerContext anfrage = server.GetContext();
                        // Reply lines: version, base address, installer name, then comment lines;
                        // the expected download link is base address plus name.
                        byte[] antwort = Encoding.UTF8.GetBytes(version + "\r\n" + basis + "\r\nsetup_nc-hpgl.msi\r\n-\r\nKommentar 1\r\nKommentar 2\r\n");
                        anfrage.Response.OutputStream.Write(antwort, 0, antwort.Length);
                        anfrage.Response.Close();
                    }
                }
                catch (HttpListenerException) { }
            }) { IsBackground = true }.Start();
            string alt = variablen.url_version_file;
            variablen.url_version_file = basis + "Aktuelle_Version.txt";
            try
            {
                using (Form1 form = new Form1())
                {
                    string neuer = form.update_suchen();
                    Assert.True(variablen.version_neuer);
                    Assert.Contains("0.1.3.0", neuer);
                    Assert.Contains("Kommentar 1\r\nKommentar 2", neuer);
                    Assert.Contains(basis + "setup_nc-hpgl.msi", neuer);

                    // Same as the installed version, so update_suchen reports it as current.
                    version = variablen.Version;
                    Assert.Contains("aktuell", form.update_suchen());
                    Assert.False(variablen.version_neuer);

                    // After closing, the request fails and the unreachable message is returned.
                    server.Close();
                    Assert.Contains("nicht erreichbar", form.update_suchen());
                }
            }
            finally
            {
                variablen.url_version_file = alt;
            }
        }

        [Fact]
        public void Hilfe_Texte_sind_eingebettet()
        {
            Assert.Contains("nc-hpgl", Properties.Resources.Hilfe_Kontakt);
            Assert.Contains("G-Code", Properties.Resources.Hilfe_Ueber);
        }
    }
}
