// Stand-in for the studio's game-info server, on localhost only. POST /sistem/oyunSistemleri.php with the form field
// oyunAdi answers the lines of veri/<oyunAdi>.txt joined by <br/> (an unknown game: an empty body); version, then
// image URL, link, text and every-Nth-launch in Turkish, then the same four for other languages. Other GET paths
// serve the files of veri/ (a blank PNG banner).
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;

public static class Sunucu {

	public static HttpListener Baslat(int port, string klasor) {
		var dinleyici = new HttpListener();
		dinleyici.Prefixes.Add("http://localhost:" + port + "/");
		dinleyici.Start();
		new Thread(() => {
			while (dinleyici.IsListening) {
				try {
					cevapla(dinleyici.GetContext(), klasor);
				} catch (Exception) { }
			}
		}) { IsBackground = true }.Start();
		return dinleyici;
	}

	static void cevapla(HttpListenerContext c, string klasor) {
		var yol = c.Request.Url.AbsolutePath;
		byte[] govde;
		if (c.Request.HttpMethod == "POST" && yol == "/sistem/oyunSistemleri.php") {
			var form = new StreamReader(c.Request.InputStream).ReadToEnd().Split('&').Select(a => a.Split('=', 2));
			var oyun = form.Where(a => a[0] == "oyunAdi").Select(a => WebUtility.UrlDecode(a[1])).FirstOrDefault() ?? "";
			var dosya = Path.Combine(klasor, Path.GetFileName(oyun) + ".txt");
			govde = Encoding.UTF8.GetBytes(File.Exists(dosya) ? string.Join("<br/>", File.ReadAllLines(dosya)) : "");
		} else if (File.Exists(Path.Combine(klasor, yol.TrimStart('/')))) {
			govde = File.ReadAllBytes(Path.Combine(klasor, yol.TrimStart('/')));
		} else {
			c.Response.StatusCode = 404;
			govde = new byte[0];
		}
		c.Response.OutputStream.Write(govde);
		c.Response.Close();
	}

	public static void Main(string[] args) {
		var port = args.Length > 0 ? int.Parse(args[0]) : 8765;
		Baslat(port, Path.Combine(AppContext.BaseDirectory, "veri"));
		Console.WriteLine("game-info server on http://localhost:" + port + "/");
		Thread.Sleep(Timeout.Infinite);
	}
}
