using UnityEngine;

// Sits on obstacles; the bus running into one fails the level.
public class FailedController : MonoBehaviour
{
    public static bool collisionDetected;

    private void OnTriggerEnter(Collider other)
    {
        if (other.name == "BusCollisionDetection")
        {
            collisionDetected = true;
        }
    }
}
