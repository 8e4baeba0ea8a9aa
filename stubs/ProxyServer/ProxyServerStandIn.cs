// Stand-in for the three servers that the clients derived from ProxyClientBase call and that
// cannot be reached from here: the HR proxy server (proxy_kintai), the insert-token server
// (db_insert) and the lock server (proxy_lock). It keeps groups, users, cards, attendance rows,
// insert tokens and locks in memory. Each call is the POST of the JSON that
// ProxyClientGeneralRequest writes; the answer is JSON that DataContractJsonSerializer reads into
// the client's result class: _status "OK" with the result's fields, or "NGinServer" with a Message.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading.Tasks;

namespace ProxyServer
{
    public class ProxyServerStandIn : IDisposable
    {
        /// <summary>
        /// Rows keep the field names of the client's data classes: groups as HRGroupData, users as
        /// HRGroupUserData, cards as HRGroupUserFelicaData, attendance as UserAttendanceData, locks
        /// as LockTokenData.
        /// </summary>
        public readonly List<JsonObject> Groups;
        public readonly List<JsonObject> Users;
        public readonly List<JsonObject> Cards;
        public readonly List<JsonObject> Attendance = new List<JsonObject>();
        public readonly List<JsonObject> Locks = new List<JsonObject>();

        /// <summary>
        /// Every insert token issued, true once an insert has used it.
        /// </summary>
        public readonly Dictionary<string, bool> InsertTokens = new Dictionary<string, bool>();

        private readonly HttpListener listener = new HttpListener();
        private readonly Dictionary<string, Func<JsonObject, JsonObject>> calls;
        private int last_pid;

        public ProxyServerStandIn(string prefix, string seed_json)
        {
            JsonNode seed = JsonNode.Parse(seed_json);
            Groups = seed["Groups"].AsArray().Select(row => row.AsObject()).ToList();
            Users = seed["Users"].AsArray().Select(row => row.AsObject()).ToList();
            Cards = seed["Cards"].AsArray().Select(row => row.AsObject()).ToList();
            last_pid = Groups.Concat(Users).Concat(Cards).Select(row => (int)row["PID"]).DefaultIfEmpty(0).Max();

            listener.Prefixes.Add(prefix);

            calls = new Dictionary<string, Func<JsonObject, JsonObject>>
            {
                ["proxy_kintai/proxyserver-HRGroup-GetHRGroupByToken.php"] = GetHRGroupByToken,
                ["proxy_kintai/proxyserver-HRGroupUser-GetHRGroupUserList.php"] = GetHRGroupUserList,
                ["proxy_kintai/proxyserver-HR-GetUserInfoWithFelica.php"] = GetUserInfoWithFelica,
                ["proxy_kintai/proxyserver-HR-CheckFelicaAndInsertAttendance.php"] = CheckFelicaAndInsertAttendance,
                ["proxy_kintai/proxyserver-HR-CheckUserExistanceAndInsertIf.php"] = CheckUserExistanceAndInsertIf,
                ["proxy_kintai/proxyserver-HR-CheckExistingFelicaAndInsertIfUnique.php"] = CheckExistingFelicaAndInsertIfUnique,
                ["proxy_kintai/proxyserver-HRGroupUserFelica-GetHRGroupUserFelicaList.php"] = GetHRGroupUserFelicaList,
                ["proxy_kintai/proxyserver-HRGroupUserFelica-UpdateHRGroupUserFelica.php"] = UpdateHRGroupUserFelica,
                ["proxy_kintai/proxyserver-HRGroupUserFelica-DeleteHRGroupUserFelica.php"] = DeleteHRGroupUserFelica,
                ["db_insert/proxyserver-DB-CreateInsertToken.php"] = CreateInsertToken,
                ["proxy_lock/proxyserver-Lock-CheckAndSet.php"] = LockCheckAndSet,
                ["proxy_lock/proxyserver-LockToken-DeleteLockTokenForTheTarget.php"] = DeleteLockTokenForTheTarget,
                ["proxy_lock/proxyserver-LockToken-DeleteLockTokenForTheTargetAndClient.php"] = DeleteLockTokenForTheTargetAndClient,
            };
        }

        public void Start()
        {
            listener.Start();
            Task.Run(Serve);
        }

        public void Dispose()
        {
            listener.Close();
        }

        private async Task Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = await listener.GetContextAsync();
                }
                catch (Exception)
                {
                    // The listener was closed.
                    return;
                }
                Answer(context);
            }
        }

        /// <summary>
        /// An unknown path answers 404; a request the stand-in cannot read answers 500.
        /// </summary>
        private void Answer(HttpListenerContext context)
        {
            using (HttpListenerResponse response = context.Response)
            {
                if (!calls.TryGetValue(context.Request.Url.AbsolutePath.TrimStart('/'), out Func<JsonObject, JsonObject> call))
                {
                    response.StatusCode = 404;
                    return;
                }

                try
                {
                    JsonObject request;
                    using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                    {
                        request = JsonNode.Parse(reader.ReadToEnd()).AsObject();
                    }

                    // Serve answers one request before it accepts the next, so calls never overlap.
                    JsonObject answer = string.IsNullOrEmpty(Text(request["TOKEN"])) ? NG("TOKEN is missing") : call(request);

                    byte[] body = Encoding.UTF8.GetBytes(answer.ToJsonString());
                    response.ContentType = "application/json; charset=utf-8";
                    response.OutputStream.Write(body, 0, body.Length);
                }
                catch (Exception ex)
                {
                    response.StatusCode = 500;
                    response.StatusDescription = ex.GetType().Name;
                }
            }
        }

        private JsonObject GetHRGroupByToken(JsonObject request)
        {
            JsonObject group = Groups.FirstOrDefault(row => Same(row["TOKEN"], request["param_HRGroup_TOKEN_where"]));
            return OK(("Result", group?.DeepClone()));
        }

        private JsonObject GetHRGroupUserList(JsonObject request)
        {
            return OK(("Result", Array(UsersOf(request["param_HRGroupUser_HRGroupPID_where"]))));
        }

        private JsonObject GetUserInfoWithFelica(JsonObject request)
        {
            List<JsonObject> step2_users = UsersOf(request["step2"]["param_HRGroupUser_HRGroupPID_where"]);
            return OK(
                ("Result1", Array(UsersOf(request["step1"]["param_HRGroupUser_HRGroupPID_where"]))),
                ("Result2", Array(Cards.Where(card => step2_users.Any(user => Same(user["PID"], card["HRGroupUserPID"]))))));
        }

        private JsonObject CheckFelicaAndInsertAttendance(JsonObject request)
        {
            JsonObject user = HolderOf(request["step1"]["param_HRGroupUser_HRGroupPID_where"], request["step1"]["param_HRGroupUserFelica_FelicaID_where"]);
            if (user == null)
            {
                return OK(("FoundFelicaID", false));
            }
            return InsertAttendance(user, request["step2"], "FoundFelicaID");
        }

        private JsonObject CheckUserExistanceAndInsertIf(JsonObject request)
        {
            JsonObject user = UsersOf(request["step1"]["param_HRGroupUser_HRGroupPID_where"])
                .FirstOrDefault(row => Same(row["PID"], request["step1"]["param_HRGroupUser_PID_where"]));
            if (user == null)
            {
                return OK(("FoundUser", false));
            }
            return InsertAttendance(user, request["step2"], "FoundUser");
        }

        /// <summary>
        /// Inserts step2's attendance row for the user found in step1.
        /// </summary>
        private JsonObject InsertAttendance(JsonObject user, JsonNode step2, string found_field)
        {
            if (!UseInsertToken(step2["InsertToken"]))
            {
                return NG("Invalid insert token");
            }

            JsonNode row_param = step2["UserAttendanceObj"];
            var row = new JsonObject
            {
                ["PID"] = ++last_pid,
                ["HRGroupPID"] = row_param["HRGroupPID"]?.DeepClone(),
                ["HRGroupUserPID"] = user["PID"].DeepClone(),
                ["username"] = user["username"]?.DeepClone(),
                ["EventDateTime"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                ["EventType"] = row_param["EventType"]?.DeepClone(),
                ["ClientType"] = row_param["ClientType"]?.DeepClone(),
            };
            Attendance.Add(row);

            return OK((found_field, true), ("Result1", user.DeepClone()), ("insert_id2", last_pid));
        }

        private JsonObject CheckExistingFelicaAndInsertIfUnique(JsonObject request)
        {
            JsonObject holder = HolderOf(request["step1"]["param_HRGroupUser_HRGroupPID_where"], request["step1"]["param_HRGroupUserFelica_FelicaID_where"]);
            if (holder != null)
            {
                return OK(("Result1", holder.DeepClone()), ("already_registed_username", holder["username"]?.DeepClone()));
            }

            if (!UseInsertToken(request["step2"]["InsertToken"]))
            {
                return NG("Invalid insert token");
            }

            JsonNode card_param = request["step2"]["HRGroupUserFelicaObj"];
            Cards.Add(new JsonObject
            {
                ["PID"] = ++last_pid,
                ["HRGroupUserPID"] = card_param["HRGroupUserPID"]?.DeepClone(),
                ["FelicaID"] = card_param["FelicaID"]?.DeepClone(),
            });
            return OK(("insert_id2", last_pid));
        }

        private JsonObject GetHRGroupUserFelicaList(JsonObject request)
        {
            return OK(("Result", Array(Cards.Where(card => Same(card["HRGroupUserPID"], request["param_HRGroupUserFelica_HRGroupUserPID_where"])))));
        }

        private JsonObject UpdateHRGroupUserFelica(JsonObject request)
        {
            JsonNode card_param = request["HRGroupUserFelicaObj"];
            JsonObject card = Cards.FirstOrDefault(row => Same(row["PID"], card_param["PID"]));
            if (card == null)
            {
                return NG("No such card");
            }
            card["HRGroupUserPID"] = card_param["HRGroupUserPID"]?.DeepClone();
            card["FelicaID"] = card_param["FelicaID"]?.DeepClone();
            return OK();
        }

        private JsonObject DeleteHRGroupUserFelica(JsonObject request)
        {
            JsonNode card_param = request["HRGroupUserFelicaObj"];
            int removed = Cards.RemoveAll(row => Same(row["PID"], card_param["PID"]) && Same(row["HRGroupUserPID"], card_param["HRGroupUserPID"]));
            return removed > 0 ? OK() : NG("No such card");
        }

        private JsonObject CreateInsertToken(JsonObject request)
        {
            var tokens = new JsonArray();
            var ids = new JsonArray();
            foreach (JsonNode entry in request["step1"].AsArray())
            {
                string token = Guid.NewGuid().ToString("N");
                InsertTokens[token] = false;
                tokens.Add(token);
                ids.Add(++last_pid);
            }
            return OK(("InsertTokenList", tokens), ("insert_id1", ids));
        }

        private JsonObject LockCheckAndSet(JsonObject request)
        {
            JsonNode lock_param = request["step1"]["LockTokenObj"];
            if (!Locks.Any(row => Same(row["target"], lock_param["target"])))
            {
                Locks.Add(lock_param.DeepClone().AsObject());
            }
            JsonObject current = Locks.FirstOrDefault(row => Same(row["target"], request["step2"]["param_LockToken_target_where"]));
            return OK(("Result2", current?.DeepClone()));
        }

        private JsonObject DeleteLockTokenForTheTarget(JsonObject request)
        {
            Locks.RemoveAll(row => Same(row["target"], request["param_LockToken_target_where"]));
            return OK();
        }

        private JsonObject DeleteLockTokenForTheTargetAndClient(JsonObject request)
        {
            Locks.RemoveAll(row => Same(row["target"], request["param_LockToken_target_where"])
                && Same(row["token"], request["param_LockToken_token_where"]));
            return OK();
        }

        private List<JsonObject> UsersOf(JsonNode group_pid)
        {
            return Users.Where(user => Same(user["HRGroupPID"], group_pid)).ToList();
        }

        /// <summary>
        /// The user of the group who holds the card, or null.
        /// </summary>
        private JsonObject HolderOf(JsonNode group_pid, JsonNode felica_id)
        {
            return UsersOf(group_pid).FirstOrDefault(user =>
                Cards.Any(card => Same(card["HRGroupUserPID"], user["PID"]) && Same(card["FelicaID"], felica_id)));
        }

        /// <summary>
        /// Uses up a token that this stand-in issued and no insert has used yet.
        /// </summary>
        private bool UseInsertToken(JsonNode token)
        {
            string key = Text(token);
            if (key == null || !InsertTokens.TryGetValue(key, out bool used) || used)
            {
                return false;
            }
            InsertTokens[key] = true;
            return true;
        }

        private static string Text(JsonNode value)
        {
            return value?.ToString();
        }

        /// <summary>
        /// Values compare as text, so the number 1 and a field holding 1 match; null matches nothing.
        /// </summary>
        private static bool Same(JsonNode a, JsonNode b)
        {
            return a != null && b != null && Text(a) == Text(b);
        }

        private static JsonArray Array(IEnumerable<JsonObject> rows)
        {
            return new JsonArray(rows.Select(row => (JsonNode)row.DeepClone()).ToArray());
        }

        private static JsonObject OK(params (string name, JsonNode value)[] fields)
        {
            var answer = new JsonObject { ["_status"] = "OK" };
            foreach ((string name, JsonNode value) in fields)
            {
                answer[name] = value;
            }
            return answer;
        }

        private static JsonObject NG(string message)
        {
            return new JsonObject { ["_status"] = "NGinServer", ["Message"] = message };
        }
    }
}
