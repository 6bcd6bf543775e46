using Newtonsoft.Json;
using System.Linq;
using System.Net;
using System.Net.Sockets;

namespace LanleVia.Common
{
    public class SocketClient
    {
        private Socket _client;
        private IPEndPoint _ip;
        private string _cmd;
        private byte[] _received = new byte[0];
        public DelegateMsg OnReceive;

        /// <summary>
        /// The constructor connects at once. It throws if the IP text cannot be parsed or the
        /// server cannot be reached.
        /// </summary>
        public SocketClient(string ip, int port, string command=null)
        {
            _cmd = command;
            _ip = new IPEndPoint(IPAddress.Parse(ip), port);
            Connect();
        }

        public void Connect() {
            _client = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            _client.Connect(_ip);
            if(Connected)
                Recive();
        }
        

        /// <summary>
        /// Any failure in connecting, serializing or sending is caught and dropped, so the caller
        /// gets no error.
        /// </summary>
        public void Send(object data, string cmd = "ADD")
        {
            try
            {
                if(!Connected)
                    Connect();
                var nt = new NetMsg
                {
                    cmd = cmd,
                    data = data
                };
                string msg = JsonConvert.SerializeObject(nt);
                // The send is asynchronous and its completion callback does nothing.
                _client.BeginSend(System.Text.Encoding.UTF8.GetBytes(msg), 0, System.Text.Encoding.UTF8.GetBytes(msg).Length, SocketFlags.None, r => { }, null);
            }
            catch {
            }
            
        }

        public void Recive() {

            byte[] data = new byte[1024];

            // The callback adds each completed read of up to 1024 bytes to what is received and
            // parses each whole JSON NetMsg in it; the rest waits for the next read, which it
            // then starts.
            _client.BeginReceive(data, 0, data.Length, SocketFlags.None, nu => {
                int length;
                try
                {
                    length = _client.EndReceive(nu);
                }
                catch
                {
                    // The socket was closed or reset during the read, so the read loop stops here.
                    return;
                }
                // A zero-length read means the remote side has closed, so the read loop stops
                // here.
                if (length == 0)
                    return;
                _received = _received.Concat(data.Take(length)).ToArray();

                for (int size; (size = MessageLength(_received)) > 0; _received = _received.Skip(size).ToArray())
                {
                    string json = System.Text.Encoding.UTF8.GetString(_received, 0, size);
                    if (OnReceive != null)
                    {
                        NetMsg c = JsonConvert.DeserializeObject<NetMsg>(json);
                        OnReceive(c.data, c.cmd);
                    }
                }
                Recive();
            }, null);
        }

        /// <summary>
        /// The byte length of the first whole JSON object in bytes, or 0 while it is not all there.
        /// Braces and quotes are single bytes in UTF-8, so the bytes are scanned as they are.
        /// </summary>
        private static int MessageLength(byte[] bytes)
        {
            int depth = 0;
            bool quoted = false;
            for (int i = 0; i < bytes.Length; i++)
            {
                if (quoted)
                {
                    if (bytes[i] == '\\')
                        i++;
                    else if (bytes[i] == '"')
                        quoted = false;
                }
                else if (bytes[i] == '"')
                    quoted = true;
                else if (bytes[i] == '{')
                    depth++;
                else if (bytes[i] == '}' && --depth == 0)
                    return i + 1;
            }
            return 0;
        }


        /// <summary>
        /// 是否连接
        /// </summary>
        public bool Connected
        {
            get
            {
                return true;
            }
        }
        public void Close() {
            _client.Shutdown(SocketShutdown.Both);
            // Close(2) waits up to 2 seconds for queued data to be sent before it releases the
            // socket.
            _client.Close(2);
        }
    }
}
