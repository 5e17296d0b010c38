/*
 * Moves the object each frame toward its position plus `direction`. The speed is rolled between
 * minFallSpeed and maxFallSpeed each time the object is enabled.
 */
using UnityEngine;

public class MoveDirectional : MonoBehaviour
{
    public bool local = false;
    public Vector3 direction = Vector3.down;
    public float minFallSpeed = 2, maxFallSpeed = 3;
    private float speed = 10f;

    void Update()
    {
        Move();
    }

    private void Move()
    {
        // The target lies one `direction` ahead, so each frame moves speed × deltaTime, capped at
        // that length. E.g. speed 2.5 at 0.02 s moves 0.05 units. In local mode, the direction
        // first follows the object's rotation.
        if (local)
            transform.position = Vector3.MoveTowards(transform.position, transform.position + transform.TransformDirection(direction), Time.deltaTime * speed);
        else
            transform.position = Vector3.MoveTowards(transform.position, transform.position + direction, Time.deltaTime * speed);
    }

    void Awake()
    {
        // Unity also calls OnEnable after Awake, so speed is rolled twice on the first enable.
        OnEnable();
    }

    void OnEnable()
    {
        speed = Random.Range(minFallSpeed, maxFallSpeed);
    }
}
