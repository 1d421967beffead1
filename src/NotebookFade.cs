using UnityEngine;
using DG.Tweening;

public class NotebookFade : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Fades the canvas group to fully visible over 5 seconds.
        GetComponent<CanvasGroup>().DOFade(1,5);
    }
}
