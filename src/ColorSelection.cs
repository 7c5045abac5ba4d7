/*
 * Color-selection screen handlers: SelectColor records a number in a static field, Next loads the
 * scene after the current build index, and Back loads the one before it.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.SceneManagement;

public class ColorSelection : MonoBehaviour
{
    /// <summary>
    /// This is static, so the choice survives scene loads; it stays 3 until SelectColor is called.
    /// </summary>
    public static int colorValue =3;
    // Start is called before the first frame update
    void Start()
    {
        Time.timeScale = 1;
    }

    public void Next()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
        
    }
    public void SelectColor(int color)
    {
        colorValue = color;
    }
    public void Back()
    {
        AdsManager.Instance.QuitorBackPress();
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex - 1);

    }
}
