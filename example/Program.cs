// Does Unity's and Photon's part: builds the scene as Unity would load it, plays 60 frames a second
// and lands each shot SECONDS:X,Y,Z given as an argument.
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
    // -----------------------------------------------------------------
    public static GameController BuildScene() {
        // Drops every object, coroutine and pending destroy and sets time back to 0, so a fresh
        // scene can be built again.
        Engine.Clear();
        GameObject gcObject = new GameObject("GameController");
        GameController gController = gcObject.AddComponent<GameController>();
        // Marked as prefabs, waterFire and bomb get no Start or Update and are skipped by
        // GameObject.Find; only their clones run.
        gcObject.AddComponent<ShootForce>().waterFire = new GameObject("waterFire") { prefab = true };
        gController.bomb = new GameObject("bomb") { prefab = true }.AddComponent<BombsController>();
        gController.bombsNode = new GameObject("bombs");
        gController.shipNode = new GameObject("ships");
        // Distance and Angle measure the hull child, not the ship object itself.
        for (int i = 0; i < 4; ++i) {
            ShipController ship = new GameObject("ship_" + i).AddComponent<ShipController>();
            ship.transform.parent = gController.shipNode.transform;
            ship.ship = new GameObject("hull").transform;
            ship.ship.parent = ship.transform;
            gController.ships.Add(ship);
        }
        gController.seaController = new GameObject("sea").AddComponent<SeaController>();
        // Every Awake runs inside AddComponent, but Start waits for the first Engine.Frame.
        gcObject.AddComponent<GameStartController>();
        return gController;
    }

    // -----------------------------------------------------------------
    // As the network would: an object at the point with a GameControllerCoreCaller on it.
    public static void Shoot(Vector3 pos) {
        GameObject shot = new GameObject("shot");
        shot.transform.position = pos;
        shot.AddComponent<GameControllerCoreCaller>();
    }

    // -----------------------------------------------------------------
    // The hull's distance from the centre on x-z, and its angle from 0 to 360 degrees.
    public static float Distance(ShipController ship) {
        return Vector2.Distance(new Vector2(ship.ship.position.x, ship.ship.position.z), new Vector2(0, 0));
    }

    public static float Angle(ShipController ship) {
        // Atan2(x, z) puts 0 degrees on +z, turning toward +x; adding 360 before % 360 turns a
        // hull at x -1, z 0 from -90 into 270.
        return (float)(Math.Atan2(ship.ship.position.x, ship.ship.position.z) * 180 / Math.PI + 360) % 360;
    }

    // -----------------------------------------------------------------
    public static void Main(string[] args) {
        // Makes float.Parse and the printed numbers use a dot whatever the machine's locale.
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
        GameController gController = BuildScene();
        // "2.5:1,0,3" becomes {2.5, 1, 0, 3}; a field that does not parse throws.
        float[][] shots = Array.ConvertAll(args, arg => Array.ConvertAll(arg.Split(':', ','), float.Parse));
        bool shipsLeft = true;
        for (int frame = 1; frame <= 120 * 60 && shipsLeft; ++frame) {
            foreach (float[] shot in shots) {
                // Seconds round to the nearest frame, so 2.5 s fires on frame 150; a time that
                // rounds to 0 or below never fires.
                if (Math.Round(shot[0] * 60) == frame) {
                    Shoot(new Vector3(shot[1], shot[2], shot[3]));
                }
            }
            Engine.Frame(1 / 60f);
            // Destroyed ships stay in the list but compare equal to null.
            shipsLeft = gController.ships.Exists(s => s != null);
            // Frames 1, 301, 601 and so on print every 5 s from t = 0, plus once more when no ship
            // is left.
            if (frame % 300 == 1 || !shipsLeft) {
                Console.WriteLine("t = {0:F0} s", Time.time);
                for (int i = 0; i < 4; ++i) {
                    if (gController.ships[i] != null) {
                        ShipController ship = gController.ships[i];
                        Console.WriteLine("  ship {0} {1,-8} {2:F2} from the centre at {3:F0} degrees", i, ship.shipState, Distance(ship), Angle(ship));
                    }
                }
            }
        }
    }
}
