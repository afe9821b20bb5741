// Stand-in for the device's infrared sockets (System.Net.Sockets.IrDA*), carried over loopback
// TCP. The environment setting IRDA_PEER names the one device that discovery finds (none when
// unset); the listener listens on 127.0.0.1 at the port in IRDA_PORT, where clients connect.
using System.IO;
using System.Net;
using System.Text;

namespace System.Net.Sockets
{
    public class IrDADeviceInfo
    {
        internal IrDADeviceInfo(string name)
        {
            DeviceName = name;
            DeviceID = Encoding.UTF8.GetBytes(name);
        }

        public string DeviceName { get; private set; }
        public byte[] DeviceID { get; private set; }
    }

    public class IrDAEndPoint
    {
        public IrDAEndPoint(byte[] deviceID, string serviceName)
        {
            DeviceID = deviceID;
            ServiceName = serviceName;
        }

        public byte[] DeviceID { get; private set; }
        public string ServiceName { get; private set; }
    }

    public class IrDAClient
    {
        private TcpClient tcp;

        public IrDAClient()
        {
        }

        /// <summary>
        /// Connects to the service; SocketException when nobody listens.
        /// </summary>
        public IrDAClient(string service)
        {
            tcp = new TcpClient();
            tcp.Connect(IPAddress.Loopback, Port);
        }

        internal IrDAClient(TcpClient tcp, string remoteName)
        {
            this.tcp = tcp;
            RemoteMachineName = remoteName;
        }

        public string RemoteMachineName { get; private set; }

        internal static int Port
        {
            get
            {
                int port;
                if (!int.TryParse(Environment.GetEnvironmentVariable("IRDA_PORT"), out port))
                    throw new SocketException((int)SocketError.AddressNotAvailable);
                return port;
            }
        }

        public IrDADeviceInfo[] DiscoverDevices(int maxDevices)
        {
            string peer = Environment.GetEnvironmentVariable("IRDA_PEER");
            if (String.IsNullOrEmpty(peer) || maxDevices < 1)
                return new IrDADeviceInfo[0];
            return new IrDADeviceInfo[] { new IrDADeviceInfo(peer) };
        }

        public Stream GetStream()
        {
            return tcp.GetStream();
        }

        public void Close()
        {
            if (tcp != null)
                tcp.Close();
        }
    }

    public class IrDAListener
    {
        private IrDAEndPoint endPoint;
        private TcpListener tcp;

        public IrDAListener(IrDAEndPoint endPoint)
        {
            this.endPoint = endPoint;
        }

        public void Start()
        {
            tcp = new TcpListener(IPAddress.Loopback, IrDAClient.Port);
            tcp.Start();
        }

        public IrDAClient AcceptIrDAClient()
        {
            return new IrDAClient(tcp.AcceptTcpClient(), Encoding.UTF8.GetString(endPoint.DeviceID));
        }

        public bool Pending()
        {
            return tcp.Pending();
        }

        public void Stop()
        {
            tcp.Stop();
        }
    }
}
