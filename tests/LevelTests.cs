/*
 * Plays through level scripts on scenes built by Scenes: the loader, resume and unlock helpers,
 * the countdown, the zone trigger, the forward and reverse criminal drivers, a rival and waypoint
 * snapping. Start activates a level and returns the car, found as the first holder of an
 * Explosion_Manager; Player returns the collider tagged "Player". The step counts are the timing
 * under test, so each assertion marks one side of a threshold. The zone tests move the player's
 * box out of the trigger and back in, so the overlap change reaches the zone on the next step.
 */
using UnityEngine;
using Xunit;

public class LevelTests : SceneTest
{
    /// <summary>
    /// The search includes inactive objects.
    /// </summary>
    static GameObject Start(GameObject level)
    {
        level.SetActive(true);
        return level.transform.GetComponentsInChildren<Explosion_Manager>(true)[0].gameObject;
    }

    static GameObject Player(GameObject level)
    {
        return System.Array.Find(level.transform.GetComponentsInChildren<Collider>(true), c => c.tag == "Player").gameObject;
    }

    [Fact]
    public void LoaderSwitchesToLevelOneAfterTwoSecondsOfGameTime()
    {
        Scenes.Boot().SetActive(true);
        // 120 steps are not enough and the 121st loads level 1; the ad tool object stays active
        // across the load.
        Host.Step(120);
        Assert.Equal(0, Application.loadedLevel);
        Host.Step(1);
        Assert.Equal(1, Application.loadedLevel);
        Assert.True(DXAdTool.Instance.gameObject.activeInHierarchy);
    }

    [Fact]
    public void ResumeSetsTimeScaleBackToOne()
    {
        Time.timeScale = 0;
        new GameObject("Resume").AddComponent<OnAwakeResumeGame>();
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void UnlockAddsTwoHundredTenEachTimeItWakes()
    {
        // Each Unlock_Levels adds 210 when it wakes: 5 + 210 + 210 = 425.
        PlayerPrefs.SetInt("UnlockedLevel", 5);
        new GameObject("Unlock").AddComponent<Unlock_Levels>();
        new GameObject("Unlock").AddComponent<Unlock_Levels>();
        Assert.Equal(425, PlayerPrefs.GetInt("UnlockedLevel"));
    }

    [Fact]
    public void CountdownTakesASecondAtATimeThenLoadsGameOver()
    {
        contDownTimer timer = Scenes.Node("Countdown", null).AddComponent<contDownTimer>();
        timer.seconds = 3;
        timer.gameObject.SetActive(true);
        // Starting from 3, two decrements have happened after 180 steps, and the third comes on
        // step 181, which also loads the "Game Over" level.
        Host.Step(180);
        Assert.Equal(1, timer.seconds);
        Assert.Equal("", Application.loadedLevelName);
        Host.Step(1);
        Assert.Equal(0, timer.seconds);
        Assert.Equal("Game Over", Application.loadedLevelName);
    }

    [Fact]
    public void LeavingTheZoneWarnsAndStopsTheCriminalComingBackUndoesIt()
    {
        GameObject level = Scenes.Level();
        Triggers zone = level.transform.GetComponentsInChildren<Triggers>(true)[0];
        Waypoints car = Start(level).GetComponent<Waypoints>();
        GameObject player = Player(level);
        Host.Step(1);
        // Moving to x = 100 takes the player's box out of the zone.
        player.transform.position = new Vector3(100, 0, 0);
        Host.Step(61);
        Assert.Equal("Zone", PlayerPrefs.GetString("GameOver"));
        Assert.True(zone.countDown.activeSelf && zone.warning.activeSelf && zone.messaage.activeSelf);
        // The 10-second warning countdown has ticked once within these 61 steps.
        Assert.Equal(9, zone.countDown.GetComponent<contDownTimer>().seconds);
        Assert.True(zone.GetComponent<AudioSource>().isPlaying);
        Assert.False(car.enabled);

        // Moving to x = 20 puts the player back inside the zone. One step is enough to undo
        // everything, and the countdown is reset to 10 rather than resumed.
        player.transform.position = new Vector3(20, 0, 0);
        Host.Step(1);
        Assert.Equal("None", PlayerPrefs.GetString("GameOver"));
        Assert.False(zone.countDown.activeSelf || zone.warning.activeSelf || zone.messaage.activeSelf);
        Assert.Equal(10, zone.countDown.GetComponent<contDownTimer>().seconds);
        Assert.False(zone.GetComponent<AudioSource>().isPlaying);
        Assert.True(car.enabled);
    }

    [Fact]
    public void ZoneIgnoresOthersAndStopsReverseCriminals()
    {
        GameObject level = Scenes.Level(true);
        Triggers zone = level.transform.GetComponentsInChildren<Triggers>(true)[0];
        // An untagged collider leaving the zone must not start the warning; only the player's exit
        // does.
        GameObject stranger = Scenes.Node("Stranger", level, 20, 0.5f, 0);
        stranger.AddComponent<Collider>();
        Waypoints_Ultay car = Start(level).GetComponent<Waypoints_Ultay>();
        Host.Step(1);
        stranger.transform.position = new Vector3(100, 0, 0);
        Host.Step(1);
        Assert.Equal("None", PlayerPrefs.GetString("GameOver"));
        Assert.False(zone.countDown.activeSelf);
        Assert.True(car.enabled);
        Player(level).transform.position = new Vector3(100, 0, 0);
        Host.Step(1);
        Assert.False(car.enabled);
    }

    [Fact]
    public void CriminalDrivesThePathEscapesAndEndsTheRound()
    {
        GameObject car = Start(Scenes.Level());
        Waypoints driver = car.GetComponent<Waypoints>();
        // Waits up to 900 steps for the end of the path; a z beyond 13 shows the car drove along
        // it.
        Assert.True(Scenes.StepUntil(() => driver.gameover, 900));
        Assert.True(car.transform.position.z > 13);
        Assert.True(driver.crimnalEscaped.activeSelf);
        Assert.True(driver.crimnalEscaped.GetComponent<AudioSource>().isPlaying);
        // The game-over load comes between 170 and 180 steps after the escape, and the saved Time
        // equals the car's timer in whole seconds.
        Host.Step(170);
        Assert.Equal("", Application.loadedLevelName);
        Host.Step(10);
        Assert.Equal("Game Over", Application.loadedLevelName);
        Assert.Equal("Crash", PlayerPrefs.GetString("GameOver"));
        Assert.Equal(car.GetComponent<Explosion_Manager>().tm.seconds, PlayerPrefs.GetInt("Time"));
        Assert.InRange(PlayerPrefs.GetInt("Time"), 40, 55);
    }

    [Fact]
    public void CriminalBrakesBeforeAnObstacleAndStandsWhilePaused()
    {
        GameObject level = Scenes.Level();
        // An obstacle tagged "Collider" 5 units ahead on the path makes the car brake instead of
        // moving.
        GameObject obstacle = Scenes.Node("Obstacle", level, 0, 0.5f, 5);
        obstacle.AddComponent<Collider>();
        obstacle.tag = "Collider";
        GameObject car = Start(level);
        Host.Step(30);
        Assert.Equal(0, car.transform.position.z);
        Assert.Equal(5, car.GetComponent<Rigidbody>().drag);
        Assert.All(car.GetComponent<Waypoints>().wheelCollders, wheel => Assert.Equal(4000, wheel.GetComponent<WheelCollider>().brakeTorque));

        // Once untagged, the box no longer holds the car. Setting pausemenu to 1 keeps it still on
        // its own, and clearing it lets the car drive.
        obstacle.tag = "Untagged";
        PlayerPrefs.SetInt("pausemenu", 1);
        Host.Step(30);
        Assert.Equal(0, car.transform.position.z);
        PlayerPrefs.SetInt("pausemenu", 0);
        Host.Step(30);
        Assert.True(car.transform.position.z > 0.5f);
    }

    [Fact]
    public void ReverseCriminalRunsFromTheLastChildDown()
    {
        GameObject car = Start(Scenes.Level(true));
        Waypoints_Ultay driver = car.GetComponent<Waypoints_Ultay>();
        // The reverse driver starts at waypoint index 2, counts down, and finishes between z 16
        // and 19.
        Assert.Equal(2, driver.waypoint);
        Assert.True(Scenes.StepUntil(() => driver.gameover, 900));
        Assert.InRange(car.transform.position.z, 16, 19);
        Assert.True(driver.crimnalEscaped.activeSelf);
        Host.Step(180);
        Assert.Equal("Game Over", Application.loadedLevelName);
        Assert.Equal("Crash", PlayerPrefs.GetString("GameOver"));
    }

    [Fact]
    public void RivalLoopsItsRoutesAndSteersByTag()
    {
        GameObject level = Scenes.Node("Level", null);
        Scenes.Ground(level);
        // Three routes with their points at increasing z; the first point of each carries a
        // steering tag.
        GameObject[] routes = { Scenes.Path("Route 0", level, 4, 8), Scenes.Path("Route 1", level, 12, 16), Scenes.Path("Route 2", level, 20, 24) };
        routes[0].transform.GetChild(0).tag = "right";
        routes[1].transform.GetChild(0).tag = "left";
        routes[2].transform.GetChild(0).tag = "straight";
        GameObject rival = Scenes.Node("Rival", level, 0, 0.5f, 0);
        rival.AddComponent<Collider>();
        rival.AddComponent<Rigidbody>();
        waypoints1 driver = rival.AddComponent<waypoints1>();
        (driver.next0, driver.next, driver.next1, driver.speed) = (routes[0].transform, routes[1].transform, routes[2].transform, 10);
        // point starts at 3 and is expected to end at 0.
        PlayerPrefs.SetInt("point", 3);
        level.SetActive(true);
        var steers = new System.Collections.Generic.List<float>();
        // Records each change of the rivalsteer value. The loop ends once the rival is past z 20
        // and targeting route 0's first point again, having looped through all three routes.
        Assert.True(Scenes.StepUntil(() =>
        {
            float steer = PlayerPrefs.GetFloat("rivalsteer");
            if (steers.Count == 0 || steers[^1] != steer) steers.Add(steer);
            return driver.temp == routes[0].transform.GetChild(0) && driver.waypoint == 0 && rival.transform.position.z > 20;
        }, 600));
        // Steer starts at 0, then right gives 1, left gives -1 and straight gives 0, in route
        // order.
        Assert.Equal(new float[] { 0, 1, -1, 0 }, steers);
        Assert.Equal(0, PlayerPrefs.GetInt("point"));
    }

    [Fact]
    public void WaypointsSnapOntoEnvironmentOnly()
    {
        GameObject level = Scenes.Level();
        Transform path = level.transform.GetComponentsInChildren<WPSetting>(true)[0].transform;
        // This point far off the ground and the next one above a crate both stay at height 5 after
        // a step, while the level's own three points sit at 0. So only the environment snaps
        // points, and any other collider below them does not.
        Scenes.Node("Off the ground", path.gameObject, 200, 5, 0);
        Scenes.Node("Above a crate", path.gameObject, 10, 5, 0);
        Scenes.Node("Crate", level, 10, 1, 0).AddComponent<Collider>();
        level.SetActive(true);
        Host.Step(1);
        Assert.Equal(new float[] { 0, 0, 0, 5, 5 }, System.Array.ConvertAll(new[] { 0, 1, 2, 3, 4 }, i => path.GetChild(i).position.y));
    }
}
