/*
 * Tests the smaller game scripts one at a time on the stub engine, each on a fresh scene with
 * prefs cleared by the constructor. Engine.scene, Time and PlayerPrefs are static and shared with
 * EnemySpawnTests, which is why the assembly attribute turns off parallel test runs. Time advances
 * only through Engine.Step, so each test reads the clock as the sum of its steps.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Every script but the spawner, each on a fresh scene with clean prefs.</summary>
public class ScriptTests
{
    public ScriptTests()
    {
        Engine.Reset();
        PlayerPrefs.DeleteAll();
    }

    [Fact]
    public void FixCharacterPutsTheRiderBackAtFixPos()
    {
        var bike = new GameObject("bike");
        var rider = new GameObject("rider").AddComponent<FixCharacter>();
        rider.transform.parent = bike.transform;
        rider.fixPos = new Vector3(0f, 1f, -0.5f);
        // The bike is moved after the rider is parented and the rider is then pushed off, so a
        // single frame must restore exactly fixPos.
        bike.transform.position = new Vector3(0f, 0f, 10f);
        rider.transform.localPosition = new Vector3(2f, 0f, 0f);
        Engine.Step(1f / 60f);
        Assert.Equal(rider.fixPos, rider.transform.localPosition);
    }

    [Fact]
    public void RotateWheelsTurnsEveryFrame()
    {
        var wheel = new GameObject("wheel").AddComponent<RotateWheels>();
        (wheel.xVal, wheel.zVal) = (2, 3);
        Engine.Step(1f / 60f);
        Engine.Step(1f / 60f);
        // Two frames of 2 and 3 degrees give (4, 0, 6), so the turn is expected per frame, not
        // scaled by deltaTime.
        Assert.Equal(new Vector3(4f, 0f, 6f), wheel.transform.eulerAngles);
    }

    [Fact]
    public void NotificationTestReplacesReminderOneWithTheSixHourThenTheOneHourAlert()
    {
        LocalNotification.Scheduled.Clear();
        // A reminder with id 1 already exists; after one frame it must be replaced, not joined, by
        // the 21600-second (six-hour) alert.
        LocalNotification.Scheduled.Add((1, 60L, "old", "old", ""));
        new GameObject("notifications").AddComponent<NotificationTest>();
        Engine.Step(1f / 60f);
        Assert.Equal(new[] { (1, 21600L, "Hurry!", "Come Get Your Ride Now.", "app_icon") }, LocalNotification.Scheduled);
        // The clock reaches about 2.92 s and then 3.12 s, so the 3600-second (one-hour) alert with
        // id 2 is expected between those times.
        Engine.Step(2.9f);
        Assert.Single(LocalNotification.Scheduled);
        Engine.Step(0.2f);
        Assert.Equal((2, 3600L, "Hurry!", "Biker Fighters Are Waiting For You.", ""), LocalNotification.Scheduled[1]);
    }

    /// <summary>
    /// The panel is inactive while ReardDaily is added, so its OnEnable runs only at
    /// SetActive(true), after tickArray is filled; the ticks start off so any lit one was set by
    /// the script.
    /// </summary>
    static ReardDaily ShowRewardPanel()
    {
        var panel = new GameObject("panel");
        panel.SetActive(false);
        var reward = panel.AddComponent<ReardDaily>();
        reward.tickArray = Enumerable.Range(0, 5).Select(day => new GameObject("tick" + day)).ToArray();
        foreach (var tick in reward.tickArray)
            tick.SetActive(false);
        panel.SetActive(true);
        return reward;
    }

    static bool[] Ticks(ReardDaily reward) => reward.tickArray.Select(tick => tick.activeSelf).ToArray();

    [Fact]
    public void ReardDailyGivesTheDayOneRewardOnFirstLaunch()
    {
        var reward = ShowRewardPanel();
        Assert.Equal(1, PlayerPrefs.GetInt("Gold"));
        Assert.Equal(new[] { true, false, false, false, false }, Ticks(reward));
        Assert.True(PlayerPrefs.HasKey("lastDate"));
    }

    [Fact]
    public void ReardDailyAddsUpTheRewardsOfEachDayGoneAndMovesLastDate()
    {
        // 73 hours is three whole days (73 / 24 rounded down), matching the three ticks expected.
        // The date is stored with the current culture's ToString and read back by
        // Convert.ToDateTime in the same culture.
        PlayerPrefs.SetString("lastDate", string.Empty + DateTime.Now.AddHours(-73));
        PlayerPrefs.SetInt("RewardGiven", 0);
        var reward = ShowRewardPanel();
        Assert.Equal((4, 300), (PlayerPrefs.GetInt("Gold"), PlayerPrefs.GetInt("Cash")));
        Assert.Equal(new[] { true, true, true, false, false }, Ticks(reward));
        // lastDate must move to the present, within a minute of the check.
        Assert.True(DateTime.Now - Convert.ToDateTime(PlayerPrefs.GetString("lastDate")) < TimeSpan.FromMinutes(1));
    }

    [Fact]
    public void ReardDailyWithin24HoursGivesNothingAndKeepsLastDate()
    {
        // 23 hours is under one day, so nothing is given and the stored string must come back
        // unchanged.
        string lastDate = string.Empty + DateTime.Now.AddHours(-23);
        PlayerPrefs.SetString("lastDate", lastDate);
        PlayerPrefs.SetInt("RewardGiven", 0);
        var reward = ShowRewardPanel();
        Assert.Equal((0, 0), (PlayerPrefs.GetInt("Gold"), PlayerPrefs.GetInt("Cash")));
        Assert.DoesNotContain(true, Ticks(reward));
        Assert.Equal(lastDate, PlayerPrefs.GetString("lastDate"));
    }

    [Fact]
    public void RemoveUserProgressRemovesTheListenerAfterOneSecond()
    {
        var obj = new GameObject("progress");
        obj.AddComponent<UIEventListener>();
        var remover = obj.AddComponent<removeUserProgress>();
        // The short first step lets the script schedule its work; the clock then reads 0.91 s,
        // still under one second, and 1.11 s after the last step.
        Engine.Step(0.01f);
        Engine.Step(0.9f);
        Assert.NotNull(remover.GetComponent("UIEventListener"));
        Engine.Step(0.2f);
        Assert.Null(remover.GetComponent("UIEventListener"));
    }

    [Fact]
    public void RemoveUserProgressWithoutAListenerLeavesTheObjectAsItWas()
    {
        var remover = new GameObject("progress").AddComponent<removeUserProgress>();
        Engine.Step(0.01f);
        Engine.Step(1.1f);
        // With no listener to remove, the remover component itself must still be on the object.
        Assert.Same(remover, remover.GetComponent("removeUserProgress"));
    }

    [Fact]
    public void ToggleButtonNewSwapsTheButtonsOnEachClick()
    {
        var toggle = new GameObject("toggle").AddComponent<toggleButtonNew>();
        var buttons = new[] { new GameObject("btn1"), new GameObject("btn2"), new GameObject("btnOn"), new GameObject("btnOff") };
        (toggle.btn1, toggle.btn2, toggle.btnOn, toggle.btnOff) = (buttons[0], buttons[1], buttons[2], buttons[3]);
        toggle.gameObject.SendMessage("clickButton2");
        // clickButton2 turns btn2 and btnOn on and the other two off; clickButton1 must reverse
        // all four.
        Assert.Equal(new[] { false, true, true, false }, buttons.Select(b => b.activeSelf));
        toggle.gameObject.SendMessage("clickButton1");
        Assert.Equal(new[] { true, false, false, true }, buttons.Select(b => b.activeSelf));
    }
}
