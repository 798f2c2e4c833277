using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

public class StreamTests : GameTest {
	// The track's URL stays as the code has it; a listener on this machine answers as its HTTP proxy,
	// once the test lets it. The scene loads offline; the download starts once the device is online.
	[Theory]
	[InlineData ("200 OK", true)]
	[InlineData ("404 Not Found", false)]
	public void OnlineTrackPlaysOnceItIsDownloaded (string status, bool plays) {
		var proxy = new TcpListener (IPAddress.Loopback, 0);
		proxy.Start ();
		HttpClient.DefaultProxy = new WebProxy ("http://127.0.0.1:" + ((IPEndPoint) proxy.LocalEndpoint).Port);
		var answer = new SemaphoreSlim (0);
		var served = Task.Run (async () => {
			using var client = await proxy.AcceptTcpClientAsync ();
			var stream = client.GetStream ();
			var request = new StreamReader (stream);
			while (await request.ReadLineAsync () != "") {
			}
			await answer.WaitAsync ();
			await stream.WriteAsync (Encoding.ASCII.GetBytes ("HTTP/1.1 " + status + "\r\nContent-Length: 4\r\nConnection: close\r\n\r\nsong"));
		});
		Begin ();
		Online (true);
		Game.StartMusicGame (30);
		Wait (0.2f);
		var source = At ("Stuff/Youtube Fucking Music").GetComponent<AudioSource> ();
		Assert.InRange (Count ("Waiting"), 5, 10);
		Assert.False (source.isPlaying);
		answer.Release ();
		Assert.True (served.Wait (5000));
		for (int frame = 0; frame < 50 && !source.isPlaying; frame++) {
			Thread.Sleep (20);
			Wait (0.02f);
		}
		Assert.Equal (plays, source.isPlaying);
		Assert.Equal (plays, source.clip != null);
		proxy.Stop ();
	}
}
