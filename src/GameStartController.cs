/*
 * Runs on GameController's object. At its first frame it starts the game, marks ship 0 through
 * SetIsMine, counts the other ships as enemies and, through a coroutine, enables GameController
 * one frame later. DestroyMyShip and DestroyEnemyShip end the game as lost or won, and only the
 * first ending is logged.
 */
using UnityEngine;
using System.Collections;

public class GameStartController : MonoBehaviour
{
    public static GameStartController Instance;

    private GameController gController;
    private int enemyShips;
    private bool isGameOver;

    // -----------------------------------------------------------------
    void Awake() {
        Instance = this;
    }

    // -----------------------------------------------------------------
    void Start() {
        this.gController = this.GetComponent<GameController>();
        this.gController.ServerStartGame();
        this.gController.ships[0].SetIsMine();
        this.enemyShips = this.gController.ships.Count - 1;
        this.StartCoroutine(this.EnableShips());
    }

    // -----------------------------------------------------------------
    IEnumerator EnableShips() {
        // One frame on, GameController.Start has run and disabled it, whichever Start came first.
        yield return 0;
        this.gController.enabled = true;
    }

    // -----------------------------------------------------------------
    public void DestroyMyShip() {
        this.EndGame("Your ship reached the centre: game lost.");
    }

    // -----------------------------------------------------------------
    public void DestroyEnemyShip() {
        this.enemyShips--;
        // With four ships the count goes 3, 2, 1, 0, and the win also needs ship 0 still alive; a
        // destroyed ship compares equal to null, so in that case nothing is logged here.
        if (this.enemyShips == 0 && this.gController.ships[0] != null) {
            this.EndGame("Every enemy ship reached the centre: game won.");
        }
    }

    // -----------------------------------------------------------------
    private void EndGame(string result) {
        if (!this.isGameOver) {
            this.isGameOver = true;
            Debug.Log(result);
        }
    }
}
