// The two scenes of the game, built in code as the engine would load them from its scene files:
// 0 the main menu, 1 the game. Every field that a script reads is wired here, as an inspector holds it.
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Skills gives the four skills in the order that the Disk_, Gain_ and per-team label arrays
    /// follow; Roles adds TA, giving five entries to match npcWork's five.
    /// </summary>
    static readonly string[] Skills = { "Plan", "Code", "Art", "Music" };
    static readonly string[] Roles = { "Plan", "Code", "Art", "Music", "TA" };

    public static void Menu()
    {
        // Objects join Engine.objects as they are created, and each frame runs Start and then
        // Update over them in that order, so creation order here is run order.
        new GameObject("MainMenu").AddComponent<MainMenu>();

        // With this tag, a lookup by the tag Class finds this object while it is active.
        GameObject classObject = new GameObject("ClassSelect") { tag = "Class" };
        ClassSelect classSelect = classObject.AddComponent<ClassSelect>();
        classSelect.power_PlanText = Label("PlanPoints");
        classSelect.power_CodeText = Label("CodePoints");
        classSelect.power_ArtText = Label("ArtPoints");
        classSelect.power_MusicText = Label("MusicPoints");
        classSelect.power_SumText = Label("FreePoints");
        classSelect.selfAddPanel = Hidden("SelfAddPanel");

        GameObject audio = new GameObject("AudioManager");
        // The AudioSource is added first so that it already exists when AudioManager's Awake and
        // OnEnable run inside AddComponent.
        AudioSource source = audio.AddComponent<AudioSource>();
        AudioManager audioManager = audio.AddComponent<AudioManager>();
        // The private field is set by reflection after Awake and OnEnable have run but before the
        // first frame's Start; if the field is renamed, GetField gives null and SetValue throws.
        typeof(AudioManager).GetField("audioSource", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(audioManager, source);

        MoveBackground background = new GameObject("Background").AddComponent<MoveBackground>();
        // Fields set right after AddComponent still come before Start, which runs only in the
        // first frame.
        background.speed = -50f;
        background.PontoDeDestino = -400f;
        background.PontoOriginal = 0f;
    }

    public static void Game()
    {
        // The sorting orders put AbsorbCanvas (-1) under MainCanvas (0) and the hidden
        // LoadingCanvas (10) over both; Show prints each one as order N.
        GameObject mainCanvas = CanvasObject("MainCanvas", 0, true);
        GameObject absorbCanvas = CanvasObject("AbsorbCanvas", -1, true);
        GameObject loadingCanvas = CanvasObject("LoadingCanvas", 10, false);
        // A bare object that ControlManager receives below as NextButton.
        GameObject nextButton = new GameObject("NextButton");
        // The cheat keys' hour change is shown in the same frame when ControlManager updates before TimeManager.
        ControlManager control = new GameObject("ControlManager").AddComponent<ControlManager>();

        // The four behaviours on GM get Awake in the order they are added here, and they run Start
        // and Update in that same order each frame.
        GameObject gm = new GameObject("GM");
        TimeManager time = gm.AddComponent<TimeManager>();
        GameManager gameManager = gm.AddComponent<GameManager>();
        UIManager ui = gm.AddComponent<UIManager>();
        Select select = gm.AddComponent<Select>();

        time.gameHour = 16;
        time.gameDay = new[] { "一", "二", "三", "四" };
        // gameday starts as the first entry of gameDay, with the hour at 16.
        time.gameday = "一";
        time.gameduration = "下午";
        time.gameHourText = Label("HourText").gameObject;
        time.gameDayText = Label("DayText").gameObject;
        time.gameDurationText = Label("PeriodText").gameObject;
        // Several fields below take gm rather than a single component; gm is the object carrying
        // TimeManager, GameManager, UIManager and Select.
        time.gameManager = gm;
        time.MainUI = mainCanvas;
        time.NextUI = absorbCanvas;

        Player player = new GameObject("Player").AddComponent<Player>();
        player.Ability_yuyue = 100;
        player.Ability_jie = 100;
        player.Ability_pilao = 0;
        player.Ability_zixin = 20;
        player.endingPanel = HiddenAll("Ending_Depressed", "Ending_Starved", "Ending_Exhausted", "Ending_Discouraged", "Ending_Overfed");
        player.timeManager = time;
        // Labels joins the prefix and each name: Gain_Plan, Gain_Code, Gain_Art and Gain_Music.
        player.powerUIText = Labels("Gain_", Skills);

        SituationManager situation = new GameObject("SituationManager").AddComponent<SituationManager>();
        TMP_Text briefing = new GameObject("Briefing").AddComponent<TMP_Text>();
        TMP_Text eventText = new GameObject("EventText").AddComponent<TMP_Text>();
        // Briefing is shared: NpcEvent below gets the same TMP_Text as NpcEventText.
        situation.situationText = briefing;
        situation.timeManager = time;
        // Seven entries, as many as the actions built for the SelectPanel below.
        situation.LastActionArray = new int[7];
        situation.abilitiUIText = Labels("Change_", "Mood", "Fullness", "Fatigue", "Confidence");

        EventHappen events = new GameObject("EventManager").AddComponent<EventHappen>();
        events.bangwan_bad = HiddenAll("Event_Mosquito", "Event_DormCheck");
        events.bangwan_good = HiddenAll("Event_MidnightSnack", "Event_BirthdayCake");
        events.lincheng_bad = HiddenAll("Event_WakeRoommate", "Event_MidnightSymphony", "Event_PublicAnger");
        events.lincheng_good = HiddenAll("Event_ActiveMind");
        events.zaoshang_bad = HiddenAll("Event_BuyBreakfast", "Event_BackToSleep");
        events.zaoshang_good = HiddenAll("Event_FreeBreakfast");
        events.xiawu_bad = HiddenAll("Event_PowerCut", "Event_MakeUpClass");
        events.xiawu_good = HiddenAll("Event_IceLolly");
        // PaperUI holds the same 14 objects as the eight groups, in this order (2+2+3+1+2+1+2+1),
        // so activating one through either field shows the same panel.
        events.PaperUI = Join(events.bangwan_bad, events.bangwan_good, events.lincheng_bad, events.lincheng_good,
            events.zaoshang_bad, events.zaoshang_good, events.xiawu_bad, events.xiawu_good);
        events.timeManager = gm;
        events.player = player.gameObject;
        // uiManager receives the Select component, not UIManager.
        events.uiManager = select;
        events.NODevelope = Hidden("NoDevelopNotice");
        events.NOAction = Hidden("FewerActionsNotice");
        events.EventText = eventText.gameObject;

        // Ten teams, and eleven rows, ranks and positions: one for each team plus one for the
        // player.
        BrithNpc[] teams = new BrithNpc[10];
        GameObject[] emoji = new GameObject[10];
        GameObject[] teamButtons = new GameObject[10];
        GameObject[] tips = new GameObject[10];
        NpcShowUI[] teamHovers = new NpcShowUI[10];
        GameObject[] rows = new GameObject[11];
        Text[] rowRanks = new Text[11];
        Text[] teamRanks = new Text[10];
        Vector3[] rowPositions = new Vector3[11];
        for (int i = 0; i < 11; i++)
        {
            string team = i < 10 ? "NPC" + (i + 1) : "Player";
            // Rows are 50 apart, starting from y 250: RankRow_NPC1 sits at 250, RankRow_NPC6 at 0
            // and RankRow_Player at -250; Show prints no position for the row at 0, since it sits
            // on the origin.
            rowPositions[i] = new Vector3(0f, 250f - 50f * i, 0f);
            rows[i] = new GameObject("RankRow_" + team);
            rows[i].transform.localPosition = rowPositions[i];
            rowRanks[i] = Label("RankRow_" + team + "_Rank");
            // The player's pass stops after its row and rank label, so the player gets no
            // BrithNpc, emoji, tip or button, and every ten-entry array is filled by the teams.
            if (i == 10)
                break;
            teams[i] = new GameObject(team).AddComponent<BrithNpc>();
            teams[i].npcWork = new int[5];
            teams[i].npcNumObj = Label(team + "_Members").gameObject;
            // For NPC1 this makes NPC1_Role_Plan through NPC1_Role_TA, five objects matching
            // npcWork's five entries.
            teams[i].npcWorkNum = LabelObjects(team + "_Role_", Roles);
            teams[i].npcPowerNum = LabelObjects(team + "_Skill_", Skills);
            teams[i].npcFinishNum = LabelObjects(team + "_Done_", Skills);
            teams[i].npcEndNum = Label(team + "_Progress").gameObject;
            teams[i].TextFinish = LabelObjects(team + "_Summary_", "Plan", "Code", "Art", "Music", "Progress");
            teams[i].timeManager = time;
            emoji[i] = new GameObject(team + "_Emoji");
            // The Animator starts with no state, so Show leaves out animation until Play is called
            // on it.
            emoji[i].AddComponent<Animator>();
            teamRanks[i] = Label(team + "_Rank");
            tips[i] = Hidden(team + "_Tip");
            // Adding a RectTransform to a tip replaces its Transform, so the tip still has a
            // single transform, at the origin.
            tips[i].AddComponent<RectTransform>();
            teamButtons[i] = new GameObject(team + "_Button");
            // Buttons are 100 apart on y 300, so NPC3_Button (i = 2) sits at (200, 300).
            teamButtons[i].AddComponent<RectTransform>().position = new Vector3(100f * i, 300f, 0f);
            teamHovers[i] = teamButtons[i].AddComponent<NpcShowUI>();
            teamHovers[i].TipUI = tips[i];
            teamHovers[i].pos = new Vector2(0f, 1f);
            teamHovers[i].dir = new Vector3(0f, -1f, 0f);
        }

        NpcEvent npcEvent = new GameObject("NpcEvent").AddComponent<NpcEvent>();
        npcEvent.workName = new[] { "策划", "程序", "美术", "音乐" };
        npcEvent.NpcEventText = briefing;
        npcEvent.npcArray = teams;
        npcEvent.npcEmoji = emoji;

        DevelopeDisk disk = new GameObject("DevelopeDisk").AddComponent<DevelopeDisk>();
        GameObject[] disks = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            // Disks start empty: a fill of 0 prints as sprite disk fill 0.000.
            disks[i] = Picture("Disk_" + Skills[i], "disk", true).gameObject;
            disks[i].GetComponent<Image>().fillAmount = 0f;
        }
        disk.disk_Plan = disks[0];
        disk.disk_Code = disks[1];
        disk.disk_Art = disks[2];
        disk.disk_Music = disks[3];
        disk.diskText = LabelObjects("DiskText_", Skills);
        disk.player = player;
        disk.rankPlan = Label("Score_Plan");
        disk.rankCode = Label("Score_Code");
        disk.rankArt = Label("Score_Art");
        disk.rankMusic = Label("Score_Music");
        disk.rankEnd = Label("Score_Total");
        disk.price = HiddenAll("Prize_Gold", "Prize_Silver", "Prize_Bronze", "Prize_Plan", "Prize_Code", "Prize_Art", "Prize_Music");
        disk.timeManager = time;

        GameObject rankPanel = Hidden("RankingList");
        // RankingList lives on the hidden RankingList panel: its Awake has run, but OnEnable,
        // Start and Update wait until the panel is activated.
        RankingList ranking = rankPanel.AddComponent<RankingList>();
        ranking.npc = teams;
        // Each array has eleven slots, one per row, while npc holds only the ten teams.
        ranking.finshArray = new float[11];
        ranking.sortArray = new float[11];
        ranking.indexArray = new int[11];
        ranking.indexTempArray = new int[11];
        ranking.playerFinishEnd = disk;
        ranking.rankGroup = rows;
        ranking.rankPos = rowPositions;
        ranking.finshEndUI_Rank = rowRanks;
        ranking.finshEndUI_Npc = teamRanks;
        // The disk and the ranking list refer to each other, so this link is made once both exist.
        disk.rankingList = ranking;

        GameObject selectPanel = Hidden("SelectPanel");
        // Each action gets an active button with sprite icon_ plus its lowercased name
        // (Action_Develop gets icon_develop), placed 100 apart in x on y -300, and a hidden tip.
        string[] actions = { "Develop", "Absorb", "Snack", "Meal", "Walk", "Game", "Sleep" };
        GameObject[] actionButtons = new GameObject[actions.Length];
        for (int i = 0; i < actions.Length; i++)
        {
            actionButtons[i] = Picture("Action_" + actions[i], "icon_" + actions[i].ToLower(), true).gameObject;
            actionButtons[i].AddComponent<RectTransform>().position = new Vector3(100f * i, -300f, 0f);
            GameObject tip = Hidden("Action_" + actions[i] + "_Tip");
            tip.AddComponent<RectTransform>();
            actionButtons[i].AddComponent<ShowUI>().selectTipUI = tip;
        }
        select.selectButton = actionButtons;
        // The three plan slots start active, while SlotMask and SlotCross start hidden.
        select.selectBox = new[] { Picture("PlanSlot0", "mask", true).gameObject, Picture("PlanSlot1", "mask", true).gameObject, Picture("PlanSlot2", "mask", true).gameObject };
        select.UIMask = Picture("SlotMask", "mask", false).gameObject;
        select.boxNo = Picture("SlotCross", "cross", false).gameObject;
        select.eventManager = events;
        select.developeDisk = disk;
        // This same hidden SelectPanel is also given to ui.selectPanel below.
        select.SelectPanle = selectPanel;
        select.player = player.gameObject;
        select.timeManager = gm;
        select.gameManager = gm;

        gameManager.MainCanvas = mainCanvas;
        gameManager.NextCanvas = absorbCanvas;
        gameManager.LoadingCanvas = loadingCanvas;
        gameManager.timeManager = gm;
        gameManager.eventManager = events.gameObject;

        GameObject instructions = new GameObject("InstructionPanel");
        // OffUI's target is its own object.
        instructions.AddComponent<OffUI>().target = instructions;

        ui.UI_Plan = Label("PlanSkill").gameObject;
        ui.UI_Code = Label("CodeSkill").gameObject;
        ui.UI_Art = Label("ArtSkill").gameObject;
        ui.UI_Music = Label("MusicSkill").gameObject;
        ui.UI_yuyue = Label("Mood").gameObject;
        ui.UI_jie = Label("Fullness").gameObject;
        ui.UI_pilao = Label("Fatigue").gameObject;
        ui.UI_zixin = Label("Confidence").gameObject;
        ui.paperUI = Hidden("PlotPanel");
        ui.paperIText = HiddenAll("PlotPage0", "PlotPage1", "PlotPage2", "PlotPage3", "PlotPage4", "PlotPage5");
        ui.selectPanel = selectPanel;
        ui.playerManager = player.gameObject;
        ui.timeManager = time;
        // Made active, unlike the other notices, which are built with Hidden.
        ui.NoAbsortUI = new GameObject("NoAbsorbNotice");
        ui.EventText = eventText.gameObject;
        ui.slide = new GameObject("BriefingScrollbar").AddComponent<Scrollbar>();
        // Show prints this as scroll 1.
        ui.slide.value = 1f;

        control.MainCanve = mainCanvas;
        control.RankList = rankPanel;
        control.timeManager = time;
        control.NextCanve = absorbCanvas;
        control.AbsortTitle1 = new GameObject("AbsorbTitle");
        // AbsorbTitle starts shown and TeamsTitle starts hidden.
        control.AbsortTitle2 = Hidden("TeamsTitle");
        control.AbsortButton = teamButtons;
        control.NextButton = nextButton;
        // tips is the same array that OffOtherTempTip receives as otherTempTip below.
        control.npcTip = tips;

        // Loading sits on the hidden LoadingCanvas, so its Awake runs now, but its Start and
        // Update wait until that canvas is activated, and activating it then calls OnEnable.
        Loading loading = loadingCanvas.AddComponent<Loading>();
        loading.MainCanvas = mainCanvas;
        loading.LoadingCanvas = loadingCanvas;
        loading.RankingListManger = rankPanel;
        loading.situationManager = situation;
        loading.playerManager = player;
        loading.controlManager = control;
        loading.eventManager = events;
        loading.uiManager = ui;
        loading.npcEvent = npcEvent;

        PlayerRoom room = new GameObject("PlayerRoom").AddComponent<PlayerRoom>();
        room.timeManager = gm;
        room.room = HiddenAll("Room_Hall", "Room_Study", "Room_GameRoom", "Room_Dorm");

        OffOtherTempTip absorbTips = absorbCanvas.AddComponent<OffOtherTempTip>();
        absorbTips.otherTempTip = tips;
        absorbTips.npcState = teamHovers;
        absorbTips.gameManager = gameManager;
    }

    static GameObject CanvasObject(string name, int sortingOrder, bool active)
    {
        // An inactive canvas is hidden before its Canvas is added; Canvas is not a MonoBehaviour,
        // so adding it calls nothing.
        GameObject canvas = active ? new GameObject(name) : Hidden(name);
        canvas.AddComponent<Canvas>().sortingOrder = sortingOrder;
        return canvas;
    }

    static GameObject Hidden(string name)
    {
        // The object is created active and then turned off, which calls nothing in the stub;
        // behaviours added afterwards get Awake but not OnEnable.
        GameObject hidden = new GameObject(name);
        hidden.SetActive(false);
        return hidden;
    }

    static GameObject[] HiddenAll(params string[] names) => System.Array.ConvertAll(names, Hidden);

    /// <summary>
    /// Flattens the arrays in argument order.
    /// </summary>
    static GameObject[] Join(params GameObject[][] parts)
    {
        System.Collections.Generic.List<GameObject> all = new System.Collections.Generic.List<GameObject>();
        foreach (GameObject[] part in parts)
            all.AddRange(part);
        return all.ToArray();
    }

    /// <summary>
    /// Every label is a new object whose Text starts empty, in the stub's default colour.
    /// </summary>
    static Text Label(string name) => new GameObject(name).AddComponent<Text>();

    static Text[] Labels(string prefix, params string[] names) => System.Array.ConvertAll(names, name => Label(prefix + name));

    static GameObject[] LabelObjects(string prefix, params string[] names) => System.Array.ConvertAll(names, name => Label(prefix + name).gameObject);

    static Image Picture(string name, string sprite, bool active)
    {
        Image image = (active ? new GameObject(name) : Hidden(name)).AddComponent<Image>();
        // Each picture gets its own Sprite, named by the sprite argument, and Show prints that
        // name after sprite.
        image.sprite = new Sprite { name = sprite };
        return image;
    }
}
