// Stand-in for UnityEngine.Application: the player's platform, folders and level loading.
using System;
using System.IO;

namespace UnityEngine
{
    /// <summary>
    /// platform is always Android, not the running device as in Unity; OpenURL and ExternalCall
    /// only log instead of opening the link or calling page script, and Quit just logs and sets
    /// EngineLoop.QuitRequested.
    /// </summary>
    public static class Application
    {
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
        public static string loadedLevelName { get; internal set; } = "";

        public static string dataPath { get { return AppContext.BaseDirectory.TrimEnd('/', '\\'); } }

        // GAME_PERSISTENT_DATA, else the folder PersistentData beside the program.
        public static string persistentDataPath
        {
            get
            {
                string dir = Environment.GetEnvironmentVariable("GAME_PERSISTENT_DATA");
                if (string.IsNullOrEmpty(dir)) dir = Path.Combine(AppContext.BaseDirectory, "PersistentData");
                Directory.CreateDirectory(dir);
                return dir;
            }
        }

        // The level loads at the end of the frame (EngineLoop.RunFrame); EngineLoop.SceneLoader builds it.
        public static void LoadLevel(string name) { EngineLoop.QueueLevel(name, false, null); }

        public static AsyncOperation LoadLevelAsync(string levelName)
        {
            AsyncOperation op = new AsyncOperation();
            EngineLoop.QueueLevel(levelName, false, op);
            return op;
        }

        public static AsyncOperation LoadLevelAdditiveAsync(string levelName)
        {
            AsyncOperation op = new AsyncOperation();
            EngineLoop.QueueLevel(levelName, true, op);
            return op;
        }

        public static void ExternalCall(string functionName, params object[] args)
        {
            Debug.Log("Application.ExternalCall " + functionName + "(" + string.Join(", ", args) + ")");
        }

        public static void OpenURL(string url) { Debug.Log("Application.OpenURL " + url); }

        public static void Quit()
        {
            Debug.Log("Application.Quit");
            EngineLoop.QuitRequested = true;
        }
    }
}
