/*
 * Handles keys each frame. E toggles the menu and hides its hint, holding R pulls the twin toward
 * the character at hiz units per second, and Left Shift hides its hint. On frames with none of
 * these, the menu flag sets the scene: black room off, eye closed and death lights on while the
 * menu is shown, and the reverse while it is hidden.
 */
using UnityEngine;

public class GameManagerr : MonoBehaviour
{
    public float hiz = 5f;
    public GameObject menu;
    public GameObject Map3DeathLights;
    private bool isShowing;

    public Animator eyeAnimator;

    public GameObject Character;
    public GameObject TwinCharacter;

    public GameObject Map2BlackRoom;

    public GameObject PressEText;
    public GameObject HoldRText;
    public GameObject HoldShiftText;

    /// <summary>
    /// The branches exclude each other. On a frame where E, R or Left Shift acts, the room, eye and
    /// lights are not updated; they catch up on the next frame without those keys.
    /// </summary>
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.E))
        {
            PressEText.SetActive(false);
            isShowing = !isShowing;
            menu.SetActive(isShowing);
        }
        else if (Input.GetKey(KeyCode.R))
        {
            HoldRText.SetActive(false);
            TwinCharacter.transform.position = Vector3.MoveTowards(TwinCharacter.transform.position, Character.transform.position, Time.deltaTime * hiz);
        }
        else if (Input.GetKeyDown(KeyCode.LeftShift))
        {
            HoldShiftText.SetActive(false);
        }
        else if (isShowing)
        {
            Map2BlackRoom.SetActive(false);
            eyeAnimator.SetBool("IsClosed", true);
            Map3DeathLights.SetActive(true);
        }
        else if (!isShowing)
        {
            Map2BlackRoom.SetActive(true);
            eyeAnimator.SetBool("IsClosed", false);
            Map3DeathLights.SetActive(false);
        }
    }
}
