/*
 * Holds the current player object and the saved role data. Unless the game is new, Start reads the
 * role file into roleInfo, one entry per line. UpdateRole turns entry 0 into crystal, entry 1 into
 * the skin sprite on the RoleLogo image, and entry 2 into record, or resets all three for a new
 * game. UpdateRoleInfo only copies crystal and record back into the array.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public class RoleManager : MonoBehaviour
{
    public static RoleManager instance;
    public GameObject nowPlayer;
    //角色信息列表
    public  string[] roleInfo;
    public int crystal;
    public int record;
    public int score;
    public Transform egg;
    private void Awake()
    {
        
            instance = this;
            egg = GameObject.Find("RoleLogo").transform;
      
    }
    // Start is called before the first frame update
    void Start()
    {
        if (GameManager.instance.IsNewGame)
        {
            return;
        }
        else //不是为新游戏的情况下读取角色信息
        {
            // File.ReadAllLines throws if the role folder or file is missing.
            roleInfo= File.ReadAllLines(Application.persistentDataPath + "/role/roleInfo.dd");

        }
    
    }
    /// <summary>
    /// 加载角色
    /// </summary>
    public void LoadPlayer()
    {
        Debug.Log("加载角色");
    }
    /// <summary>
    /// 更新角色信息
    /// </summary>
    public void UpdateRole()
    {
        if (GameManager.instance.IsNewGame)
        {
            egg.GetComponent<Image>().sprite = Resources.Load<Sprite>("pifu/pifu0");
            crystal = 0;
            record = 0;
        }
        else
        {
           // Entry 1 is appended to the path, so "3" loads pifu/pifu3. This needs roleInfo read by
           // Start.
           string roleURL="pifu/pifu"+ roleInfo[1];
            print(roleURL);
            egg.GetComponent<Image>().sprite = Resources.Load<Sprite>(roleURL);
            // Convert.ToInt32 throws FormatException if the line is not a whole number.
            crystal = System.Convert.ToInt32(roleInfo[0]);
            record = System.Convert.ToInt32(roleInfo[2]);
        }
    }
    /// <summary>
    /// 更新角色信息对应更新角色
    /// </summary>
    public void UpdateRoleInfo()
    { 
        roleInfo[0] = crystal.ToString();
        roleInfo[2] = record.ToString();
      
    }

}
