using System;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;
using LitJson;

namespace GameServer
{
    /// <summary>
    /// The login web service (HTTP on 127.0.0.1), answering the pages ChargeWeb and Panel_Register post
    /// to, with the texts and JSON fields they parse. A page is known by its file name, whatever the
    /// path before it. The server list names this machine's game server.
    /// </summary>
    public partial class LoginWeb
    {
        private const string PLAT_FACEBOOK = "facebook";
        private const int USER_FACEBOOK = 1;
        private const int USER_ACCOUNT = 2;

        private readonly World m_World;
        private readonly int m_Port;
        private readonly HttpListener m_Listener = new HttpListener();

        public LoginWeb(World world, int port)
        {
            m_World = world;
            m_Port = port;
            m_Listener.Prefixes.Add("http://" + World.ServerHost + ":" + port + "/");
        }

        public void Start()
        {
            m_Listener.Start();
            Thread thread = new Thread(Run);
            thread.IsBackground = true;
            thread.Start();
        }

        private void Run()
        {
            while (true)
            {
                HttpListenerContext context = m_Listener.GetContext();
                try
                {
                    Reply(context);
                }
                catch (Exception e)
                {
                    // A game that quits before its reply is written ends that request only.
                    Console.WriteLine("web reply not written: " + e.Message);
                }
            }
        }

        private void Reply(HttpListenerContext context)
        {
            string page = Path.GetFileName(context.Request.Url.AbsolutePath);
            NameValueCollection form = Form(context.Request);
            string reply;
            try
            {
                lock (m_World)
                {
                    reply = Answer(page, form);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("web " + page + " failed: " + e);
                reply = null;
            }
            Console.WriteLine("web " + page + " " + Describe(form) + " -> " + (reply ?? "404"));
            byte[] bytes = Encoding.UTF8.GetBytes(reply ?? "not found");
            context.Response.StatusCode = reply == null ? 404 : 200;
            context.Response.ContentType = "text/plain; charset=utf-8";
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        /// <summary>The page's reply text; null for a page this service doesn't have.</summary>
        private string Answer(string page, NameValueCollection form)
        {
            switch (page)
            {
                case "get_api_address.php":
                    // The version gate: a client that names no version is refused. The reply is LOGIN_URL.
                    return string.IsNullOrEmpty(form["version"]) ? "INVALID_VERSION" : "http://" + World.ServerHost + ":" + m_Port;
                case "game_guest_create.php":
                    return m_World.CreateAccount(m_World.NewGuestName(), string.Empty, USER_ACCOUNT).Name;
                case "game_guest_login.php":
                    return GuestLogin(form["account"]);
                case "game_login.php":
                    return form["plat"] == PLAT_FACEBOOK ? FacebookLogin(form["uid"]) : Login(form["account"], form["password"]);
                case "game_register.php":
                    return Register(form["account"], form["password"], null);
                case "game_guest_register.php":
                    return Register(form["account"], form["password"], form["guest"]);
                case "message.php":
                    return EnterServer(form["uid"], form["token"], form["server"]);
                case "test_player.php":
                    return TestPlayer(form);
                case "test_mail.php":
                    return TestMail(form);
                case "test_time.php":
                    return TestTime(form);
                case "test_auction.php":
                    return TestAuction(form);
                default:
                    return null;
            }
        }

        private string GuestLogin(string name)
        {
            Account account = m_World.FindAccount(name);
            // A guest bound to an e-mail logs in with it and its password from then on.
            return account == null || account.Password.Length > 0 ? State("no_account") : LoggedIn(account);
        }

        /// <summary>The Facebook login is taken as checked by Facebook: a new Facebook user gets an account.</summary>
        private string FacebookLogin(string facebookId)
        {
            if (string.IsNullOrEmpty(facebookId))
            {
                return State("validate_failed");
            }
            string name = "facebook:" + facebookId;
            return LoggedIn(m_World.FindAccount(name) ?? m_World.CreateAccount(name, string.Empty, USER_FACEBOOK));
        }

        private string Login(string name, string password)
        {
            Account account = m_World.FindAccount(name);
            if (account == null || account.UserType != USER_ACCOUNT || account.Password.Length == 0)
            {
                return State("no_account");
            }
            return account.Password == password ? LoggedIn(account) : State("password_error");
        }

        /// <summary>A new e-mail account, or (guest given) the guest's account bound to the e-mail and password.</summary>
        private string Register(string name, string password, string guest)
        {
            if (string.IsNullOrEmpty(name) || string.IsNullOrEmpty(password))
            {
                return "fail";
            }
            if (m_World.FindAccount(name) != null)
            {
                return "email_used";
            }
            if (guest == null)
            {
                m_World.CreateAccount(name, password, USER_ACCOUNT);
                return "success";
            }
            Account account = m_World.FindAccount(guest);
            if (account == null || account.Password.Length > 0)
            {
                return "fail";
            }
            m_World.RenameAccount(account, name);
            account.Password = password;
            return "success";
        }

        /// <summary>The login's answer: the uid, a new token and the server list.</summary>
        private string LoggedIn(Account account)
        {
            JsonData server = new JsonData();
            server["id"] = World.ServerId;
            server["name"] = World.ServerName;
            server["state"] = 1;
            if (account.Player != null)
            {
                JsonData role = new JsonData();
                role["nickname"] = account.Player.Nickname;
                server["role"] = role;
            }
            JsonData servers = new JsonData();
            servers.SetJsonType(JsonType.Array);
            servers.Add(server);
            JsonData reply = new JsonData();
            reply["state"] = "success";
            reply["uid"] = account.Uid;
            reply["token"] = m_World.IssueToken(account);
            reply["server"] = servers;
            return reply.ToJson();
        }

        /// <summary>message.php: where the chosen server is, for the holder of the token the login gave.</summary>
        private string EnterServer(string uid, string token, string serverId)
        {
            Account account = m_World.FindLogin(uid);
            if (account == null || account.Token.Length == 0 || account.Token != token || serverId != World.ServerId.ToString())
            {
                return State("validate_failed");
            }
            JsonData reply = new JsonData();
            reply["merge"] = "0";
            reply["server_info"] = World.ServerHost + ":" + m_World.GamePort;
            return reply.ToJson();
        }

        private static string State(string state)
        {
            JsonData reply = new JsonData();
            reply["state"] = state;
            return reply.ToJson();
        }

        private static NameValueCollection Form(HttpListenerRequest request)
        {
            string body = string.Empty;
            if (request.HasEntityBody)
            {
                using (StreamReader reader = new StreamReader(request.InputStream, Encoding.UTF8))
                {
                    body = reader.ReadToEnd();
                }
            }
            NameValueCollection form = HttpUtility.ParseQueryString(request.Url.Query);
            form.Add(HttpUtility.ParseQueryString(body));
            return form;
        }

        private static string Describe(NameValueCollection form)
        {
            StringBuilder text = new StringBuilder();
            foreach (string key in form.AllKeys)
            {
                text.Append(key).Append('=').Append(key == "password" ? "***" : form[key]).Append(' ');
            }
            return text.ToString().TrimEnd();
        }
    }
}
