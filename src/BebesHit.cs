/*
 * Starts a timed speech when a DarkMage-tagged collider enters this object's trigger. Five text
 * objects are shown one after another, then the speech is hidden and the game-finished objects
 * appear, with the panel scaled up by a DOTween tween. The coroutine runs on this component, so
 * deactivating or destroying this object stops the sequence part way.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class BebesHit : MonoBehaviour
{
    public GameObject DarkMageSpeech;
    public GameObject Text1;
    public GameObject Text2;
    public GameObject Text3;
    public GameObject Text4;
    public GameObject Text5;
    public GameObject GameFinished;
    public GameObject GameFinishedPanel;

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "DarkMage")
        {
            DarkMageSpeech.SetActive(true);
            // Each entry of a DarkMage collider starts another run of the coroutine, so two
            // entries run two sequences over the same text objects.
            StartCoroutine(Texts());
        }
    }
    /// <summary>
    /// Waits total 2.5 + 2.5 + 3 + 2.5 + 2.5 = 13 seconds. WaitForSeconds follows Time.timeScale,
    /// so the sequence stands still while the game is paused at timeScale 0.
    /// </summary>
    IEnumerator Texts()
    {
        Text1.SetActive(true);
        yield return new WaitForSeconds(2.5f);
        Text1.SetActive(false);
        Text2.SetActive(true);
        yield return new WaitForSeconds(2.5f);
        Text2.SetActive(false);
        Text3.SetActive(true);
        yield return new WaitForSeconds(3);
        Text3.SetActive(false);
        Text4.SetActive(true);
        yield return new WaitForSeconds(2.5f);
        Text4.SetActive(false);
        Text5.SetActive(true);
        yield return new WaitForSeconds(2.5f);
        Text5.SetActive(false);
        DarkMageSpeech.SetActive(false);
        GameFinished.SetActive(true);
        GameFinishedPanel.SetActive(true);
        // DOScale(1, 2) tweens from the panel's current scale to 1 over 2 seconds, so the growth
        // only shows if the panel starts smaller.
        GameFinishedPanel.GetComponent<RectTransform>().DOScale(1, 2);
    }
}
