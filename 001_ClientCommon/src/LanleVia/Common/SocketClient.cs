using Newtonsoft.Json;
using System.Net;
using System.Net.Sockets;

namespace LanleVia.Common
{
    public class SocketClient
    {
        private Socket _client;
        private IPEndPoint _ip;
        private string _cmd;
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

            // The callback parses each completed read of up to 1024 bytes as one JSON NetMsg. It
            // then starts the next read.
            _client.BeginReceive(data, 0, data.Length, SocketFlags.None, nu => {
                int length = _client.EndReceive(nu);
                // A zero-length read means the remote side has closed, so the read loop stops
                // here.
                if (length == 0)
                    return;
                string html = System.Text.Encoding.UTF8.GetString(data, 0, length);

                if (OnReceive != null)
                {
                    NetMsg c = JsonConvert.DeserializeObject<NetMsg>(html);
                    OnReceive(c.data, c.cmd);
                }
                Recive();
            }, null);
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
