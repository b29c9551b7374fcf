using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// Properties.Settings.Default is shared by the whole process.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace IPRelay.Tests
{
    // Each test drives a shown IPRelay form through its named controls, with real sockets on
    // 127.0.0.1, and closes it at the end, which saves the settings as the program does.
    public class JobTests : IDisposable
    {
        static JobTests()
        {
            // Keep the settings these tests save out of the user's own.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName);
        }

        private readonly global::IPRelay.IPRelay form = new global::IPRelay.IPRelay();
        private TcpListener target;

        public JobTests()
        {
            form.Show();
        }

        public void Dispose()
        {
            form.Close();
            if (target != null) target.Stop();
        }

        private T Find<T>(string name, Form on = null) where T : Control
        {
            return (T)(on ?? form).Controls.Find(name, true).Single();
        }

        private TextBox Left { get { return Find<TextBox>("tbFromData"); } }
        private TextBox Right { get { return Find<TextBox>("tbToData"); } }

        private static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        // A TCP server that answers every chunk it receives with the same text upper-cased, and
        // closes the connection when the other side closes its own.
        private int StartTarget(int port = 0)
        {
            target = new TcpListener(IPAddress.Loopback, port);
            target.Start();
            TcpListener listener = target;
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        Socket sock = listener.AcceptSocket();
                        new Thread(() =>
                        {
                            var buffer = new byte[4096];
                            int n;
                            while ((n = sock.Receive(buffer)) > 0)
                            {
                                sock.Send(Encoding.ASCII.GetBytes(Encoding.ASCII.GetString(buffer, 0, n).ToUpperInvariant()));
                            }
                            sock.Close();
                        }) { IsBackground = true }.Start();
                    }
                }
                catch (SocketException) { }
            }) { IsBackground = true }.Start();
            return ((IPEndPoint)target.LocalEndpoint).Port;
        }

        // Types Listen and Forward to as a person would, sets Trace and presses Start.
        private int StartRelay(int toPort, bool trace)
        {
            int port = FreePort();
            Find<TextBox>("tbFromServer").Text = "127.0.0.1";
            Find<TextBox>("tbFromPort").Text = port.ToString();
            Find<TextBox>("tbToServer").Text = "127.0.0.1";
            Find<TextBox>("tbToPort").Text = toPort.ToString();
            Find<CheckBox>("cbTrace").Checked = trace;
            Find<Button>("buStart").PerformClick();
            return port;
        }

        // The relay marshals text to the window with Invoke, so waiting keeps its messages flowing.
        private static void WaitFor(Func<bool> done, double seconds = 10)
        {
            for (DateTime until = DateTime.Now.AddSeconds(seconds); !done() && DateTime.Now < until; )
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        // The listener starts on its own thread, so the first connection may have to wait for it.
        private static Socket Connect(int port)
        {
            for (DateTime until = DateTime.Now.AddSeconds(10); ; Thread.Sleep(50))
            {
                var sock = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                try
                {
                    sock.Connect(IPAddress.Loopback, port);
                    return sock;
                }
                catch (SocketException)
                {
                    sock.Close();
                    if (DateTime.Now > until) throw;
                }
            }
        }

        private static string Exchange(Socket sock, string text)
        {
            sock.Send(Encoding.ASCII.GetBytes(text));
            var received = new StringBuilder();
            var buffer = new byte[4096];
            WaitFor(() =>
            {
                while (sock.Available > 0) received.Append(Encoding.ASCII.GetString(buffer, 0, sock.Receive(buffer)));
                return received.Length >= text.Length;
            });
            return received.ToString();
        }

        // What the relay sends next; 0 when it has closed the connection.
        private static int Receive(Socket sock)
        {
            sock.ReceiveTimeout = 5000;
            return sock.Receive(new byte[1]);
        }

        [Fact]
        public void StartOpensTheWindowWithVersionAndBuildDateInItsTitle()
        {
            var assembly = typeof(global::IPRelay.IPRelay).Assembly;
            var main = new Thread(() => assembly.EntryPoint.Invoke(null, null));
            main.SetApartmentState(ApartmentState.STA);
            main.Start();
            Form started = null;
            WaitFor(() => (started = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != form)) != null);
            string title = (string)started.Invoke((Func<string>)(() => started.Text));
            started.Invoke((Action)started.Close);
            main.Join();

            Match match = Regex.Match(title, @"^IPRelay, Ver:(.+) \((.+)\)$");
            Assert.Equal(assembly.GetName().Version.ToString(), match.Groups[1].Value);
            // The compiler stamps the version as it builds, just before the file is written.
            DateTime written = File.GetLastWriteTime(assembly.Location);
            Assert.InRange(DateTime.Parse(match.Groups[2].Value), written.AddMinutes(-5), written);
        }

        [Fact]
        public void RelayCarriesTwoConnectionsAtOnceBothWays()
        {
            int port = StartRelay(StartTarget(), false);
            using (Socket first = Connect(port))
            using (Socket second = Connect(port))
            {
                // More than one 1000-byte buffer, so it crosses in several chunks.
                string large = new string('x', 2500);
                Assert.Equal(large.ToUpperInvariant(), Exchange(first, large));
                Assert.Equal("SECOND", Exchange(second, "second"));

                // Closing one side reaches the target, and the target's close comes back.
                first.Shutdown(SocketShutdown.Send);
                Assert.Equal(0, Receive(first));
            }
        }

        [Fact]
        public void TraceShowsEachSideInItsOwnPaneOnlyWhenChecked()
        {
            int port = StartRelay(StartTarget(), true);
            using (Socket sock = Connect(port)) Assert.Equal("PING", Exchange(sock, "ping"));
            WaitFor(() => Right.Text.Length > 0);
            Assert.Equal("ping", Left.Text);
            Assert.Equal("PING", Right.Text);

            Find<CheckBox>("cbTrace").Checked = false;
            using (Socket sock = Connect(port)) Assert.Equal("PONG", Exchange(sock, "pong"));
            WaitFor(() => false, 0.5); // time for any trace to arrive
            Assert.Equal("ping", Left.Text);
            Assert.Equal("PING", Right.Text);
        }

        [Fact]
        public void ClearEmptiesBothPanes()
        {
            Left.Text = "from";
            Right.Text = "to";
            Find<Button>("buClear").PerformClick();
            Assert.Equal("", Left.Text + Right.Text);
        }

        [Fact]
        public void StopRefusesNewConnectionsAndStartListensAgain()
        {
            var button = Find<Button>("buStart");
            int port = StartRelay(StartTarget(), false);
            Assert.Equal("&Stop", button.Text);
            Socket open = Connect(port);
            Assert.Equal("OPEN", Exchange(open, "open"));

            // Stop also ends the connections that are still open, without an error.
            button.PerformClick();
            Assert.Equal("&Start", button.Text);
            Assert.Equal(0, Receive(open));
            WaitFor(() => false, 0.5);
            Assert.Equal("", Right.Text);
            Assert.Throws<SocketException>(() => new TcpClient("127.0.0.1", port));

            button.PerformClick();
            using (Socket sock = Connect(port)) Assert.Equal("AGAIN", Exchange(sock, "again"));
        }

        [Fact]
        public void ErrorsOfTargetAndListenHost()
        {
            // Nothing listens on the Forward port: the exception's text goes to the right pane,
            // and the relay goes on for the next connection.
            int toPort = FreePort();
            int port = StartRelay(toPort, false);
            using (Connect(port)) WaitFor(() => Right.Text.Length > 0);
            Assert.Contains("System.Net.Sockets.SocketException", Right.Text);
            StartTarget(toPort);
            using (Socket sock = Connect(port)) Assert.Equal("ON", Exchange(sock, "on"));

            // A Listen host that does not resolve ends listening without a message.
            Find<Button>("buStart").PerformClick();
            Find<Button>("buClear").PerformClick();
            Find<TextBox>("tbFromServer").Text = "unresolvable.invalid";
            Find<Button>("buStart").PerformClick();
            WaitFor(() => false, 1); // time for the lookup to fail
            Assert.Equal("", Left.Text + Right.Text);
        }

        [Fact]
        public void SettingsAreSavedOnCloseAndShownAtTheNextStart()
        {
            string fromPort = FreePort().ToString(), toPort = FreePort().ToString();
            bool trace = !Find<CheckBox>("cbTrace").Checked;
            Find<TextBox>("tbFromServer").Text = "localhost";
            Find<TextBox>("tbFromPort").Text = fromPort;
            Find<TextBox>("tbToServer").Text = "localhost";
            Find<TextBox>("tbToPort").Text = toPort;
            Find<CheckBox>("cbTrace").Checked = trace;
            form.Close();

            // Drop what is held in memory, as a new start of the program would.
            var settings = (ApplicationSettingsBase)form.GetType().Assembly.GetType("IPRelay.Properties.Settings").GetProperty("Default").GetValue(null);
            settings.Reload();
            using (var next = new global::IPRelay.IPRelay())
            {
                next.Show();
                Assert.Equal("localhost", Find<TextBox>("tbFromServer", next).Text);
                Assert.Equal(fromPort, Find<TextBox>("tbFromPort", next).Text);
                Assert.Equal("localhost", Find<TextBox>("tbToServer", next).Text);
                Assert.Equal(toPort, Find<TextBox>("tbToPort", next).Text);
                Assert.Equal(trace, Find<CheckBox>("cbTrace", next).Checked);
            }
        }
    }
}
