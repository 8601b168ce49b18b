/*
 * Counts down a bomb's wait time once GameController.CreateBomb hands it the controller through
 * SetBomb. When the wait ends, it asks that controller to blow the bomb at its position and
 * removes the bomb object. The delays come from GameParams for each bomb type.
 */
using UnityEngine;

public class BombsController : MonoBehaviour
{
    public enum BombType : byte {
        Undefined = 0,
        Gravity,
        Pulsar
    }
    public BombType bombType;
    private GameController gController;
    private float activationTime;
    private float waitTime;

    // -----------------------------------------------------------------
    void Awake() {
        // Awake overrides any Inspector choice, so every instantiated bomb starts as Gravity.
        this.bombType = BombType.Gravity;
    }
    
    public void SetBomb(GameController gc) {
        this.gController = gc;
        switch (this.bombType)
        {
            case BombType.Gravity:
                this.activationTime = GameParams.BOMB_GRAVITY_TIME_ACTIVATION;
                this.waitTime = GameParams.BOMB_GRAVITY_TIME_WAIT;
                break;
            case BombType.Pulsar:
                this.activationTime = GameParams.BOMB_PULSAR_TIME_ACTIVATION;
                this.waitTime = GameParams.BOMB_PULSAR_TIME_WAIT;
                break;
            default:
                break;
        }
    }

    // -----------------------------------------------------------------
    void Update() {
        // waitTime starts at zero, so SetBomb must run before the first Update or the bomb fires
        // at once; a Gravity bomb waits 3 seconds.
        if (this.waitTime > 0) {
            this.waitTime -= Time.deltaTime;
        } else {
            if (this.bombType == BombType.Gravity) {
                // Random.Range with int bounds excludes the max, so the effect passed on is 0
                // (gravity) or 1 (pulsar) with equal odds.
                this.gController.BlowBomb(this.transform.position, UnityEngine.Random.Range(0, 2));

                Destroy(this.gameObject);

            } else if (this.bombType == BombType.Pulsar) {
            }
        }
    }
}
