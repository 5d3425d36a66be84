// Stand-in for the ad server. Listens on 127.0.0.1 only and answers AccessServer's request
// (GET /ads/AndroidHAdsReqv1.aspx?pid=&imeiVal=&googleIdVal=, also as a proxy request with the
// full url) with TOP~~~~~BOTTOM, each ad HTML:::::LINK, taken in turn from its own banners.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Web;

public class AdServer
{
	static readonly string[][] banners =
	{
		new[] { "Kick harder, win more", "https://games.example/kick" },
		new[] { "Sand, sea and stars", "https://games.example/beach" },
		new[] { "Join the star league", "https://games.example/league" },
	};

	readonly TcpListener listener;
	readonly int adsPerAnswer;
	int served;

	// The query of each ad request, in the order they came.
	public readonly List<string> requests = new List<string>();

	public AdServer(int port, int adsPerAnswer = 2)
	{
		this.adsPerAnswer = adsPerAnswer;
		listener = new TcpListener(IPAddress.Loopback, port);
		listener.Start();
		Task.Run(Serve);
	}

	public int Port { get { return ((IPEndPoint)listener.LocalEndpoint).Port; } }

	public void Stop() { listener.Stop(); }

	async Task Serve()
	{
		while (true)
		{
			TcpClient client;
			try
			{
				client = await listener.AcceptTcpClientAsync();
			}
			catch (Exception)
			{
				return;
			}
			_ = Task.Run(() => Answer(client));
		}
	}

	void Answer(TcpClient client)
	{
		using (client)
		using (NetworkStream stream = client.GetStream())
		{
			StreamReader reader = new StreamReader(stream, Encoding.ASCII);
			string[] requestLine = (reader.ReadLine() ?? "").Split(' ');
			while (!string.IsNullOrEmpty(reader.ReadLine())) { }
			Uri uri = requestLine.Length > 1 && requestLine[0] == "GET" ? new Uri(new Uri("http://127.0.0.1/"), requestLine[1]) : null;
			bool found = uri != null && uri.AbsolutePath == "/ads/AndroidHAdsReqv1.aspx";
			byte[] body = Encoding.UTF8.GetBytes(found ? Ads(uri.Query) : "");
			string head = "HTTP/1.1 " + (found ? "200 OK" : "404 Not Found") + "\r\nContent-Type: text/plain; charset=utf-8\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n";
			stream.Write(Encoding.ASCII.GetBytes(head));
			stream.Write(body);
		}
	}

	string Ads(string query)
	{
		string pid = HttpUtility.ParseQueryString(query)["pid"] ?? "";
		int first;
		lock (requests)
		{
			requests.Add(query);
			first = served;
			served += adsPerAnswer;
		}
		Console.WriteLine("ad request " + query);
		return string.Join("~~~~~", Enumerable.Range(first, adsPerAnswer).Select(i => banners[i % banners.Length]).Select(b =>
			"<html><body><a href=\"" + b[1] + "\">" + b[0] + "</a> <small>for " + HttpUtility.HtmlEncode(pid) + "</small></body></html>:::::" + b[1]));
	}

	// dotnet run --project stubs/AdServer -- PORT [ADS_PER_ANSWER]
	static void Main(string[] args)
	{
		AdServer server = new AdServer(int.Parse(args[0]), args.Length > 1 ? int.Parse(args[1]) : 2);
		Console.WriteLine("ad server on 127.0.0.1:" + server.Port);
		Thread.Sleep(Timeout.Infinite);
	}
}
