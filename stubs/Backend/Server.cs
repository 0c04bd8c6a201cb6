// Stand-in for the game's web server: the /Lantetor/ routes the game posts to, in memory, and the page of the connectivity check.
// Requests reach it as a proxy, so it answers by path whatever the host name.
using System.Globalization;
using System.Text.Json.Nodes;

namespace Backend
{
    public class Server
    {
        class Player { public string Id, FirstName, LastName, Name; }
        class Party { public string Player, Project, Date; public double Score, Lantetor; }
        class Invitation { public string Inviter, Invited, Project; public bool Rewarded; }
        class Transfer { public int Id; public string Player, Debtor, Project, Operation, State, Date; public double Lantetor; }
        class Reward { public string Player, Name, Date; public double Lantetor; }

        readonly object gate = new object();
        readonly HashSet<string> tokens = new HashSet<string>();
        readonly Dictionary<string, Player> players = new Dictionary<string, Player>();
        readonly List<Party> parties = new List<Party>();
        readonly List<Invitation> invitations = new List<Invitation>();
        readonly List<Transfer> transfers = new List<Transfer>();
        readonly List<Reward> rewards = new List<Reward>();

        public const string Page = "<!doctype html><html itemscope=\"\" itemtype=\"http://schema.org/WebPage\" lang=\"fr\"><head><title>Accueil</title></head><body></body></html>";

        public static WebApplication Create(string[] args)
        {
            WebApplicationBuilder builder = WebApplication.CreateBuilder(args);
            builder.Logging.ClearProviders();
            WebApplication app = builder.Build();
            Server server = new Server();
            app.MapGet("/", () => Results.Content(Page, "text/html"));
            app.MapPost("/Lantetor/{**route}", async (HttpContext context, string route) =>
            {
                JsonNode body = JsonNode.Parse(await new StreamReader(context.Request.Body).ReadToEndAsync());
                string token = context.Request.Query["token"];
                lock (server.gate)
                {
                    if (route == "signIn") return Results.Json(new { token = server.SignIn() });
                    if (token == null || !server.tokens.Contains(token)) return Results.StatusCode(401);
                    // An invitation can't be looked up without the invited player's id.
                    if (route == "Invited/getPlayer" && Text(body["player"], "id_player_invited") == "") return Results.BadRequest();
                    JsonNode answer = server.Answer(route, body);
                    return answer == null ? Results.NotFound() : Results.Content(answer.ToJsonString(), "application/json");
                }
            });
            return app;
        }

        public static void Main(string[] args) { Create(args).Run(); }

        string SignIn()
        {
            string token = Guid.NewGuid().ToString("N");
            tokens.Add(token);
            return token;
        }

        static string Text(JsonNode node, string key) { return node?[key]?.ToString() ?? ""; }
        static double Number(string text) { double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out double n); return n; }
        static string Format(double n) { return n.ToString(CultureInfo.InvariantCulture); }
        static string Now() { return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"); }
        static JsonObject Statut(string s) { return new JsonObject { ["statut"] = s }; }
        static JsonObject Result(JsonArray rows) { return new JsonObject { ["result"] = rows.Count == 0 ? (JsonNode)"empty" : rows }; }
        string NameOf(string id) { return players.TryGetValue(id, out Player p) ? p.Name : id; }

        JsonNode Answer(string route, JsonNode body)
        {
            JsonNode p = body["player"];
            switch (route)
            {
                case "player/verify":
                    return Statut(players.ContainsKey(Text(p, "idplayer")) ? "existant" : "non_existant");
                case "player/create":
                    players[Text(p, "idplayer")] = new Player { Id = Text(p, "idplayer"), FirstName = Text(p, "first_name"), LastName = Text(p, "last_name"), Name = Text(p, "name") };
                    return Statut("sucess");
                case "player/updatename":
                    if (players.TryGetValue(Text(p, "idplayer"), out Player known))
                    {
                        known.FirstName = Text(p, "first_name");
                        known.LastName = Text(p, "last_name");
                        known.Name = known.FirstName + " " + known.LastName;
                    }
                    return Statut("sucess");
                case "player/getuserid":
                    string name = Text(body["user"], "name");
                    Player named = players.Values.FirstOrDefault(x => x.Name == name);
                    return new JsonObject { ["id"] = named == null ? "empty" : named.Id };
                case "party/save":
                    if (Text(p, "idplayer") == "") return Statut("echec");
                    parties.Add(new Party { Player = Text(p, "idplayer"), Project = Text(p, "projet"), Score = Number(Text(p, "score")), Lantetor = Number(Text(p, "lantetor")), Date = Now() });
                    return Statut("sucess");
                case "party/gethighscore":
                    IEnumerable<Party> mine = parties.Where(x => x.Player == Text(p, "idplayer") && x.Project == Text(p, "projet"));
                    return new JsonObject { ["highscore"] = Format(mine.Select(x => x.Score).DefaultIfEmpty(0).Max()) };
                case "party/gettotallantetor":
                    return new JsonObject { ["total_lantetor"] = Format(parties.Where(x => x.Player == Text(p, "idplayer")).Sum(x => x.Lantetor)) };
                case "party/getparty":
                    JsonArray partyRows = new JsonArray();
                    foreach (Party x in parties.Where(x => x.Player == Text(p, "idplayer") && x.Project == Text(p, "projet")))
                        partyRows.Add(new JsonObject { ["score"] = Format(x.Score), ["lantetor"] = Format(x.Lantetor), ["date"] = x.Date });
                    return Result(partyRows);
                case "Invited/create":
                    invitations.Add(new Invitation { Inviter = Text(p, "idplayer"), Invited = Text(p, "id_player_invited"), Project = Text(p, "projet") });
                    return Statut("sucess");
                case "Invited/getPlayer":
                    foreach (Invitation x in invitations.Where(x => x.Invited == Text(p, "id_player_invited") && !x.Rewarded))
                    {
                        x.Rewarded = true;
                        rewards.Add(new Reward { Player = x.Inviter, Name = x.Invited, Lantetor = Number(Text(p, "lantetor")), Date = Now() });
                    }
                    return Statut("sucess");
                case "Transaction/savetransfert":
                    string operation = Text(p, "operation");
                    transfers.Add(new Transfer { Id = transfers.Count + 1, Player = Text(p, "idplayer"), Debtor = Text(p, "iddebiteur"), Project = Text(p, "projet"), Operation = operation, State = operation == "DON" ? "DONE" : "WAITING", Lantetor = Number(Text(p, "lantetor")), Date = Now() });
                    return Statut("sucess");
                case "Transaction/getTransfertToPlayer":
                    JsonArray asked = new JsonArray();
                    foreach (Transfer x in transfers.Where(x => x.Debtor == Text(body, "id") && x.State == Text(body, "etat")))
                        asked.Add(new JsonObject { ["id"] = x.Id.ToString(), ["player_name"] = NameOf(x.Player), ["lantetor"] = Format(x.Lantetor), ["date"] = x.Date, ["player_id"] = x.Player });
                    return Result(asked);
                case "Transaction/getTransfertFromPlayer":
                    JsonArray sent = new JsonArray();
                    foreach (Transfer x in transfers.Where(x => x.Player == Text(body, "id") && x.State == Text(body, "etat")))
                        sent.Add(new JsonObject { ["player_name"] = NameOf(x.Debtor), ["lantetor"] = Format(x.Lantetor), ["date"] = x.Date });
                    return Result(sent);
                case "Transaction/checkTransfert":
                    Transfer t = transfers.FirstOrDefault(x => x.Id.ToString() == Text(body, "id"));
                    if (t != null) t.State = Text(body, "reponse") == "yes" ? "DONE" : "REFUSE";
                    return Statut("sucess");
                case "Transaction/getInvitationLantetor":
                    JsonArray rewardRows = new JsonArray();
                    foreach (Reward x in rewards.Where(x => x.Player == Text(body, "id")))
                        rewardRows.Add(new JsonObject { ["player_name"] = x.Name, ["lantetor"] = Format(x.Lantetor), ["date"] = x.Date });
                    return Result(rewardRows);
            }
            return null;
        }
    }
}
