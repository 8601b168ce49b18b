// Stand-in for the Photon network layer (not Photon's code): with no server here, an object is
// removed as the network would remove it on every client, through the engine stand-in.
using UnityEngine;

public static class PhotonNetwork {
    public static void Destroy(GameObject gameObject) {
        Object.Destroy(gameObject);
    }
}
