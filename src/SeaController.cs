using UnityEngine;

public class SeaController : MonoBehaviour
{
    private Vector3 startPos;

    // -----------------------------------------------------------------
    void Start() {
        this.startPos = this.transform.position;
    }

    // -----------------------------------------------------------------
    void Update() {
        // One wave every 1 / SEA_GLOBAL_SPEED seconds, swaying up to the strengths on x and y.
        float wave = Mathf.Sin(Time.time * GameParams.SEA_GLOBAL_SPEED * 2 * Mathf.PI);
        this.transform.position = this.startPos + new Vector3(wave * GameParams.SEA_GLOBAL_STRENGTH_X, wave * GameParams.SEA_GLOBAL_STRENGTH_Y, 0);
    }
}
