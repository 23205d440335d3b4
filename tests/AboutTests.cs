/*
 * xUnit tests drive the About dialog through the real main window. Both tests set DRARETRA_API
 * before constructing DrareTra, because its HttpClient reads the variable only then. OpenAbout
 * polls with a WinForms timer, since ShowDialog blocks the test thread inside a modal loop until
 * the dialog closes.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace DorveTro.Tests
{
    public class AboutTests
    {
        private static string FreeAddress()
        {
            // Port 0 lets the operating system pick a free port. The probe stops at once, so
            // nothing listens there until a test binds the address.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return "http://127.0.0.1:" + port + "/";
        }

        // Clicks About in the main window, waits until ready holds, then reads the dialog and clicks its Close button.
        private static string[] OpenAbout(DrareTra main, Func<Form, bool> ready)
        {
            string[] seen = null;
            DateTime until = DateTime.Now.AddSeconds(20);
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    Form about = Application.OpenForms["About"];
                    // Once the dialog is open, the tick waits until ready holds. After the
                    // 20-second deadline it reads the dialog anyway, so a stuck test fails on its
                    // asserts instead of hanging.
                    if (about == null || !ready(about) && DateTime.Now < until) return;
                    timer.Stop();
                    seen = new[] { about.Controls["lblAboutVersion"].Text, about.Controls["rtbAboutInfo"].Text };
                    ((Button)about.Controls["btnAboutClose"]).PerformClick();
                };
                timer.Start();
                main.Show();
                // ShowDialog runs a modal message loop in which the timer still ticks, so this
                // call returns only after the Close button has been clicked.
                main.MainMenuStrip.Items["aboutToolStripMenuItem"].PerformClick();
            }
            Assert.Null(Application.OpenForms["About"]);
            return seen;
        }

        [Fact]
        public void AboutShowsVersionAndEveryLineOfTheApiAnswer()
        {
            string address = FreeAddress();
            using (var api = new HttpListener())
            {
                api.Prefixes.Add(address);
                api.Start();
                // Only the first request is served. Any path other than the about path gets a 404
                // with an empty body.
                api.GetContextAsync().ContinueWith(t =>
                {
                    HttpListenerContext context = t.Result;
                    byte[] body = Encoding.UTF8.GetBytes(context.Request.Url.AbsolutePath == "/api/v4/app/getabout" ? "first line\nsecond line" : "");
                    context.Response.StatusCode = body.Length > 0 ? 200 : 404;
                    context.Response.OutputStream.Write(body, 0, body.Length);
                    context.Response.Close();
                });
                Environment.SetEnvironmentVariable("DRARETRA_API", address);
                using (var main = new DrareTra())
                {
                    string[] seen = OpenAbout(main, about => about.Controls["rtbAboutInfo"].Text != "");
                    Assert.Equal("Version: 1.0.0.0", seen[0]);
                    Assert.Contains("first line", seen[1]);
                    Assert.Contains("second line", seen[1]);
                }
            }
        }

        [Fact]
        public void FailedRequestKeepsVersionAndGoesToTheLog()
        {
            Environment.SetEnvironmentVariable("DRARETRA_API", FreeAddress());
            using (var main = new DrareTra())
            {
                // Nothing listens on the free port, so the info box stays empty. The dialog counts
                // as ready once the main window's log has text.
                string[] seen = OpenAbout(main, about => main.Controls["txtLog"].Text != "");
                Assert.Equal("Version: 1.0.0.0", seen[0]);
                Assert.Equal("", seen[1]);
                // The failure is logged under the exception's type name, and the main window stays
                // open.
                Assert.StartsWith(typeof(HttpRequestException).FullName, main.Controls["txtLog"].Text);
                Assert.False(main.IsDisposed);
            }
        }
    }
}
