// Plays the engine's part for one scene: builds it as the game's scene file would, runs frames at 60 a second
// and prints what a player would see change. Its input is PlayerPrefs.txt, the prefs a menu would have set.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

// Makes a template: tagged, then deactivated, so FindGameObjectsWithTag, which returns only active
// objects, never counts it.
GameObject Inactive(string name, string tag = "Untagged")
{
    var obj = new GameObject(name) { tag = tag };
    obj.SetActive(false);
    return obj;
}

var bike = new GameObject("PlayerBike");
bike.transform.position = new Vector3(0f, 95f, 0f);
// The wheel and rider are children of the bike, so their positions follow it each frame.
var wheel = new GameObject("Wheel").AddComponent<RotateWheels>();
wheel.transform.parent = bike.transform;
wheel.xVal = 2;
var rider = new GameObject("Rider").AddComponent<FixCharacter>();
rider.transform.parent = bike.transform;
rider.fixPos = new Vector3(0f, 1.2f, -0.3f);
var secondBike = new GameObject("SecondBike");
secondBike.transform.position = new Vector3(3f, 95f, 0f);
var control = new GameObject("GameControl").AddComponent<GameControl>();
control.bikes_ = new[] { bike, secondBike };
new GameObject("Notifications").AddComponent<NotificationTest>();

// The panel starts inactive so ReardDaily's OnEnable waits for SetActive(true), after tickArray is
// filled; AddComponent sends OnEnable only to active objects.
var panel = Inactive("RewardPanel");
var reward = panel.AddComponent<ReardDaily>();
reward.tickArray = Enumerable.Range(1, 5).Select(day => Inactive("Tick" + day)).ToArray();
panel.SetActive(true);
Console.WriteLine($"Daily reward: Gold {PlayerPrefs.GetInt("Gold")}, Cash {PlayerPrefs.GetInt("Cash")}, ticks on: "
    + string.Join(" ", reward.tickArray.Where(tick => tick.activeSelf).Select(tick => tick.name))
    + $"; lastDate {PlayerPrefs.GetString("lastDate")}");

var toggle = new GameObject("Toggle").AddComponent<toggleButtonNew>();
(toggle.btn1, toggle.btn2, toggle.btnOn, toggle.btnOff) = (new GameObject("btn1"), new GameObject("btn2"), new GameObject("btnOn"), new GameObject("btnOff"));
// Each click name is sent to every component of the toggle object, then all four button states are
// printed.
foreach (var click in new[] { "clickButton2", "clickButton1" })
{
    toggle.gameObject.SendMessage(click);
    Console.WriteLine($"{click}: " + string.Join(", ", new[] { toggle.btn1, toggle.btn2, toggle.btnOn, toggle.btnOff }
        .Select(button => button.name + (button.activeSelf ? " on" : " off"))));
}

var progress = new GameObject("UserProgress");
progress.AddComponent<UIEventListener>();
var remover = progress.AddComponent<removeUserProgress>();

var spawnerObject = new GameObject("EnemySpawn");
spawnerObject.transform.position = new Vector3(0f, 95f, 60f);
var spawner = spawnerObject.AddComponent<EnemySpawn>();
spawner.game_control = control;
spawner.cars = new[] { Inactive("Car"), Inactive("Truck"), Inactive("Bus") };
spawner.bost_nos = new[] { Inactive("Nitro"), Inactive("Coin"), Inactive("Shield"), Inactive("Magnet"), Inactive("Fuel") };
spawner.enemyBikes = new[] { Inactive("RivalA", "EnemyBike"), Inactive("RivalB", "EnemyBike") };
(spawner.min_point, spawner.max_point, spawner.distance, spawner.time) = (-4f, 4f, 60f, 2f);

// The race begins.
PlayerPrefs.SetInt("GameStart", 1);
spawner.StartSpannning();

// Everything created so far counts as seen, so Run prints only objects that appear during frames.
var seen = new HashSet<GameObject>(Engine.scene);
float minX = 0f, maxX = 0f;
int frames = 0;
// StartsWith, because clone names carry a suffix after "(Clone)"; the templates "Car", "Truck" and
// "Bus" never match.
int Cars() => Engine.scene.Count(obj => spawner.cars.Any(car => obj.name.StartsWith(car.name + "(Clone)")));
void Run(float seconds)
{
    // Math.Round(seconds * 60) frames: 0.5 s gives 30, 1/60 s gives 1, 11 s gives 660.
    for (int frame = 0; frame < Math.Round(seconds * 60f); frame++)
    {
        // 0.3 and 0.4 along z per frame are 18 and 24 units a second.
        bike.transform.position += new Vector3(0f, 0f, 0.3f);
        secondBike.transform.position += new Vector3(0f, 0f, 0.4f);
        Engine.Step(1f / 60f);
        frames++;
        // HashSet.Add returns true only the first time, so this filter both records and selects
        // new objects.
        foreach (var obj in Engine.scene.Where(seen.Add).ToList())
            Console.WriteLine($"{Time.time:0.00} s: {obj.name} spawned at {obj.transform.position}");
        minX = Math.Min(minX, spawnerObject.transform.position.x);
        maxX = Math.Max(maxX, spawnerObject.transform.position.x);
    }
}
void ShowSpawner() => Console.WriteLine($"{Time.time:0.00} s: spawner at {spawnerObject.transform.position}, "
    + $"player ({spawner.player.name}) at {spawner.player.transform.position}");

Run(0.5f);
// One frame after the knock gives FixCharacter one update before the position is printed.
rider.transform.localPosition = new Vector3(0.5f, 0f, 0.8f);
Console.WriteLine($"Rider knocked to {rider.transform.localPosition}");
Run(1f / 60f);
Console.WriteLine($"Rider back at {rider.transform.localPosition} on the bike at {bike.transform.position}");
// After 30 + 1 + 36 = 67 frames the clock is near 1.117 s, past one second, when the listener is
// looked up by type name.
Run(0.6f);
Console.WriteLine("UIEventListener " + (remover.GetComponent("UIEventListener") == null ? "removed" : "still there"));
Run(11f);
Console.WriteLine($"Wheel angles after {frames} frames of {wheel.xVal}°: {wheel.transform.eulerAngles}");
ShowSpawner();

control.gameOver = true;
int carsBefore = Cars();
Console.WriteLine("Game over");
Run(5f);
Console.WriteLine($"Cars spawned during game over: {Cars() - carsBefore}");

control.gameOver = false;
// gameOver is cleared before ResetSpan starts as a coroutine.
spawner.StartCoroutine(spawner.ResetSpan());
Run(7f);
ShowSpawner();
Console.WriteLine($"GameStart {PlayerPrefs.GetInt("GameStart")}; spawner x stayed within {minX:0.##}..{maxX:0.##} "
    + $"(min_point {spawner.min_point}, max_point {spawner.max_point}); alerts kept: {LocalNotification.Scheduled.Count}");
