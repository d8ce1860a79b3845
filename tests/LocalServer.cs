/*
 * Runs a small HTTP server for the tests on an unused loopback port. A background loop answers
 * each request from a shared path-to-bytes dictionary. The assembly attribute puts all test
 * classes in one collection, so they don't run in parallel with each other.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using Xunit;

[assembly: CollectionBehavior(CollectionBehavior.CollectionPerAssembly)]

/// <summary>
/// Serves fixed bodies by path on 127.0.0.1 and records every path asked for.
/// </summary>
sealed class LocalServer : IDisposable
{
    private readonly HttpListener listener = new HttpListener();
    private readonly Dictionary<string, byte[]> bodies;
    public readonly List<string> Requested = new List<string>();
    public readonly string Url;

    public LocalServer(Dictionary<string, byte[]> bodies)
    {
        this.bodies = bodies;
        Url = "http://127.0.0.1:" + FreePort();
        listener.Prefixes.Add(Url + "/");
        listener.Start();
        Task.Run(Serve);
    }

    /// <summary>A port that nothing listens on.</summary>
    public static int FreePort()
    {
        // Port 0 lets the system pick an unused port, which is read back and released.
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        return port;
    }

    private async Task Serve()
    {
        while (true)
        {
            HttpListenerContext context;
            // GetContextAsync throws once Dispose closes the listener, which ends the loop.
            try { context = await listener.GetContextAsync(); }
            catch (Exception) { return; }
            string path = context.Request.Url.AbsolutePath;
            // Paths are recorded before lookup, so requests that get a 404 are listed too.
            lock (Requested) Requested.Add(path);
            byte[] body;
            if (bodies.TryGetValue(path, out body))
            {
                // Paths under /chunked/ are sent with no length, as a chunked response.
                if (!path.StartsWith("/chunked/"))
                    context.Response.ContentLength64 = body.Length;
                context.Response.OutputStream.Write(body, 0, body.Length);
            }
            else
                context.Response.StatusCode = 404;
            // Closing the response finishes it, so the client sees the end of the body.
            context.Response.Close();
        }
    }

    public void Dispose()
    {
        listener.Close();
    }
}
