/*
 * Turns this object each frame toward the current waypoint in the current level's list, chosen by
 * LevelController.levelCounter and the static currentDestination, and tints its mesh green while
 * later waypoints remain and red on the last one.
 */
using UnityEngine;

public class DestinationPointer : MonoBehaviour
{
    [System.Serializable]
    public class MultiDimensionalInt
    {
        public Transform[] arrowCurrentDestination;

    }
    public MultiDimensionalInt[] myTransform;
    static public int currentDestination;
    private void Awake()
    {
        // Reset on load so each scene starts at the first waypoint.
        currentDestination = 0;
    }
    // Update is called once per frame
    void Update()
    {
        print(myTransform[LevelController.levelCounter].arrowCurrentDestination.Length);

        // With 3 waypoints, indices 0 and 1 give green and index 2 gives red.
        if (currentDestination < (myTransform[LevelController.levelCounter].arrowCurrentDestination.Length - 1))
        {
            gameObject.GetComponentInChildren<MeshRenderer>().materials[0].color = Color.green;
        }
        else
        {
            gameObject.GetComponentInChildren<MeshRenderer>().materials[0].color = Color.red;
        }

        gameObject.transform.LookAt(myTransform[LevelController.levelCounter].arrowCurrentDestination[currentDestination]);
    }
}
