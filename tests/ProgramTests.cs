/*
 * Steps the test host frame by frame with Host.Step and captures console output to check what
 * components print. The tests cover a car in front of and then behind a main camera, a turret
 * whose key is held and then released, and a full run of Program.Main.
 */
using UnityEngine;
using Xunit;

public class ProgramTests : SceneTest
{
    [Fact]
    public void WatchTowerPrintsTheCarWhileACameraSeesIt()
    {
        GameObject camera = new GameObject("Camera");
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        GameObject car = new GameObject("Car");
        car.AddComponent<Renderer>();
        car.transform.position = new Vector3(0, 0, 10);
        GameObject tower = Scenes.Node("Tower", null);
        tower.AddComponent<Watch_Tower>().car = car;
        tower.SetActive(true);
        // With the camera at the origin and the car 10 units ahead on z, one frame prints one
        // visible line with the car's position.
        Assert.Equal("I am visible(0.5, 0.5, 10.0)\n", Output(() => Host.Step(1)));
        // At z = -10 the car is behind the camera, so the next frame prints nothing.
        car.transform.position = new Vector3(0, 0, -10);
        Assert.Equal("", Output(() => Host.Step(1)));
    }

    [Fact]
    public void LaserTurretFiresWhileTheKeyIsHeld()
    {
        GameObject turret = Scenes.Node("Turret", null);
        csLaserFireController controller = turret.AddComponent<csLaserFireController>();
        controller.ContinueLaser = new[] { turret.AddComponent<csLaser_ContinueFiring>(), turret.AddComponent<csLaser_ContinueFiring>() };
        controller.ReflectLaser = new[] { turret.AddComponent<csLaser_MirrorReflect>() };
        turret.SetActive(true);
        Host.keys.Add(KeyCode.A);
        // While A is held, one frame prints one recoil line for each ContinueLaser entry, counted
        // from 0.
        Assert.Equal("Recoil of barrel 0\nRecoil of barrel 1\n", Output(() => Host.Step(1)));
        Assert.True(controller.ContinueLaser[0].LaserFireLoop && controller.ContinueLaser[1].LaserFireLoop && controller.ReflectLaser[0].isLaserFire);
        Host.keys.Clear();
        Host.Step(1);
        Assert.False(controller.ContinueLaser[0].LaserFireLoop || controller.ContinueLaser[1].LaserFireLoop || controller.ReflectLaser[0].isLaserFire);
    }

    [Fact]
    public void ExampleBootsPlaysARoundAndPrintsItsResult()
    {
        string output = Output(Program.Main);
        Assert.Contains("Level 1 after", output);
        Assert.Contains("The criminal escaped", output);
        Assert.Contains("Loaded: Game Over\nGameOver: Crash, Time: 50\nUI text: PAUSE\n", output);
    }
}
