/*
 * On Awake, finds the first active GrabedCrystal in the scene and sets its display to zero
 * crystals.
 */
using UnityEngine;
using DG.Tweening;

public class GrabedCrystalManager : MonoBehaviour
{
    private int GrabedCrystalValue;
    private GrabedCrystal grabedCrystal;
    private void Awake()
    {
        GrabedCrystalValue = 0;
        grabedCrystal = FindObjectOfType<GrabedCrystal>();
        grabedCrystal.CheckCrystals(GrabedCrystalValue);
    }


}
