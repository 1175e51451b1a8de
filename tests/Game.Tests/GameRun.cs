using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using Xunit;

/// <summary>
/// The server stand-in and the game, each a process of its own as a player starts them: the game is
/// driven by the start program's typed commands and what it prints is kept.
/// </summary>
public sealed class ServerProcess : IDisposable
{
    /// <summary>
    /// From a new guest to the home screen (TopUI_Dlg and Home_Panel): server choice, the nickname
    /// ({0}; one per character on a server), then the tutorial battle played on auto until it ends
    /// and the game goes to Menu_Main. Use string.Format(ToHome, nickname), or GameRun.ToHome(nickname).
    /// </summary>
    public const string ToHome =
        "click UIRoot/Start_Panel/m_StartUpBtn\n" +
        "click UIRoot/Start_Panel/m_FirstLoginScreen/m_GuestLoginBtn\n" +
        "click UIRoot/ServerList_Dlg/m_Grid/Item099/m_SelectBtn\n" +
        "type UIRoot/FirstLogin_Panel/m_Input {0}\n" +
        "click UIRoot/FirstLogin_Panel/m_SendBtn\n" +
        "wait 60\n" +
        "click UIRoot/GameUI(Clone)/m_AutoBtn/m_Btn\n" +
        "wait 2100\n";

    public readonly int GamePort;
    public readonly int WebPort;
    private readonly Process m_Process;

    public ServerProcess() : this(null)
    {
    }

    /// <param name="startItems">What each new character gets ("id:count,...", the server's $GAME_START_ITEMS); null for nothing.</param>
    internal ServerProcess(string startItems)
    {
        // A port another program took between the probe and the server's start ends the server: it is started again on others.
        for (int attempt = 0; attempt < 5; attempt++)
        {
            GamePort = FreePort();
            WebPort = FreePort();
            m_Process = Launch("GameServer.dll", GamePort + " " + WebPort, null, startItems);
            // The server says where it listens once both ports are open; what it prints is drained so it never blocks.
            System.Threading.ManualResetEventSlim listening = new System.Threading.ManualResetEventSlim();
            m_Process.OutputDataReceived += (sender, e) =>
            {
                if (e.Data != null && e.Data.StartsWith("game: handling"))
                {
                    listening.Set();
                }
            };
            m_Process.ErrorDataReceived += (sender, e) => { };
            m_Process.Exited += (sender, e) => listening.Set();
            m_Process.EnableRaisingEvents = true;
            m_Process.BeginOutputReadLine();
            m_Process.BeginErrorReadLine();
            listening.Wait(60000);
            if (!m_Process.HasExited)
            {
                return;
            }
        }
    }

    public string Play(string commands)
    {
        string prefs = GameRun.NewPrefs();
        return Play(commands, prefs);
    }

    /// <summary>Runs the game over the commands (one a line) with the given PlayerPrefs file; returns all it printed.</summary>
    public string Play(string commands, string prefsFile)
    {
        using (Process game = Launch("Start.dll", "", prefsFile))
        {
            game.StandardInput.Write(commands.Replace("\r", "") + "\nquit\n");
            game.StandardInput.Close();
            StringBuilder output = new StringBuilder();
            game.OutputDataReceived += (sender, e) => { lock (output) { output.AppendLine(e.Data); } };
            game.ErrorDataReceived += (sender, e) => { lock (output) { output.AppendLine(e.Data); } };
            game.BeginOutputReadLine();
            game.BeginErrorReadLine();
            if (!game.WaitForExit(120000))
            {
                game.Kill();
            }
            game.WaitForExit();
            lock (output)
            {
                return output.ToString();
            }
        }
    }

    /// <summary>Brings the player of the nickname to the figures (e.g. "level=7&amp;gold=300") through test_player.php, the server stand-in's page for tests.</summary>
    public void SetFigures(string nickname, string figures)
    {
        using (HttpClient web = new HttpClient())
        {
            Assert.Equal("success", web.GetStringAsync("http://127.0.0.1:" + WebPort + "/test_player.php?nickname=" + nickname + "&" + figures).Result);
        }
    }

    /// <summary>A new player on the home screen, brought to the figures through test_player.php; returns its PlayerPrefs file.</summary>
    public string NewPlayer(string nickname, string figures)
    {
        string prefs = GameRun.NewPrefs();
        Play(GameRun.ToHome(nickname), prefs);
        SetFigures(nickname, figures);
        return prefs;
    }

    private Process Launch(string program, string args, string prefsFile, string startItems = null)
    {
        // Errors (stderr) go into stdout, so that what is read keeps the order it was printed in.
        ProcessStartInfo info = new ProcessStartInfo("sh", "-c \"exec dotnet exec " + program + " " + args + " 2>&1\"")
        {
            WorkingDirectory = AppContext.BaseDirectory,
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
            RedirectStandardError = true,
            UseShellExecute = false,
        };
        info.Environment["GAME_WEB_HOST"] = "http://127.0.0.1:" + WebPort;
        // The same battles every run.
        info.Environment["GAME_RANDOM_SEED"] = "1";
        if (prefsFile != null)
        {
            info.Environment["GAME_PLAYERPREFS"] = prefsFile;
        }
        if (startItems != null)
        {
            info.Environment["GAME_START_ITEMS"] = startItems;
        }
        return Process.Start(info);
    }

    private static readonly System.Collections.Generic.HashSet<int> s_Given = new System.Collections.Generic.HashSet<int>();

    /// <summary>A free port below 32768 (the game reads the server's port as a short), none given twice in this run.</summary>
    private static int FreePort()
    {
        Random random = new Random();
        while (true)
        {
            int port = random.Next(20000, 32000);
            lock (s_Given)
            {
                if (!s_Given.Add(port))
                {
                    continue;
                }
            }
            try
            {
                TcpListener probe = new TcpListener(IPAddress.Loopback, port);
                probe.Start();
                probe.Stop();
                return port;
            }
            catch (SocketException)
            {
            }
        }
    }

    public void Dispose()
    {
        m_Process.Kill();
        m_Process.Dispose();
    }
}

/// <summary>Command scripts shared by the tests.</summary>
public static class GameRun
{
    /// <summary>Logs the player of the PlayerPrefs file back in, on the server last chosen.</summary>
    public const string LogBackIn =
        "click UIRoot/Start_Panel/m_StartUpBtn\n" +
        "click UIRoot/Start_Panel/m_StartContinue/m_ContinueObj/m_ContinueBtn\n" +
        "click UIRoot/ServerList_Dlg/m_Recent/Item099/m_SelectBtn\nwait 120\n";

    /// <summary>A new PlayerPrefs file's path (nothing saved yet).</summary>
    public static string NewPrefs()
    {
        return Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt");
    }

    /// <summary>ServerProcess.ToHome for a new character of the given nickname (4 to 16 characters, unique on the server).</summary>
    public static string ToHome(string nickname)
    {
        return string.Format(ServerProcess.ToHome, nickname);
    }
}
