/*
 * Swings the local y rotation back and forth: direction flips sign every second, and PingPong
 * folds each stepped angle into 0..angle.
 */
using UnityEngine;

public class RotatingPanel : MonoBehaviour
{
    public float direction;
    public float angle;

    void Start()
    {
        InvokeRepeating("changeDirection", 1, 1);
    }

    void changeDirection()
    {
        direction = -direction;
    }

    void Update()
    {
        transform.localEulerAngles = new Vector3(transform.localEulerAngles.x, Mathf.PingPong(transform.localEulerAngles.y + Time.deltaTime * 20 * direction, angle), transform.localEulerAngles.z);
    }
}
