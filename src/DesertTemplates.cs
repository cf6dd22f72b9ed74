/*
 * Holds the desert prefabs that ItemSpawn finds by the DesertItem tag and picks from at random.
 */
using UnityEngine;

public class DesertTemplates : MonoBehaviour
{
    public GameObject aloe;
    public GameObject cactus1;
    public GameObject cactus2;
    public GameObject cactus3;
    public GameObject rock1;
    public GameObject rock2;
    public GameObject rock3;
    public GameObject rock4;
    public GameObject rock5;
    public GameObject rock6;
    public GameObject rock7;
    public GameObject rock8;
}
