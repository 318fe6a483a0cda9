// Stands in for the game's server (plain stand-in): answers MGNetwork's protocols on 127.0.0.1 in the form MGNetwork reads.
// State lives in memory: users by ca_uid (found again by device_id), nicknames, best waves, mail. Purchases are always refused.
// Its dates are the real date (UTC). Besides the game's commands it takes message_send {ca_uid, iid, qty} to put mail in.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Newtonsoft.Json.Linq;

namespace GameServer
{
    public class Server
    {
        class User
        {
            public string CaUid, DeviceId, Nickname;
            public int Score = -1;          // best wave; -1 = not ranked yet
            public long ScoreOrder;         // when the best was reached (earlier ranks first on a tie)
            public string EnhanceAvg = "0";
            public List<JObject> Mail = new List<JObject>();
        }

        readonly object _lock = new object();
        readonly Dictionary<string, User> _users = new Dictionary<string, User>();
        int _nextUid = 100001, _nextMid = 1;
        long _order;
        HttpListener _listener;

        public string Url { get; private set; }
        // Path of the game's data file served by game_data_sheet_file (null: src/Resources/gde_data.json found upward).
        public string DataPath;
        // Interstitial ad conditions sent by check_auth: each { condition, condition_value, timing_value }. Empty by default.
        public List<string[]> Interstitials = new List<string[]>();
        public TextWriter Log;
        // The game version check_version announces ("1.7.83"); null answers the client's own.
        public string Version;
        // Mail every new player finds: each { iid, qty } (iid 0 gold, 1 wood, 2 jewel, 3 enhance stone).
        public List<int[]> WelcomeMail = new List<int[]> { new[] { 0, 1000 } };
        // Commands answered with success "false" (to try the game's error paths).
        public HashSet<string> Fail = new HashSet<string>();

        // port 0 picks a free port.
        public void Start(int port)
        {
            if (port == 0)
            {
                TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }
            Url = "http://127.0.0.1:" + port + "/";
            _listener = new HttpListener();
            _listener.Prefixes.Add(Url);
            _listener.Start();
            new Thread(Loop) { IsBackground = true, Name = "GameServer" }.Start();
        }

        public void Stop()
        {
            if (_listener == null)
                return;
            _listener.Close();
            _listener = null;
        }

        void Loop()
        {
            HttpListener listener = _listener;
            while (true)
            {
                HttpListenerContext ctx;
                try
                {
                    ctx = listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                byte[] body;
                int status = 200;
                try
                {
                    string form = new StreamReader(ctx.Request.InputStream, Encoding.UTF8).ReadToEnd();
                    string commands = string.Empty;
                    foreach (string pair in form.Split('&'))
                    {
                        int eq = pair.IndexOf('=');
                        if (eq > 0 && WebUtility.UrlDecode(pair.Substring(0, eq)) == "commands")
                            commands = WebUtility.UrlDecode(pair.Substring(eq + 1));
                    }
                    body = Encoding.UTF8.GetBytes(Handle(commands));
                }
                catch (Exception e)
                {
                    status = 400;
                    body = Encoding.UTF8.GetBytes(e.Message);
                }
                // Stop may have closed the listener meanwhile: the reply is then dropped.
                try
                {
                    ctx.Response.StatusCode = status;
                    if (status == 200)
                        ctx.Response.ContentType = "application/json; charset=utf-8";
                    ctx.Response.ContentLength64 = body.Length;
                    ctx.Response.OutputStream.Write(body, 0, body.Length);
                    ctx.Response.Close();
                }
                catch (Exception)
                {
                }
            }
        }

        // One request: the form field "commands" in, the reply body out.
        public string Handle(string commands)
        {
            JObject req = JObject.Parse(commands);
            string cmd = (string)req["cmd"];
            JObject p = req["params"] as JObject ?? new JObject();
            if (Log != null)
                Log.WriteLine("GameServer: " + cmd + " " + p.ToString(Newtonsoft.Json.Formatting.None));

            if (cmd == "game_data_sheet_file")
                return File.ReadAllText(DataPath ?? FindDataFile());

            lock (_lock)
            {
                bool success = true;
                JObject result = new JObject();
                User me = null;
                string caUid = Str(p, "ca_uid");
                if (caUid.Length > 0)
                    _users.TryGetValue(caUid, out me);
                if (me != null && p["lv_enhance_avg"] != null)
                    me.EnhanceAvg = Str(p, "lv_enhance_avg");

                switch (cmd)
                {
                    case "check_version":
                        result["version"] = Version == null ? Str(p, "version") : Version.Replace(".", string.Empty);
                        break;
                    case "check_auth":
                        if (me == null)
                            me = _users.Values.FirstOrDefault(u => u.DeviceId == Str(p, "device_id"));
                        if (me == null)
                            me = NewUser(Str(p, "device_id"));
                        result["ca_uid"] = me.CaUid;
                        result["nickname"] = me.Nickname;
                        result["pay_cnt"] = "0";    // no purchase ever goes through
                        result["now_date"] = Date(DateTime.UtcNow);
                        result["interstitial"] = new JArray(Interstitials.Select(c => new JObject
                        {
                            ["is_target"] = "Y",
                            ["ad_info"] = new JObject { ["condition"] = c[0], ["condition_value"] = c[1], ["timing_value"] = c[2] }
                        }));
                        break;
                    case "check_nickname":
                        string nick = Str(p, "nickname").Trim();
                        if (me == null || nick.Length == 0 || _users.Values.Any(u => u != me && u.Nickname == nick))
                            nick = string.Empty;
                        else
                            me.Nickname = nick;
                        result["nickname"] = nick;
                        break;
                    case "rank_set_wave":
                        int score = -1;
                        success = me != null && int.TryParse(Str(p, "score"), out score);
                        if (success && score > me.Score)
                        {
                            me.Score = score;
                            me.ScoreOrder = _order++;
                        }
                        break;
                    case "rank_get_top_wave":
                        result["top_rank"] = new JArray(Ranked().Take(100).Select(RankEntry));
                        break;
                    case "rank_get_my_wave":
                        List<User> ranked = Ranked();
                        int at = ranked.IndexOf(me);
                        success = at >= 0;
                        if (success)
                        {
                            result["my_info"] = new JObject { ["ca_uid"] = me.CaUid, ["rank"] = (at + 1).ToString() };
                            int from = Math.Max(0, at - 5);
                            result["range_info"] = new JArray(ranked.Skip(from).Take(at - from + 6).Select(RankEntry));
                        }
                        break;
                    case "game_buy_product":
                        success = false;    // no store behind this server: purchases stay unpaid
                        break;
                    case "check_policy":
                        result["policy_ver"] = "1";
                        result["policy_url"] = "https://support.example/policy";
                        break;
                    case "check_notice":
                        result["idx"] = "1";
                        result["title"] = "Notice";
                        result["contents"] = "Welcome to Grow Tower!";
                        break;
                    case "message_get":
                        List<JObject> mail = me == null ? new List<JObject>() : me.Mail;
                        result["count"] = mail.Count.ToString();
                        result["message"] = new JArray(mail);
                        break;
                    case "message_receive":
                        success = me != null && me.Mail.RemoveAll(m => (string)m["mid"] == Str(p, "mid")) > 0;
                        result["mid"] = Str(p, "mid");
                        break;
                    case "message_send":
                        int iid, qty;
                        success = int.TryParse(Str(p, "iid"), out iid) & int.TryParse(Str(p, "qty"), out qty) && me != null;
                        if (success)
                            AddMail(me, iid, qty);
                        break;
                    case "check_retention":
                    case "log_game_wave":
                    case "log_interstitial":
                        break;
                    default:
                        success = false;
                        break;
                }

                if (Fail.Contains(cmd))
                    success = false;
                JObject reply = new JObject { ["id"] = int.Parse(Str(req, "id", "0")), ["success"] = success ? "true" : "false", ["result"] = result };
                return new JArray(reply).ToString(Newtonsoft.Json.Formatting.None);
            }
        }

        User NewUser(string deviceId)
        {
            User u = new User { CaUid = (_nextUid++).ToString(), DeviceId = deviceId };
            u.Nickname = "Guest" + u.CaUid;
            foreach (int[] m in WelcomeMail)
                AddMail(u, m[0], m[1]);
            _users[u.CaUid] = u;
            return u;
        }

        // Mail kept 7 days; its text is the game's UI_Mail_Title1/UI_Mail_Message1.
        void AddMail(User u, int iid, int qty)
        {
            u.Mail.Add(new JObject
            {
                ["mid"] = (_nextMid++).ToString(),
                ["iid"] = iid.ToString(),
                ["qty"] = qty.ToString(),
                ["limit_date"] = Date(DateTime.UtcNow.AddDays(7)),
                ["message_form"] = "1"
            });
        }

        List<User> Ranked()
        {
            return _users.Values.Where(u => u.Score >= 0).OrderByDescending(u => u.Score).ThenBy(u => u.ScoreOrder).ToList();
        }

        static JObject RankEntry(User u)
        {
            return new JObject { ["ca_uid"] = u.CaUid, ["nickname"] = u.Nickname, ["score"] = u.Score.ToString(), ["lv_enhance_avg"] = u.EnhanceAvg };
        }

        static string Str(JObject o, string key, string def = "")
        {
            JToken t = o[key];
            return t == null || t.Type == JTokenType.Null ? def : t.ToString();
        }

        static string Date(DateTime utc)
        {
            return utc.ToString("yyyy-MM-dd HH:mm:ss");
        }

        static string FindDataFile()
        {
            foreach (string start in new[] { AppContext.BaseDirectory, Directory.GetCurrentDirectory() })
            {
                for (DirectoryInfo d = new DirectoryInfo(start); d != null; d = d.Parent)
                {
                    string path = Path.Combine(d.FullName, "src", "Resources", "gde_data.json");
                    if (File.Exists(path))
                        return path;
                }
            }
            throw new FileNotFoundException("src/Resources/gde_data.json not found; start with --data PATH");
        }
    }
}
