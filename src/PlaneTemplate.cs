/*
 * Holds the plane prefab that PlaneSpawn finds by the Empty tag.
 */
using UnityEngine;

public class PlaneTemplate : MonoBehaviour
{
    public GameObject plane;
}
