using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Backend.Tests
{
    /// <summary>The site root the hosted service runs in and writes into (ZendaDor/src/ZendaDor), found above the test's folder.</summary>
    static class Site
    {
        public static readonly string Root = Find();

        static string Find()
        {
            for (var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); dir != null; dir = dir.Parent)
            {
                string site = Path.Combine(dir.FullName, "ZendaDor", "src", "ZendaDor");
                if (Directory.Exists(site)) return site;
            }
            throw new DirectoryNotFoundException("ZendaDor/src/ZendaDor");
        }
    }

    static class Listeners
    {
        /// <summary>A 127.0.0.1 port that no one listens on now.</summary>
        public static int FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }
    }

    /// <summary>An HTTP listener for one test on a 127.0.0.1 address; answers each request with the given text and keeps the requests.</summary>
    sealed class HttpSink : IDisposable
    {
        public sealed class Request
        {
            public string Path, RawUrl, Action, Body;
            public NameValueCollection Query;
        }

        readonly HttpListener listener;
        public readonly string Url;
        public readonly List<Request> Requests = new List<Request>();

        /// <summary>On a free port: the address is <see cref="Url"/>.</summary>
        public HttpSink(Func<Request, string> answer) : this("http://127.0.0.1:" + Listeners.FreePort() + "/", answer) { }

        /// <summary>On the given prefix; if another test holds its port, waits for it to be free.</summary>
        public HttpSink(string prefix, Func<Request, string> answer)
        {
            Url = prefix;
            for (int i = 0; ; i++)
            {
                listener = new HttpListener();
                listener.Prefixes.Add(prefix);
                try
                {
                    listener.Start();
                    break;
                }
                catch (Exception) when (i < 240)
                {
                    listener.Close();
                    Thread.Sleep(500);   // another test holds the port
                }
            }
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        HttpListenerContext context = listener.GetContext();
                        var request = new Request { Path = context.Request.Url.AbsolutePath, RawUrl = context.Request.RawUrl, Query = context.Request.QueryString,
                            Action = (context.Request.Headers["SOAPAction"] ?? "").Trim('"') };
                        using (var reader = new StreamReader(context.Request.InputStream)) request.Body = reader.ReadToEnd();
                        lock (Requests) Requests.Add(request);
                        byte[] bytes = Encoding.UTF8.GetBytes(answer(request));
                        context.Response.ContentType = request.Action.Length > 0 ? "text/xml; charset=utf-8" : "application/json";
                        context.Response.ContentLength64 = bytes.Length;
                        context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                        context.Response.Close();
                    }
                }
                catch (Exception)
                {
                    // the listener was stopped
                }
            }) { IsBackground = true }.Start();
        }

        /// <summary>The first request, waiting up to the given time for it; null when none came.</summary>
        public Request First(int milliseconds)
        {
            for (int waited = 0; ; waited += 100)
            {
                lock (Requests) if (Requests.Count > 0) return Requests[0];
                if (waited >= milliseconds) return null;
                Thread.Sleep(100);
            }
        }

        public void Dispose()
        {
            listener.Close();
        }
    }

    /// <summary>
    /// An SMTP listener on 127.0.0.1:2525 (Web.config's mailSettings) for one test: takes every mail
    /// sent to it while it lives. The port is shared with other tests, so it waits for it to be free.
    /// </summary>
    sealed class SmtpSink : IDisposable
    {
        sealed class Mail
        {
            public readonly List<string> Recipients = new List<string>();   // the RCPT TO lines
            public string Text;   // headers and body, as sent after DATA
        }

        readonly TcpListener listener;
        readonly List<Mail> mails = new List<Mail>();

        public SmtpSink()
        {
            for (int i = 0; ; i++)
            {
                try
                {
                    listener = new TcpListener(IPAddress.Loopback, 2525);
                    listener.Start();
                    break;
                }
                catch (SocketException) when (i < 240)
                {
                    Thread.Sleep(500);
                }
            }
            new Thread(Serve) { IsBackground = true }.Start();
        }

        // speaks just enough SMTP to accept the messages of each connection
        void Serve()
        {
            try
            {
                while (true)
                {
                    using (TcpClient client = listener.AcceptTcpClient())
                    using (var stream = client.GetStream())
                    using (var reader = new StreamReader(stream, Encoding.ASCII))
                    using (var writer = new StreamWriter(stream, Encoding.ASCII) { NewLine = "\r\n", AutoFlush = true })
                    {
                        writer.WriteLine("220 sink ready");
                        var mail = new Mail();
                        string line;
                        while ((line = reader.ReadLine()) != null)
                        {
                            string command = line.ToUpperInvariant();
                            if (command.StartsWith("DATA"))
                            {
                                writer.WriteLine("354 go on");
                                var text = new StringBuilder();
                                while ((line = reader.ReadLine()) != null && line != ".") text.AppendLine(line.StartsWith("..") ? line.Substring(1) : line);
                                mail.Text = text.ToString();
                                lock (mails) mails.Add(mail);
                                mail = new Mail();
                                writer.WriteLine("250 queued");
                            }
                            else if (command.StartsWith("RCPT TO:")) { mail.Recipients.Add(line); writer.WriteLine("250 ok"); }
                            else if (command.StartsWith("QUIT")) { writer.WriteLine("221 bye"); break; }
                            else writer.WriteLine("250 ok");
                        }
                    }
                }
            }
            catch (Exception)
            {
                // the listener was stopped
            }
        }

        /// <summary>The text (headers and body) of the mail sent to the address, waiting up to the given time (30 seconds) for it.</summary>
        public string MailTo(string address, int milliseconds = 30000)
        {
            for (int waited = 0; ; waited += 100)
            {
                lock (mails)
                {
                    Mail mail = mails.FirstOrDefault(m => m.Recipients.Any(r => r.IndexOf("<" + address + ">", StringComparison.OrdinalIgnoreCase) >= 0));
                    if (mail != null) return mail.Text;
                }
                if (waited >= milliseconds) throw new TimeoutException("no mail to " + address);
                Thread.Sleep(100);
            }
        }

        public void Dispose()
        {
            listener.Stop();
        }
    }
}
