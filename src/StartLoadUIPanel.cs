/*
 * Fills a simulated loading bar and, once it is full, moves on to the initial panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class StartLoadUIPanel : MonoBehaviour
{
    private Slider slider;//进度条

    private void Start()
    {
        slider = transform.GetChild(0).GetChild(0).GetComponent<Slider>();
    }

    private void Update()
    {
        // The random step can be slightly negative, so the bar mostly advances but may step back.
        // It moves only while the load panel's CanvasGroup is fully visible.
        float step = Random.Range(-0.001f, 0.02f);
        if (UiManager.instance.startLoadPanel != null && UiManager.instance.startLoadPanel.transform.GetComponent<CanvasGroup>().alpha >= 1.0f)
        {
            slider.value += step;
        }
    }
    //进度条加载完成
    public void IsAccomplish()
    {
        // Does nothing until the bar reaches 1. After that, the load panel is also deactivated,
        // role data is updated and background music 1 starts.
        if (slider.value >= 1)
        {
            UiManager.instance.UiHide(UiManager.instance.startLoadPanel.transform.GetComponent<CanvasGroup>());
            UiManager.instance.UiShow(UiManager.instance.initGamePanel.transform.GetComponent<CanvasGroup>());

            UiManager.instance.startLoadPanel.SetActive(false);
      
            RoleManager.instance.UpdateRole();
            AudioManager.instance.PlayBgm(1);

        }
    }
}
