/*
 * Numbers each ridge from the static maxRidge on Start and destroys it once the camera is 10 units
 * past it on x.
 */
using UnityEngine;

public class RidgeDestroyer : MonoBehaviour
{
    public static int maxRidge, minRidge;
    public int ridgeNr;
    void Start()
    {
        maxRidge++;
        ridgeNr = maxRidge;
    }

    void Update()
    {
        if (Camera.main.transform.position.x - 10 >= transform.position.x)
        {
            Destroy(gameObject);
        }
    }
}
