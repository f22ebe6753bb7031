// Stand-in for the Play Games plug-in's platform (sign-in and leaderboards service): Activate makes it the active
// social platform, and ShowLeaderboardUI hands the id to the client that PlayGamesClientFactory gives.
using UnityEngine;
using UnityEngine.SocialPlatforms;
using GooglePlayGames.BasicApi;

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform
    {
        readonly PlayGamesClientConfiguration configuration;
        IPlayGamesClient client;

        PlayGamesPlatform(PlayGamesClientConfiguration configuration)
        {
            this.configuration = configuration;
        }

        public static PlayGamesPlatform Activate()
        {
            PlayGamesPlatform platform = new PlayGamesPlatform(PlayGamesClientConfiguration.DefaultConfiguration);
            Social.Active = platform;
            return platform;
        }

        public void ShowLeaderboardUI(string leaderboardId)
        {
            if (client == null) client = PlayGamesClientFactory.GetPlatformPlayGamesClient(configuration);
            client.ShowLeaderboardUI(leaderboardId);
        }
    }
}
