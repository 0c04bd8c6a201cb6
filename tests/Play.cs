using System.Net;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.Hosting;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// Loads scenes through the host's builders and runs its commands; starts the game server stand-in.
public static class Play
{
    class Proxy : IWebProxy
    {
        public Uri Target = new Uri("http://127.0.0.1:1");
        public ICredentials Credentials { get; set; }
        public Uri GetProxy(Uri destination) => Target;
        public bool IsBypassed(Uri host) => false;
    }

    static readonly Proxy proxy = new Proxy();
    static WebApplication server;

    // A new install: nothing kept from the last test; offline until Online().
    public static void Fresh()
    {
        Offline();
        Launch();
        PlayerPrefs.DeleteAll();
    }

    // A new launch of the program: only PlayerPrefs (in their file) and the server are kept.
    public static void Launch()
    {
        HttpClient.DefaultProxy = proxy;
        WebRequest.DefaultWebProxy = proxy;
        Engine.Reset();
        FB.Account = null;
        FBholder.IDuser = FBholder.idusers = FBholder.token = "";
        FBholder.highscore = FBholder.total_lantetor = FBholder.actualscore = FBholder.Player_mark = 0;
        GameManager1.testback = 0;
        UnityEngine.Random.InitState(7);
        Scenes.Register();
    }

    // A new, empty game server stand-in on a free loopback port, reached through the proxy.
    public static void Online()
    {
        server?.StopAsync().Wait();
        server = Backend.Server.Create(new[] { "--urls", "http://127.0.0.1:0" });
        server.Start();
        proxy.Target = new Uri(server.Urls.First());
        FBholder.token = SimpleJSON.JSON.Parse(Post("signIn", "{}"))["token"].Value;
    }

    public static void Offline() => proxy.Target = new Uri("http://127.0.0.1:1");

    // Runs host commands and returns what they printed.
    public static string Run(params string[] lines)
    {
        TextWriter was = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try { foreach (string line in lines) Host.Execute(line); }
        finally { Console.SetOut(was); }
        return output.ToString();
    }

    public static GameObject Find(string name) => GameObject.Find(name);

    public static T Get<T>(string name) where T : class => GameObject.Find(name).GetComponent<T>();

    public static string Text(string name) => Get<UnityEngine.UI.Text>(name).text;

    public static int Rows(string content) => Find(content).transform.childCount;

    // Posts to the server stand-in as the game does, and returns the answer's text.
    public static string Post(string route, string json)
    {
        string url = "http://backend.example/Lantetor/" + route + "?token=" + FBholder.token;
        return new WWW(url, System.Text.Encoding.UTF8.GetBytes(json), new Dictionary<string, string> { ["Content-Type"] = "application/json" }).text;
    }
}
