/*
 * When the object starts, DOTween tweens on the RectTransforms grow the game-over text to scale 1
 * and both buttons to 1.5, each over two seconds.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class GameOverManager : MonoBehaviour
{
    public GameObject GameOverText;
    public GameObject RetryButton;
    public GameObject MainMenuButton;
    public GameObject BackgroundMusic;
    private void Start()
    {
        GameOverText.GetComponent<RectTransform>().DOScale(1, 2);
        RetryButton.GetComponent<RectTransform>().DOScale(1.5f, 2);
        MainMenuButton.GetComponent<RectTransform>().DOScale(1.5f, 2);
    }
}
