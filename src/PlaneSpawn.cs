using UnityEngine;

public class PlaneSpawn : MonoBehaviour
{
    private PlaneTemplate plane;

    void Start()
    {
        plane = GameObject.FindGameObjectWithTag("Empty").GetComponent<PlaneTemplate>();
        // The delay lets trigger callbacks first remove points that a plane already covers.
        Invoke("Spawn", 0.1f);

    }
    /// <summary>
    /// Called only once, so a point outside the 200-unit window is never retried.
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
    }
    public void OnTriggerEnter(Collider other)
    {
        if(other.tag == "Plane")
            Destroy(gameObject);
    }
}
