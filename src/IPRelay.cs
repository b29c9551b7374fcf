/*
 * Runs a TCP relay with a form for control. Pressing Start launches a background thread that binds
 * a listener to the configured host and port, and for each accepted connection builds a Relay that
 * opens a new connection to the forward target and copies bytes both ways with asynchronous
 * receives. Live relays are kept in a locked list, so Stop, closing the form, or a relay whose two
 * sides have both closed can remove them. When Trace is checked, the relayed bytes are also shown
 * in the two text boxes, with AddText moving each write onto the UI thread.
 */
using System.Windows.Forms;
using System;
using System.Threading;
using System.Net;
using System.Net.Sockets;
using System.Text;
namespace IPRelay
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new IPRelay());
        }
    }

    public partial class IPRelay : Form
    {
        /// <summary>
        /// Created by ListenService on the listening thread and stopped and cleared by Stop on the
        /// UI thread.
        /// </summary>
        private TcpListener ClientTcpListener;
        /// <summary>
        /// Written on the UI thread and read by the accept loop on another thread, hence volatile.
        /// </summary>
        private volatile bool Stopping;
        private Thread listeningThread;
        private System.Collections.Generic.List<Relay> relaysList = new System.Collections.Generic.List<Relay>();

        /// <summary>
        /// These are read from relay threads so that a Relay can check the trace flag and pick the
        /// box to write into.
        /// </summary>
        public bool TraceChecked { get { return this.cbTrace.Checked; } }
        public TextBox FromData { get { return this.tbFromData; } }
        public TextBox ToData { get { return this.tbToData; } }

        public IPRelay()
        {
            InitializeComponent();

            // The build number counts days from the base date and the revision counts two-second
            // steps from midnight: Build 10 with Revision 1800 gives ten days later at 3600
            // seconds, one hour in.
            Version ver = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
            DateTime build_date;
            DateTime _1stJan2000 = new DateTime(2000, 1, 1);
            DateTime days = _1stJan2000.AddDays(ver.Build);
            build_date = days.AddSeconds(ver.Revision * 2);
            this.Text += ", Ver:" + ver.ToString() + " (" + build_date.ToString() + ")";
        }

        private void StartRelay(object client_sock)
        {
            // The constructor connects and starts both directions, or closes the client socket if
            // the connect fails; the relay is added to the list either way, so Stop disposes it.
            Relay relay = new Relay(Properties.Settings.Default.ToServer, Properties.Settings.Default.ToPort, client_sock as Socket, this);
            // The list is shared with Stop on the UI thread and with relays that end on their own.
            lock (relaysList) relaysList.Add(relay);
        }

        /// <summary>
        /// Called from a socket callback thread once both directions of that relay have closed.
        /// </summary>
        public void RemoveRelay(Relay relay)
        {
            lock (relaysList) relaysList.Remove(relay);
        }

        /// <summary>
        /// Body of the listening thread. AcceptSocket blocks, so setting Stopping alone does not
        /// end the loop; Stop closes the listener, which makes AcceptSocket throw a SocketException
        /// that ends the thread without a message. If the host name does not resolve, that is also
        /// a SocketException and is likewise not shown.
        /// </summary>
        private void ListenService()
        {
            try
            {
                // Reset here so that Start after an earlier Stop loops again.
                Stopping = false;
                ClientTcpListener = new TcpListener(Dns.GetHostAddresses(Properties.Settings.Default.FromServer)[0], Properties.Settings.Default.FromPort);
                ClientTcpListener.Start();
                while (Stopping == false)
                {
                    Socket client_sock = ClientTcpListener.AcceptSocket();
                    if (client_sock.Connected == true)
                    {
                        StartRelay(client_sock);
                    }
                }
            }
            catch(SocketException) {}
            catch(Exception ex)
            {
                // Other errors, for example a host that resolves to no address so that index 0
                // fails, are shown in the right box.
                AddText(ex.ToString(), tbToData);
            }
        }
        /// <summary>
        /// The flag is set before the listener is closed, so the loop sees it when AcceptSocket
        /// returns. A relay that calls RemoveRelay during this waits for the lock and then finds
        /// the list empty.
        /// </summary>
        void Stop()
        {
            Stopping = true;
            if (this.ClientTcpListener != null)
            {
                this.ClientTcpListener.Stop();
                // Cleared so a second Stop, such as when the form closes after pressing Stop,
                // skips this.
                this.ClientTcpListener = null;
            }
            lock (relaysList)
            {
                foreach (Relay iter in relaysList)
                {
                    iter.Dispose();
                }
                relaysList.Clear();
            }
        }
        void Start()
        {
            // Each Start makes a new thread, and the listener itself is built on that thread.
            listeningThread = new Thread(this.ListenService);
            listeningThread.Start();
        }
        private void buStart_Click(object sender, EventArgs e)
        {
            // The button caption holds the running state, and the "&" mnemonic marker must be part
            // of the comparison.
            if (buStart.Text == "&Start")
            {
                buStart.Text = "&Stop";
                Start();
            }
            else
            {
                buStart.Text = "&Start";
                Stop();
            }
        }

        private void buClear_Click(object sender, EventArgs e)
        {
            this.tbFromData.Clear();
            this.tbToData.Clear();
        }

        public void AddText(byte[] b, int l, TextBox tb)
        {
            // ASCII decoding turns each byte above 127 into "?".
            AddText(Encoding.ASCII.GetString(b, 0, l), tb);
        }
        /// <summary>
        /// On a non-UI thread, Invoke blocks the caller until the UI thread has appended the text.
        /// The form and the box are checked for disposal so no write is made after closing.
        /// </summary>
        public void AddText(string txt, TextBox tb)
        {
            MethodInvoker d = null;
            if (this.IsDisposed == false && this.Disposing == false)
            {
                if (this.InvokeRequired)
                {
                    if (d == null)
                    {
                        d = delegate
                        {
                            if (tb.Disposing == false && tb.IsDisposed == false)
                            {
                                tb.AppendText(txt);
                            }
                        };
                    }
                    this.Invoke(d);
                }
                else
                {
                    if (tb.Disposing == false && tb.IsDisposed == false) { tb.AppendText(txt); };
                }
            }
        }

        private void IPRelay_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The bound boxes update the settings as they are edited, so saving here keeps the
            // current addresses before the relays are torn down.
            Properties.Settings.Default.Save();
            this.Stop();
        }
    }
    /// <summary>
    /// Joins one accepted socket to one outbound TcpClient. Each direction has its own StateObject
    /// and buffer, and receives are re-armed from the callback until a zero-byte read.
    /// </summary>
    public class Relay
    {
        private System.Net.Sockets.TcpClient serverTcpClient = null;
        private Socket clientSocket = null;
        /// <summary>
        /// Counts the directions still open. Interlocked makes sure only the callback that takes
        /// the count to zero disposes the relay.
        /// </summary>
        private int openDirections = 2;
        private volatile bool disposed = false;
        private Thread clientThread = null;
        private Thread serverThread = null;
        IPRelay iprParent;


        public Relay(string srv_addr, int srv_port, Socket clientSock, IPRelay parent)
        {
            try
            {
                iprParent = parent;
                clientSocket = clientSock;
                // Both threads only arm the first BeginReceive and then exit; later reads run on
                // I/O callback threads.
                clientThread = new Thread(new ParameterizedThreadStart(StartReceive));
                serverThread = new Thread(new ParameterizedThreadStart(StartReceive));

                // Connects synchronously. If this throws, neither thread has been started.
                serverTcpClient = new TcpClient(srv_addr, srv_port);

                // The client direction reads the accepted socket and writes to the target, and
                // IsClient sends its trace to the left box.
                clientThread.Start(new StateObject(clientSock, serverTcpClient.Client, 1000, true));
                serverThread.Start(new StateObject(serverTcpClient.Client, clientSock, 1000, false));
            }
            catch (Exception ex)
            {
                clientSock.Close();
                iprParent.AddText(ex.ToString(), iprParent.ToData);
            }
}

        public void Dispose()
        {
            if (clientThread != null) clientThread.Abort();
            if (serverThread != null) serverThread.Abort();
            // Set before the sockets are closed, so that receives failing because of the close are
            // ignored in ReceiveCallback.
            disposed = true;
            // Closing both sockets ends the connections that are still open.
            if (clientSocket != null) clientSocket.Close();
            if (serverTcpClient != null) serverTcpClient.Close();
        }

        private void StartReceive(object obj)
        {
            try
            {
                StateObject tobj = obj as StateObject;
                // In a StateObject, clientSocket is the socket read from and serverSocket the one
                // written to, for either direction.
                tobj.clientSocket.BeginReceive(tobj.buffer, 0, tobj.BufferSize, SocketFlags.None, new AsyncCallback(ReceiveCallback), tobj);
            }
            catch (Exception ex)
            {
                iprParent.AddText(ex.ToString(), iprParent.ToData);
            }

        }

        private void ReceiveCallback(IAsyncResult ar)
        {
            try
            {
                StateObject tobj = (StateObject)ar.AsyncState;
                Socket handler = tobj.clientSocket;
                // Read data from the client socket.   
                int bytesRead;
                lock (tobj)
                {
                    bytesRead = handler.EndReceive(ar);
                }
                // A zero-byte read means the peer closed its side, so no further receive is armed
                // for this direction, and the close is passed on to the other peer. Once both
                // sides are closed, the relay ends.
                if (bytesRead > 0)
                {
                    // The send finishes before the next receive is armed, so the shared buffer is
                    // not overwritten mid-send and the byte order within a direction is kept.
                    SendDataToServer(tobj, bytesRead);
                    handler.BeginReceive(tobj.buffer, 0, tobj.BufferSize, 0, new AsyncCallback(ReceiveCallback), tobj);
                }
                else
                {
                    // Half-closes the other peer so it sees the end of stream while its own
                    // direction can still send.
                    tobj.serverSocket.Shutdown(SocketShutdown.Send);
                    if (Interlocked.Decrement(ref openDirections) == 0)
                    {
                        Dispose();
                        iprParent.RemoveRelay(this);
                    }
                }
            }
            // Dispose closed the socket under a pending receive: no error to show.
            catch (Exception) when (disposed) {}
            catch (Exception ex)
            {
                iprParent.AddText(ex.ToString(), iprParent.ToData);
            }
        }

        private void SendCallback(IAsyncResult ar)
        {
            try
            {
                Socket handler = (Socket)ar.AsyncState;
                handler.EndSend(ar);
            }
            catch (Exception ex)
            {

                iprParent.AddText(ex.ToString(), iprParent.ToData);
            }
        }

        private void SendDataToServer(StateObject state, int size)
        {
            try
            {
                // Same lock as the EndReceive call, one per direction.
                lock (state)
                {
                    // If the other socket is not connected, the chunk is not sent but is still
                    // traced.
                    if ((state.serverSocket != null) && (state.serverSocket.Connected == true))
                    {
                        state.serverSocket.Send(state.buffer, size, SocketFlags.None);
                    }
                    if (iprParent.TraceChecked)
                    {
                        iprParent.AddText(state.buffer, size, (state.IsClient ? iprParent.FromData : iprParent.ToData));
                    }
                }
            }
            catch (Exception ex)
            {
                iprParent.AddText(ex.ToString(), iprParent.ToData);
            }
        }

        /// <summary>
        /// State for one direction: the two sockets and a buffer that each receive fills with up to
        /// BufferSize bytes, 1000 as used in Relay.
        /// </summary>
        class StateObject
        {
            public Socket clientSocket;
            public Socket serverSocket;
            public byte[] buffer;
            public int BufferSize { get; set; }
            public bool IsClient { get; set; }

            public StateObject(Socket sock_client, Socket sock_server, int buff_size, bool client)
            {
                clientSocket = sock_client;
                serverSocket = sock_server;
                BufferSize = buff_size;
                IsClient = client;
                buffer = new byte[BufferSize];
            }
        }
    }
}
