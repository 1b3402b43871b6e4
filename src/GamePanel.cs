/*
 * Runs the in-game HUD: it pauses by freezing time and showing the pause panel, and it draws the
 * score and the energy bar.
 */
using UnityEngine;
using UnityEngine.UI;

public class GamePanel : MonoBehaviour
{
    public GameObject scoreGo;
    public GameObject energyGo;

    void Start()
    {
        scoreGo = GameObject.Find("Score");
        energyGo = GameObject.Find("Energy");
    }

    //暂停游戏
    public void Pause()
    {
        // Time.timeScale 0 stops scaled time and physics steps; PausePanel.Continue sets it back
        // to 1.
        Time.timeScale = 0;

        UiManager.instance.UiShow(UiManager.instance.pausePanel.transform.GetComponent<CanvasGroup>());
    }

    public void UpdateInfo(int score, float energy)
    {
        scoreGo.transform.GetComponent<Text>().text = score.ToString();

        // Energy is drawn as a fraction of 30, e.g. 15 gives a half-filled bar.
        energyGo.transform.GetChild(0).GetChild(0).GetComponent<Image>().fillAmount = energy / 30.0f;

    }

}
