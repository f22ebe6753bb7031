// Stand-in for the Play Games plug-in's device path (the native client over the Android client). Present so that
// PlayGamesClientFactory compiles; the stand-in engine plays the editor, so it is never run here.
using GooglePlayGames.BasicApi;

namespace GooglePlayGames.Android
{
    public class AndroidClient { }
}

namespace GooglePlayGames.Native
{
    public class NativeClient : IPlayGamesClient
    {
        public NativeClient(PlayGamesClientConfiguration configuration, GooglePlayGames.Android.AndroidClient androidClient) { }

        public void ShowLeaderboardUI(string leaderboardId)
        {
            throw new System.NotSupportedException("The device's Play Games client is not part of the stand-in.");
        }
    }
}
