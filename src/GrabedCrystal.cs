/*
 * Shows as many of three crystal icons as the count passed in.
 */
using UnityEngine;

public class GrabedCrystal : MonoBehaviour
{
    public GameObject Crystal1;
    public GameObject Crystal2;
    public GameObject Crystal3;

    public void CheckCrystals(int Crystals)
    {
        // Counts 0 to 3 turn on that many icons in order. For example, 2 turns on Crystal1 and
        // Crystal2 and turns off Crystal3. Any other value matches no case and leaves the icons as
        // they were.
        switch(Crystals)
        {
            case 0:
                Crystal1.SetActive(false);
                Crystal2.SetActive(false);
                Crystal3.SetActive(false);
                break;

            case 1:
                Crystal1.SetActive(true);
                Crystal2.SetActive(false);
                Crystal3.SetActive(false);
                break;

            case 2:
                Crystal1.SetActive(true);
                Crystal2.SetActive(true);
                Crystal3.SetActive(false);
                break;

            case 3:
                Crystal1.SetActive(true);
                Crystal2.SetActive(true);
                Crystal3.SetActive(true);
                break;
        }
    }
}
