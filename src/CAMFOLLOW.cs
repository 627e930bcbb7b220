/*
 * Each physics step, moves this object to its target's x and y, clamped to the min/max bounds, and
 * keeps its own z.
 */
using UnityEngine;

public class CAMFOLLOW : MonoBehaviour
{
    public Transform target;
    public Vector2 ofset;

    public float yMin, yMax;
    public float xMin, xMax;

    private void FixedUpdate()
    {
        if(target != null)
        {
            transform.position = new Vector3(Mathf.Clamp(target.position.x, xMin, xMax), Mathf.Clamp(target.position.y, yMin, yMax), transform.position.z);
        }
    }
}
