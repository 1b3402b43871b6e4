/*
 * Drives the result panel shown after a run: it shows the score, best and crystal totals, reflects
 * which roles are selected and unlocked, and spends crystals to unlock a random locked role. All
 * state lives in RoleManager.instance. Its roleInfo entries hold the selected role id ("0" to "6")
 * at index 1 and per-role unlock flags ("0" or "1") at indexes 3 to 9 for Select0 to Select6.
 * Start must run before the other methods, because it fills the UI references by scene lookup.
 * JieSuoRole writes roleInfo and crystal, then reuses UpdateInfo and UpdateRoleSelect to redraw
 * and GameManager.SaveInfo to persist.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class AgainPanel : MonoBehaviour
{
    /// <summary>
    /// Each of Select0 to Select6 uses child 1 as the role's icon (Toggle, CanvasGroup, UiRotation)
    /// and child 2 as a cover that is faded out once the role is selected or unlocked.
    /// </summary>
    public GameObject roleSelect0;
    public GameObject roleSelect1;
    public GameObject roleSelect2;
    public GameObject roleSelect3;
    public GameObject roleSelect4;
    public GameObject roleSelect5;
    public GameObject roleSelect6;
    public GameObject 门;

    public Text scoreText;
    public Text bestText;
    public Text crystalText;
    /// <summary>
    /// Unlock button; its CanvasGroup alpha and blocksRaycasts are always set together, so it is
    /// either visible and clickable or hidden and click-through.
    /// </summary>
    public GameObject jieSuoButton;

    void Start()
    {
        // Each lookup replaces any Inspector assignment with the active scene object of that exact
        // name; if none is active, the field becomes null.
        roleSelect0 = GameObject.Find("Select0");
        roleSelect1 = GameObject.Find("Select1");
        roleSelect2 = GameObject.Find("Select2");
        roleSelect3 = GameObject.Find("Select3");
        roleSelect4 = GameObject.Find("Select4");
        roleSelect5 = GameObject.Find("Select5");
        roleSelect6 = GameObject.Find("Select6");

        // These chain straight into transform, so a missing ScoreText, BestText or MoneyText
        // object throws here in Start.
        scoreText = GameObject.Find("ScoreText").transform.GetComponent<Text>();
        bestText = GameObject.Find("BestText").transform.GetComponent<Text>();
        crystalText = GameObject.Find("MoneyText").transform.GetComponent<Text>();

        jieSuoButton = GameObject.Find("JieSuo");
    }

    //重新开始游戏
    public void AgainGame()
    {
        // Hides this result panel and shows the game panel through their CanvasGroups before
        // GameManager starts a new run.
        UiManager.instance.UiHide(UiManager.instance.againPanel.transform.GetComponent<CanvasGroup>());
        UiManager.instance.UiShow(UiManager.instance.gamePanel.transform.GetComponent<CanvasGroup>());

        GameManager.instance.StartGame();

    }

    //更新信息
    public void UpdateInfo()
    {
        // Texts are rewritten from RoleManager on each call, so this must be called again after
        // any change to score, record or crystal.
        scoreText.text = RoleManager.instance.score.ToString();
        bestText.text = RoleManager.instance.record.ToString();
        crystalText.text = RoleManager.instance.crystal.ToString();
    }

    public void UpdateRoleSelect()
    {
        // The matching Select object gets its Toggle switched on, its icon made visible and
        // clickable, and its cover hidden. Any id other than "0" to "6" falls to default and
        // changes nothing here.
        switch (RoleManager.instance.roleInfo[1])
        {
            
            case "1":
                roleSelect1.transform.GetChild(1).transform.GetComponent<Toggle>().isOn = true;
                roleSelect1.transform.GetChild(1).GetComponent<CanvasGroup>().alpha = 1.0f;
                roleSelect1.transform.GetChild(1).GetComponent<CanvasGroup>().blocksRaycasts = true;

                roleSelect1.transform.GetChild(2).GetComponent<CanvasGroup>().alpha = 0.0f;

                break;
            case "2":
                roleSelect2.transform.GetChild(1).transform.GetComponent<Toggle>().isOn = true;
                roleSelect2.transform.GetChild(1).GetComponent<CanvasGroup>().alpha = 1.0f;
                roleSelect2.transform.GetChild(1).GetComponent<CanvasGroup>().blocksRaycasts = true;

                roleSelect2.transform.GetChild(2).GetComponent<CanvasGroup>().alpha = 0.0f;

                break ;
            case "3":
                roleSelect3.transform.GetChild(1).transform.GetComponent<Toggle>().isOn = true;
                roleSelect3.transform.GetChild(1).GetComponent<CanvasGroup>().alpha = 1.0f;
                roleSelect3.transform.GetChild(1).GetComponent<CanvasGroup>().blocksRaycasts = true;

                roleSelect3.transform.GetChild(2).GetComponent<CanvasGroup>().alpha = 0.0f;

                break;
            case "4":
                roleSelect4.transform.GetChild(1).transform.GetComponent<Toggle>().isOn = true;
                roleSelect4.transform.GetChild(1).GetComponent<CanvasGroup>().alpha = 1.0f;
                roleSelect4.transform.GetChild(1).GetComponent<CanvasGroup>().blocksRaycasts = true;

                roleSelect4.transform.GetChild(2).GetComponent<CanvasGroup>().alpha = 0.0f;

                break;
            case "5":
                roleSelect5.transform.GetChild(1).transform.GetComponent<Toggle>().isOn = true;
                roleSelect5.transform.GetChild(1).GetComponent<CanvasGroup>().alpha = 1.0f;
                roleSelect5.transform.GetChild(1).GetComponent<CanvasGroup>().blocksRaycasts = true;

                roleSelect5.transform.GetChild(2).GetComponent<CanvasGroup>().alpha = 0.0f;

                break;

            case "6":
                roleSelect6.transform.GetChild(1).transform.GetComponent<Toggle>().isOn = true;
                roleSelect6.transform.GetChild(1).GetComponent<CanvasGroup>().alpha = 1.0f;
                roleSelect6.transform.GetChild(1).GetComponent<CanvasGroup>().blocksRaycasts = true;

                roleSelect6.transform.GetChild(2).GetComponent<CanvasGroup>().alpha = 0.0f;

                break;
            case "0":
                roleSelect0.transform.GetChild(1).transform.GetComponent<Toggle>().isOn = true;
                roleSelect0.transform.GetChild(1).GetComponent<CanvasGroup>().alpha = 1.0f;
                roleSelect0.transform.GetChild(1).GetComponent<CanvasGroup>().blocksRaycasts = true;

                roleSelect0.transform.GetChild(2).GetComponent<CanvasGroup>().alpha = 0.0f;

                break;

            default:
                break;
        }

        // Unlock flags map in order to the Select objects, e.g. roleInfo[6] == "1" reveals
        // Select3. Unlocked icons also start spinning via UiRotation. Nothing in this pass hides a
        // locked role's icon, so it only ever adds visibility.
        if(RoleManager.instance.roleInfo[3] == "1") {
            roleSelect0.transform.GetChild(1).GetComponent<CanvasGroup>().alpha = 1.0f;
            roleSelect0.transform.GetChild(1).GetComponent<CanvasGroup>().blocksRaycasts = true;
            roleSelect0.transform.GetChild(1).GetComponent<UiRotation>().enabled = true;

            roleSelect0.transform.GetChild(2).GetComponent<CanvasGroup>().alpha = 0.0f;


        }
        if (RoleManager.instance.roleInfo[4] == "1")
        {
            roleSelect1.transform.GetChild(1).GetComponent<CanvasGroup>().alpha = 1.0f;
            roleSelect1.transform.GetChild(1).GetComponent<CanvasGroup>().blocksRaycasts = true;
            roleSelect1.transform.GetChild(1).GetComponent<UiRotation>().enabled = true;

            roleSelect1.transform.GetChild(2).GetComponent<CanvasGroup>().alpha = 0.0f;


        }
        if (RoleManager.instance.roleInfo[5] == "1")
        {
            roleSelect2.transform.GetChild(1).GetComponent<CanvasGroup>().alpha = 1.0f;
            roleSelect2.transform.GetChild(1).GetComponent<CanvasGroup>().blocksRaycasts = true;
            roleSelect2.transform.GetChild(1).GetComponent<UiRotation>().enabled = true;

            roleSelect2.transform.GetChild(2).GetComponent<CanvasGroup>().alpha = 0.0f;


        }
        if (RoleManager.instance.roleInfo[6] == "1")
        {
            roleSelect3.transform.GetChild(1).GetComponent<CanvasGroup>().alpha = 1.0f;
            roleSelect3.transform.GetChild(1).GetComponent<CanvasGroup>().blocksRaycasts = true;
            roleSelect3.transform.GetChild(1).GetComponent<UiRotation>().enabled = true;

            roleSelect3.transform.GetChild(2).GetComponent<CanvasGroup>().alpha = 0.0f;


        }
        if (RoleManager.instance.roleInfo[7] == "1")
        {
            roleSelect4.transform.GetChild(1).GetComponent<CanvasGroup>().alpha = 1.0f;
            roleSelect4.transform.GetChild(1).GetComponent<CanvasGroup>().blocksRaycasts = true;
            roleSelect4.transform.GetChild(1).GetComponent<UiRotation>().enabled = true;

            roleSelect4.transform.GetChild(2).GetComponent<CanvasGroup>().alpha = 0.0f;


        }
        if (RoleManager.instance.roleInfo[8] == "1")
        {
            roleSelect5.transform.GetChild(1).GetComponent<CanvasGroup>().alpha = 1.0f;
            roleSelect5.transform.GetChild(1).GetComponent<CanvasGroup>().blocksRaycasts = true;
            roleSelect5.transform.GetChild(1).GetComponent<UiRotation>().enabled = true;

            roleSelect5.transform.GetChild(2).GetComponent<CanvasGroup>().alpha = 0.0f;


        }
        if (RoleManager.instance.roleInfo[9] == "1")
        {
            roleSelect6.transform.GetChild(1).GetComponent<CanvasGroup>().alpha = 1.0f;
            roleSelect6.transform.GetChild(1).GetComponent<CanvasGroup>().blocksRaycasts = true;
            roleSelect6.transform.GetChild(1).GetComponent<UiRotation>().enabled = true;

            roleSelect6.transform.GetChild(2).GetComponent<CanvasGroup>().alpha = 0.0f;


        }

        // The unlock button is shown when at least 5000 crystals are held and any of roleInfo[4]
        // to roleInfo[9] is not "1". This method never hides the button; only JieSuoRole does.
        if (RoleManager.instance.crystal >= 5000)
        {
            if (RoleManager.instance.roleInfo[4] == "1" && RoleManager.instance.roleInfo[5] == "1" && RoleManager.instance.roleInfo[6] == "1"
                && RoleManager.instance.roleInfo[7] == "1" && RoleManager.instance.roleInfo[8] == "1" && RoleManager.instance.roleInfo[9] == "1")
            {
                // Logs a notice that every role is unlocked, and the button is left as it was.
                print("角色以全部解锁");

            }
            else
            {
                jieSuoButton.transform.GetComponent<CanvasGroup>().alpha = 1.0f;
                jieSuoButton.transform.GetComponent<CanvasGroup>().blocksRaycasts = true;
            }
            
        }
        
        // Debug log written on every call.
        print("运行到这里了");

    }

    /// <summary>
    /// 解锁角色
    /// </summary>
    public void JieSuoRole()
    {
      
        // With int bounds, Random.Range excludes the upper one, so num is 1 to 6. It maps to
        // roleInfo[4] to roleInfo[9] and to Select1 to Select6.
        int num = Random.Range(1, 7);

        // Only the branch matching num runs. If that role is "0", 5000 crystals are spent, the
        // flag is set, the role becomes the selection, and the UI is redrawn and saved. For
        // example, num 3 with roleInfo[6] "0" sets roleInfo[6] "1" and roleInfo[1] "3", and turns
        // crystal 7000 into 2000. If the role is already unlocked, the method calls itself to draw
        // again.
        if (num == 1)
        {
            if (RoleManager.instance.roleInfo[4] == "0")
            {
                RoleManager.instance.roleInfo[4] = "1";
                RoleManager.instance.crystal -= 5000;
                // UpdateRoleInfo runs before roleInfo[1] is changed. UpdateInfo and
                // UpdateRoleSelect then redraw the texts and icons, and SaveInfo is called only
                // after every field is set.
                RoleManager.instance.UpdateRoleInfo();

                RoleManager.instance.roleInfo[1] = "1";
                UpdateInfo();
                UpdateRoleSelect();
                GameManager.instance.SaveInfo();
            }
            else
            {
                JieSuoRole();
            }

        }
        if (num == 2)
        {
            if (RoleManager.instance.roleInfo[5] == "0")
            {
                RoleManager.instance.roleInfo[5] = "1";
                RoleManager.instance.crystal -= 5000;
                RoleManager.instance.UpdateRoleInfo();

                RoleManager.instance.roleInfo[1] = "2";
                UpdateInfo();
                UpdateRoleSelect();
                GameManager.instance.SaveInfo();
            }
            else
            {
                JieSuoRole();
            }

        }
        if (num == 3)
        {
            if (RoleManager.instance.roleInfo[6] == "0")
            {
                RoleManager.instance.roleInfo[6] = "1";
                RoleManager.instance.crystal -= 5000;
                RoleManager.instance.UpdateRoleInfo();

                RoleManager.instance.roleInfo[1] = "3";
                UpdateInfo();
                UpdateRoleSelect();
                GameManager.instance.SaveInfo();
            }
            else
            {
                JieSuoRole();
            }

        }
        if (num == 4)
        {
            if (RoleManager.instance.roleInfo[7] == "0")
            {
                RoleManager.instance.roleInfo[7] = "1";
                RoleManager.instance.crystal -= 5000;
                RoleManager.instance.UpdateRoleInfo();

                RoleManager.instance.roleInfo[1] = "4";
                UpdateInfo();
                UpdateRoleSelect();
                GameManager.instance.SaveInfo();
            }
            else
            {
                JieSuoRole();
            }

        }
        if (num == 5)
        {
            if (RoleManager.instance.roleInfo[8] == "0")
            {
                RoleManager.instance.roleInfo[8] = "1";
                RoleManager.instance.crystal -= 5000;
                RoleManager.instance.UpdateRoleInfo();

                RoleManager.instance.roleInfo[1] = "5";
                UpdateInfo();
                UpdateRoleSelect();
                GameManager.instance.SaveInfo();
            }
            else
            {
                JieSuoRole();
            }

        }
        if (num == 6)
        {
            if (RoleManager.instance.roleInfo[9] == "0")
            {
                RoleManager.instance.roleInfo[9] = "1";
                RoleManager.instance.crystal -= 5000;
                RoleManager.instance.UpdateRoleInfo();

                RoleManager.instance.roleInfo[1] = "6";
                UpdateInfo();
                UpdateRoleSelect();
                GameManager.instance.SaveInfo();
            }
            else
            {
                JieSuoRole();
            }

        }
        

        // After the draw, the button is re-evaluated. It is hidden below 5000 crystals or when
        // roleInfo[4] to roleInfo[9] are all "1", and shown otherwise. With 2000 left from the
        // example above, it is hidden.
        if (RoleManager.instance.crystal >= 5000)
        {
            if (RoleManager.instance.roleInfo[4] == "1" && RoleManager.instance.roleInfo[5] == "1" && RoleManager.instance.roleInfo[6] == "1"
                && RoleManager.instance.roleInfo[7] == "1" && RoleManager.instance.roleInfo[8] == "1" && RoleManager.instance.roleInfo[9] == "1")
            {
                jieSuoButton.transform.GetComponent<CanvasGroup>().alpha = 0.0f;
                jieSuoButton.transform.GetComponent<CanvasGroup>().blocksRaycasts = false;

            }
            else
            {
                jieSuoButton.transform.GetComponent<CanvasGroup>().alpha = 1.0f;
                jieSuoButton.transform.GetComponent<CanvasGroup>().blocksRaycasts = true;
            }
        }
        else
        {
            jieSuoButton.transform.GetComponent<CanvasGroup>().alpha = 0.0f;
            jieSuoButton.transform.GetComponent<CanvasGroup>().blocksRaycasts = false;
        }


    }
    //选择角色
    public void SelectRole( string r)
    {
        // Stores the id as given, without redrawing or saving. UpdateRoleSelect reacts only to "0"
        // to "6".
        RoleManager.instance.roleInfo[1] = r;
    }
}
