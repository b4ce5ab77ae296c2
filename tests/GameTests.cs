/*
 * Plays the game scene through the host's commands and checks what it shows and does: the timer
 * and pause button, touch and axis steering of the ship, how debris arrives and moves, hits that
 * knock parts off and destroy the ship, the end screen with its saved record, and pausing. Each
 * test starts the program with Start, drives it with Play, and reads the printed screen line with
 * LastScreen or finds objects by name. Spawn instantiates one SpawnScript prefab and runs a frame
 * before the asserts look at it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests : HostTest {
    // The debris that comes in while the frames run.
    static List<string> Spawned(int frames) {
        // Snapshot of what is already alive, so nothing that existed before the run is counted
        // even if its name ends in (Clone).
        List<GameObject> before = Engine.objects.ToList();
        HashSet<GameObject> spawned = new HashSet<GameObject>();
        for (int i = 0; i < frames; i++) {
            Engine.Frame();
            // Clones are gathered after every frame, not once at the end, so debris destroyed
            // within the run is still counted; the set keeps an object seen on many frames only
            // once.
            spawned.UnionWith(Engine.objects.Where(o => o.name.EndsWith("(Clone)")));
        }
        // One name per object with the (Clone) suffix removed, so two cubesats give two entries.
        return spawned.Except(before).Select(o => o.name.Replace("(Clone)", "")).ToList();
    }

    [Fact]
    public void PlayOpensTheGameWithACountingTimerAndAPauseButton() {
        Start("tap play");
        // One second after the tap, the timer reads 1.00, with two decimals, beside the pause
        // button.
        Assert.Equal("== GameScene [pause] \"1.00\"", LastScreen(Play("wait 1")));
    }

    [Fact]
    public void TheShipFliesByTouchWithARampAndByTheAxisUpToTheScreensEdge() {
        // A touch at y 0 is on the bottom row of the 720-pixel screen, below the ship, so it
        // steers down.
        Start("tap play", "touch 640 0", "wait 0.02");
        GUIScript gui = Find<GUIScript>("Scripts");
        Transform ship = GameObject.Find("spacecraft").transform;
        ParticleSystem rcs = Find<ParticleSystem>("RCS1");
        // The movement ramps 0.1 per 0.02 s frame: -0.1 after one frame, held at -1 after half a
        // second, and back to -0.9 one frame after release. The thrusters fire only while it
        // ramps.
        Assert.Equal(-0.1f, gui.movementY, 3);
        Assert.True(rcs.isPlaying);
        Play("wait 0.5");
        Assert.Equal(-1f, gui.movementY);
        Assert.False(rcs.isPlaying);
        Assert.True(ship.position.y < -1);
        Play("release", "wait 0.02");
        Assert.Equal(-0.9f, gui.movementY, 3);
        // A touch on the top row, y 719, lifts the ship past 4 within three seconds.
        Play("touch 640 719", "wait 3");
        Assert.True(ship.position.y > 4, "a touch above the ship moves it up");
        // The axis drives the ship to a stop between 5 and 5.1 going up and between -5.1 and -5
        // going down.
        Play("release", "axis 1", "wait 2");
        Assert.InRange(ship.position.y, 5f, 5.1f);
        Play("axis -1", "wait 4");
        Assert.InRange(ship.position.y, -5.1f, -5f);
        // x is compared exactly, so any sideways drift from steering would fail here.
        Assert.Equal(-6.739387f, ship.position.x);
    }

    [Fact]
    public void DebrisComesFasterAndOfMoreKindsAsTimePassesAndLeavesTheScreen() {
        Start("tap play");
        // No debris comes in during the first 45 frames.
        Assert.Empty(Spawned(45));
        SpawnScript spawn = Find<SpawnScript>("Scripts");
        // Early on, 400 frames bring two to eight pieces, only of the small kinds, at a speed
        // multiplier of 0.5.
        List<string> early = Spawned(400);
        Assert.InRange(early.Count, 2, 8);
        Assert.Subset(new HashSet<string> { "cubesat", "scrapmetal1", "scrapmetal2", "scrapmetal3", "scrapmetal4", "dish", "asteroid2" }, early.ToHashSet());
        Assert.Equal(0.5f, spawn.speedmultiplier);

        // Setting gametime jumps the spawner ahead: at 60 the multiplier is 1.0 and larger kinds
        // appear; at 251 it is 1.8 and 150 frames bring 15 to 30 pieces.
        spawn.gametime = 60;
        List<string> later = Spawned(1500);
        Assert.Equal(1.0f, spawn.speedmultiplier);
        Assert.Contains(later, n => n == "tank" || n == "bigsat" || n == "rocket" || n == "asteroid" || n == "module1");

        spawn.gametime = 251;
        Assert.InRange(Spawned(150).Count, 15, 30);
        Assert.Equal(1.8f, spawn.speedmultiplier);

        // The rocket is squared up and its spin removed, so half a second shows only its push: x
        // velocity grows about 5 more negative, to one decimal.
        GameObject rocket = Spawn(s => s.rocket);
        rocket.transform.localEulerAngles = new Vector3();
        rocket.rigidbody2D.angularVelocity = 0;
        float speed = rocket.rigidbody2D.velocity.x;
        Play("wait 0.5");
        Assert.Equal(speed - 5, rocket.rigidbody2D.velocity.x, 1);
        // Placed at x -12.5, the rocket is gone within one frame.
        rocket.transform.position = new Vector3(-12.5f, 0, 0);
        Play("wait 0.02");
        Assert.DoesNotContain(rocket, Engine.objects);
    }

    [Theory]
    [InlineData("cubesat", -10, -7, 3, -5.3, 5.3, 720)]
    [InlineData("comsat", -5, -3, 1, -5, 5, 360)]
    [InlineData("module1", -7, -5, 3, -5.3, 5.3, 720)]
    [InlineData("scrapmetal1", -10, -7, 3, -5.3, 5.3, 720)]
    [InlineData("asteroid", -9, -8.5, 1, 0, 5, 540)]
    [InlineData("asteroid2", -9, -8.5, 1, 0, 5, 720)]
    [InlineData("rocket", -5, -3, 1, -5, 5, 90)]
    [InlineData("tank", -5, -3, 1, -5, 5, 180)]
    public void EachKindOfDebrisHasItsSpeedHeightAndSpin(string kind, float fastest, float slowest, float drift, float lowest, float highest, float spin) {
        Start("tap play");
        // Picks the SpawnScript prefab whose name is the kind; fields holding no prefab are passed
        // over by the null check.
        Func<SpawnScript, GameObject> prefab = s => (GameObject)typeof(SpawnScript).GetFields().First(f => ((GameObject)f.GetValue(s))?.name == kind).GetValue(s);
        // Five spawns per kind, since speed, height and spin vary between spawns.
        for (int i = 0; i < 5; i++) {
            GameObject debris = Spawn(prefab);
            Rigidbody2D body = debris.rigidbody2D;
            Assert.Same(GameObject.Find("Foreground").transform, debris.transform.parent);
            // Each bound has slack: 0.3 past the fastest speed, 0.05 on drift, 0.1 on height. A
            // cubesat must move at -10.3 to -7 in x and -3.05 to 3.05 in y, with spin within 720
            // degrees a second.
            Assert.InRange(body.velocity.x, fastest - 0.3f, slowest);
            Assert.InRange(body.velocity.y, -drift - 0.05f, drift + 0.05f);
            Assert.InRange(debris.transform.position.x, 11.7f, 12f);
            Assert.InRange(debris.transform.position.y, lowest - 0.1f, highest + 0.1f);
            Assert.InRange(body.angularVelocity, -spin, spin);
        }
    }

    [Fact]
    public void DebrisKnocksPartsOffAndDestroysTheShip() {
        // Visiting the Play Games menu signs the player in, so the achievements below are reported
        // rather than refused.
        Start("tap playgames", "tap back", "tap play");
        Spawn(s => s.comsat);
        Spawn(s => s.cubesat);
        Spawn(s => s.sat2);
        Transform dish = GameObject.Find("comsatdish").transform;
        ParticleSystem explosion = dish.Find("Small Explosion").gameObject.particleSystem;
        // A hit from its own comsat leaves the dish attached; a cubesat's hit frees it onto
        // Foreground, plays its small explosion and stops its light. Another hit on the loose dish
        // does not play the explosion again.
        Play("hit comsat(Clone), comsatdish");
        Assert.Equal("comsat(Clone)", dish.parent.gameObject.name);
        Play("hit cubesat(Clone), comsatdish");
        Assert.Equal("Foreground", dish.parent.gameObject.name);
        Assert.True(explosion.isPlaying);
        Assert.False(dish.Find("Light").gameObject.particleSystem.isPlaying);
        explosion.Stop();
        Play("hit cubesat(Clone), comsatdish");
        Assert.False(explosion.isPlaying);

        // A cubesat striking a solar panel unlocks achievement 5; a solar panel striking the ship
        // does not destroy it.
        Assert.Contains("achievement unlocked: YOUR_ACHIEVEMENT_ID_5", Play("hit cubesat(Clone), solar panel left"));
        ControlScript control = Find<ControlScript>("spacecraft");
        Play("hit solar panel right, spacecraft");
        Assert.False(control.destroyed);

        Spawn(s => s.rocket);
        // A rocket hit destroys the ship and unlocks achievement 6: the sprite changes, both
        // explosions play and the thrusters stop.
        Assert.Contains("achievement unlocked: YOUR_ACHIEVEMENT_ID_6", Play("hit rocket(Clone), spacecraft"));
        Assert.True(control.destroyed);
        Assert.Equal("spacecraft_destroyed", Find<SpriteRenderer>("spacecraft").sprite.name);
        Assert.True(control.explosion1.particleSystem.isPlaying && control.explosion2.particleSystem.isPlaying);
        Assert.False(control.RCS1.particleSystem.isPlaying);
    }

    [Fact]
    public void TheEndScreenShowsTheTimeAndRecordSavesAndPostsItAndLeads() {
        // The crash shows the banner; the timer stays at 31.04 and the end screen appears only
        // between 1.9 and 2 seconds later.
        Start("tap playgames", "tap back", "tap play", "wait 31");
        Spawn(s => s.cubesat);
        Assert.Matches(@"banner \d+ shown", Play("hit cubesat(Clone), spacecraft"));
        Assert.Equal("== GameScene \"31.04\"", LastScreen(Play("wait 1.9")));
        string printed = Play("wait 0.1");
        Assert.Equal("== GameScene [restart] [menu] \"New record!\" \"You survived for 31.04 seconds!\"", LastScreen(printed));
        // The time is saved as HighScore and, once posted, as HighestSaved; the leaderboard takes
        // hundredths, 31.04 as 3104, and achievement 1 unlocks.
        Assert.Equal(31.04f, PlayerPrefs.GetFloat("HighScore"), 2);
        Assert.Equal(31.04f, PlayerPrefs.GetFloat("HighestSaved"), 2);
        Assert.Contains("new best score on YOUR_LEADERBOARD_ID: 3104", printed);
        Assert.Contains("achievement unlocked: YOUR_ACHIEVEMENT_ID_1", printed);

        // Restart destroys the banner before reloading; a short second run shows the kept 31.04
        // record, and Escape on the end screen opens the menu.
        Assert.Matches(@"destroyed\s+\[level\] GameScene loaded", Play("tap restart", "wait 1"));
        Spawn(s => s.cubesat);
        Assert.Contains("\"Record: 31.04 seconds\" \"You survived for 1.0", LastScreen(Play("hit cubesat(Clone), spacecraft", "wait 2")));
        Assert.Equal(31.04f, PlayerPrefs.GetFloat("HighScore"), 2);
        Assert.Equal("MenuScene", LastScreen(Play("key Escape")).Split(' ')[1]);
    }

    [Fact]
    public void PauseStopsTimeShowsTheBannerAndResumesRestartsOrLeaves() {
        // The banner is created at the bottom, loaded and hidden at start, and shown on pause; the
        // pause screen's record already equals the run's 1.02.
        string printed = Start("tap play", "wait 1", "tap pause");
        Assert.Matches(@"created at Bottom.*\s+.*loaded\s+.*hidden[\s\S]*banner \d+ shown", printed);
        Assert.Equal("== GameScene \"Record: 1.02 seconds\" [play] [restart] [menu] \"1.02\"", LastScreen(printed));
        // While paused, a second of play leaves the stars where they were.
        float x = GameObject.Find("stars").transform.position.x;
        Play("wait 1");
        Assert.Equal(x, GameObject.Find("stars").transform.position.x);
        // Play resumes at 1.04 with timeScale 1; the Menu key pauses, and pressing it again
        // resumes and hides the banner.
        Assert.Equal("== GameScene [pause] \"1.04\"", LastScreen(Play("tap play")));
        Assert.Equal(1, Time.timeScale);
        Play("key Menu");
        Assert.Equal(0, Time.timeScale);
        Assert.Matches(@"banner \d+ hidden", Play("key Menu"));
        Assert.Equal(1, Time.timeScale);
        // Escape pauses, and restarting leaves that run's 1.12 as HighScore, which the next run's
        // pause screen shows; Escape there destroys the banner and loads the menu.
        Play("key Escape", "tap restart");
        Assert.Equal(1.12f, PlayerPrefs.GetFloat("HighScore"), 2);
        Assert.Equal("== GameScene \"Record: 1.12 seconds\" [play] [restart] [menu] \"0.50\"", LastScreen(Play("wait 0.5", "key Escape")));
        Assert.Matches(@"destroyed\s+\[level\] MenuScene loaded", Play("key Escape"));
    }
}
