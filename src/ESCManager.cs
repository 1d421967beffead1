/*
 * Handlers for the in-game Escape menu buttons: they load scenes by name, open and close the
 * shortcuts panel, show the story canvas and quit. Resuming resets Time.timeScale and the static
 * GameManager.GameIsPause flag that GameManager's Escape key handling reads.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ESCManager : MonoBehaviour
{
    [SerializeField] private Transform MainMenuButon;
    [SerializeField] private Transform ShortcutsButon;

    public GameObject ShortcutsMenu;
    public GameObject ShortcutsExitButon;
    public GameObject ResumeButon;
    public GameObject ESCMenu;
    public GameObject StoryCanvas;

    public void MainMenuButton()
    {
        // Loading a scene leaves Time.timeScale unchanged; MenuManager.Start sets it back to 1.
        SceneManager.LoadScene("MenuLevel");
    }

    public void ShortcutsButton()
    {
        ShortcutsMenu.SetActive(true);
    }

    public void ShortcutsExitButton()
    {
        ShortcutsMenu.SetActive(false);
    }

    public void ResumeButton()
    {
        // Restores normal time and clears the pause state, so the game runs again after closing the
        // menu and the next Escape pauses.
        Time.timeScale = 1;
        GameManager.GameIsPause = false;
        ESCMenu.SetActive(false);
    }

    public void StoryCanvasActive()
    {
        StoryCanvas.SetActive(true);
    }

    public void RetryButton()
    {
        // The scene name must match a scene in the build settings. The level's GameManager.Start
        // resets the pause state after this load.
        SceneManager.LoadScene("Denemee 2");
    }

    public void QuitButton()
    {
        Debug.Log("çıkıldı.");
        Application.Quit();
    }
}
