/*
 * Checks that a new game moves from Loading through the splash to the title menu with the first
 * track playing. The assembly attribute makes all tests run one at a time, because they share
 * static state such as Guide, Gamer.SignedInGamers and the single virtual pad.
 */
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Blow.Tests
{
    public class StartTests
    {
        [Fact]
        public void LoadingAndSplashLeadToTheTitleWithTheFirstTrackPlaying()
        {
            using (GameDriver driver = new GameDriver())
            {
                Assert.Equal(GameState.Loading, driver.State);
                driver.ToTitle();
                ClassPlaylist playlist = driver.Get<ClassPlaylist>("Playlist");
                // The first playlist entry is track index 0, so its music is named "track0".
                Assert.Equal(0, playlist.TrackList[0]);
                Assert.Equal("track0", playlist.BackgroundMusic.Name);
                Assert.True(playlist.BackgroundMusic.IsPlaying);
                Assert.Equal(TypeOfMenu.TitleScreenMain, driver.Menu.Type);
            }
        }
    }
}
