/*
 * Each physics step, puts this object at its target's exact x and y and keeps its own z. It skips
 * this while the target is null or destroyed.
 */
using UnityEngine;

public class tar : MonoBehaviour
{
    public Transform target;
    public Vector2 ofset;

    public float yMin, yMax;
    public float xMin, xMax;

    private void FixedUpdate()
    {
        if (target != null)
        {
            transform.position = new Vector3(target.position.x, target.position.y, transform.position.z);
        }
    }
}
