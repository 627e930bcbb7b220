/*
 * When this object climbs past camReach's y, it moves camReach DistanceBetween units above itself
 * and instantiates a random TheMap prefab at SpawnPooint's position.
 */
using UnityEngine;

public class Spawnmap : MonoBehaviour
{
    public GameObject[] TheMap;
    public GameObject SpawnPooint;
    public GameObject camReach;
    public float DistanceBetween;
    public Vector2 offset;


    // Update is called once per frame
    void Update()
    {
        if(transform.position.y > camReach.transform.position.y)
        {
            Spawn();

        }
    }

    void Spawn()
    {
        // The integer Range excludes its upper bound, and TheMap needs at least one entry.
        int MapNum = UnityEngine.Random.Range(0, TheMap.Length);
        camReach.transform.position = new Vector3(this.transform.position.x, this.transform.position.y + DistanceBetween, this.transform.position.z);
        Instantiate(TheMap[MapNum], SpawnPooint.transform.position, Quaternion.identity);
    }
}
