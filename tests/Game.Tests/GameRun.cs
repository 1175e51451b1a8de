using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;

/// <summary>
/// The server stand-in and the game, each a process of its own as a player starts them: the game is
/// driven by the start program's typed commands and what it prints is kept.
/// </summary>
public sealed class ServerProcess : IDisposable
{
    public readonly int GamePort = FreePort();
    public readonly int WebPort = FreePort();
    private readonly Process m_Process;

    public ServerProcess()
    {
        m_Process = Launch("GameServer.dll", GamePort + " " + WebPort, null);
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
        m_Process.BeginOutputReadLine();
        m_Process.BeginErrorReadLine();
        listening.Wait(60000);
    }

    public string Play(string commands)
    {
        string prefs = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt");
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

    private Process Launch(string program, string args, string prefsFile)
    {
        ProcessStartInfo info = new ProcessStartInfo("dotnet", "exec " + program + " " + args)
        {
            WorkingDirectory = AppContext.BaseDirectory,
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
            RedirectStandardError = true,
            UseShellExecute = false,
        };
        info.Environment["GAME_WEB_HOST"] = "http://127.0.0.1:" + WebPort;
        if (prefsFile != null)
        {
            info.Environment["GAME_PLAYERPREFS"] = prefsFile;
        }
        return Process.Start(info);
    }

    /// <summary>A free port below 32768: the game reads the server's port as a short.</summary>
    private static int FreePort()
    {
        Random random = new Random();
        while (true)
        {
            int port = random.Next(20000, 32000);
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
