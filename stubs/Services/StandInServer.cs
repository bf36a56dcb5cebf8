// Stand-in for the two servers Elvotra calls and that cannot be had here, on one port of this
// machine: the Live ID sign-in service (a WS-Trust RequestSecurityToken posted to it is answered
// with a security token for an address and password found in the accounts file, or with the
// service's error text) and the update server (GETs are answered with the files of a folder:
// /Applications/activefile.txt and /Applications/<version>/manifest.xml). It also answers
// requests sent to it as a web proxy, which is how the program's fixed update addresses reach
// it. It is neither of the real services.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml;

namespace StandInServices
{
	public class StandInServer
	{
		const string WSSE = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd";
		const string WSU = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-utility-1.0.xsd";
		const string PSF = "http://schemas.microsoft.com/Passport/SoapServices/SOAPFault";

		private TcpListener listener;
		private string accountsFile;
		private string updatesFolder;

		// "METHOD path" of every request answered, in order.
		public readonly List<string> Requests = new List<string>();

		public StandInServer(int port, string accountsFile, string updatesFolder)
		{
			listener = new TcpListener(IPAddress.Loopback, port);
			this.accountsFile = accountsFile;
			this.updatesFolder = updatesFolder;
		}

		public void Start()
		{
			listener.Start();
			new Thread(serve) { IsBackground = true }.Start();
		}

		public void Stop()
		{
			listener.Stop();
		}

		private void serve()
		{
			while (true)
			{
				TcpClient client;
				try
				{
					client = listener.AcceptTcpClient();
				}
				catch (Exception)
				{
					return;
				}
				ThreadPool.QueueUserWorkItem(_ => answer(client));
			}
		}

		private void answer(TcpClient client)
		{
			using (client)
			using (NetworkStream stream = client.GetStream())
			{
				try
				{
					string[] requestLine = readLine(stream).Split(' ');
					int length = 0;
					bool expectContinue = false;
					for (string header = readLine(stream); header.Length > 0; header = readLine(stream))
					{
						if (header.StartsWith("Content-Length:", StringComparison.OrdinalIgnoreCase))
							length = int.Parse(header.Substring(15).Trim());
						if (header.StartsWith("Expect:", StringComparison.OrdinalIgnoreCase))
							expectContinue = true;
					}
					if (expectContinue)
						write(stream, "HTTP/1.1 100 Continue\r\n\r\n");
					byte[] body = new byte[length];
					for (int read = 0; read < length; )
						read += stream.Read(body, read, length - read);

					// A request sent to a proxy names the whole address; only its path counts here.
					string path = requestLine[1].StartsWith("http") ? new Uri(requestLine[1]).AbsolutePath : requestLine[1];
					lock (Requests)
						Requests.Add(requestLine[0] + " " + path);
					Console.WriteLine(requestLine[0] + " " + path);
					if (requestLine[0] == "POST")
						reply(stream, "200 OK", "application/soap+xml; charset=utf-8", Encoding.UTF8.GetBytes(signIn(Encoding.UTF8.GetString(body))));
					else
					{
						string file = Path.Combine(updatesFolder, path.Replace("/Applications/", "").TrimStart('/'));
						if (updatesFolder != null && File.Exists(file))
							reply(stream, "200 OK", "text/plain", File.ReadAllBytes(file));
						else
							reply(stream, "404 Not Found", "text/plain", Encoding.ASCII.GetBytes("not found"));
					}
				}
				catch (Exception e)
				{
					Console.WriteLine("request failed: " + e.Message);
				}
			}
		}

		// The reply to a RequestSecurityToken: a token for a known address and password, else the
		// service's error text.
		private string signIn(string request)
		{
			XmlDocument document = new XmlDocument();
			document.XmlResolver = null;
			document.LoadXml(request);
			XmlNamespaceManager names = new XmlNamespaceManager(document.NameTable);
			names.AddNamespace("wsse", WSSE);
			string user = document.SelectSingleNode("//wsse:UsernameToken/wsse:Username", names).InnerText;
			string password = document.SelectSingleNode("//wsse:UsernameToken/wsse:Password", names).InnerText;

			if (!knownAccount(user, password))
				return "<S:Envelope xmlns:S=\"http://www.w3.org/2003/05/soap-envelope\" xmlns:psf=\"" + PSF + "\"><S:Body><S:Fault>"
					+ "<S:Reason><S:Text xml:lang=\"en-US\">Authentication Failure</S:Text></S:Reason><S:Detail><psf:error><psf:internalerror>"
					+ "<psf:text>The e-mail address or password is incorrect.</psf:text></psf:internalerror></psf:error></S:Detail></S:Fault></S:Body></S:Envelope>";

			DateTime created = DateTime.UtcNow;
			string token = Convert.ToBase64String(Guid.NewGuid().ToByteArray());
			return "<S:Envelope xmlns:S=\"http://www.w3.org/2003/05/soap-envelope\" xmlns:wsse=\"" + WSSE + "\" xmlns:wsu=\"" + WSU + "\"><S:Body>"
				+ "<wst:RequestSecurityTokenResponse xmlns:wst=\"http://schemas.xmlsoap.org/ws/2005/02/trust\"><wst:Lifetime>"
				+ "<wsu:Created>" + XmlConvert.ToString(created, XmlDateTimeSerializationMode.Utc) + "</wsu:Created>"
				+ "<wsu:Expires>" + XmlConvert.ToString(created.AddHours(8), XmlDateTimeSerializationMode.Utc) + "</wsu:Expires></wst:Lifetime>"
				+ "<wst:RequestedSecurityToken><wsse:BinarySecurityToken Id=\"Compact0\">" + token + "</wsse:BinarySecurityToken>"
				+ "</wst:RequestedSecurityToken></wst:RequestSecurityTokenResponse></S:Body></S:Envelope>";
		}

		// The accounts file holds one "address password" a line.
		private bool knownAccount(string user, string password)
		{
			if (accountsFile == null || !File.Exists(accountsFile))
				return false;
			foreach (string line in File.ReadAllLines(accountsFile))
			{
				string[] account = line.Trim().Split(new char[] { ' ' }, 2);
				if (account.Length == 2 && account[0] == user && account[1] == password)
					return true;
			}
			return false;
		}

		private static string readLine(Stream stream)
		{
			StringBuilder line = new StringBuilder();
			for (int c = stream.ReadByte(); c != -1 && c != '\n'; c = stream.ReadByte())
				if (c != '\r')
					line.Append((char)c);
			return line.ToString();
		}

		private static void write(Stream stream, string text)
		{
			byte[] bytes = Encoding.ASCII.GetBytes(text);
			stream.Write(bytes, 0, bytes.Length);
		}

		private static void reply(Stream stream, string status, string contentType, byte[] body)
		{
			write(stream, "HTTP/1.1 " + status + "\r\nContent-Type: " + contentType + "\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n");
			stream.Write(body, 0, body.Length);
		}

		// StandInServices.exe <port> [accounts file] [updates folder]
		public static int Main(string[] args)
		{
			if (args.Length < 1)
			{
				Console.WriteLine("usage: StandInServices.exe <port> [accounts file] [updates folder]");
				return 2;
			}
			StandInServer server = new StandInServer(int.Parse(args[0]), args.Length > 1 ? args[1] : null, args.Length > 2 ? args[2] : null);
			server.Start();
			Console.WriteLine("Listening on 127.0.0.1:" + args[0] + "; Ctrl+C ends.");
			Thread.Sleep(Timeout.Infinite);
			return 0;
		}
	}
}
