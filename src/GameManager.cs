using UnityEngine;
using UnityEngine.SceneManagement;

    /// <summary>
    /// Toggles the pause menu with Escape and shows the story canvas when the scene starts.
    /// </summary>
    public class GameManager : MonoBehaviour
{
    public GameObject ESCMenu;

    private bool isShowing;

    public AudioSource open;
    public AudioSource close;
    /// <summary>
    /// Static, so the value carries over a scene reload; Start clears it when the level is entered.
    /// </summary>
    public static bool GameIsPause = false;

    
    public GameObject StoryCanvas;
    void Start()
    {
        // A scene can be loaded from the pause menu, so the level starts unpaused.
        GameIsPause = false;
        Time.timeScale = 1;
        StoryCanvas.SetActive(true);
    }
    void Update()
    {
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            // Flipped together with the pause state, so the two must stay in step or the menu
            // shows the wrong way.
            isShowing = !isShowing;
            ESCMenu.SetActive(isShowing);

            if(GameIsPause)
            {
                Resume();
            }
            else
            {
                Pause();
            }
        }
    }

    void Resume()
    {
        ESCMenu.SetActive(false);
        open.Play();
        Time.timeScale = 1f;
        GameIsPause = false;
    }

    void Pause()
    {
        ESCMenu.SetActive(true);
        close.Play();
        // A time scale of 0 freezes anything scaled by frame time.
        Time.timeScale = 0f;
        GameIsPause = true;
    }

    public void StoryCanvasExit()
    {
        StoryCanvas.SetActive(false);
    }
}
