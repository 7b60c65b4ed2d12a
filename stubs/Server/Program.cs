// Stand-in for the app's web API: its login and task routes, over users.json.
using System.Collections.Concurrent;
using System.Text.Json.Nodes;

var users = JsonNode.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "users.json"))).AsArray();
var keys = new ConcurrentDictionary<string, string>();
var app = WebApplication.Create(args);

app.MapPost("/Joystick/jkl_inm/Check_In", (JsonObject form) =>
{
    var user = users.FirstOrDefault(u => (string)u["mobile"] == (string)form["SIGNMOBILENUMBER"] && (string)u["password"] == (string)form["SIGNPASSWORD"]);
    if (user == null)
        return new JsonObject { ["flag"] = "1" };
    keys[(string)user["id"]] = (string)form["SIGNALTERNATEKEY"];
    return new JsonObject { ["flag"] = "0", ["mUsr"] = (string)user["id"], ["mUsrReferal"] = (string)user["referral"], ["info"] = "Welcome " + user["name"] };
});

app.MapPost("/Lucia/chu_kiy/Assignment_Rst", (JsonObject form) =>
{
    string id = (string)form["USERID"];
    var tasks = users.FirstOrDefault(u => (string)u["id"] == id)?["tasks"].DeepClone().AsObject();
    if (tasks == null)
        return new JsonObject { ["flag"] = "01" };
    if (keys.GetValueOrDefault(id) != (string)form["SPECIALKEY"])
        return new JsonObject { ["flag"] = "1", ["info"] = "Session expired, please log in again" };
    tasks["Next"] = new[] { ("view", "VwLeft"), ("click", "ClikLeft"), ("install", "InstllLeft") }.FirstOrDefault(t => (int)tasks[t.Item2] > 0).Item1 ?? "";
    return tasks;
});

app.Run();
