/*
 * Tests EnemySpawn on the stub engine, where every created object joins Engine.scene and time
 * moves only through Engine.Step. The constructor wipes the scene and prefs, then builds a
 * GameControl with two bikes and gives the spawner inactive template objects for cars, pickups and
 * rival bikes tagged EnemyBike. Each test sets prefs such as GameStart, Bike_Num or
 * selectedMissioin, steps the clock in sixtieths of a second and checks what appeared by clone
 * name: template name, then "(Clone)", then a suffix.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The spawner, on a fresh scene with clean prefs, joined to a GameControl as the scene does.</summary>
public class EnemySpawnTests
{
    readonly GameControl control;
    readonly EnemySpawn spawner;

    public EnemySpawnTests()
    {
        Engine.Reset();
        PlayerPrefs.DeleteAll();
        control = new GameObject("control").AddComponent<GameControl>();
        control.bikes_ = new[] { new GameObject("bike0"), new GameObject("bike1") };
        spawner = new GameObject("spawner").AddComponent<EnemySpawn>();
        spawner.game_control = control;
        spawner.cars = Prefabs("Car", 3, "Untagged");
        spawner.bost_nos = Prefabs("Nos", 5, "Untagged");
        spawner.enemyBikes = Prefabs("Bike", 2, "EnemyBike");
        (spawner.min_point, spawner.max_point, spawner.distance, spawner.time, spawner.ab_timer) = (-1f, 1f, 50f, 2f, 1000f);
    }

    /// <summary>
    /// The templates are deactivated, so FindGameObjectsWithTag, which returns only active objects,
    /// never counts the two Bike templates among the EnemyBike objects.
    /// </summary>
    static GameObject[] Prefabs(string name, int count, string tag) => Enumerable.Range(0, count).Select(i =>
    {
        var prefab = new GameObject(name + i) { tag = tag };
        prefab.SetActive(false);
        return prefab;
    }).ToArray();

    static void Run(float seconds)
    {
        // The frame count is Math.Round(seconds * 60): 3.9 s gives 234 frames and 0.2 s gives 12.
        for (int frame = 0; frame < Math.Round(seconds * 60f); frame++)
            Engine.Step(1f / 60f);
    }

    /// <summary>
    /// Requiring "(Clone)" leaves out the templates themselves: "Car0" matches the prefix but not
    /// the clone mark.
    /// </summary>
    static GameObject[] Spawned(string prefab) => Engine.scene.Where(obj => obj.name.StartsWith(prefab) && obj.name.Contains("(Clone)")).ToArray();

    static string[] Names(string prefab) => Spawned(prefab).Select(obj => obj.name).ToArray();

    [Fact]
    public void StartSpannningSpawnsCarsThenEnemyBikesAndKeepsAheadOfThePickedBike()
    {
        PlayerPrefs.SetInt("GameStart", 1);
        PlayerPrefs.SetInt("Bike_Num", 1);
        spawner.StartSpannning();
        // No car by 3.9 s but exactly one by 4.1 s places the first car between those two times.
        Run(3.9f);
        Assert.Empty(Names("Car"));
        Run(0.2f);
        Assert.Equal(new[] { "Car1(Clone)0" }, Names("Car"));
        Run(1f);
        Assert.Equal(new[] { "Bike1(Clone)1" }, Names("Bike"));
        Run(1f);
        Assert.Equal(new[] { "Car1(Clone)0", "Car2(Clone)2" }, Names("Car"));
        // Bike_Num 1 picks bikes_[1], so one frame after it moves to z 100 the spawner should
        // stand at 100 + distance 50 = 150.
        control.bikes_[1].transform.position = new Vector3(0f, 0f, 100f);
        Run(1f / 60f);
        Assert.Equal(150f, spawner.transform.position.z);
    }

    [Fact]
    public void NoEnemyBikeSpawnsWhileTwelveExist()
    {
        // Eleven active rivals plus one spawned make twelve, and after 7.5 s with time 1 the count
        // must still be twelve.
        for (int i = 0; i < 11; i++)
            new GameObject("rival") { tag = "EnemyBike" };
        spawner.time = 1f;
        spawner.StartSpannning();
        Run(7.5f);
        Assert.Equal(12, GameObject.FindGameObjectsWithTag("EnemyBike").Length);
    }

    [Fact]
    public void WhileGameStartIsOneItDriftsAndSpawnsItsBundlesPickups()
    {
        PlayerPrefs.SetInt("GameStart", 1);
        PlayerPrefs.SetInt("selectedMissioin", 2);
        spawner.ab_timer = 0f;
        float minX = 0f, maxX = 0f;
        // 360 frames are 6 s; the x range is checked against min_point -1 and max_point 1, with
        // 0.2 of slack.
        for (int frame = 0; frame < 360; frame++)
        {
            Engine.Step(1f / 60f);
            minX = Math.Min(minX, spawner.transform.position.x);
            maxX = Math.Max(maxX, spawner.transform.position.x);
        }
        Assert.InRange(minX, -1.2f, -1f);
        Assert.InRange(maxX, 1f, 1.2f);
        Assert.InRange(spawner.ab_timer, 4f, 10f);
        // Mission 2 maps to bundle 2 in the table below, and three pickups from that bundle are
        // expected.
        Assert.Equal(new[] { "Nos0(Clone)0", "Nos1(Clone)1", "Nos2(Clone)2" }, Names("Nos"));
        Assert.All(Spawned("Nos"), pickup => Assert.Equal(96.68038f, pickup.transform.position.y));
    }

    [Fact]
    public void NothingDriftsOrSpawnsPickupsUnlessGameStartIsOne()
    {
        // GameStart is never set in this test, since the constructor deleted all prefs.
        spawner.ab_timer = 0f;
        Run(1f);
        Assert.Equal(0f, spawner.transform.position.x);
        Assert.Empty(Names("Nos"));
    }

    [Fact]
    public void StartPicksTheBundleFromModeAndMission()
    {
        // Indexed by mission: mission 1 expects bundle 1, mission 8 expects 4. Resetting
        // GameBundles to 7 before each call lets missions 0 and 11 pass whether Start sets 7 or
        // leaves it.
        int[] bundles = { 7, 1, 2, 2, 3, 2, 2, 2, 4, 4, 4, 7 };
        for (int mission = 0; mission < bundles.Length; mission++)
        {
            PlayerPrefs.SetInt("selectedMissioin", mission);
            spawner.GameBundles = 7;
            spawner.Start();
            Assert.Equal(bundles[mission], spawner.GameBundles);
        }
        // selectedMissioin is still 11 from the loop above. Sixty calls must between them yield
        // exactly 1, 2 and 3, so each mode's pick is random over those three.
        for (int mode = 1; mode <= 3; mode++)
        {
            PlayerPrefs.SetInt("selectedMode", mode);
            var picked = Enumerable.Range(0, 60).Select(_ =>
            {
                spawner.Start();
                return spawner.GameBundles;
            }).Distinct().OrderBy(bundle => bundle);
            Assert.Equal(new[] { 1, 2, 3 }, picked);
        }
    }

    [Fact]
    public void GameOverStopsCarsAndResetSpanRestartsThem()
    {
        PlayerPrefs.SetInt("GameStart", 1);
        spawner.StartSpannning();
        Run(4.1f);
        control.gameOver = true;
        Run(5f);
        Assert.Single(Names("Car"));
        control.gameOver = false;
        // GameStart is zeroed so the check after 2.1 s shows ResetSpan set it back to 1 and
        // cleared count_.
        PlayerPrefs.SetInt("GameStart", 0);
        spawner.StartCoroutine(spawner.ResetSpan());
        Run(2.1f);
        Assert.Equal((1, 0), (PlayerPrefs.GetInt("GameStart"), spawner.count_));
        Run(4f);
        // The suffix 0 on this later car shows the spawn count started again.
        Assert.Contains("Car2(Clone)0", Names("Car"));
    }
}
