// Stand-in for Unity's Application: level loads through the Engine.Scenes table (done at the end
// of the frame), the data folder (env GAME_DATA_DIR, else <temp>/GameData), user authorization
// granted at once.
using System;
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        public static string loadedLevelName { get; internal set; } = "";

        public static bool isPlaying
        {
            get { return true; }
        }

        public static int targetFrameRate { get; set; } = -1;

        /// <summary>
        /// The folder is taken from the environment or the temp folder and is created on every
        /// read, unlike Unity, which gives a per-platform folder for the company and product.
        /// </summary>
        public static string persistentDataPath
        {
            get
            {
                string dir = Environment.GetEnvironmentVariable("GAME_DATA_DIR");
                if (string.IsNullOrEmpty(dir))
                {
                    dir = Path.Combine(Path.GetTempPath(), "GameData");
                }
                Directory.CreateDirectory(dir);
                return dir;
            }
        }

        public static void LoadLevel(string name)
        {
            Queue(name, false, null);
        }

        public static void LoadLevelAdditive(string name)
        {
            Queue(name, true, null);
        }

        public static AsyncOperation LoadLevelAsync(string name)
        {
            var op = new AsyncOperation();
            Queue(name, false, op);
            return op;
        }

        private static void Queue(string name, bool additive, AsyncOperation op)
        {
            if (!Engine.Scenes.ContainsKey(name))
            {
                Debug.LogError("Level '" + name + "' couldn't be loaded because it is not in the scene table.");
                if (op != null)
                {
                    op.isDone = true;
                }
                return;
            }
            Engine.sPendingLoads.Add(new Engine.LevelLoad { Name = name, Additive = additive, Op = op });
        }

        public static AsyncOperation RequestUserAuthorization(UserAuthorization mode)
        {
            return new AsyncOperation { isDone = true };
        }

        public static bool HasUserAuthorization(UserAuthorization mode)
        {
            return true;
        }
    }
}
