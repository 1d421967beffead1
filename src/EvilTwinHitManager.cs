/*
 * Handles triggers this object enters. A Deathlights hit swaps the eye canvas for the game-over
 * canvas and destroys both characters after short delays. Each crystal tag lights its crystal,
 * hides its dark version, plays the crystal sound, adds to CrystalCount and destroys the pickup.
 * Once the count is exactly three, a trigger with none of those tags opens the dark mage door.
 */
using UnityEngine;

public class EvilTwinHitManager : MonoBehaviour
{
    public GameObject EvilTwin;
    public GameObject Character;
    public GameObject GameOverCanvas;
    public GameObject EyeCanvas;


    public GameObject Crystal1, Crystal2, Crystal3;
    public GameObject BlackCrystal1, BlackCrystal2, BlackCrystal3;
    public GameObject KeyCrystal1, KeyCrystal2, KeyCrystal3;
    public AudioSource CrystalSound;

    public GameObject DarkMageDoorCollider;
    public GameObject DarkMageClosedDoor;

    public int CrystalCount;
    void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.gameObject.tag == "Deathlights")
        {
            EyeCanvas.SetActive(false);
            GameOverCanvas.SetActive(true);
            // Delays are in seconds: the twin is removed at 0.5 s and the character at 1.5 s.
            Destroy(EvilTwin, 0.5f);
            Destroy(Character, 1.5f);
        }

        else if(collision.gameObject.tag == "Crystal1")
        {
            Crystal1.SetActive(true);
            BlackCrystal1.SetActive(false);
            CrystalSound.Play();
            // CrystalCount rises once for each trigger entry with this tag, not once for each
            // distinct crystal.
            CrystalCount++;
            Destroy(KeyCrystal1, 0.1f);
        }
        else if (collision.gameObject.tag== "Crystal2")
        {
            Crystal2.SetActive(true);
            BlackCrystal2.SetActive(false);
            CrystalSound.Play();
            CrystalCount++;
            Destroy(KeyCrystal2, 0.1f);
        }
        else if(collision.gameObject.tag == "Crystal3")
        {
            Crystal3.SetActive(true);
            BlackCrystal3.SetActive(false);
            CrystalSound.Play();
            CrystalCount++;
            Destroy(KeyCrystal3, 0.1f);
        }

        else if(CrystalCount == 3)
        {
            DarkMageClosedDoor.SetActive(false);
            DarkMageDoorCollider.SetActive(true);
        }
    }
}
