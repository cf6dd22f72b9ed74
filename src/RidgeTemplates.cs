using UnityEngine;

/// <summary>
/// Prefabs that RidgeSpawner finds through the "Ridge" tag.
/// </summary>
public class RidgeTemplates : MonoBehaviour
{
    public GameObject straight;
    public GameObject curveLeft;
    public GameObject curveRight;
    public GameObject boost;
    public GameObject curveLeft45;
    public GameObject curveRight45;

    void Start()
    {
        // turn is static and keeps the last game's value, so each new game starts straight ahead.
        RidgeSpawner.turn = 0;
    }
}
