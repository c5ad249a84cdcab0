// Stand-in for the game maker's in-app ad server. The game runs with http_proxy=http://127.0.0.1:PORT and asks
// http://dratavan.example/...: POST in_app_ad.php (form: platform, language) gives `name|description|icon|link|...`
// from apps.txt; GET icons/<file> gives a blank placeholder picture from icons/. Both are read beside this program.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;

namespace InAppAdServer
{
	public static class Program
	{
		// Usage: mono InAppAdServer.exe [PORT], 8123 by default; it serves until killed.
		public static void Main(string[] args)
		{
			int port = args.Length > 0 ? int.Parse(args[0]) : 8123;
			Start(port);
			Console.WriteLine("In-app ad server on http://*:" + port + "/ (run the game with http_proxy=http://127.0.0.1:" + port + ")");
			Thread.Sleep(Timeout.Infinite);
		}

		// Begins serving in the background and returns the listener (Stop or Close it to end).
		// folder holds apps.txt and icons/; by default the folder of this program.
		public static HttpListener Start(int port, string folder = null)
		{
			folder = folder ?? Path.GetDirectoryName(new Uri(typeof(Program).Assembly.CodeBase).LocalPath);
			HttpListener listener = new HttpListener();
			listener.Prefixes.Add("http://*:" + port + "/");
			listener.Start();
			Thread thread = new Thread(() =>
			{
				while (listener.IsListening)
				{
					HttpListenerContext context;
					try
					{
						context = listener.GetContext();
					}
					catch (Exception)
					{
						return;
					}
					try
					{
						Answer(context, folder);
					}
					catch (Exception e)
					{
						Console.Error.WriteLine("In-app ad server: " + e.Message);
						context.Response.Abort();
					}
				}
			});
			thread.IsBackground = true;
			thread.Start();
			return listener;
		}

		private static void Answer(HttpListenerContext context, string folder)
		{
			string path = context.Request.Url.AbsolutePath;
			string type = "text/plain; charset=utf-8";
			byte[] body = null;
			if (path.EndsWith("/in_app_ad.php"))
			{
				string language;
				ReadForm(context.Request).TryGetValue("language", out language);
				body = Encoding.UTF8.GetBytes(Apps(folder, language));
			}
			else if (path.Contains("/icons/"))
			{
				string file = Path.Combine(folder, "icons", Path.GetFileName(Uri.UnescapeDataString(path)));
				if (File.Exists(file))
				{
					body = File.ReadAllBytes(file);
					type = "image/png";
				}
			}
			HttpListenerResponse response = context.Response;
			if (body == null)
			{
				response.StatusCode = 404;
				body = Encoding.UTF8.GetBytes("Not found");
			}
			response.ContentType = type;
			response.ContentLength64 = body.Length;
			response.OutputStream.Write(body, 0, body.Length);
			response.Close();
		}

		// apps.txt: one app a line, `language|name|description|icon|link`; lines starting with # are comments.
		// The apps of the language, or of English when it has none.
		private static string Apps(string folder, string language)
		{
			List<string[]> rows = File.ReadAllLines(Path.Combine(folder, "apps.txt"), Encoding.UTF8)
				.Where(line => line.Trim().Length > 0 && !line.StartsWith("#"))
				.Select(line => line.Split(new char[] { '|' }, 2))
				.ToList();
			List<string[]> chosen = rows.Where(row => string.Equals(row[0], language, StringComparison.OrdinalIgnoreCase)).ToList();
			if (chosen.Count == 0)
			{
				chosen = rows.Where(row => row[0] == "English").ToList();
			}
			return string.Join("|", chosen.Select(row => row[1]));
		}

		private static Dictionary<string, string> ReadForm(HttpListenerRequest request)
		{
			Dictionary<string, string> form = new Dictionary<string, string>();
			string text = new StreamReader(request.InputStream, Encoding.UTF8).ReadToEnd();
			foreach (string pair in text.Split('&'))
			{
				string[] parts = pair.Split(new char[] { '=' }, 2);
				form[Decode(parts[0])] = parts.Length > 1 ? Decode(parts[1]) : "";
			}
			return form;
		}

		private static string Decode(string text)
		{
			return Uri.UnescapeDataString(text.Replace('+', ' '));
		}
	}
}
