using UnityEngine;

// Sits on traffic; the bus running into it fails the level.
public class AccidentDectection : MonoBehaviour
{
    public static bool accidentDetection;

    private void OnTriggerEnter(Collider other)
    {
        if (other.name == "BusCollisionDetection")
        {
            accidentDetection = true;
        }
    }
}
