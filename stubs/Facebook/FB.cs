// Stand-in for the Facebook SDK (sign-in and social service): one account, read from Facebook/account.json beside the program.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Nodes;
using UnityEngine;

namespace Facebook
{
    public enum HttpMethod { GET, POST }
}

public delegate void InitDelegate();
public delegate void HideUnityDelegate(bool isUnityShown);
public delegate void FacebookDelegate(FBResult result);

public class FBResult
{
    public string Text { get; private set; }
    public string Error { get; private set; }
    public Texture2D Texture { get; private set; }

    public FBResult(string text, string error = null, Texture2D texture = null) { Text = text; Error = error; Texture = texture; }
}

public static class FB
{
    static JsonObject account;
    static readonly Dictionary<string, string> scores = new Dictionary<string, string>();
    static int requests;
    static HideUnityDelegate hide;
    public static readonly List<string> Feeds = new List<string>();

    // A test may set another account; that also logs out and forgets the posted scores.
    public static JsonObject Account
    {
        get { return account ??= JsonNode.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Facebook", "account.json"))).AsObject(); }
        set { account = value; IsLoggedIn = false; scores.Clear(); Feeds.Clear(); }
    }

    public static bool IsLoggedIn { get; private set; }

    static string Id { get { return (string)Account["id"]; } }

    /// <summary>
    /// Init here calls onInitComplete at once, on the caller's thread, whereas the Facebook SDK
    /// finishes initialising asynchronously and calls it later.
    /// </summary>
    public static void Init(InitDelegate onInitComplete, HideUnityDelegate onHideUnity) { hide = onHideUnity; onInitComplete(); }

    // A dialog covers the game while it is open: the hide delegate hears false, then true.
    static void Dialog() { hide?.Invoke(false); hide?.Invoke(true); }

    /// <summary>
    /// Login here always succeeds and ignores the scope, with no prompt the player could refuse; in
    /// the SDK the user may cancel or decline permissions.
    /// </summary>
    public static void Login(string scope, FacebookDelegate callback)
    {
        Dialog();
        IsLoggedIn = true;
        callback(new FBResult("{\"user_id\":\"" + Id + "\"}"));
    }

    public static void API(string query, Facebook.HttpMethod method, FacebookDelegate callback, Dictionary<string, string> formData = null)
    {
        string[] parts = query.TrimStart('/').Split('?', 2);
        string path = parts[0];
        Dictionary<string, string> args = parts.Length < 2 ? new Dictionary<string, string>() :
            parts[1].Split('&').Select(a => a.Split('=', 2)).ToDictionary(a => a[0], a => a.Length > 1 ? a[1] : "");
        bool mine = path == "me" || path.StartsWith("me/");
        if (mine && !IsLoggedIn) { callback(new FBResult(null, "not logged in")); return; }
        if (path.EndsWith("/picture"))
            callback(new FBResult("", null, new Texture2D(int.Parse(args["width"]), int.Parse(args["height"]))));
        else if (path == "me")
            callback(new FBResult(Fields(Account, args["fields"]).ToJsonString()));
        else if (path == "me/scores" && method == Facebook.HttpMethod.POST)
        {
            scores[Id] = formData["score"];
            callback(new FBResult("{\"success\":true}"));
        }
        else if (path == "app/scores")
        {
            JsonArray data = new JsonArray();
            foreach (KeyValuePair<string, string> s in scores)
                data.Add(new JsonObject { ["user"] = new JsonObject { ["id"] = s.Key, ["name"] = Account["first_name"] + " " + Account["last_name"] }, ["score"] = long.Parse(s.Value) });
            callback(new FBResult(new JsonObject { ["data"] = data }.ToJsonString()));
        }
        else callback(new FBResult(null, "unknown request " + query));
    }

    // "a,b,friends.limit(N).fields(c,d)": the asked fields of the account, friends as {"data":[...]}.
    static JsonObject Fields(JsonObject source, string fields)
    {
        JsonObject result = new JsonObject();
        foreach (string field in SplitTop(fields))
        {
            string name = field.Split('.')[0];
            if (!source.ContainsKey(name)) continue;
            if (source[name] is JsonArray list)
            {
                int limit = Between(field, ".limit(") is string l ? int.Parse(l) : list.Count;
                string sub = Between(field, ".fields(") ?? "id";
                JsonArray data = new JsonArray();
                foreach (JsonNode item in list.Take(limit)) data.Add(Fields(item.AsObject(), sub));
                result[name] = new JsonObject { ["data"] = data };
            }
            else result[name] = source[name].DeepClone();
        }
        return result;
    }

    static string Between(string text, string start)
    {
        int i = text.IndexOf(start);
        if (i < 0) return null;
        i += start.Length;
        return text.Substring(i, text.IndexOf(')', i) - i);
    }

    static IEnumerable<string> SplitTop(string fields)
    {
        int depth = 0, from = 0;
        for (int i = 0; i <= fields.Length; i++)
        {
            if (i == fields.Length || fields[i] == ',' && depth == 0) { yield return fields.Substring(from, i - from); from = i + 1; }
            else if (fields[i] == '(') depth++;
            else if (fields[i] == ')') depth--;
        }
    }

    /// <summary>
    /// The post is recorded in Feeds and printed instead of being shown in a share dialog, and it
    /// always reports success.
    /// </summary>
    public static void Feed(string toId = "", string link = "", string linkName = "", string linkCaption = "", string linkDescription = "", string picture = "", FacebookDelegate callback = null)
    {
        Dialog();
        string post = linkName + " " + link;
        Feeds.Add(post);
        Console.WriteLine("Feed: " + post);
        callback?.Invoke(new FBResult("{\"id\":\"" + Id + "_" + Feeds.Count + "\"}"));
    }

    /// <summary>
    /// With no recipients, this stub sends to every friend in the account at once, where the SDK
    /// shows a friend picker.
    /// </summary>
    public static void AppRequest(string message, object actionType, string objectID, string[] to, string data, string title, FacebookDelegate callback)
    {
        Dialog();
        JsonArray ids = new JsonArray();
        foreach (string id in to ?? ((JsonArray)Account["friends"]).Select(f => (string)f["id"]).ToArray()) ids.Add(id);
        Console.WriteLine("AppRequest \"" + message + "\" to " + ids.ToJsonString());
        callback?.Invoke(new FBResult(new JsonObject { ["request"] = (++requests).ToString(), ["to"] = ids }.ToJsonString()));
    }
}

public static class Util
{
    public static string GetPictureURL(string facebookID, int? width = null, int? height = null, string type = null)
    {
        return "/" + facebookID + "/picture?width=" + (width ?? 128) + "&height=" + (height ?? 128) + (type == null ? "" : "&type=" + type);
    }

    public static Dictionary<string, string> DeserializeJSONProfile(string response)
    {
        Dictionary<string, string> profile = new Dictionary<string, string>();
        foreach (KeyValuePair<string, JsonNode> p in JsonNode.Parse(response).AsObject())
            if (p.Value is JsonValue v) profile[p.Key] = v.GetValueKind() == JsonValueKind.String ? (string)v : v.ToJsonString();
        return profile;
    }

    public static List<object> DeserializeScores(string response)
    {
        return ((JsonArray)JsonNode.Parse(response)["data"]).Select(e => Plain(e)).ToList();
    }

    static object Plain(JsonNode node)
    {
        if (node is JsonObject o) return o.ToDictionary(p => p.Key, p => Plain(p.Value));
        if (node is JsonArray a) return a.Select(Plain).ToList();
        JsonValue v = (JsonValue)node;
        return v.GetValueKind() == JsonValueKind.String ? (object)(string)v : v.ToJsonString();
    }
}
