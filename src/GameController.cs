/*
 * Runs the match on the host: it places four ships on a ring, moves them every frame and applies
 * bomb blasts. A blast measures each ship's distance from the blast point in the XZ plane. When a
 * ship is within reach, a MoveTo coroutine starts on that ship, pulling it toward the point or
 * pushing it away. Bombs are spawned as children of bombsNode and report back through BlowBomb.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameController : MonoBehaviour
{
    [Header("SHIPS")]
    public GameObject shipNode;
    public ShipController shipPrefab;
    private int shipCount;
    private float tempDistToBomb, tempReachRatio;
    
    [Header("SEA")]
    public SeaController seaController;

    public BombsController bomb;
    public GameObject bombsNode;
    [Header("BOMBS")]
    private List<BombsController> bombsPulsar = new List<BombsController>();
    private List<BombsController> bombsGravity = new List<BombsController>();

    public List<ShipController> ships = new List<ShipController>();
    
    // -----------------------------------------------------------------
    void Start() {
        // The component starts disabled, so its per-frame ship movement runs only after something
        // enables it.
        this.enabled = false;
    }

    // -----------------------------------------------------------------
    public void ServerStartGame() {
        // Ships sit 60 degrees either side of the 0 and 180 degree directions; the ships list must
        // already hold at least four entries.
        this.CreateShip(-30);
        this.CreateShip(30);
        this.CreateShip(150);
        this.CreateShip(210);
    }

    // -----------------------------------------------------------------
    private void CreateShip(int angle) {
        // shipCount indexes the next unused ship, so successive calls fill the list in order.
        this.ships[this.shipCount].SetShip(GameParams.START_SHIP_RAD, angle);
        this.shipCount++;
    }
    
    // -----------------------------------------------------------------
    private void CreateBomb(Vector3 pos) {
        BombsController bomb = Instantiate(this.bomb);
        bomb.name = "bomb_" + this.shipCount;
        // SetBomb must come before the bomb's first Update, which reads the wait time it sets.
        bomb.SetBomb(this);
        bomb.transform.parent = this.bombsNode.transform;
        bomb.transform.position = pos;
    }

    // -----------------------------------------------------------------
    void Update() {
        for (int i = 0; i < this.ships.Count; ++i)
        {
            this.ships[i].Move(GameParams.WORLD_GLOBAL_ROTATION_SPEED, GameParams.WORLD_GLOBAL_GRAVITY_SPEED);
        }
    }

    // -----------------------------------------------------------------
    public void BlowBomb(Vector3 bPos, int type) {
        // Values other than 0 and 1 are ignored.
        if (type == 0) {
            this.BlowGravityBomb(bPos);
        } else if (type == 1) {
            this.BlowPulsarBomb(bPos);
        }
    }

    // -----------------------------------------------------------------
    private void BlowGravityBomb(Vector3 bPos) {
        for (int i = 0; i < this.ships.Count; ++i)
        {
            // Destroyed ships stay in the list, and Unity's overloaded equality reports them as
            // null, so they are skipped.
            if (this.ships[i] == null) {
                continue;
            }

            this.tempDistToBomb = this.CheckDistance(this.ships[i].ship.transform.position, bPos);
            // Example: a ship 1.0 from the bomb gets step 1.6 - (1.0 - 1.3) = 1.9, scaled by
            // strength 3 to 5.7; MoveTowards never overshoots, so the target lands on the bomb
            // point.
            float moveStep = GameParams.SHIP_ACTIVE_AREA - (this.tempDistToBomb - GameParams.BOMB_GRAVITY_RAD);
            this.tempReachRatio = this.tempDistToBomb / (GameParams.SHIP_ACTIVE_AREA + GameParams.BOMB_GRAVITY_RAD);
            // Reach ends at distance 1.6 + 1.3 = 2.9, where the step falls to zero, so the pull
            // fades out toward the edge.
            if (this.tempReachRatio <= 1) {
                this.ships[i].StartCoroutine(this.ships[i].MoveTo(bPos, moveStep * GameParams.BOMB_GRAVITY_STRENGTH));
            }
        }
    }

    // -----------------------------------------------------------------
    private void BlowPulsarBomb(Vector3 bPos) {
        for (int i = 0; i < this.ships.Count; ++i)
        {
            if (this.ships[i] == null) {
                continue;
            }

            this.tempDistToBomb = this.CheckDistance(this.ships[i].ship.transform.position, bPos);
            float moveStep = GameParams.SHIP_ACTIVE_AREA - (this.tempDistToBomb - GameParams.BOMB_PULSAR_RAD);
            // Pulsar reach ends at 1.6 + 1.1 = 2.7; a ship at distance 1.1 gets step 1.6 and is
            // pushed 2.4 away.
            this.tempReachRatio = this.tempDistToBomb / (GameParams.SHIP_ACTIVE_AREA + GameParams.BOMB_PULSAR_RAD);
            if(this.tempReachRatio <= 1) {
                // A negative max distance makes Vector3.MoveTowards step away from the bomb, here
                // by half the step scaled by pulsar strength.
                this.ships[i].StartCoroutine(this.ships[i].MoveTo(bPos, -moveStep / 2 * GameParams.BOMB_PULSAR_STRENGTH));
            }
        }
    }
    
    // -----------------------------------------------------------------
    private bool CheckIntersect(Vector3 c1pos, float c1rad, Vector3 c2pos, float c2rad) {
        return Vector3.Distance(c1pos, c2pos) <= c1rad + c2rad;
    }
    
    // -----------------------------------------------------------------
    private float CheckDistance(Vector3 c1pos, Vector3 c2pos) {
        // Height is ignored: only x and z count, matching the flat ring the ships move on.
        return Vector2.Distance(new Vector2(c1pos.x, c1pos.z), new Vector2(c2pos.x, c2pos.z));
    }
}
