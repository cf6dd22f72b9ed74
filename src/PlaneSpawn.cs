/*
 * Places one PlaneTemplate.plane at this point once its parent is within 200 units ahead of the
 * camera on x and 200 either side on z. It polls every 0.1 s through Invoke and then removes the
 * point.
 */
using UnityEngine;

public class PlaneSpawn : MonoBehaviour
{
    private PlaneTemplate plane;

    void Start()
    {
        plane = GameObject.FindGameObjectWithTag("Empty").GetComponent<PlaneTemplate>();
        Invoke("Spawn", 0.1f);

    }
    /// <summary>
    /// Retried every tenth of a second until the point is within the 200-unit window.
    /// </summary>
    void Spawn()
    {
        if (transform.parent.transform.position.x - Camera.main.transform.position.x <= 200
            && transform.parent.transform.position.z - Camera.main.transform.position.z <= 200
            && transform.parent.transform.position.z - Camera.main.transform.position.z >= -200)
        {
            Instantiate(plane.plane, transform.position, transform.rotation);
            Destroy(gameObject);
        }
        else
        {
            Invoke("Spawn", 0.1f);
        }
    }
    public void OnTriggerEnter(Collider other)
    {
        // A point that touches a Plane-tagged collider removes itself and never spawns.
        if(other.tag == "Plane")
            Destroy(gameObject);
    }
}
