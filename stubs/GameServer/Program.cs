// Stand-in for the game's web server page (controllerPage.aspx), not the real server.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml.Linq;

class Device
{
    public int Coins;
    public string Name = "";
}

class Run
{
    public string Imei;
    public string Name;
    public double Miles;
    public int Kills;
    public DateTime Day;
}

static class Program
{
    const string PagePath = "/client/controllerPage.aspx";

    static readonly Dictionary<string, Device> devices = new Dictionary<string, Device>();
    static readonly List<Run> runs = new List<Run>();

    static void Main(string[] args)
    {
        int port = 8305;
        for (int i = 0; i + 1 < args.Length; i++)
            if (args[i] == "--port")
                port = int.Parse(args[i + 1], CultureInfo.InvariantCulture);

        HttpListener listener = new HttpListener();
        listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        listener.Start();
        Console.WriteLine("GameServer listening on http://127.0.0.1:" + port + PagePath);

        while (true)
            Handle(listener.GetContext());
    }

    static void Handle(HttpListenerContext context)
    {
        try
        {
            HttpListenerRequest request = context.Request;
            HttpListenerResponse response = context.Response;
            if (request.HttpMethod != "POST" || !string.Equals(request.Url.AbsolutePath, PagePath, StringComparison.OrdinalIgnoreCase))
            {
                response.StatusCode = 404;
                response.Close();
                return;
            }
            string body;
            using (StreamReader reader = new StreamReader(request.InputStream, Encoding.UTF8))
                body = reader.ReadToEnd();

            byte[] answer = Encoding.UTF8.GetBytes(Answer(ParseForm(body)));
            response.ContentType = "text/xml; charset=utf-8";
            response.ContentLength64 = answer.Length;
            response.OutputStream.Write(answer, 0, answer.Length);
            response.Close();
        }
        catch (Exception)
        {
            context.Response.Abort();
        }
    }

    // application/x-www-form-urlencoded, keys case-insensitive.
    static Dictionary<string, string> ParseForm(string body)
    {
        Dictionary<string, string> form = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        foreach (string pair in body.Split('&', StringSplitOptions.RemoveEmptyEntries))
        {
            int equals = pair.IndexOf('=');
            string key = WebUtility.UrlDecode(equals < 0 ? pair : pair.Substring(0, equals));
            string value = equals < 0 ? "" : WebUtility.UrlDecode(pair.Substring(equals + 1));
            form.TryAdd(key, value);
        }
        return form;
    }

    static string Field(Dictionary<string, string> form, string key)
    {
        string value;
        return form.TryGetValue(key, out value) ? value : "";
    }

    static int Number(string text)
    {
        int value;
        return int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : 0;
    }

    static string Answer(Dictionary<string, string> form)
    {
        string imei = Field(form, "imei");
        Device device;
        if (!devices.TryGetValue(imei, out device))
        {
            device = new Device();
            devices[imei] = device;
        }

        switch (Field(form, "pageName").ToLowerInvariant())
        {
            case "availpackage.aspx":
            case "availachievement.aspx":
                device.Coins += Number(Field(form, "gainedCoins"));
                return CoinAnswer(true, device);
            case "productpurchased.aspx":
            case "productconsumed.aspx":
                device.Coins -= Number(Field(form, "coins"));
                return CoinAnswer(true, device);
            case "synccall.aspx":
                return CoinAnswer(ApplyPendingCalls(device, Field(form, "pendingCalls")), device);
            case "registeruser.aspx":
                return StatusAnswer(Register(imei, device, Field(form, "USER_NAME")));
            case "updatescore.aspx":
                return StatusAnswer(UpdateScore(imei, device, form));
            case "leaderboard.aspx":
                return LeaderBoard(imei, Field(form, "Type"), Field(form, "Era"));
            default:
                return Text(new XElement("Response", new XElement("Status", "false")));
        }
    }

    // Read by the ItemPurchaseRequest / ProductPurchaseRequest / AchievementRequest / SyncRequest
    // coroutines: an element named "Status" ("true"), then one named "TotalCoins".
    static string CoinAnswer(bool status, Device device)
    {
        return Text(new XElement("Response",
            new XElement("Status", status ? "true" : "false"),
            new XElement("TotalCoins", device.Coins)));
    }

    // The pendingCalls field: <Game><Product>..<coins>N</coins></Product><Package>..<gainedCoins>N</gainedCoins></Package>
    // <Achievement>..<gainedCoins>N</gainedCoins></Achievement></Game>. Applied all or nothing.
    static bool ApplyPendingCalls(Device device, string pendingCalls)
    {
        if (string.IsNullOrWhiteSpace(pendingCalls))
            return true;
        XElement game;
        try
        {
            game = XElement.Parse(pendingCalls);
        }
        catch (System.Xml.XmlException)
        {
            return false;
        }
        int change = 0;
        foreach (XElement call in game.Elements())
        {
            if (call.Name.LocalName == "Product")
                change -= Number((string)call.Element("coins"));
            else if (call.Name.LocalName == "Package" || call.Name.LocalName == "Achievement")
                change += Number((string)call.Element("gainedCoins"));
        }
        device.Coins += change;
        return true;
    }

    // The three texts AfterLosingMenu.Request / nameEntryRequest compare the "status" element against.
    static string Register(string imei, Device device, string name)
    {
        name = name.Trim();
        if (name.Length == 0)
            return "Incorrect data or username empty";
        foreach (KeyValuePair<string, Device> other in devices)
            if (other.Key != imei && string.Equals(other.Value.Name, name, StringComparison.OrdinalIgnoreCase))
                return "User With this name Alreday exist";
        device.Name = name;
        return "User Registered sucessfully";
    }

    static string UpdateScore(string imei, Device device, Dictionary<string, string> form)
    {
        string status = Register(imei, device, Field(form, "USER_NAME"));
        if (status != "User Registered sucessfully")
            return status;
        double miles;
        double.TryParse(Field(form, "MILES_COUNT").Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out miles);
        runs.Add(new Run { Imei = imei, Name = device.Name, Miles = miles, Kills = Number(Field(form, "KILLS_COUNT")), Day = DateTime.Today });
        return status;
    }

    static string StatusAnswer(string status)
    {
        return Text(new XElement("Response", new XElement("status", status)));
    }

    // Leaderboard.Request reads every "rank", "total" and "best" element as the asking device's own,
    // and unshifts each "name", "kills" and "miles" it reads; so rows carry their rank as an attribute
    // and come last-ranked first, and the client ends up with rank 1 at index 0.
    static string LeaderBoard(string imei, string type, string era)
    {
        bool byKills = string.Equals(type, "KILLS", StringComparison.OrdinalIgnoreCase);
        DateTime today = DateTime.Today;
        DateTime from;
        switch (era.ToLowerInvariant())
        {
            case "today": from = today; break;
            case "thisweek": from = today.AddDays(-(((int)today.DayOfWeek + 6) % 7)); break;
            case "thismonth": from = new DateTime(today.Year, today.Month, 1); break;
            default: from = DateTime.MinValue; break;
        }

        List<Run> ranked = runs.Where(r => r.Day >= from)
            .OrderByDescending(r => byKills ? r.Kills : r.Miles)
            .ThenByDescending(r => byKills ? r.Miles : r.Kills)
            .ToList();
        int myRank = ranked.FindIndex(r => r.Imei == imei) + 1;
        Run myBest = myRank > 0 ? ranked[myRank - 1] : null;

        XElement users = new XElement("Users");
        for (int i = Math.Min(20, ranked.Count) - 1; i >= 0; i--)
            users.Add(new XElement("User", new XAttribute("rank", i + 1),
                new XElement("name", ranked[i].Name),
                new XElement("miles", Miles(ranked[i].Miles)),
                new XElement("kills", ranked[i].Kills)));

        return Text(new XElement("LeaderBoard",
            new XElement("rank", myRank),
            new XElement("total", ranked.Count),
            new XElement("best", byKills ? (myBest == null ? 0 : myBest.Kills).ToString(CultureInfo.InvariantCulture) : Miles(myBest == null ? 0 : myBest.Miles)),
            users));
    }

    static string Miles(double miles)
    {
        return miles.ToString("0.0", CultureInfo.InvariantCulture);
    }

    static string Text(XElement element)
    {
        return element.ToString(SaveOptions.DisableFormatting);
    }
}
