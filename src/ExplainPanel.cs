/*
 * Leaves the explanation panel: it hides that panel, shows the game panel, then has GameManager
 * start a run.
 */
using UnityEngine;

public class ExplainPanel : MonoBehaviour
{

    public void NextPanel()
    {
        UiManager.instance.UiHide(UiManager.instance.explainPanel.transform.GetComponent<CanvasGroup>());
        UiManager.instance.UiShow(UiManager.instance.gamePanel.transform.GetComponent<CanvasGroup>());

        GameManager.instance.StartGame();
    }

}
