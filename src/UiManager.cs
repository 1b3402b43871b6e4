/*
 * Gives other scripts the scene's UI panels through a static instance. Start looks up each panel
 * by GameObject name, replacing any values set in the Inspector, then shows the start loading
 * panel. UiShow and UiHide set a panel's CanvasGroup fully visible or invisible and switch raycast
 * blocking. UiHide leaves the object active. UiZoom tweens a RectTransform's local scale with
 * DOTween.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class UiManager : MonoBehaviour
{
    public static UiManager instance;
    /// <summary>
    /// 开始加载面板
    /// </summary>
    public GameObject startLoadPanel;
    /// <summary>
    /// 开始游戏面板
    /// </summary>
    public GameObject initGamePanel;
    /// <summary>
    /// 说明面板
    /// </summary>
    public GameObject explainPanel;
    /// <summary>
    /// 游戏界面
    /// </summary>
    public GameObject gamePanel;
    /// <summary>
    /// 暂停界面
    /// </summary>
    public GameObject pausePanel;
    /// <summary>
    /// 重开界面
    /// </summary>
    public GameObject againPanel;
    public GameObject bgPanel;
    private void Awake()
    {

        instance = this;
    }
    // Start is called before the first frame update
    void Start()
    {
        startLoadPanel = GameObject.Find("StartLoadPanel");
        initGamePanel = GameObject.Find("InitGamePanel");
        explainPanel = GameObject.Find("ExplainPanel");
        gamePanel = GameObject.Find("GamePanel");
        pausePanel = GameObject.Find("PausePanel");
        againPanel = GameObject.Find("AgainPanel");
        bgPanel= GameObject.Find("BgPanel");
        // GameObject.Find only sees active objects. StartLoadPanel must therefore be active and
        // carry a CanvasGroup, or this throws.
        UiShow(startLoadPanel.transform.GetComponent<CanvasGroup>());
    }

    /// <summary>
    /// ui面板出现/UI显示
    /// </summary>
    public void UiShow(CanvasGroup can)
    {
        //设置UI模块可以接受射线
        can.gameObject.SetActive(true);
    
        can.DOFade(1, 0f);
        can.blocksRaycasts = true;
    }

    public void UiHide(CanvasGroup can)
    {
        //设置UI模块不可以接受射线
        can.DOFade(0, 0f);
        can.blocksRaycasts = false;
    }
    public void  UiZoom(RectTransform tra,Vector3 zoomValue,float time)
    {
        
        // The getter and setter let DOTween read the current scale and write each interpolated
        // value until zoomValue is reached after the given time in seconds.
        DOTween.To(() => tra.localScale,
          x => tra.localScale = x,
          zoomValue , time);
    }
}
