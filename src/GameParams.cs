/*
 * Holds the shared tuning values as mutable statics read by the controllers. Speeds apply per
 * second through Time.deltaTime, times are in seconds, and radii and areas are in world units. A
 * ship starting at radius 6 drifts inward at 0.04 per second and reaches the 2.2 game-over line
 * after 95 seconds.
 */
using UnityEngine;

class GameParams {
    public static float WORLD_GLOBAL_ROTATION_SPEED = 7f;
    public static float WORLD_GLOBAL_GRAVITY_SPEED = 0.04f;
    
    public static float START_SHIP_RAD = 6;
    public static float SHIP_ACTIVE_AREA = 1.6f;
    
    public static float SEA_GLOBAL_STRENGTH_X = 0.1f;
    public static float SEA_GLOBAL_STRENGTH_Y = 0.2f;
    public static float SEA_GLOBAL_SPEED = 0.1f;

    public static float BOMB_PULSAR_TIME_WAIT = 2f;
    public static float BOMB_GRAVITY_TIME_WAIT = 3f;
    public static float BOMB_PULSAR_TIME_ACTIVATION = 2f;
    public static float BOMB_GRAVITY_TIME_ACTIVATION = 2f;
    public static float BOMB_PULSAR_RAD = 1.1f;
    public static float BOMB_GRAVITY_RAD = 1.3f;
    public static float BOMB_PULSAR_STRENGTH = 3f;
    public static float BOMB_GRAVITY_STRENGTH = 3f;
    
    public static float WORLD_GLOBAL_MIN_AREA = 2.2f;
    public static float WORLD_GLOBAL_MAX_AREA = 9f;
}
