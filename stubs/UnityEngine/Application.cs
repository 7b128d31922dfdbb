// Stand-in for the engine's device and player services: Application, Time, Screen, Input,
// QualitySettings, SleepTimeout, GUI (nothing is drawn, so no button is ever pressed).
using System;
using System.IO;
using UnityEngine.Standin;

namespace UnityEngine
{
    public static class Application
    {
        public delegate void AdvertisingIdentifierCallback(string advertisingId, bool trackingEnabled, string errorMsg);

        public static SystemLanguage systemLanguage
        {
            // Fixed to English in this stub, while Unity reports the device's own language.
            get { return SystemLanguage.English; }
        }

        public static int targetFrameRate { get; set; } = -1;

        // the stand-in runs as an Android player
        public static RuntimePlatform platform
        {
            get { return RuntimePlatform.Android; }
        }

        // THELOG_DATA_PATH, else userdata/ in the working folder
        public static string persistentDataPath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("THELOG_DATA_PATH");
                if (string.IsNullOrEmpty(path))
                    path = Path.Combine(Directory.GetCurrentDirectory(), "userdata");
                Directory.CreateDirectory(path);
                return path;
            }
        }

        // a device-local advertising id, with tracking on
        public static bool RequestAdvertisingIdentifierAsync(AdvertisingIdentifierCallback delegateMethod)
        {
            PlayerLoop.Post(() => delegateMethod("local-advertising-id", true, null));
            return true;
        }

        public static void OpenURL(string url)
        {
            // This stub only records the address, while Unity hands it to the device to open in a
            // browser or another app.
            Record.Add("OpenURL", url);
        }

        public static void Quit()
        {
            Record.Add("Quit", "");
            PlayerLoop.Quit();
        }
    }

    public enum RuntimePlatform
    {
        IPhonePlayer = 8,
        Android = 11
    }

    public enum SystemLanguage
    {
        English = 10,
        Korean = 23
    }

    public static class Time
    {
        public static float time
        {
            get { return (float)PlayerLoop.time; }
        }

        public static float deltaTime
        {
            get { return PlayerLoop.frameTime; }
        }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 720 by 1280 in this stub, while Unity reports the real screen or window size.
        /// </summary>
        public static int width
        {
            get { return 720; }
        }

        public static int height
        {
            get { return 1280; }
        }

        public static int sleepTimeout { get; set; }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class QualitySettings
    {
        public static int vSyncCount { get; set; }
    }

    // keys and touches come from the start's typed lines, down for one frame
    public static class Input
    {
        public static bool GetKeyDown(KeyCode key)
        {
            return PlayerLoop.keysDown.Contains(key);
        }

        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && PlayerLoop.mouseDown;
        }
    }

    public enum KeyCode
    {
        Escape = 27,
        G = 103
    }

    public static class GUI
    {
        public static bool Button(Rect position, string text)
        {
            return false;
        }
    }
}
