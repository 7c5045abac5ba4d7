using UnityEngine;

public class LevelController : MonoBehaviour
{
    // The level being played, an index into GamePlayController.levels.
    public static int levelCounter;
}
