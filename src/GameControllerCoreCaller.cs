/*
 * Triggers a blast where this object starts. It finds the GameController object, spawns a water
 * effect there and blows a bomb whose type is the truncated height: 0 gives gravity, 1 gives
 * pulsar.
 */
using UnityEngine;

public class GameControllerCoreCaller : MonoBehaviour {

    // -------------------------------------------------
	void Start () {
        this.Activate(this.transform.position, (int) this.transform.position.y);
	}

    // -------------------------------------------------
    public void Activate(Vector3 newPosition, int bombValue) {
        GameController gController = GameObject.Find ("GameController").GetComponent<GameController> ();

        gController.GetComponent<ShootForce> ().CreateWaterFire (newPosition);
        gController.BlowBomb (newPosition, bombValue);
    }
}
