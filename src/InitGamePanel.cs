/*
 * Moves from the initial panel to the explanation panel by hiding one CanvasGroup and showing the
 * other.
 */
using UnityEngine;

public class InitGamePanel : MonoBehaviour
{
   
    public void NextPanel()
    {
        UiManager.instance.UiHide(UiManager.instance.initGamePanel.transform.GetComponent<CanvasGroup>());
        UiManager.instance.UiShow(UiManager.instance.explainPanel.transform.GetComponent<CanvasGroup>());
    }

}
