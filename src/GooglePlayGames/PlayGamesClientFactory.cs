/*
 * Picks the Play Games client for the current environment: a DummyClient when running in the Unity
 * editor, otherwise a NativeClient built from the given configuration and a new AndroidClient, and
 * logs which one it creates.
 */
using UnityEngine;
using GooglePlayGames.BasicApi;
using GooglePlayGames.OurUtils;

namespace GooglePlayGames {

    internal class PlayGamesClientFactory {

        internal static IPlayGamesClient GetPlatformPlayGamesClient(PlayGamesClientConfiguration config) {
            if (Application.isEditor) {
                GooglePlayGames.OurUtils.Logger.d("Creating IPlayGamesClient in editor, using DummyClient.");
                return new DummyClient();
            }
            GooglePlayGames.OurUtils.Logger.d("Creating Android IPlayGamesClient Client");
            return new GooglePlayGames.Native.NativeClient(config, new GooglePlayGames.Android.AndroidClient());
        }
    }
}
