/*
 * Drives whole games through the shared Play helpers and checks how rival teams are generated and
 * progress, the health endings and their flags, the stat warning colours, the ranking list, the
 * Tab and cheat keys, and the hover tips. Each test starts a fresh host with Game, sends commands
 * through Do, Turn or Key, and reads the results back from named scene objects with TextOf,
 * Colour, Shown or Get. Several tests set player or team fields and then run a single loading
 * step, such as Loading.AbilityEnd or Loading.UpdateRankingList, instead of a whole Turn, so that
 * step sees only the values the test chose.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameTests : Play
{
    /// <summary>
    /// The ending panels in a fixed order. The health test compares the Shown result of each panel,
    /// position by position, with an array of player flags, so this order must match that array.
    /// </summary>
    static readonly string[] Endings = { "Ending_Depressed", "Ending_Starved", "Ending_Exhausted", "Ending_Discouraged", "Ending_Overfed" };

    [Fact]
    public void RivalTeamsAreGeneratedAndProgressEachTurnThreeTimesWhileThePlayerSleeps()
    {
        // Seed 5 fixes UnityEngine.Random before the menu loads, so the ten teams get the same
        // role counts on every run.
        Game(seed: 5);
        for (int k = 1; k <= 10; k++)
        {
            // Role counts are read in Plan, Code, Art, Music, TA order, and the weights in the
            // next two checks rely on that order.
            int[] roles = new[] { "Plan", "Code", "Art", "Music", "TA" }.Select(role => int.Parse(TextOf($"NPC{k}_Role_{role}"))).ToArray();
            Assert.Equal(TextOf($"NPC{k}_Members"), roles.Sum().ToString());
            // Plan skill is a weighted sum of the role counts. For example, counts 1, 2, 0, 1, 1
            // give 11 + 10 + 0 + 3 + 4 = 28.
            Assert.Equal((roles[0] * 11 + roles[1] * 5 + roles[2] * 2 + roles[3] * 3 + roles[4] * 4).ToString(), TextOf($"NPC{k}_Skill_Plan"));
        }
        BrithNpc team = Get<BrithNpc>("NPC1");
        // Team 1's expected plan progress for one turn. For example, plan 28, code 10, art 5 and
        // music 3 give 2.8 + 0.4 + 0.2 + 0.03 = 3.43.
        float gain = team.npc_Plan * 0.1f + team.npc_Code * 0.04f + team.npc_Art * 0.04f + team.npc_Music * 0.01f;
        // Only the progress step runs after Next, so finishPlan must equal exactly one gain.
        Do(Next, "Loading.CalculateEveryoneFinsh");
        Assert.Equal(gain, team.finishPlan, 4);
        Assert.Equal(team.finishPlan.ToString("#0.0"), TextOf("NPC1_Done_Plan"));
        // The first loading event has already run, so only the rest are sent to finish the turn.
        Do(LoadingEvents.Skip(1).ToArray());
        float before = team.finishPlan, level = team.addLevel;
        // Icon 6 plans sleep for the whole turn. The expected total is the earlier progress plus
        // gain × addLevel plus two more gains. With gain 3.43 and level 1, that adds 10.29.
        Do("Select.SelectIcon6", Next, "Loading.CalculateEveryoneFinsh");
        Assert.Equal(before + gain * level + 2 * gain, team.finishPlan, 4);
    }

    [Fact]
    public void HealthFallsTurnByTurnUntilAnEndingOpens()
    {
        Game();
        Turn();
        Assert.Equal((Player.Ability_yuyue.ToString(), "#2C9A1D"), (TextOf("Mood"), Colour("Mood")));
        // Plays up to 20 turns and stops as soon as any ending panel is active.
        for (int turn = 0; turn < 20 && !Endings.Any(Shown); turn++)
        {
            // The scrollbar is moved away before each turn so the check after the loop can show
            // that a turn resets it to 1.
            Get<Scrollbar>("BriefingScrollbar").value = 0.2f;
            Turn();
        }
        Assert.Equal(1f, Get<Scrollbar>("BriefingScrollbar").value);
        Assert.Equal("(+6)", TextOf("Gain_Plan"));
        // Each ending must be shown exactly when its flag is set. Starved and Overfed share
        // isJieDie and are told apart by fullness being at or below 0, or at or above 150.
        Assert.Equal(new[] { Player.isYuyueDie, Player.isJieDie && Player.Ability_jie <= 0, Player.isPilaoDie, Player.isZixinDie, Player.isJieDie && Player.Ability_jie >= 150 },
            Endings.Select(Shown).ToArray());
        // At least one ending must have opened within the 20 turns.
        Assert.Contains(true, Endings.Select(Shown));
    }

    [Fact]
    public void EachHealthLimitOpensItsEndingAndItsFlagClearsBackInRange()
    {
        Game();
        // Each case pairs one out-of-range setter with the single ending it should open. For
        // example, fatigue 120 is above the limit of 100 checked below.
        foreach ((Action<Player> limit, string ending) in new (Action<Player>, string)[]
        {
            (p => p.Ability_yuyue = 0, "Ending_Depressed"), (p => p.Ability_jie = -4, "Ending_Starved"), (p => p.Ability_pilao = 120, "Ending_Exhausted"),
            (p => p.Ability_zixin = -1, "Ending_Discouraged"), (p => p.Ability_jie = 151, "Ending_Overfed")
        })
        {
            // All endings are hidden first, so the join below sees only the panel opened by this
            // case.
            foreach (string panel in Endings)
                Host.Find(panel).SetActive(false);
            (Player.Ability_yuyue, Player.Ability_jie, Player.Ability_pilao, Player.Ability_zixin) = (50, 50, 50, 20);
            limit(Player);
            Do("Loading.AbilityEnd");
            Assert.Equal(ending, string.Join(" ", Endings.Where(Shown)));
            // AbilityEnd also clamps the stats back into range: mood and confidence at least 0,
            // fullness from 0 to 150, and fatigue at most 100.
            Assert.True(Player.Ability_yuyue >= 0 && Player.Ability_jie >= 0 && Player.Ability_jie <= 150 && Player.Ability_pilao <= 100 && Player.Ability_zixin >= 0);
            (Player.Ability_yuyue, Player.Ability_jie, Player.Ability_pilao, Player.Ability_zixin) = (50, 50, 50, 20);
            // One frame with in-range values must clear all four flags, so a flag from one case
            // cannot open the next case's ending.
            Do("frames 1");
            Assert.False(Player.isYuyueDie || Player.isJieDie || Player.isPilaoDie || Player.isZixinDie);
        }
    }

    [Fact]
    public void StatColoursWarnAtTheirThresholds()
    {
        Game();
        // Each row puts all three stats on one side of a boundary. Mood at 10 or below, fatigue at
        // 90 or above and confidence at 5 or below get the warning colour. Mood 11 to 30, fatigue
        // 70 to 89 and confidence 6 to 15 get the middle colour. Mood 31, fatigue 69 and
        // confidence 16 are back to the normal colour.
        foreach ((int mood, int fatigue, int confidence, string colours) in new[]
        {
            (10, 90, 5, "#F82000 #F82000 #F82000"), (11, 70, 6, "#D48E00 #D48E00 #D48E00"), (30, 89, 15, "#D48E00 #D48E00 #D48E00"), (31, 69, 16, "#2C9A1D #2C9A1D #2C9A1D")
        })
        {
            (Player.Ability_yuyue, Player.Ability_pilao, Player.Ability_zixin) = (mood, fatigue, confidence);
            Do("Loading.AbilityUpdate");
            Assert.Equal(colours, string.Join(" ", Colour("Mood"), Colour("Fatigue"), Colour("Confidence")));
        }
    }

    [Fact]
    public void TheRankingListOrdersTeamsByProgressAndShowsWhileCapsLockIsHeld()
    {
        Game();
        Turn();
        // Team numbers sorted by row height, top row first.
        int[] byRow = Enumerable.Range(1, 10).OrderByDescending(k => Host.Find($"RankRow_NPC{k}").transform.localPosition.y).ToArray();
        float[] progress = byRow.Select(k => Get<BrithNpc>("NPC" + k).finishEnd).ToArray();
        int[] ranks = byRow.Select(k => int.Parse(TextOf($"NPC{k}_Rank"))).ToArray();
        // Progress must not rise going down the list, and rank numbers must not fall.
        Assert.Equal(progress.OrderByDescending(value => value), progress);
        Assert.Equal(ranks.OrderBy(rank => rank), ranks);
        // The first and last ranks must differ, so a list where every team shares one rank fails.
        Assert.True(ranks[0] < ranks[9]);
        Do("down CapsLock");
        Assert.True(Shown("RankingList"));
        Do("up CapsLock");
        Assert.False(Shown("RankingList"));
    }

    [Fact]
    public void RanksCountFromTheTopAndTiedTeamsShareTheLowerRank()
    {
        Game();
        // Four teams are ahead of the two teams tied at 5. Those two take places 5 and 6, and both
        // show 6, the lower rank. The remaining teams rank by progress, from 1 for progress 9 down
        // to 10 for progress 1.
        float[] progress = { 5, 5, 1, 2, 3, 4, 6, 7, 8, 9 };
        for (int k = 1; k <= 10; k++)
            Get<BrithNpc>("NPC" + k).finishEnd = progress[k - 1];
        Do("Loading.UpdateRankingList");
        Assert.Equal("6 6 10 9 8 7 4 3 2 1 11", string.Join(" ", Enumerable.Range(1, 10).Select(k => TextOf($"RankRow_NPC{k}_Rank")).Append(TextOf("RankRow_Player_Rank"))));
        Assert.Equal("6 6 10 9 8 7 4 3 2 1", string.Join(" ", Enumerable.Range(1, 10).Select(k => TextOf($"NPC{k}_Rank"))));
        // The leading team's row sits at y 250 and the player's eleventh row at -250, which puts
        // the rows 50 apart: 250 − 10 × 50 = −250.
        Assert.Equal((250f, -250f), (Host.Find("RankRow_NPC10").transform.localPosition.y, Host.Find("RankRow_Player").transform.localPosition.y));
    }

    [Fact]
    public void TabShowsTheTeamsUntilLockedAndCheatKeysMoveTheClock()
    {
        Game();
        Do("down Tab");
        // Holding Tab raises the absorb canvas to sort order 99 and swaps the team buttons, Next
        // button and absorb title for the teams title. Releasing Tab restores order −1.
        Assert.Equal(99, Get<Canvas>("AbsorbCanvas").sortingOrder);
        Assert.False(Shown("NPC1_Button") || Shown("NextButton") || Shown("AbsorbTitle"));
        Assert.True(Shown("TeamsTitle"));
        Do("up Tab");
        Assert.Equal(-1, Get<Canvas>("AbsorbCanvas").sortingOrder);
        Assert.True(Shown("NPC1_Button") && Shown("NextButton") && Shown("AbsorbTitle"));
        // After SwitchControl, pressing Tab no longer raises the canvas.
        Do("Loading.SwitchControl", "down Tab");
        Assert.Equal(-1, Get<Canvas>("AbsorbCanvas").sortingOrder);
        // The clock starts at hour 16. Alpha1 moves it back two hours and Alpha2 forward two per
        // press. Alpha4, Alpha5 and Alpha3 then set the day text, ending back on the first day.
        Key("Alpha1");
        Assert.Equal("14", TextOf("HourText"));
        Key("Alpha2", 2);
        Assert.Equal("18", TextOf("HourText"));
        Key("Alpha4");
        Assert.Equal("二", TextOf("DayText"));
        Key("Alpha5");
        Assert.Equal("三", TextOf("DayText"));
        Key("Alpha3");
        Assert.Equal("一", TextOf("DayText"));
    }

    [Fact]
    public void HoverTipsShowPinAndCloseAndTheInstructionsClose()
    {
        Game();
        Do("enter Action_Walk");
        Transform tip = Host.Find("Action_Walk_Tip").transform;
        // The walk tip is placed at a fixed position with its own pivot.
        Assert.Equal((400f, -180f, 0.16f, 0f), (tip.position.x, tip.position.y, ((RectTransform)tip).pivot.x, ((RectTransform)tip).pivot.y));
        Do("exit Action_Walk");
        Assert.False(Shown("Action_Walk_Tip"));
        // OnTipUI pins a team's tip so it stays open after the pointer exits. Pinning a second
        // team's tip leaves the first one open too.
        Do("enter NPC3_Button", "NPC3_Button.OnTipUI", "exit NPC3_Button", "enter NPC4_Button", "NPC4_Button.OnTipUI");
        Assert.True(Shown("NPC3_Tip") && Shown("NPC4_Tip"));
        Assert.Equal((200f, 180f), (Host.Find("NPC3_Tip").transform.position.x, Host.Find("NPC3_Tip").transform.position.y));
        // OffTempTip closes the pinned tips. Entering and then exiting NPC3 afterwards must not
        // bring its tip back.
        Do("OffOtherTempTip.OffTempTip", "enter NPC3_Button", "exit NPC3_Button");
        Assert.False(Shown("NPC3_Tip") || Shown("NPC4_Tip"));
        Do("OffUI.OffMe");
        Assert.False(Shown("InstructionPanel"));
    }
}
