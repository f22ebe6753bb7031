// Stand-in for the Play Games plug-in's client interface, its configuration and the DummyClient that the editor
// uses, which only logs what it is asked.
using GooglePlayGames.OurUtils;

namespace GooglePlayGames.BasicApi
{
    public interface IPlayGamesClient
    {
        void ShowLeaderboardUI(string leaderboardId);
    }

    public class PlayGamesClientConfiguration
    {
        public static readonly PlayGamesClientConfiguration DefaultConfiguration = new PlayGamesClientConfiguration();
    }

    public class DummyClient : IPlayGamesClient
    {
        public void ShowLeaderboardUI(string leaderboardId)
        {
            Logger.d("DummyClient: no leaderboard UI in the editor, asked for " + leaderboardId);
        }
    }
}

namespace GooglePlayGames.OurUtils
{
    public static class Logger
    {
        public static void d(string message)
        {
            UnityEngine.Debug.Log("[Play Games] " + message);
        }
    }
}
