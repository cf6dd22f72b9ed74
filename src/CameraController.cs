/*
 * Keeps the camera facing Player and eases it toward a point distanceFromObject behind Player
 * along the current sightline, raised by half that distance.
 */
using UnityEngine;

public class CameraController : MonoBehaviour
{

    public Transform Player;

    public float distanceFromObject = 3f;
    private Vector3 vel = Vector3.zero;

    void Update()
    {
        // Sets the orientation
        Vector3 forward = Player.position - transform.position;

        transform.forward = forward.normalized;

        // Calculates position
        Vector3 newPosition = Player.position - forward.normalized * distanceFromObject;

        // Maintains the height
        newPosition.y = Player.position.y + distanceFromObject / 2f;
        // vel must persist between frames because SmoothDamp updates it to keep the easing
        // continuous.
        transform.position = Vector3.SmoothDamp(transform.position, newPosition, ref vel, 0.4f);
    }
}
