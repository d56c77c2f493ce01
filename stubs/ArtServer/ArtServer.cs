// Stand-in for the game's art server, which can't be reached from here. It listens on 127.0.0.1
// only and answers the game's image requests, which reach it as proxy requests through the
// http_proxy setting, with the blank placeholder art beside it in art/.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

public static class ArtServer
{
    public const int Port = 8642;

    private const string Folder = "/resources/wooser_jump/";

    public static void Main()
    {
        Start();
        Console.WriteLine("Serving the placeholder art on http://127.0.0.1:" + Port + Folder);
        Thread.Sleep(Timeout.Infinite);
    }

    /// <summary>Starts listening and answering on threads of its own.</summary>
    public static void Start()
    {
        string artFolder = Path.Combine(Path.GetDirectoryName(new Uri(typeof(ArtServer).Assembly.CodeBase).LocalPath), "art");
        var files = new Dictionary<string, byte[]>();
        foreach (string file in Directory.GetFiles(artFolder, "*.png"))
        {
            files[Folder + Path.GetFileName(file)] = File.ReadAllBytes(file);
        }
        var listener = new TcpListener(IPAddress.Loopback, Port);
        listener.Start();
        new Thread(() =>
        {
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                ThreadPool.QueueUserWorkItem(_ =>
                {
                    try
                    {
                        Answer(client, files);
                    }
                    catch (IOException)
                    {
                        // The client went away before the answer; the others are still served.
                    }
                });
            }
        }) { IsBackground = true }.Start();
    }

    /// <summary>
    /// Answers one request: a GET whose URL path names one of the files gets it as image/png,
    /// anything else 404. The request line may carry the whole URL, as a proxy request does.
    /// </summary>
    private static void Answer(TcpClient client, Dictionary<string, byte[]> files)
    {
        using (client)
        using (NetworkStream stream = client.GetStream())
        {
            var reader = new StreamReader(stream, Encoding.ASCII);
            string[] request = (reader.ReadLine() ?? "").Split(' ');
            while (!string.IsNullOrEmpty(reader.ReadLine()))
            {
            }
            string path = request.Length > 1 && Uri.TryCreate(request[1], UriKind.Absolute, out Uri url)
                ? url.AbsolutePath
                : request.Length > 1 ? request[1] : "";
            bool found = files.TryGetValue(path, out byte[] body) && request[0] == "GET";
            body = found ? body : Encoding.ASCII.GetBytes("Not found");
            string head = (found ? "HTTP/1.1 200 OK\r\nContent-Type: image/png" : "HTTP/1.1 404 Not Found\r\nContent-Type: text/plain")
                + "\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n";
            byte[] headBytes = Encoding.ASCII.GetBytes(head);
            stream.Write(headBytes, 0, headBytes.Length);
            stream.Write(body, 0, body.Length);
        }
    }
}
