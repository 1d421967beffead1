/*
 * Moves the camera, character and twin together when this object enters a tagged teleporter
 * trigger; each tag gives fixed world coordinates for all three. The positions are set by DOMoveX
 * and DOMoveY tweens of duration 0 on each object's RectTransform, one tween per axis, so the
 * objects jump rather than glide. All three objects must carry a RectTransform.
 */
using UnityEngine;
using DG.Tweening;

public class TeleporterManager : MonoBehaviour
{
    public GameObject Camera;
    public GameObject Character;
    public GameObject EvilTwin;

    /// <summary>
    /// Only a matching tag acts; any other collider leaves all positions as they are. The tags come
    /// in pairs, 1To2 with 2To1, BaslangicToKoridor with KoridorToBaslangic, and KoridorTo3 with
    /// 3ToKoridor, plus KoridorToDarkMageRoom, which has no matching return tag here.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.gameObject.tag == "1To2Teleporter")
        {
            // Only X and Y are tweened, so the camera keeps its Z depth.
            Camera.GetComponent<RectTransform>().DOMoveX(13.66f,0f);
            Camera.GetComponent<RectTransform>().DOMoveY(3.92f, 0f);

            // The twin lands one unit left of the character (9.85 against 10.85), on the same Y of
            // 3.21.
            Character.GetComponent<RectTransform>().DOMoveX(10.85f, 0f);
            Character.GetComponent<RectTransform>().DOMoveY(3.21f, 0f);

            EvilTwin.GetComponent<RectTransform>().DOMoveX(9.85f, 0f);
            EvilTwin.GetComponent<RectTransform>().DOMoveY(3.21f, 0f);
        }
        else if(collision.gameObject.tag == "2To1Teleporter")
        {
            // The camera goes back to the corridor view at (7.08, 0.61). The character lands at
            // (9.9, -0.23) and the twin at (10.9, 0), so here their Y values differ.
            Camera.GetComponent<RectTransform>().DOMoveX(7.08f, 0f);
            Camera.GetComponent<RectTransform>().DOMoveY(0.61f, 0f);

            Character.GetComponent<RectTransform>().DOMoveX(9.9f, 0f);
            Character.GetComponent<RectTransform>().DOMoveY(-0.23f, 0f);

            EvilTwin.GetComponent<RectTransform>().DOMoveX(10.9f, 0f);
            EvilTwin.GetComponent<RectTransform>().DOMoveY(0f, 0f);
        }
        else if(collision.gameObject.tag == "BaslangicToKoridor")
        {
            Camera.GetComponent<RectTransform>().DOMoveX(7.11f, 0f);
            Camera.GetComponent<RectTransform>().DOMoveY(0.61f, 0f);

            Character.GetComponent<RectTransform>().DOMoveX(4.3f, 0f);
            Character.GetComponent<RectTransform>().DOMoveY(0.34f, 0f);

            EvilTwin.GetComponent<RectTransform>().DOMoveX(3.3f, 0f);
            EvilTwin.GetComponent<RectTransform>().DOMoveY(0.34f, 0f);
        }
        else if(collision.gameObject.tag == "KoridorToBaslangic")
        {
            // The camera returns to the origin (0, 0); the twin lands one unit right of the
            // character, at 3.92 against 2.92.
            Camera.GetComponent<RectTransform>().DOMoveX(0, 0f);
            Camera.GetComponent<RectTransform>().DOMoveY(0, 0f);

            Character.GetComponent<RectTransform>().DOMoveX(2.92f, 0f);
            Character.GetComponent<RectTransform>().DOMoveY(0f, 0f);

            EvilTwin.GetComponent<RectTransform>().DOMoveX(3.92f, 0f);
            EvilTwin.GetComponent<RectTransform>().DOMoveY(0, 0f);
        }
        else if(collision.gameObject.tag == "KoridorTo3")
        {
            // The character's x of 10.853 sits 0.003 right of the 1To2 landing x of 10.85, and the
            // twin is again one unit to its left.
            Camera.GetComponent<RectTransform>().DOMoveX(13.64f, 0f);
            Camera.GetComponent<RectTransform>().DOMoveY(-1.93f, 0f);

            Character.GetComponent<RectTransform>().DOMoveX(10.853f, 0f);
            Character.GetComponent<RectTransform>().DOMoveY(-1.54f, 0f);

            EvilTwin.GetComponent<RectTransform>().DOMoveX(9.853f, 0f);
            EvilTwin.GetComponent<RectTransform>().DOMoveY(-1.54f, 0f);
        }
        else if(collision.gameObject.tag == "3ToKoridor")
        {
            // Uses the same camera view (7.08, 0.61) as 2To1. The twin is placed one unit right of
            // the character, at 10.82 against 9.82.
            Camera.GetComponent<RectTransform>().DOMoveX(7.08f, 0f);
            Camera.GetComponent<RectTransform>().DOMoveY(0.61f, 0f);

            Character.GetComponent<RectTransform>().DOMoveX(9.82f, 0f);
            Character.GetComponent<RectTransform>().DOMoveY(1.22f, 0f);

            EvilTwin.GetComponent<RectTransform>().DOMoveX(10.82f, 0f);
            EvilTwin.GetComponent<RectTransform>().DOMoveY(1.22f, 0f);
        }
        else if(collision.gameObject.tag == "KoridorToDarkMageRoom")
        {
            // The character and twin share an x of 7.03, and the twin is placed one unit below, at
            // y 2.28.
            Camera.GetComponent<RectTransform>().DOMoveX(7f, 0f);
            Camera.GetComponent<RectTransform>().DOMoveY(4.5f, 0f);

            Character.GetComponent<RectTransform>().DOMoveX(7.03f, 0f);
            Character.GetComponent<RectTransform>().DOMoveY(3.28f, 0f);

            EvilTwin.GetComponent<RectTransform>().DOMoveX(7.03f, 0f);
            EvilTwin.GetComponent<RectTransform>().DOMoveY(2.28f, 0f);
        }
    }
}
