/*
 * Tests the more-games screen against a local ad server: the apps it lists, which of its links
 * open, and the no-connection message that clears on resume. ThroughProxy points the default web
 * proxy at a free loopback port, and the server is started on that same port so the game's
 * requests reach it. When no server listens there, the requests fail.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Xunit;

public class MoreGamesTests : GameTest
{
	/// <summary>
	/// Runs the test with the game's web requests sent through a proxy on a free loopback port.
	/// </summary>
	static void ThroughProxy(Action<int> test)
	{
		// Binding to port 0 lets the system pick a free port; the listener is stopped at once so
		// the server can bind that port later.
		TcpListener socket = new TcpListener(IPAddress.Loopback, 0);
		socket.Start();
		int port = ((IPEndPoint)socket.LocalEndpoint).Port;
		socket.Stop();
		// The previous default proxy is kept and restored in finally, even when the test throws.
		IWebProxy proxy = WebRequest.DefaultWebProxy;
		WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + port);
		try
		{
			test(port);
		}
		finally
		{
			WebRequest.DefaultWebProxy = proxy;
		}
	}

	[Fact]
	public void MoreGamesListsTheServersAppsOpensOnlyWebAndMarketLinksAndGoesBack()
	{
		ThroughProxy(port =>
		{
			using (HttpListener server = InAppAdServer.Program.Start(port))
			{
				StartClosed();
				Click("MoreGamesButton");
				string look = Look();

				Assert.Contains("1 Snowball Run Run through the snow and collect the gifts. snowball_run\n", look);
				Assert.Contains("4 Gift Catalogue Our games as a download. gift_catalogue\n", look);

				// All four entries are clicked, but the expected list holds three OpenURL lines,
				// so one click opens nothing.
				Click("7000");
				Click("7001");
				Click("7002");
				Click("7003");

				Assert.Equal(new[]
				{
					"OpenURL: market://details?id=com.dratavan.snowballrun",
					"OpenURL: http://play.google.com/store/apps/details?id=com.dratavan.reindeerpuzzle",
					"OpenURL: https://www.dratavan.example/winterwords"
				}, Output.ToString().Split('\n').Where(line => line.StartsWith("OpenURL")));

				Click("BackButton");

				Assert.Contains("== StartScreen ==", Look());
				Assert.DoesNotContain("InAppAdScreen", Look());
			}
		});
	}

	[Fact]
	public void MoreGamesWithoutTheServerShowsNoConnectionAndResumingReloads()
	{
		ThroughProxy(port =>
		{
			StartClosed();
			Click("MoreGamesButton");

			Assert.Contains("No internet connection.", Look());
			Assert.DoesNotContain("Snowball Run", Look());

			using (HttpListener server = InAppAdServer.Program.Start(port))
			{
				// The resume command returns no output and reloads the screen, which now reaches
				// the server started above.
				Assert.Equal(string.Empty, Player.Command("resume"));

				Assert.DoesNotContain("No internet connection.", Look());
				Assert.Contains("1 Snowball Run", Look());
			}
		});
	}
}
