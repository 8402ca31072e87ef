/*
 * Plays turns step by step to check action planning, the clock and its periods, absorbing skills
 * from rival teams, turn events, the briefing text, per-period health changes, development disks,
 * prizes, plot notes and the room shown for each hour. Tests mix whole turns from Turn with single
 * Loading steps and with Alpha cheat keys that move the clock. Several set Clock, Player or disk
 * fields and run one frame so the game's per-frame update picks them up. Where a step uses
 * randomness, the test reseeds UnityEngine.Random just before it, so the same events fire on each
 * run.
 */
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TurnTests : Play
{
    static string Slots() => string.Join(" ", Enumerable.Range(0, 3).Select(i => Get<Image>("PlanSlot" + i).sprite.name));
    /// <summary>
    /// Health values in the order mood, fullness, fatigue, confidence. Diff subtracts these pair by
    /// pair.
    /// </summary>
    static int[] Health() => new[] { Player.Ability_yuyue, Player.Ability_jie, Player.Ability_pilao, Player.Ability_zixin };
    static int[] Diff(int[] after, int[] before) => after.Zip(before, (a, b) => a - b).ToArray();

    [Fact]
    public void APlanTakesThreeActionsAndAWholeTurnActionOnlyAlone()
    {
        Game();
        Do("UIManager.OnSelectPanel");
        Assert.True(Shown("SelectPanel"));
        // Five picks, but only the first three fill slots. Icons 4 and 5 are ignored once all
        // three slots are full.
        Do("Select.SelectIcon0", "Select.SelectIcon2", "Select.SelectIcon3", "Select.SelectIcon4", "Select.SelectIcon5");
        Assert.Equal("icon_develop icon_snack icon_walk", Slots());
        // The mood the three planned actions add: 6 from the snack, as the briefing test also
        // shows, plus 5 from the others.
        Assert.Equal(6 + 5, Get<Select>("GM").temp_yuyue);
        // Sleep fills the first slot and crosses out the other two, so the develop pick that
        // follows finds no free slot.
        Do("Select.ClearTemp", "Select.SelectIcon6", "Select.SelectIcon0");
        Assert.Equal("icon_sleep cross cross", Slots());
        Do("UIManager.OffSelectPanel");
        Assert.False(Shown("SelectPanel"));
    }

    [Fact]
    public void TheNextButtonMovesTheClockThroughLoadingAndFromDayTwoThroughAbsorbing()
    {
        Game();
        // From the starting hour 16, Next moves the clock to 18 and opens the loading screen.
        Do(Next);
        Assert.Equal(("18", "傍晚"), (TextOf("HourText"), TextOf("PeriodText")));
        Assert.True(Shown("LoadingCanvas"));
        Do(LoadingEvents);
        Assert.False(Shown("LoadingCanvas"));
        // Three more turns run 18 → 20 → 22 → 0, which rolls over into day two.
        Turn();
        Turn();
        Turn();
        Assert.Equal(("0", "二", "凌晨"), (TextOf("HourText"), TextOf("DayText"), TextOf("PeriodText")));
        // From day two, Next opens the absorb canvas before loading.
        Do(Next);
        Assert.False(Shown("MainCanvas") || Shown("LoadingCanvas"));
        Assert.True(Shown("AbsorbCanvas"));
    }

    [Fact]
    public void TheClockNamesPeriodsRollsOverAndEndsPlayAfterDayThreeEvening()
    {
        Game();
        // Five presses back from 16 give 16 − 10 = 6. One more press gives 4, which is in another
        // period.
        Key("Alpha1", 5);
        Assert.Equal((6, "早上"), (Clock.gameHour, Clock.gameduration));
        Key("Alpha1");
        Assert.Equal("凌晨", Clock.gameduration);
        Key("Alpha2", 4);
        Assert.Equal("下午", Clock.gameduration);
        // After Alpha5 the clock is on day index 2, the third day, because the later midnight
        // rollover reaches index 3.
        Key("Alpha5");
        Key("Alpha2", 3);
        Assert.Equal((18, "傍晚"), (Clock.gameHour, Clock.gameduration));
        Assert.True(Shown("MainCanvas"));
        // Two hours after 18 on the third day, both the main and absorb canvases stay hidden and
        // play ends.
        Key("Alpha2");
        Assert.False(Shown("MainCanvas") || Shown("AbsorbCanvas"));
        Key("Alpha2", 2);
        Assert.Equal((0, 3), (Clock.gameHour, Clock.gamedayIndex));
        // Once play has ended, this loading step does not reopen the main canvas.
        Do("Loading.AtctiveMainCanvas");
        Assert.False(Shown("MainCanvas"));
        // Twelve presses add 24 hours. The next frame then resets the day to index 0 and the first
        // day's text.
        Key("Alpha2", 12);
        Do("frames 1");
        Assert.Equal((0, "一"), (Clock.gamedayIndex, Clock.gameday));
    }

    [Fact]
    public void AbsorbingTakesASkillFromATeamAndTheLastAbsorbOpensTheLoadingScreen()
    {
        Game();
        // Eight hours forward from 16 reach 0 on day two, so Next opens absorbing.
        Key("Alpha2", 4);
        Do(Next, "enter NPC1_Button", "NPC1_Button.OnTipUI");
        BrithNpc team = Get<BrithNpc>("NPC1");
        int teamPlan = team.npc_Plan;
        Absorb(1, "Plan");
        // An absorb moves 3 plan points from the team to the player, taking the Code role's plan
        // from 2 to 5.
        Assert.Equal((teamPlan - 3, "5"), (team.npc_Plan, TextOf("PlanSkill")));
        Assert.False(Shown("LoadingCanvas"));
        Assert.True(Shown("NPC1_Tip"));
        // The second absorb is the last one allowed this turn. It opens loading and unpins the
        // open tip.
        Absorb(2, "Code");
        Assert.True(Shown("LoadingCanvas"));
        Assert.False(Shown("NPC1_Tip") || Get<NpcShowUI>("NPC1_Button").isTipUI);
    }

    [Fact]
    public void AbsorbCountsAreThreeAfterWritingTheProjectAndThreeOrFourOnDayThreeBeforeSix()
    {
        Game();
        GameManager manager = Get<GameManager>("GM");
        Key("Alpha2", 4);
        // With icon 1 planned, the turn allows three absorbs. After the third, the count is back
        // at 0 and the maximum back at 2.
        Do("Select.SelectIcon1", Next);
        Absorb(1, "Plan");
        Absorb(1, "Plan");
        Assert.False(Shown("LoadingCanvas"));
        Absorb(1, "Plan");
        Assert.True(Shown("LoadingCanvas"));
        Assert.Equal((0, 2), (manager.absorbNum, manager.absorbMaxNum));
        Do(LoadingEvents);
        // On day three the maximum is already 3 before Next, and planning icon 1 again raises it
        // to 4.
        Key("Alpha5");
        Assert.Equal(3, manager.absorbMaxNum);
        Do("Select.SelectIcon1", Next, "enter NPC2_Button", "NPC2_Button.OnTipUI");
        Assert.Equal(4, manager.absorbMaxNum);
        for (int i = 0; i < 3; i++)
            Absorb(2, "Art");
        Assert.False(Shown("LoadingCanvas"));
        Assert.True(Shown("NPC2_Tip"));
        Absorb(2, "Art");
        Assert.True(Shown("LoadingCanvas"));
        Assert.False(Shown("NPC2_Tip"));
    }

    [Fact]
    public void TurnEventsShowTheirPanelsAndCutTheNextPlan()
    {
        Game();
        Do(Next, "Loading.CalculateEveryoneFinsh", "Loading.NoGoBed");
        // Seed 11 makes EventOn fire the make-up class and ice lolly events together. Mood then
        // reads 100 − 8 + 5.
        UnityEngine.Random.InitState(11);
        Do("Loading.EventOn");
        Assert.True(Shown("Event_MakeUpClass") && Shown("Event_IceLolly") && Shown("NoDevelopNotice") && Shown("FewerActionsNotice"));
        Assert.Contains("补课通知", Get<TMP_Text>("EventText").text);
        Assert.Equal(100 - 8 + 5, Player.Ability_yuyue);
        // Skips the loading steps that have already run.
        Do(LoadingEvents.Skip(3).ToArray());
        Do("EventHappen.OffPaperUI12", "EventHappen.OffPaperUI13");
        Assert.False(Shown("Event_MakeUpClass") || Shown("Event_IceLolly"));
        // Only two slots accept actions after these events. The third slot shows the mask sprite,
        // and the notices close on the next Next.
        Do("Select.SelectIcon0", "Select.SelectIcon2", "Select.SelectIcon4");
        Assert.Equal("icon_develop icon_snack mask", Slots());
        Do(Next);
        Assert.False(Shown("NoDevelopNotice") || Shown("FewerActionsNotice"));
    }

    [Fact]
    public void EveryEventChangesThePlayerAsTheBriefingRecordsIt()
    {
        Game();
        EventHappen events = Get<EventHappen>("EventManager");
        SituationManager brief = SituationManager.Instance;
        // Runs every public Index_ event method, one at a time.
        foreach (MethodInfo index in typeof(EventHappen).GetMethods().Where(method => method.Name.StartsWith("Index_")))
        {
            // temp changes when an event fires. Each method is reseeded from 0 upward until a seed
            // makes it fire.
            int fired = events.temp;
            int[] player = Health(), briefed = { brief.Ability_yuyue, brief.Ability_jie, brief.Ability_pilao, brief.Ability_zixin };
            for (int seed = 0; events.temp == fired; seed++)
            {
                UnityEngine.Random.InitState(seed);
                index.Invoke(events, null);
            }
            int[] briefedNow = { brief.Ability_yuyue, brief.Ability_jie, brief.Ability_pilao, brief.Ability_zixin };
            // The method name is prefixed to both sides so a mismatch names the event. The
            // player's health change must equal the change the briefing recorded.
            Assert.Equal(index.Name + string.Join(",", Diff(briefedNow, briefed)), index.Name + string.Join(",", Diff(Health(), player)));
        }
    }

    [Fact]
    public void TheBriefingReportsThePeriodTheLastActionsTheFinalChangeAndTheTeams()
    {
        Game();
        // Plans develop and snack for an evening turn. Seed 0 is set just before EventOn so the
        // period's base change stays visible. The base is −12 mood, −12 fullness and +10 fatigue;
        // snack adds +6 and +6 and develop adds +1 confidence, giving −6, −6, +10, +1.
        Do("Select.SelectIcon0", "Select.SelectIcon2", Next, "Loading.CalculateEveryoneFinsh", "Loading.NoGoBed");
        UnityEngine.Random.InitState(0);
        Do("Loading.EventOn", "Loading.UpdateSituation");
        string text = Get<TMP_Text>("Briefing").text;
        Assert.Contains("本回合为傍晚阶段", text);
        Assert.Contains("该回合愉悦值-12，饱腹值-12，疲劳值+10", text);
        Assert.Contains("“开发进程”(自信值+1)", text);
        Assert.Contains("“吃零食”(愉悦值+6，饱腹值+6)", text);
        Assert.Contains("愉悦值-6\n饱腹值-6\n疲劳值+10\n自信值+1", text);
        // The fatigue change is shown in the warning colour.
        Assert.Equal(("(-6)", "(+10)", "#F82000"), (TextOf("Change_Mood"), TextOf("Change_Fatigue"), Colour("Change_Fatigue")));
        Assert.Contains("其他小组情况", text);
        // Every team that is reported gets an emoji animator state.
        Assert.All(Enumerable.Range(1, 10), k => Assert.NotNull(Get<Animator>($"NPC{k}_Emoji").state));
    }

    [Fact]
    public void AStoppedTeamIsLeftOutOfTheRivalReport()
    {
        Game();
        // With stopCombo at 2, team 3 is left out of the report and its emoji gets no state, while
        // team 4 still gets one.
        Get<BrithNpc>("NPC3").stopCombo = 2;
        Do("Loading.UpdateSituation");
        Assert.DoesNotContain("第3组", Get<TMP_Text>("Briefing").text);
        Assert.Null(Get<Animator>("NPC3_Emoji").state);
        Assert.NotNull(Get<Animator>("NPC4_Emoji").state);
    }

    [Fact]
    public void AMorningTurnChangesHealthAsItsBriefingSays()
    {
        Game();
        // Twelve hours back from 16 reach 4, so the next turn runs in the morning. Change turns
        // text like "(+5)" into 5, and empty text into 0.
        Key("Alpha1", 6);
        int[] before = Health();
        Turn();
        Assert.Equal("早上", Clock.gameduration);
        Assert.Equal(new[] { Change("Change_Mood"), Change("Change_Fullness"), Change("Change_Fatigue"), Change("Change_Confidence") }, Diff(Health(), before));
    }

    [Fact]
    public void HealthChangesByPeriodWithTheFirstTurnOfAPeriodAtThePreviousRates()
    {
        Game();
        // Rows pair hours that share rates. Day one at 18 gives mood −12, fullness −12, fatigue
        // +10. Hours 20 and 0 give −7, −10, +10. Hours 2 and 6 give −15, −10, +15. Hours 8 and 12
        // give −10, −15, +7. Hour 14 matches hour 18. On day three, 12 and 14 both give −5, −10,
        // +5.
        foreach ((string day, int hour, string change) in new[]
        {
            ("一", 18, "-12 -12 10"), ("一", 20, "-7 -10 10"), ("二", 0, "-7 -10 10"), ("二", 2, "-15 -10 15"), ("二", 6, "-15 -10 15"),
            ("二", 8, "-10 -15 7"), ("二", 12, "-10 -15 7"), ("二", 14, "-12 -12 10"), ("三", 12, "-5 -10 5"), ("三", 14, "-5 -10 5")
        })
        {
            Clock.gamedayIndex = day == "一" ? 0 : day == "二" ? 1 : 2;
            Clock.gameHour = hour;
            // One frame lets the clock derive its period from the hour and day just set.
            Do("frames 1");
            int[] before = Health();
            Player.NextSubAbility();
            Assert.Equal(day + hour + " " + change, day + hour + " " + string.Join(" ", Diff(Health(), before).Take(3)));
            SituationManager brief = SituationManager.Instance;
            // The briefing's totals are zeroed so that DurationText leaves only the period rates,
            // which must match the player's change.
            brief.Ability_yuyue = brief.Ability_jie = brief.Ability_pilao = 0;
            brief.DurationText();
            Assert.Equal(day + hour + " " + change, day + hour + " " + string.Join(" ", brief.Ability_yuyue, brief.Ability_jie, brief.Ability_pilao));
        }
    }

    [Fact]
    public void DevelopingGrowsTheDisksAndScores()
    {
        Game();
        Do("Select.SelectIcon0", "Select.SelectIcon0", "Select.SelectIcon0", Next, "Loading.CalculateEveryoneFinsh");
        // Three develop actions with the Code role's plan 2, code 7 and art 1: 3 × 23 × 0.0285 ×
        // (0.2 + 0.28 + 0.04) = 1.9665 × 0.52 ≈ 1.0226.
        float plan = 3 * 23 * 0.0285f * (2 * 0.1f + 7 * 0.04f + 1 * 0.04f);
        Assert.Equal(plan, Get<DevelopeDisk>("DevelopeDisk").About_Plan, 4);
        // The disk's fill is its percentage divided by 100.
        Assert.Equal(plan / 100f, Get<Image>("Disk_Plan").fillAmount, 4);
        Assert.Equal((plan.ToString("#0.0"), plan.ToString("#0.0")), (TextOf("DiskText_Plan"), TextOf("Score_Plan")));
    }

    [Fact]
    public void DevelopmentGainsAQuarterMoreFromTwoAtNightAndAtSix()
    {
        Game();
        DevelopeDisk disk = Get<DevelopeDisk>("DevelopeDisk");
        float Gain(int hour)
        {
            Clock.gameHour = hour;
            Do("frames 1");
            float before = disk.About_Code;
            disk.EqualityPower();
            return disk.About_Code - before;
        }
        float normal = Gain(8);
        // Hour 0 gains the same as hour 8, while hours 2 and 6 gain a quarter more.
        Assert.Equal(normal, Gain(0), 4);
        Assert.Equal(normal * 1.25f, Gain(2), 4);
        Assert.Equal(normal * 1.25f, Gain(6), 4);
    }

    [Fact]
    public void PrizesFollowTheRankAndEachPartOverEightyFive()
    {
        Game();
        DevelopeDisk disk = Get<DevelopeDisk>("DevelopeDisk");
        // Plan and code are over 85, so they win part prizes. Art sits at exactly 85, which is not
        // over, so it wins none.
        disk.About_Plan = 86f;
        disk.About_Code = 90f;
        disk.About_Art = 85f;
        string Prizes() => string.Join(" ", new[] { "Gold", "Silver", "Bronze", "Plan", "Code", "Art", "Music" }.Where(prize => Shown("Prize_" + prize)));
        Do("frames 1", "Loading.UpdateRankingList");
        Assert.Equal("Gold Plan Code", Prizes());
        // Each team moved to 100 progress pushes the player down one medal.
        Get<BrithNpc>("NPC1").finishEnd = 100f;
        Do("Loading.UpdateRankingList");
        Assert.Equal("Silver Plan Code", Prizes());
        Get<BrithNpc>("NPC2").finishEnd = 100f;
        Do("Loading.UpdateRankingList");
        Assert.Equal("Bronze Plan Code", Prizes());
    }

    [Fact]
    public void TheDayOneNoteShowsItsPagesOneAtATimeAndTheLaterNotesOpenInTurn()
    {
        Game();
        string Pages() => string.Join(" ", Enumerable.Range(0, 6).Where(i => Shown("PlotPage" + i)));
        // The first turn opens the day-one note on page 0. Each NextPaperUI shows the next page,
        // and the call after page 2 closes the panel.
        Turn();
        Assert.True(Shown("PlotPanel"));
        Assert.Equal("0", Pages());
        Do("UIManager.NextPaperUI");
        Assert.Equal("1", Pages());
        Do("UIManager.NextPaperUI");
        Assert.Equal("2", Pages());
        Do("UIManager.NextPaperUI");
        Assert.False(Shown("PlotPanel"));
        // Six hours forward from 18 reach 0 on day two. That opens page 3, and the no-absorb
        // notice stays hidden.
        Key("Alpha2", 3);
        Do("frames 1", "Loading.UpdatPlot");
        Assert.Equal((true, "3", false), (Shown("PlotPanel"), Pages(), Shown("NoAbsorbNotice")));
        Do("UIManager.NextPaperUI", "down Alpha5", "up Alpha5", "Loading.UpdatPlot");
        Assert.Equal((true, "4"), (Shown("PlotPanel"), Pages()));
        // Twelve more hours open page 5.
        Key("Alpha2", 6);
        Do("Loading.UpdatPlot");
        Assert.Equal("5", Pages());
    }

    [Fact]
    public void TheRoomFollowsTheHour()
    {
        Game();
        string Room() => string.Join(" ", new[] { "Hall", "Study", "GameRoom", "Dorm" }.Where(room => Shown("Room_" + room)));
        // The room at hour 16 is the study. At 18 it is the game room, at 10 the hall, and at 4
        // the dorm.
        Assert.Equal("Study", Room());
        Key("Alpha2");
        Assert.Equal("GameRoom", Room());
        Key("Alpha1", 4);
        Assert.Equal("Hall", Room());
        Key("Alpha1", 3);
        Assert.Equal("Dorm", Room());
    }
}
