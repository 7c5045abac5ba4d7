using UnityEngine;

// The parking button, on the hint that DropingTime shows at the drop point.
public class SittingPlan : MonoBehaviour
{
    public static bool Parked;

    public void Park()
    {
        Parked = true;
    }
}
