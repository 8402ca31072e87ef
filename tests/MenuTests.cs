/*
 * Checks the main menu: choosing a role, the free-point panel, the cost tiers that follow skill
 * points, quitting, the button sound and the scrolling background, and that PlayGame carries the
 * chosen stats into scene 1. Tests start with Menu for the menu alone, or with Game to continue
 * into the game, and read ClassSelect fields directly where no text shows them.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests : Play
{
    [Fact]
    public void PlayGameLoadsTheGameWithTheChosenRolesStats()
    {
        Game("ClassSelect.SelectMusic");
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
        Assert.Null(Host.Find("MainMenu"));
        // These match the Music row of the theory below, and the cost of 5 for seven music points
        // matches the top tier.
        Assert.Equal(new[] { "2", "0", "1", "7" }, new[] { TextOf("PlanSkill"), TextOf("CodeSkill"), TextOf("ArtSkill"), TextOf("MusicSkill") });
        Assert.Equal(5, Player.addMusic);
    }

    [Fact]
    public void QuitGameEndsTheProgram()
    {
        Menu();
        Do("MainMenu.QuitGame");
        // The host records the quit request instead of ending the test process.
        Assert.True(host.quit);
    }

    /// <summary>
    /// Each role puts 7 points into its own skill, except TA. Costs follow the tiers checked below:
    /// 0 to 3 points cost 3, 4 to 6 cost 4, and 7 costs 5. For example, TA's 2, 4, 4, 0 become 3,
    /// 4, 4, 3.
    /// </summary>
    [Theory]
    [InlineData("SelectPlan", "7 1 1 1", "5 3 3 3")]
    [InlineData("SelectCode", "2 7 1 0", "3 5 3 3")]
    [InlineData("SelectArt", "3 0 7 0", "3 3 5 3")]
    [InlineData("SelectMusic", "2 0 1 7", "3 3 3 5")]
    [InlineData("SelectTA", "2 4 4 0", "3 4 4 3")]
    public void ChoosingARoleShowsItsStatsAndSetsItsCosts(string role, string stats, string costs)
    {
        Menu();
        Do("ClassSelect." + role);
        ClassSelect select = Get<ClassSelect>("ClassSelect");
        Assert.Equal(stats, string.Join(" ", TextOf("PlanPoints"), TextOf("CodePoints"), TextOf("ArtPoints"), TextOf("MusicPoints")));
        Assert.Equal(costs, string.Join(" ", select.addPlan, select.addCode, select.addArt, select.addMusic));
    }

    [Fact]
    public void PointsMoveThroughThePoolAndCostsFollowOnlyWhileThePanelIsOpen()
    {
        Menu();
        // The Code role starts at 2 7 1 0 with an empty pool.
        Do("ClassSelect.SelectCode", "ClassSelect.SwitchSelfAddPanel");
        Assert.True(Shown("SelfAddPanel"));
        // SubCode moves one point into the pool. Six code points fall below the top tier, so the
        // code cost drops from 5 to 4.
        Do("ClassSelect.SubCode");
        Assert.Equal(("6", "1"), (TextOf("CodePoints"), TextOf("FreePoints")));
        Assert.Equal(4, Get<ClassSelect>("ClassSelect").addCode);
        // AddMusic spends the only free point, so AddPlan then finds the pool empty and plan stays
        // at 2.
        Do("ClassSelect.AddMusic", "ClassSelect.AddPlan");
        Assert.Equal(("2", "1", "0"), (TextOf("PlanPoints"), TextOf("MusicPoints"), TextOf("FreePoints")));
        // The second SubMusic finds music already at 0 and changes nothing.
        Do("ClassSelect.SubMusic", "ClassSelect.SubMusic");
        Assert.Equal(("0", "1"), (TextOf("MusicPoints"), TextOf("FreePoints")));
        // After OffIsOpen, AddCode still raises code back to 7. The cost stays at 4, though,
        // because costs only follow points while the panel is open.
        Do("ClassSelect.OffIsOpen", "ClassSelect.AddCode", "MainMenu.PlayGame");
        Assert.Equal((7, 4), (Player.power_Code, Player.addCode));
    }

    [Fact]
    public void CostTiersChangeAtFourAndSeven()
    {
        Menu();
        ClassSelect select = Get<ClassSelect>("ClassSelect");
        foreach ((int power, int cost) in new[] { (3, 3), (4, 4), (6, 4), (7, 5) })
        {
            select.power_Plan = select.power_Code = select.power_Art = select.power_Music = power;
            select.UpdateGift_Plan();
            select.UpdateGift_Code();
            select.UpdateGift_Art();
            select.UpdateGift_Music();
            Assert.Equal(new[] { cost, cost, cost, cost }, new[] { select.addPlan, select.addCode, select.addArt, select.addMusic });
        }
    }

    [Fact]
    public void TheButtonSoundPlays()
    {
        Menu();
        Do("AudioManager.ButtonOnAudio");
        Assert.True(Get<AudioSource>("AudioManager").isPlaying);
        // The sound also writes a line to the host's screen writer, which the test reads back as
        // text.
        Assert.Contains("AudioManager: sound playing", screen.ToString());
    }

    [Fact]
    public void TheBackgroundScrollsAndSnapsBack()
    {
        Menu();
        // After 398 frames the background is at −399, and the next frame snaps it back to 0.
        Do("frames 398");
        Assert.Equal(-399f, Host.Find("Background").transform.position.x);
        Do("frames 1");
        Assert.Equal(0f, Host.Find("Background").transform.position.x);
    }
}
