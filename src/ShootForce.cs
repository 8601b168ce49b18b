/*
 * Places a new unrotated copy of the waterFire object at the given point on each call.
 */
using UnityEngine;

public class ShootForce : MonoBehaviour
{
    public GameObject waterFire;

    // -----------------------------------------------------------------
    public void CreateWaterFire(Vector3 pos) {
        Instantiate(this.waterFire, pos, Quaternion.identity);
    }
}
