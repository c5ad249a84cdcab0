using System.Linq;
using System.Net;
using System.Net.Sockets;
using Xunit;

public class MoreGamesTests : GameTest
{
	static int FreePort()
	{
		TcpListener socket = new TcpListener(IPAddress.Loopback, 0);
		socket.Start();
		int port = ((IPEndPoint)socket.LocalEndpoint).Port;
		socket.Stop();
		return port;
	}

	[Fact]
	public void MoreGamesListsTheServersAppsOpensOnlyWebAndMarketLinksAndGoesBack()
	{
		int port = FreePort();
		IWebProxy proxy = WebRequest.DefaultWebProxy;
		WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + port);
		HttpListener server = InAppAdServer.Program.Start(port);
		try
		{
			StartClosed();
			Click("MoreGamesButton");
			string look = Look();

			Assert.Contains("1 Snowball Run Run through the snow and collect the gifts. snowball_run\n", look);
			Assert.Contains("4 Gift Catalogue Our games as a download. gift_catalogue\n", look);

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
		finally
		{
			server.Close();
			WebRequest.DefaultWebProxy = proxy;
		}
	}

	[Fact]
	public void MoreGamesWithoutTheServerShowsNoConnectionAndResumingReloads()
	{
		int port = FreePort();
		IWebProxy proxy = WebRequest.DefaultWebProxy;
		WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + port);
		HttpListener server = null;
		try
		{
			StartClosed();
			Click("MoreGamesButton");

			Assert.Contains("No internet connection.", Look());
			Assert.DoesNotContain("Snowball Run", Look());

			server = InAppAdServer.Program.Start(port);
			Assert.Equal(string.Empty, Player.Command("resume"));

			Assert.DoesNotContain("No internet connection.", Look());
			Assert.Contains("1 Snowball Run", Look());
		}
		finally
		{
			if (server != null)
			{
				server.Close();
			}
			WebRequest.DefaultWebProxy = proxy;
		}
	}
}
