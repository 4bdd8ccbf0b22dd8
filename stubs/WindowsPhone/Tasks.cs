// Stand-in of the Windows Phone 7.1 runtime's launchers (each leaves the app for a moment and is
// recorded in the phone's log with its fields), the marketplace licence (always a trial unless a
// test sets it), the Flurry analytics SDK (recorded, nothing sent) and XNA's SoundEffect (a played
// sound is logged with its duration).
using System;
using System.IO;
using System.Linq;
using System.Text;


namespace Microsoft.Phone.Tasks
{
    public enum MarketplaceContentType { Applications, Music }

    public abstract class LauncherTask
    {
        /// <summary>
        /// After the current handler, the app is left for the task, which is written with its
        /// fields to the phone's log, and the user comes straight back.
        /// </summary>
        public void Show()
        {
            string line = GetType().Name + ": " + string.Join(", ",
                GetType().GetProperties().Select(p => p.Name + "=" + p.GetValue(this)));
            System.Windows.Threading.Dispatcher.Ui.BeginInvoke(() => WindowsPhone.Phone.Leave(line));
        }
    }

    public sealed class WebBrowserTask : LauncherTask
    {
        public Uri Uri { get; set; }
    }

    public sealed class MarketplaceReviewTask : LauncherTask
    {
    }

    public sealed class MarketplaceDetailTask : LauncherTask
    {
        public MarketplaceContentType ContentType { get; set; }

        public string ContentIdentifier { get; set; }
    }

    public sealed class EmailComposeTask : LauncherTask
    {
        public string To { get; set; }

        public string Subject { get; set; }

        public string Body { get; set; }
    }

    public sealed class SmsComposeTask : LauncherTask
    {
        public string Body { get; set; }
    }

    public sealed class SearchTask : LauncherTask
    {
        public string SearchQuery { get; set; }
    }
}

namespace Microsoft.Phone.Marketplace
{
    /// <summary>
    /// The store's answer: a trial, never paid. Only a test's own call to SetTrialForTest changes it.
    /// </summary>
    public sealed class LicenseInformation
    {
        static bool trial = true;

        public bool IsTrial()
        {
            return trial;
        }

        internal static void SetTrialForTest(bool isTrial)
        {
            trial = isTrial;
        }
    }
}

namespace FlurryWP7SDK
{
    public static class Api
    {
        public static void StartSession(string apiKey)
        {
            WindowsPhone.Phone.Write("analytics: session started");
        }

        public static void EndSession()
        {
            WindowsPhone.Phone.Write("analytics: session ended");
        }

        public static void LogEvent(string eventName)
        {
            WindowsPhone.Phone.Write("analytics: " + eventName);
        }
    }
}

namespace Microsoft.Xna.Framework.Audio
{
    /// <summary>
    /// A PCM WAV sound. There is no speaker: Play logs the sound's duration.
    /// </summary>
    public sealed class SoundEffect
    {
        SoundEffect(TimeSpan duration)
        {
            Duration = duration;
        }

        public TimeSpan Duration { get; }

        public static SoundEffect FromStream(Stream stream)
        {
            var reader = new BinaryReader(stream, Encoding.ASCII);
            if (new string(reader.ReadChars(4)) != "RIFF")
            {
                throw new InvalidOperationException("Not a WAV stream");
            }
            reader.ReadBytes(8);
            int bytesPerSecond = 0;
            while (true)
            {
                string chunk = new string(reader.ReadChars(4));
                uint size = reader.ReadUInt32();
                if (chunk == "fmt ")
                {
                    byte[] format = reader.ReadBytes((int)size);
                    bytesPerSecond = BitConverter.ToInt32(format, 8);
                }
                else if (chunk == "data")
                {
                    return new SoundEffect(TimeSpan.FromSeconds((double)size / bytesPerSecond));
                }
                else
                {
                    reader.ReadBytes((int)size);
                }
            }
        }

        public bool Play()
        {
            WindowsPhone.Phone.Write("sound played: " + Duration.TotalSeconds.ToString("0.00") + " s");
            return true;
        }
    }
}
