/*
 * Resumes play by hiding the pause panel and restoring Time.timeScale to 1.
 */
using UnityEngine;

public class PausePanel : MonoBehaviour
{

    public void Continue()
    {
        UiManager.instance.UiHide(UiManager.instance.pausePanel.transform.GetComponent<CanvasGroup>());

        Time.timeScale = 1;
    }

}
