using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

[CollectionDefinition("server")]
public class ServerCollection : ICollectionFixture<StubServer>
{
}

// Starts stubs/server.js on a free port of 127.0.0.1 and points ApiService at it.
public sealed class StubServer : IDisposable
{
    private readonly Process node;
    private readonly List<string> output = new List<string>();

    public StubServer()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();

        string dir = AppDomain.CurrentDomain.BaseDirectory;
        while (!File.Exists(Path.Combine(dir, "stubs", "server.js")))
        {
            dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
        }
        var start = new ProcessStartInfo("node", "\"" + Path.Combine(dir, "stubs", "server.js") + "\" --port " + port)
        {
            UseShellExecute = false,
            RedirectStandardOutput = true,
            StandardOutputEncoding = Encoding.UTF8
        };
        node = Process.Start(start);
        node.OutputDataReceived += (s, e) => { lock (output) { if (e.Data != null) output.Add(e.Data); } };
        node.BeginOutputReadLine();

        string url = "http://127.0.0.1:" + port;
        for (int i = 0; i < 100 && !Printed(url); i++) Thread.Sleep(100);
        Assert.True(Printed(url), "the server stand-in did not start");
        ApiService.ServerBaseUrl = url;
    }

    private bool Printed(string text)
    {
        lock (output) return output.Exists(line => line.Contains(text));
    }

    // The temporary password that the server printed for this ID in place of its e-mail.
    public string TemporaryPasswordOf(string id)
    {
        lock (output)
        {
            string line = output.FindLast(l => l.Contains("id=" + id + " "));
            return line == null ? null : Regex.Match(line, "password=(\\S+)").Groups[1].Value;
        }
    }

    // An ID that no user of this server has yet.
    public static string NewId()
    {
        return "u" + Guid.NewGuid().ToString("N").Substring(0, 8);
    }

    // Registers a new user through ApiService, with the e-mail ID@example.com and the hint answer 김치.
    public static string NewUser(string password)
    {
        string id = NewId();
        var (success, message) = ApiService.RegisterAsync(id, password, "010-1234-5678", id + "@example.com", "상호", "홍길동",
            "가장 좋아하는 음식은?", "김치", "").GetAwaiter().GetResult();
        Assert.True(success, message);
        return id;
    }

    public void Dispose()
    {
        node.Kill();
        node.Dispose();
    }
}
