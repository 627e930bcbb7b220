/*
 * Each time this object rises past camReach, spawns a random MapS prefab at PosSpawn and moves
 * camReach Distance units above this object, so each crossing spawns only once.
 */
using UnityEngine;

public class mapS : MonoBehaviour
{
    public GameObject[] MapS;
    public GameObject PosSpawn;
    public GameObject camReach;
    public Vector2 offest;
    public float Distance;

    // Update is called once per frame
    void Update()
    {
        if (transform.position.y > camReach.transform.position.y)
        {
            Spawn();

        }
    }

    void Spawn()
    {
        // The upper bound is exclusive, and MapS must hold at least one prefab.
        int MapsNum = Random.Range(0, MapS.Length);
        camReach.transform.position = new Vector3(this.transform.position.x, this.transform.position.y + Distance, this.transform.position.z);
        Instantiate(MapS[MapsNum], PosSpawn.transform.position, Quaternion.identity);
    }
}
