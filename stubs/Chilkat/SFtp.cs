// Stand-in for Chilkat.SFtp from the commercial Chilkat .NET library, which is not served.
// Only the members the code calls (Clientlogin.Serverfiledownload) are here; the SFTP work is
// handed on to SSH.NET. Like Chilkat, each call returns false on failure and leaves the reason
// in LastErrorText instead of throwing.
using System;
using System.IO;
using System.Net.Sockets;
using Renci.SshNet;

namespace Chilkat
{
    public class SFtp : IDisposable
    {
        private string mcHost;
        private int mnPort;
        private SftpClient moClient;

        public string LastErrorText { get; private set; } = string.Empty;

        public int ConnectTimeoutMs { get; set; } = 30000;

        public int IdleTimeoutMs { get; set; }

        // The component's own licence check: a stand-in passes no licence check, so it always refuses.
        public bool UnlockComponent(string unlockCode)
        {
            LastErrorText = "The component is not unlocked.";
            return false;
        }

        // Checks that the host answers on the port. SSH.NET opens the SSH session together with
        // the login, so the session itself is opened by AuthenticatePw.
        public bool Connect(string hostname, int port)
        {
            try
            {
                using (TcpClient loTcp = new TcpClient())
                {
                    IAsyncResult loResult = loTcp.BeginConnect(hostname, port, null, null);
                    if (!loResult.AsyncWaitHandle.WaitOne(ConnectTimeoutMs > 0 ? ConnectTimeoutMs : System.Threading.Timeout.Infinite))
                    {
                        LastErrorText = "Connect to " + hostname + ":" + port + " timed out.";
                        return false;
                    }
                    loTcp.EndConnect(loResult);
                }
                mcHost = hostname;
                mnPort = port;
                LastErrorText = string.Empty;
                return true;
            }
            catch (Exception loException)
            {
                LastErrorText = loException.Message;
                return false;
            }
        }

        public bool AuthenticatePw(string login, string password)
        {
            if (mcHost == null)
            {
                LastErrorText = "Not connected: call Connect first.";
                return false;
            }
            try
            {
                CloseClient();
                moClient = new SftpClient(mcHost, mnPort, login, password);
                if (ConnectTimeoutMs > 0)
                {
                    moClient.ConnectionInfo.Timeout = TimeSpan.FromMilliseconds(ConnectTimeoutMs);
                }
                if (IdleTimeoutMs > 0)
                {
                    moClient.OperationTimeout = TimeSpan.FromMilliseconds(IdleTimeoutMs);
                }
                moClient.Connect();
                LastErrorText = string.Empty;
                return true;
            }
            catch (Exception loException)
            {
                LastErrorText = loException.Message;
                CloseClient();
                return false;
            }
        }

        // SSH.NET starts the SFTP subsystem when the client connects; this checks it is up.
        public bool InitializeSftp()
        {
            if (moClient == null || !moClient.IsConnected)
            {
                LastErrorText = "Not authenticated: call AuthenticatePw first.";
                return false;
            }
            LastErrorText = string.Empty;
            return true;
        }

        public bool DownloadFileByName(string remoteFilePath, string localFilePath)
        {
            if (moClient == null || !moClient.IsConnected)
            {
                LastErrorText = "The SFTP session is not open.";
                return false;
            }
            try
            {
                using (FileStream loStream = new FileStream(localFilePath, FileMode.Create, FileAccess.Write))
                {
                    moClient.DownloadFile(remoteFilePath, loStream);
                }
                LastErrorText = string.Empty;
                return true;
            }
            catch (Exception loException)
            {
                LastErrorText = loException.Message;
                return false;
            }
        }

        public void Dispose()
        {
            CloseClient();
        }

        private void CloseClient()
        {
            if (moClient != null)
            {
                if (moClient.IsConnected)
                {
                    moClient.Disconnect();
                }
                moClient.Dispose();
                moClient = null;
            }
        }
    }
}
