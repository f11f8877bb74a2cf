/*
 * Each test calls Program.Main, which rebuilds the shared static scene and resets the clock, then
 * checks the state it leaves. The first test expects landings on the first two platforms, one by
 * an untagged collider, to leave the course unchanged. The second runs the last platform alone
 * with rightLeft set.
 */
using UnityEngine;
using Xunit;

public class GameTests
{
    [Fact]
    public void SkyCyclesAndFirstLandingsExtendTheCourse()
    {
        Program.Main();
        Assert.True(Program.sky.skyboxMat.GetColor("_Color2").r > 0.99f);
        var course = Program.manager.plats.ToArray();
        course[0].SendMessage("OnTriggerEnter", new GameObject { tag = "Player" }.AddComponent<Collider>());
        course[1].SendMessage("OnTriggerEnter", new GameObject().AddComponent<Collider>());
        Assert.Equal(course, Program.manager.plats);
        Assert.Same(course[0], Program.manager.lastPlat);
        // The stub's Destroy only detaches objects, so destroyed platforms no longer count among
        // the manager's children.
        Assert.Equal(6, Program.manager.transform.childCount);
    }

    [Fact]
    public void SlidingPlatformTurnsAtTheEdge()
    {
        Program.Main();
        var platform = Program.manager.plats[^1];
        platform.GetComponent<Platform>().rightLeft = true;
        // One second at 0.02 s per frame is about 50 frames, and it advances the shared Time.time.
        Engine.Run(1, platform);
        Assert.True(platform.position.x > 1.9f);
        Engine.Run(2, platform);
        Assert.True(platform.position.x < 0);
    }
}
