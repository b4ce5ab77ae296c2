/*
 * Checks the menu, help and Play Games screens: what Start sets up, the kept music choice, sign-in
 * and its remembered state, achievement and score reports, and quitting. Several tests set
 * PlayerPrefs, Save, then Run, which starts the program again and reads PlayerPrefs.txt, imitating
 * a later launch.
 */
using GooglePlayGames;
using UnityEngine;
using Xunit;

public class MenuTests : HostTest {
    [Fact]
    public void StartActivatesPlayGamesSetsHighestSavedOnceAndOpensTheMenu() {
        // Start makes PlayGamesPlatform the active social platform, stores HighestSaved, and
        // passes through InitializeScene to the menu.
        string printed = Start();
        Assert.IsType<PlayGamesPlatform>(Social.Active);
        Assert.True(PlayerPrefs.HasKey("HighestSaved"));
        Assert.Equal("MenuScene", Application.loadedLevelName);
        Assert.Contains("[level] InitializeScene loaded", printed);

        // A saved 12.5 survives the next start, so HighestSaved is written only when absent.
        PlayerPrefs.SetFloat("HighestSaved", 12.5f);
        PlayerPrefs.Save();
        Run("");
        Assert.Equal(12.5f, PlayerPrefs.GetFloat("HighestSaved"));
    }

    [Fact]
    public void MenuShowsTheRecordABannerOnTopAndAScrollingBackground() {
        Start();
        PlayerPrefs.SetFloat("HighScore", 42.5f);
        PlayerPrefs.Save();
        string printed = Run("wait 1");
        Assert.Equal("== MenuScene [play] [help] [musicon] [playgames] [exit] \"Record: 42.50 seconds\"", LastScreen(printed));
        Assert.Matches(@"banner \d+ created at Top", printed);
        // After one second the stars are at -0.51; after twenty the planets layer is back above
        // -1.
        Assert.Equal(-0.51f, GameObject.Find("stars").transform.position.x, 3);
        Play("wait 20");
        Assert.True(GameObject.Find("planets").transform.position.x > -1, "the layer leapfrogs back after its width");
    }

    [Fact]
    public void MusicChoiceIsKeptAndObeyedByEveryScreen() {
        Start();
        // Tapping musicon pauses the music, saves 0 under music and turns the button to musicoff;
        // Help and Game pause their music after loading, and musicoff saves 1 and plays again.
        Assert.Contains("[music] paused", Play("tap musicon"));
        Assert.Equal(0, PlayerPrefs.GetInt("music"));
        Assert.Contains("[musicoff]", LastScreen(Play("wait 0.1")));
        Assert.Contains("[music] paused", Play("tap help").Split("HelpScene loaded")[1]);
        Play("tap back");
        Assert.Contains("[music] paused", Play("tap play").Split("GameScene loaded")[1]);
        Play("tap pause", "tap menu");
        Assert.Contains("[music] playing", Play("tap musicoff"));
        Assert.Equal(1, PlayerPrefs.GetInt("music"));
    }

    [Fact]
    public void HelpShowsItsTextAndABannerAndGoesBackByButtonOrEscape() {
        Start();
        string printed = Play("tap help");
        Assert.Contains("\"An asteroid impact has set off a debris cascade! Control the ship by touching either above or below it. Dodge the space debris!\"", LastScreen(printed));
        Assert.Matches(@"banner \d+ created at Top", printed.Split("HelpScene loaded")[1]);
        // Back and Escape both destroy the help banner before the menu loads.
        Assert.Matches(@"banner \d+ destroyed\s+\[level\] MenuScene loaded", Play("tap back"));
        Play("tap help");
        Assert.Matches(@"banner \d+ destroyed\s+\[level\] MenuScene loaded", Play("key Escape"));
    }

    [Fact]
    public void PlayGamesMenuSignsInClosesByBackOrEscapeAndSignsInSilentlyAtTheNextStart() {
        // A first launch does not sign in by itself.
        Assert.DoesNotContain("signed in", Run("wait 1"));
        // Run takes one command per line. The Play Games menu signs in, and Back and Escape both
        // return to the main menu without quitting; LoggedIn is saved as 1, so the next start
        // signs in untouched.
        string printed = Run("tap playgames\ntap back\ntap playgames\nkey Escape");
        Assert.Contains("[play games] signed in as Player", printed);
        Assert.Contains("== MenuScene [back] [Achievements] [Leaderboards]", printed);
        Assert.StartsWith("== MenuScene [play]", LastScreen(printed));
        Assert.False(Engine.quit);
        Assert.Equal(1, PlayerPrefs.GetInt("LoggedIn"));

        Assert.Contains("[play games] signed in as Player", Run(""));
    }

    [Fact]
    public void AchievementsUnlockByTheRecordAndAreShown() {
        Start();
        // A record of 150 unlocks achievements 1 to 3 but not 4; the logged report for id 4 is cut
        // out before checking.
        PlayerPrefs.SetFloat("HighScore", 150);
        string printed = Play("tap playgames", "tap Achievements");
        Assert.Contains("achievements screen, unlocked: YOUR_ACHIEVEMENT_ID_1, YOUR_ACHIEVEMENT_ID_2, YOUR_ACHIEVEMENT_ID_3", printed);
        Assert.DoesNotContain("YOUR_ACHIEVEMENT_ID_4", printed.Replace("ReportProgress: YOUR_ACHIEVEMENT_ID_4", ""));
    }

    [Fact]
    public void LeaderboardsPostTheRecordOnlyWhileAboveHighestSaved() {
        Start();
        // A record of 50 posts as 5000 and HighestSaved follows; a second tap posts nothing, as
        // the record is no longer above it.
        PlayerPrefs.SetFloat("HighScore", 50);
        string printed = Play("tap playgames", "tap Leaderboards");
        Assert.Contains("new best score on YOUR_LEADERBOARD_ID: 5000", printed);
        Assert.Contains("leaderboard YOUR_LEADERBOARD_ID: Player 5000", printed);
        Assert.Equal(50, PlayerPrefs.GetFloat("HighestSaved"));
        Assert.DoesNotContain("ReportScore", Play("tap Leaderboards"));
    }

    [Fact]
    public void ReportsAreRefusedBeforeSignInAndTheRecordIsPostedLater() {
        // Before sign-in the crash's reports are refused, leaving HighestSaved at 0 while
        // HighScore holds the run; opening Leaderboards after signing in posts it.
        Start("tap play");
        Spawn(s => s.cubesat);
        string printed = Play("hit spacecraft, cubesat(Clone)", "wait 2");
        Assert.Contains("Nobody is signed in", printed);
        Assert.Equal(0, PlayerPrefs.GetFloat("HighestSaved"));
        float record = PlayerPrefs.GetFloat("HighScore");
        Assert.True(record > 0);

        Play("key Escape", "tap playgames", "tap Leaderboards");
        Assert.Equal(record, PlayerPrefs.GetFloat("HighestSaved"));
    }

    [Fact]
    public void ExitButtonOrEscapeOnTheMenuQuitsAndSaves() {
        // Exit quits and writes PlayerPrefs.txt, with the screen left on the menu; Escape on the
        // menu quits too.
        Assert.Equal("== MenuScene [play] [help] [musicon] [playgames] [exit] \"Record: 0.00 seconds\"", LastScreen(Run("tap exit\ntap play")));
        Assert.True(Engine.quit);
        Assert.True(System.IO.File.Exists("PlayerPrefs.txt"));
        Run("key Escape\ntap play");
        Assert.True(Engine.quit);
        Assert.Equal("MenuScene", Application.loadedLevelName);
    }
}
