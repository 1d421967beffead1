/*
 * Plays the main menu intro on Start as a timed coroutine of DOTween steps. The cover panel fades
 * out over 4 s, music starts at 1 s, the exit button slides in at 3.8 s, the start button at 7.8
 * s, and the title scales up at 9.8 s. Public button methods quit, load the level and play the
 * looping music.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;

public class MenuManager : MonoBehaviour
{
    [SerializeField] private GameObject Panel;
    [SerializeField] private Transform BaslaTusu;
    [SerializeField] private Transform CikisTusu;
    [SerializeField] private Transform MuzikLoopButton;
    [SerializeField] private AudioSource Muzik;
    [SerializeField] private Transform Name;

    public AudioSource MuzikLoop;
    void Start()
    {
        // The menu can be loaded from the paused game, and at timeScale 0 neither the
        // WaitForSeconds steps nor the scaled-time tweens would advance.
        Time.timeScale = 1;
        StartCoroutine(Getir());
    }

    IEnumerator Getir()
    {
        Panel.GetComponent<CanvasGroup>().DOFade(0, 4);
        yield return new WaitForSeconds(1);
        Muzik.Play();
        yield return new WaitForSeconds(2.8f);
        CikisTusu.transform.GetComponent<RectTransform>().DOLocalMoveY(-350, 4).SetEase(Ease.OutBack);
        yield return new WaitForSeconds(4);
        BaslaTusu.transform.GetComponent<RectTransform>().DOLocalMoveY(-100, 4).SetEase(Ease.OutBack);
        yield return new WaitForSeconds(2);
        Name.DOScale(1, 2.5f);
        yield return new WaitForSeconds(1);
    }

    public void ExitGame()
    {
        Application.Quit();
    }
    public void StartGameLevel()
    {
        SceneManager.LoadScene("Denemee 2");
    }

    public void MuzikLoopButon()
    {
        MuzikLoop.Play();
    }
}
