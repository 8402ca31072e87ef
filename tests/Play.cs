using System.IO;
using UnityEngine;
using UnityEngine.UI;

/// <summary>Plays the game through the example's host, as a player would: menu, role, PlayGame, then commands.</summary>
public abstract class Play
{
    public const string Next = "UIManager.EqualityTemp TimeManager.HourAdd UIManager.OffEventText GameManager.NextButtonChange";
    public static readonly string[] LoadingEvents =
    {
        "Loading.CalculateEveryoneFinsh", "Loading.NoGoBed", "Loading.EventOn", "Loading.UpdateSituation",
        "Loading.UpdatePlayerAbility", "Loading.AbilityEnd", "Loading.AbilityUpdate", "Loading.UpdateRankingList",
        "Loading.UpdatPlot", "GameManager.NextRoundeUpdateAbsorbNum", "Loading.AtctiveMainCanvas"
    };
    protected readonly StringWriter screen = new StringWriter();
    protected Host host;

    protected void Menu(int seed = 1)
    {
        UnityEngine.Random.InitState(seed);
        host = new Host(screen);
        host.Start();
    }

    protected void Game(string role = "ClassSelect.SelectCode", int seed = 1)
    {
        Menu(seed);
        Do(role, "MainMenu.PlayGame");
    }

    protected void Do(params string[] lines)
    {
        foreach (string line in lines)
            host.Do(line);
    }

    /// <summary>Presses and releases a key: cheat key 1 acts on the press, the others on the release.</summary>
    protected void Key(string key, int times = 1)
    {
        for (int i = 0; i < times; i++)
            Do("down " + key, "up " + key);
    }

    protected void Absorb(int team, string skill)
    {
        Do($"NPC{team}.Button{skill} Player.AddPower{skill} GameManager.AbsorbButton OffOtherTempTip.OffTempTip2");
    }

    /// <summary>The Next button, the absorbs it asks for (plan from team 1), then the loading animation.</summary>
    protected void Turn()
    {
        Do(Next);
        for (int i = 0; i < 5 && !Shown("LoadingCanvas"); i++)
            Absorb(1, "Plan");
        Do(LoadingEvents);
    }

    protected static T Get<T>(string name) => Host.Find(name).GetComponent<T>();
    protected static string TextOf(string name) => Get<Text>(name).text;
    protected static string Colour(string name) => "#" + ColorUtility.ToHtmlStringRGB(Get<Text>(name).color);
    protected static bool Shown(string name) => Host.Find(name).activeSelf;
    protected static int Change(string name) => TextOf(name) == "" ? 0 : int.Parse(TextOf(name).Trim('(', ')'));
    protected static TimeManager Clock => Get<TimeManager>("GM");
    protected static Player Player => Get<Player>("Player");
}
