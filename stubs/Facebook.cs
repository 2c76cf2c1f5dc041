// Stand-in for the social sign-in SDK (FB, FBResult, Util, Facebook.HttpMethod): no network.
// Init calls back at once; Login signs in a stand-in user unless the host refuses it; API answers
// the picture query with a blank 128x128 texture and the profile query with JSON holding the
// stand-in user's id and first name; Feed and AppRequest record what was sent.
using System.Collections.Generic;
using System.Text.Json;
using UnityEngine;

namespace Facebook
{
    public enum HttpMethod { GET, POST, DELETE }
}

public delegate void InitDelegate();
public delegate void HideUnityDelegate(bool isGameShown);
public delegate void FacebookDelegate(FBResult result);

public class FBResult
{
    public string Text;
    public string Error;
    public Texture2D Texture;
}

public static class FB
{
    public static bool IsLoggedIn;
    public static string UserId;
    public static string AppId = "stand-in-app";

    /// <summary>The stand-in user's first name, and whether the host makes login fail.</summary>
    public static string standInFirstName = "Robin";
    public static bool refuseLogin;
    public static int initCount;
    /// <summary>Each Feed or AppRequest sent, as field name and value, with "call" naming which.</summary>
    public static List<Dictionary<string, string>> sent = new List<Dictionary<string, string>>();

    internal static void Reset()
    {
        IsLoggedIn = false;
        UserId = null;
        standInFirstName = "Robin";
        refuseLogin = false;
        initCount = 0;
        sent.Clear();
    }

    public static void Init(InitDelegate onInitComplete, HideUnityDelegate onHideUnity = null)
    {
        initCount++;
        onInitComplete();
    }

    public static void Login(string scope = "", FacebookDelegate callback = null)
    {
        if (!refuseLogin)
        {
            IsLoggedIn = true;
            UserId = "1001";
        }
        callback?.Invoke(new FBResult { Error = refuseLogin ? "Login refused" : null });
    }

    public static void API(string query, Facebook.HttpMethod method, FacebookDelegate callback)
    {
        FBResult result = new FBResult();
        if (!IsLoggedIn) result.Error = "Not logged in";
        else if (query.Contains("/picture")) result.Texture = new Texture2D(128, 128);
        else result.Text = JsonSerializer.Serialize(new Dictionary<string, string> { ["id"] = UserId, ["first_name"] = standInFirstName });
        callback(result);
    }

    public static void Feed(string toId = "", string link = "", string linkName = "", string linkCaption = "",
        string linkDescription = "", string picture = "", FacebookDelegate callback = null) =>
        sent.Add(new Dictionary<string, string> { ["call"] = "Feed", ["link"] = link, ["linkName"] = linkName, ["linkCaption"] = linkCaption, ["picture"] = picture });

    public static void AppRequest(string message, string[] to = null, string data = "", string title = "", FacebookDelegate callback = null) =>
        sent.Add(new Dictionary<string, string> { ["call"] = "AppRequest", ["message"] = message, ["title"] = title });
}

public static class Util
{
    public static string GetPictureURL(string facebookID, int? width = null, int? height = null) =>
        "/" + facebookID + "/picture?width=" + width + "&height=" + height;

    public static Dictionary<string, string> DeserializeJSONProfile(string response)
    {
        Dictionary<string, string> profile = new Dictionary<string, string>();
        foreach (JsonProperty p in JsonDocument.Parse(response).RootElement.EnumerateObject()) profile[p.Name] = p.Value.ToString();
        return profile;
    }
}
