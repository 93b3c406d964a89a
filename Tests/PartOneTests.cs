using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The 001_part scripts, each on a fresh scene with clean prefs.</summary>
public class PartOneTests
{
    public PartOneTests()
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
        bike.transform.position = new Vector3(0f, 0f, 10f);
        rider.transform.localPosition = new Vector3(2f, 0f, 0f);
        Engine.Step(1f / 60f);
        Assert.Equal(rider.fixPos, rider.transform.localPosition);
    }
}
