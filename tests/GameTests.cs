using System;
using UnityEngine;
using Xunit;

// The scene comes from the example's own scene building and time from the engine stand-in's frame
// loop; these tests share that static engine, so they run one at a time in this one class.
public class GameTests
{
    private static void Run(float seconds) {
        for (int i = 0; i < Math.Round(seconds * 60); ++i) {
            Engine.Frame(1 / 60f);
        }
    }

    // -----------------------------------------------------------------
    [Fact]
    public void StartPutsFourShipsSixFromTheCentre() {
        GameController gController = Program.BuildScene();
        Run(2 / 60f);
        float[] angles = { 330, 30, 150, 210 };
        for (int i = 0; i < 4; ++i) {
            Assert.Equal(6f, Program.Distance(gController.ships[i]), 2);
            Assert.Equal(angles[i], Program.Angle(gController.ships[i]), 0);
        }
    }
}
