// Stand-in for the game's high-score web server: serves http://127.0.0.1:PORT/ on every path.
// A request whose query or posted form holds name and score adds that entry; every reply is the
// table as the game reads it, name/score/name/score/..., the ten lowest scores first, filled up to
// ten with -/0.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Web;

public static class ScoreServer
{
	public static void Main(string[] args)
	{
		string port = args.Length > 0 ? args[0] : "8080";
		HttpListener listener = new HttpListener();
		listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
		listener.Start();
		Console.WriteLine("serving http://127.0.0.1:" + port + "/");
		List<(string name, int score)> table = new List<(string, int)>();
		while (true)
		{
			HttpListenerContext context = listener.GetContext();
			HttpListenerRequest request = context.Request;
			string body = new StreamReader(request.InputStream).ReadToEnd();
			Console.WriteLine(request.HttpMethod + " " + request.RawUrl + (body.Length > 0 ? " " + body : ""));
			NameValueCollection fields = HttpUtility.ParseQueryString(body);
			fields.Add(request.QueryString);
			if (fields["name"] != null && int.TryParse(fields["score"], out int score))
				table.Add((fields["name"], score));
			IEnumerable<string> rows = table.OrderBy(e => e.score).Take(10).Select(e => e.name + "/" + e.score);
			byte[] reply = Encoding.UTF8.GetBytes(string.Join("/", rows.Concat(Enumerable.Repeat("-/0", 10 - Math.Min(10, table.Count)))));
			context.Response.OutputStream.Write(reply);
			context.Response.Close();
		}
	}
}
