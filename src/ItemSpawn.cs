/*
 * Turns a spawn point into at most one random desert prefab. On its first frame it checks whether
 * its parent lies no more than 500 units ahead of the main camera on x. If so, it draws a number
 * and instantiates the prefab whose range holds it, at the point's own position and rotation. Then
 * the point destroys itself.
 */
using UnityEngine;

public class ItemSpawn : MonoBehaviour
{

    private DesertTemplates items;
    private int rand;

    void Start()
    {
        // Exactly one object tagged DesertItem must carry DesertTemplates, or items stays null and
        // the first spawn throws.
        items = GameObject.FindGameObjectWithTag("DesertItem").GetComponent<DesertTemplates>();
    }

    // Update is called once per frame
    void Update()
    {
        if(transform.parent.transform.position.x - Camera.main.transform.position.x <= 500)
        {
            // The int overload returns 0 to 99, so rand 7 gives aloe and rand 15 gives cactus1,
            // and the last branch is only reached by 96 to 99.
            rand = Random.Range(0, 100);
            if(rand <= 10)
            {
                Instantiate(items.aloe, transform.position, transform.rotation);
            }
            else if(rand>10 && rand <= 20)
            {
                Instantiate(items.cactus1, transform.position, transform.rotation);
            }
            else if(rand > 21 && rand <= 30)
            {
                Instantiate(items.cactus2, transform.position, transform.rotation);
            }
            else if(rand > 31 && rand <= 40)
            {
                Instantiate(items.cactus3, transform.position, transform.rotation);
            }
            else if(rand > 41 && rand <= 50)
            {
                Instantiate(items.rock1, transform.position, transform.rotation);
            }
            else if (rand > 51 && rand <= 57)
            {
                Instantiate(items.rock2, transform.position, transform.rotation);
            }
            else if (rand > 58 && rand <= 65)
            {
                Instantiate(items.rock3, transform.position, transform.rotation);
            }
            else if (rand > 66 && rand <= 75)
            {
                Instantiate(items.rock4, transform.position, transform.rotation);
            }
            else if (rand > 76 && rand <= 82)
            {
                Instantiate(items.rock5, transform.position, transform.rotation);
            }
            else if (rand > 83 && rand <= 88)
            {
                Instantiate(items.rock6, transform.position, transform.rotation);
            }
            else if (rand > 89 && rand <= 94)
            {
                Instantiate(items.rock7, transform.position, transform.rotation);
            }
            else if (rand > 95 && rand <= 100)
            {
                Instantiate(items.rock8, transform.position, transform.rotation);
            }
        }
        // Runs on the first Update whether or not anything was placed, so a point still farther
        // than 500 units never spawns.
        Destroy(gameObject);
    }
}
