/*
 * Each physics step, drives the Rigidbody2D straight up at BallSpeed and eases x toward the
 * mouse's world x over about smoothTime.
 */
using UnityEngine;

public class NewOldContMov : MonoBehaviour
{
    Rigidbody2D ball;
    public float BallSpeed;
    public float turnSpeen = 1;
    public float smoothTime;
    private Vector3 vel;

    // Start is called before the first frame update
    void Start()
    {
        ball = GetComponent<Rigidbody2D>();
    }
    private void FixedUpdate()
    {
        // Velocity is overwritten every step, so no sideways or gravity-built speed carries over
        // between steps.
        ball.velocity = new Vector2(0, 1 * BallSpeed);
        Vector3 ballPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        transform.position = Vector3.SmoothDamp(transform.position, new Vector3(ballPos.x,transform.
            position.y,transform.position.z), ref vel, smoothTime);
       
    }
}
