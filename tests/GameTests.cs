using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

// The scene comes from the example's own scene building and time from the engine stand-in's frame
// loop; these tests share that static engine, so they run one at a time in this one class.
public class GameTests
{
    private static GameController Start() {
        GameController gController = Program.BuildScene();
        Run(2 / 60f);
        return gController;
    }

    private static void Run(float seconds) {
        for (int i = 0; i < Math.Round(seconds * 60); ++i) {
            Engine.Frame(1 / 60f);
        }
    }

    // A point at height y, the given distance from the centre, on the ship's line turned on by turn degrees.
    private static Vector3 Near(ShipController ship, float turn, float distance, float y) {
        Vector3 point = Quaternion.Euler(0, turn, 0) * ship.ship.position * (distance / Program.Distance(ship));
        return new Vector3(point.x, y, point.z);
    }

    // -----------------------------------------------------------------
    [Fact]
    public void StartPutsFourShipsSixFromTheCentre() {
        GameController gController = Start();
        float[] angles = { 330, 30, 150, 210 };
        for (int i = 0; i < 4; ++i) {
            Assert.Equal(6f, Program.Distance(gController.ships[i]), 0.001f);
            Assert.Equal(angles[i], Program.Angle(gController.ships[i]), 0.01f);
        }
    }

    [Fact]
    public void ShipsOrbitAndDriftInward() {
        GameController gController = Start();
        Run(10);
        float[] angles = { 40, 100, 220, 280 };
        for (int i = 0; i < 4; ++i) {
            Assert.Equal(5.6f, Program.Distance(gController.ships[i]), 0.001f);
            Assert.Equal(angles[i], Program.Angle(gController.ships[i]), 0.1f);
        }
    }

    // -----------------------------------------------------------------
    [Theory]
    [InlineData(false, "lost")]
    [InlineData(true, "won")]
    public void ShipReachingTheCentreIsLost(bool pushOut, string result) {
        StringWriter console = new StringWriter();
        Console.SetOut(console);
        GameController gController = Start();
        if (pushOut) {
            // A pulsar shot just inside the player's ship pushes it outward.
            Program.Shoot(Near(gController.ships[0], 0, 5, 1));
        }
        Run(96);
        ShipController enemy = gController.ships[1];
        float angle = Program.Angle(enemy);
        Run(0.5f);
        Assert.Equal(ShipController.ShipState.GameOver, enemy.shipState);
        Assert.Equal(17.5f, (Program.Angle(enemy) - angle + 360) % 360, 0.5f);
        Assert.InRange(enemy.ship.localScale.x, 0.2f, 0.3f);
        Assert.InRange(enemy.ship.localRotation.x, -1f, -0.5f);
        Run(1);
        Assert.True(enemy == null);
        Assert.Equal(pushOut, gController.ships[0] != null);
        Assert.EndsWith("game " + result + ".", console.ToString().Trim());
        Assert.Single(console.ToString().Trim().Split('\n'));
    }

    // -----------------------------------------------------------------
    [Theory]
    [InlineData(0, 4.8f)]
    [InlineData(1, 6.28f)]
    [InlineData(2, 5.96f)]
    public void ShotMovesTheShipsInReach(int blast, float distance) {
        GameController gController = Start();
        // 2.5 from ship 0: gravity pulls it 3 × (2.9 − 2.5) = 1.2 nearer the point, pulsar pushes it
        // 3 × (2.7 − 2.5) / 2 = 0.3 away, 0.28 of it on x-z, and a Y of 2 leaves it drifting.
        Vector3 point = Near(gController.ships[0], 0, 3.5f, blast);
        Program.Shoot(point);
        Run(1);
        Assert.Equal(point, GameObject.Find("waterFire(Clone)").transform.position);
        Assert.Equal(distance, Program.Distance(gController.ships[0]), 0.01f);
        Assert.Equal(5.96f, Program.Distance(gController.ships[1]), 0.01f);
        Run(5);
        Assert.Equal(ShipController.ShipState.Playing, gController.ships[0].shipState);
        Assert.Equal(distance - 0.2f, Program.Distance(gController.ships[0]), 0.01f);
    }

    // -----------------------------------------------------------------
    [Fact]
    public void TimedBombBlowsWhereItStandsAfterItsWait() {
        GameController gController = Start();
        // Where ship 0 will have orbited to in 3 s, 1.4 nearer the centre.
        Vector3 point = Near(gController.ships[0], 21, 4.5f, 0);
        typeof(GameController).GetMethod("CreateBomb", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(gController, new object[] { point });
        Run(2.9f);
        Assert.Equal(point, GameObject.Find("bomb_4").transform.position);
        Run(1.2f);
        Assert.Null(GameObject.Find("bomb_4"));
        Assert.InRange(Math.Abs(Program.Distance(gController.ships[0]) - Program.Distance(gController.ships[1])), 1, 3);
    }

    // -----------------------------------------------------------------
    [Fact]
    public void SeaSwaysAroundWhereItStarted() {
        GameController gController = Program.BuildScene();
        Transform sea = gController.seaController.transform;
        sea.position = new Vector3(1, -1, 0);
        float maxX = 0, maxY = 0;
        for (int i = 0; i < 600; ++i) {
            Run(1 / 60f);
            maxX = Math.Max(maxX, Math.Abs(sea.position.x - 1));
            maxY = Math.Max(maxY, Math.Abs(sea.position.y + 1));
        }
        Assert.InRange(maxX, 0.09f, 0.1001f);
        Assert.InRange(maxY, 0.18f, 0.2001f);
    }
}
