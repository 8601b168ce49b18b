/*
 * Drives one ship on a ring around the world centre: the ship child sits at local z equal to its
 * radius, and this object's y rotation sets its angle. While Playing, Move shrinks the radius and
 * turns the ring. MoveTo switches to Affected for one second, during which Move eases the ship
 * toward a blast target. Reaching the minimum radius switches to GameOver, which spins, shrinks
 * and network-destroys the ship. A looping coroutine keeps wobbling the ship's tilt, and OnDestroy
 * reports the loss to GameStartController.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ShipController : MonoBehaviour
{
    public enum ShipState : int {
        Undefined = 0,
        Playing,
        GameOver,
        Affected
    }

    private bool isMine;
    private bool isServer;
    [HideInInspector]
    public ShipState shipState;
    public Transform ship;

    private Vector3 shipPos = new Vector3(0f, 0f, 0f);
    private Vector3 shipRot = new Vector3(0f, 0f, 0f);
    private Vector3 fromPos;
    
    // -----------------------------------------------------------------
    public void SetIsMine() {
        isMine = true;
    }

    // -----------------------------------------------------------------
    void Awake() {
        this.shipState = ShipState.Playing;
    }

    // -----------------------------------------------------------------
    public void SetShip(float rad, int angle) {
        // Only ships set up here count as host-driven; Move does nothing on the others.
        isServer = true;

        this.shipPos.y = 0.1f;
        this.shipPos.z = rad;
        this.ship.localPosition = this.shipPos;
    
        this.shipRot.y = angle;
        this.transform.eulerAngles = this.shipRot;
        
        this.StartCoroutine(this.Rotation());
    }

    // -----------------------------------------------------------------
    public void ShipReady() {
        this.shipState = ShipState.Playing;
    }

    // -----------------------------------------------------------------
    public void Move(float globalSpeed, float globalGravity) {
        if (!isServer) {
            return;
        }
        
        if (this == null) {
            return;
        }

        if (this.shipState == ShipState.Affected) {

            // shipPos here holds the world-space target MoveTo computed; height is kept, and each
            // frame closes 10% of the remaining gap.
            Vector3 targetPos = new Vector3(this.shipPos.x, this.ship.position.y, this.shipPos.z);
            this.ship.position = Vector3.Lerp(this.ship.position, targetPos, 0.1f);

        } else if (this.shipState == ShipState.Playing) {

            // Reloading from the local position drops the world target left by MoveTo and resumes
            // ring motion from wherever the blast moved the ship.
            this.shipPos = ship.localPosition;
            this.shipPos.z -= globalGravity * Time.deltaTime;
            ship.localPosition = shipPos;

            this.shipRot.y += globalSpeed * Time.deltaTime;
            this.transform.eulerAngles = this.shipRot;

            if (this.shipPos.z <= GameParams.WORLD_GLOBAL_MIN_AREA && this.shipState != ShipState.GameOver) {
                
                // Stopping coroutines ends the tilt loop and any running MoveTo first, so neither
                // can set the state back to Playing after GameOver.
                this.StopAllCoroutines();

                this.shipState = ShipState.GameOver;
                
                this.StartCoroutine(this.GameOver());
            }
        } else if (this.shipState == ShipState.GameOver) {
            // Game over spins the ring five times faster than the normal 7 degrees per second.
            this.shipRot.y += GameParams.WORLD_GLOBAL_ROTATION_SPEED * Time.deltaTime * 5;
            this.transform.eulerAngles = this.shipRot;
        }
    }

    // -----------------------------------------------------------------
    IEnumerator GameOver() {
        float time = 2f;
        float t = 0f;

        Quaternion shipFromAngle = this.ship.transform.localRotation;
        Quaternion shipToAngle = Quaternion.Euler(-90, 0, 0);

        while (t < time) {
            t += Time.deltaTime;

            this.ship.transform.localRotation = Quaternion.Lerp(shipFromAngle, shipToAngle, t/time);
            
            // Scale falls linearly from 1 to 0 over 2 seconds, so it drops below 0.05 after about
            // 1.9 seconds and the networked object is destroyed.
            this.ship.localScale = new Vector3(1 - (t/time), 1 - (t/time), 1 - (t/time));
            
            if (this.ship.localScale.x < 0.05f) {
                PhotonNetwork.Destroy(this.gameObject);
            }

            this.shipPos = ship.localPosition;
            this.shipPos.z -= GameParams.WORLD_GLOBAL_GRAVITY_SPEED * Time.deltaTime / 2;
            ship.localPosition = shipPos;

            yield return 0;
        }
        yield return 0;
    }

    // -----------------------------------------------------------------
    public IEnumerator MoveTo(Vector3 pos, float coeff) {
        this.shipState = ShipState.Affected;
        
        // Only the target is computed here; Move performs the motion over the next frames while
        // the state is Affected.
        this.shipPos = Vector3.MoveTowards(this.ship.position, pos, coeff);
        
        // Overlapping blasts each run their own coroutine, and the earliest to finish sets Playing
        // again.
        yield return new WaitForSeconds(1f);
        
        this.shipState = ShipState.Playing;
    }

    // -------------------------------------------------
    IEnumerator Rotation() {
        float time = 1f;
        float t = 0f;

        // Each pass picks a new random tilt target and eases toward it over one second.
        float rX = UnityEngine.Random.Range(-10, 10);
        float rY = UnityEngine.Random.Range(-80, -110);
        float rZ = UnityEngine.Random.Range(-10, 10);
        
        Quaternion shipFromAngle = this.ship.transform.localRotation;
        Quaternion shipToAngle = Quaternion.Euler(rX, rY, rZ);

        while (t < time) {
            t += Time.deltaTime;

            this.ship.transform.localRotation = Quaternion.Lerp(shipFromAngle, shipToAngle, t / time);
            
            yield return 0;
        }
        // Restarting itself keeps the wobble going until StopAllCoroutines runs.
        this.StartCoroutine(this.Rotation());
    }

    
    // -------------------------------------------------
    void OnDestroy() {
        // isMine is set only through SetIsMine, so every other ship is reported as an enemy loss.
        if(isMine) {
            if(GameStartController.Instance != null) {
                GameStartController.Instance.DestroyMyShip();
            }
        }
        else {
            if(GameStartController.Instance != null) {
                GameStartController.Instance.DestroyEnemyShip();
            }
        }
    }
}
