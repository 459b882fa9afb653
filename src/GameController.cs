/*
 * Counts five seconds down from scene start, hides the "GunView" object at zero, and draws the
 * score, the remaining seconds and "Game Over"; Update sets the values OnGUI draws.
 */
using UnityEngine;
using UnityEngine.UI; 
using UnityEngine.SceneManagement;
public class GameController : MonoBehaviour
{
    public static int point = 0;
    int rTime;
    int topTime;
    float startTime;
    float timer;
    bool state;
    void Start()
    {
        startTime = Time.time;
        topTime = 5;        
    }
    void Update()
    {
        timer += Time.deltaTime;
        // Elapsed seconds are truncated, so 4.7 s elapsed shows 5 - 4 = 1; it stays at 0 once over.
        rTime = System.Math.Max (0, topTime - (int)(Time.time - startTime));
        // The state flag makes this run once; GameObject.Find does not return inactive objects, so
        // a second call would return null.
        if (rTime < 1 && !(state))
        {
            GameObject.Find("GunView").SetActive(false);
            state = true;
        }
    }
    void OnGUI()
    {
        GUI.Label(new Rect(10, 10, Screen.width / 25, Screen.width / 25), "" + point);
        GUI.Label(new Rect(Screen.width - Screen.width / 25, 10, Screen.width / 25, Screen.width / 25), rTime.ToString());

        if (state)
        {
            GUI.Label(new Rect(Screen.width / 2, Screen.width / 2 - 100, 300, 300), "Game Over");
        }
    }
}
