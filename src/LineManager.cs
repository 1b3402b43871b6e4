using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// One reusable line. Each press restarts the same LineRenderer and its single child BoxCollider2D
/// instead of creating new objects.
/// </summary>
public class LineManager : MonoBehaviour
{
    public static LineManager instance;
    private LineRenderer line;
    private Vector3 mousePos;
    private Vector3 startPos;
    private Vector3 endPos;
    private Material lineMaterial;
    public bool isJian = true;
    // Start is called before the first frame update
    void Start()
    {
        instance = this;
        lineMaterial = Resources.Load<Material>("cs");
        CreateLine();
    }
    private void Update()
    {
        // Input is read every frame, as a press or release lasts one frame, and handled only while
        // time runs and energy is above zero. Otherwise presses, drags and releases are all ignored.
        if (GameManager.instance.energy > 0 && Time.timeScale > 0)
        {
            if (Input.GetMouseButtonDown(0))
            {
                isJian = true;
                mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                // Both ends get z = 1, so only x and y feed the length, cost and collider maths.
                mousePos.z = 1f;
                line.SetPosition(0, mousePos);
                line.SetPosition(1, mousePos);
                startPos = mousePos;
            }
            else if (Input.GetMouseButtonUp(0))
            {
                if (line)
                {
                    mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                    mousePos.z = 1f;
                    endPos = mousePos;
                    // A line costs twice its 2D length, so a 3-unit line costs 6 energy. On
                    // release the line is kept only if that cost fits in the remaining energy.
                    if (Vector2.Distance(startPos, endPos) * 2f <= GameManager.instance.energy)
                    {
                        line.SetPosition(1, mousePos);
                        addColliderToLine();
                        // isJian is set on each press and cleared after the first charge, so a
                        // release charges at most once per press.
                        if (isJian)
                        {
                            GameManager.instance.energy -= Vector2.Distance(startPos, endPos) * 2f;
                        }
                        isJian = false;
                        UiManager.instance.gamePanel.transform.GetComponent<GamePanel>().UpdateInfo(GameManager.instance.score, GameManager.instance.energy);
                    }
                  
                }
            }
            else if (Input.GetMouseButton(0))
            {
                if (line)
                {
                        mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                        mousePos.z = 1f;
                        endPos = mousePos;
                        // A line that costs more than the energy left is neither charged nor laid:
                        // it shrinks back to its start until the drag comes back within reach.
                        if (Vector2.Distance(startPos, endPos) * 2f >= GameManager.instance.energy)
                        {
                            endPos = startPos;
                            UiManager.instance.gamePanel.transform.GetComponent<GamePanel>().UpdateInfo(GameManager.instance.score, GameManager.instance.energy);
                            line.SetPosition(1, startPos);
                            addColliderToLine();
                        }
                        else
                        {
                            line.SetPosition(1, mousePos);
                            addColliderToLine();
                        }
                    
                }
            }
        }
       
        
    }

    /// <summary>
    /// The collider sits on the first child of the line, which addColliderToLine and InitLine reach
    /// through GetChild(0).
    /// </summary>
    private void CreateLine()
    {
        GameObject obj = new GameObject("line");
        line = obj.AddComponent<LineRenderer>();
        line.startWidth = 0.75f;
        line.material = lineMaterial;
        line.useWorldSpace = true;
        //创建线的碰撞
        GameObject obj2 = new GameObject("lineCol");
        BoxCollider2D col = obj2.AddComponent<BoxCollider2D>();
        col.transform.parent = line.transform;
    }
   private void addColliderToLine()
    {
        // Both ends share z = 1 here, so this equals the 2D length.
        float dis= Vector3.Distance(startPos, endPos);
        line.transform.GetChild(0).transform.GetComponent<BoxCollider2D>().size = new Vector3(dis,0.15f,1);
        Vector3 centerPos = (startPos + endPos) / 2;//中心位置
        line.transform.GetChild(0).transform.GetComponent<BoxCollider2D>().transform.position = centerPos;
        // The slope uses absolute differences and its sign is restored below. For a vertical line
        // the x difference is zero, which gives Infinity, and Atan of that is 90 degrees; a line of
        // no length gives 0/0, which lies flat. Example: (0,0) to (2,2) gives slope 1, which is 45
        // degrees.
        float angle = Mathf.Abs(startPos.y - endPos.y) / Mathf.Abs(startPos.x - endPos.x);//求出斜率
        if (float.IsNaN(angle)) angle = 0;
        // The slope is made negative when the line falls as x increases, whichever end was drawn
        // first.
        if ((startPos.y < endPos.y && startPos.x > endPos.x) ||
            (endPos.y < startPos.y && endPos.x > startPos.x))
        {
            angle *= -1;
        }
        // Rad2Deg turns the Atan result from radians into degrees for Quaternion.Euler.
        angle =Mathf.Rad2Deg * Mathf.Atan(angle);//求出角度
        Quaternion desRot = Quaternion.Euler( new Vector3(0,0,angle));
        line.transform.GetChild(0).transform.GetComponent<BoxCollider2D>().transform.rotation = desRot;
    }
    /// <summary>
    /// Collapses both points to the origin and zeroes the collider size, so the old platform stops
    /// colliding.
    /// </summary>
    public void InitLine()
    {
        line.SetPosition(0, new Vector3(0, 0, 1));
        line.SetPosition(1, new Vector3(0, 0, 1));
        startPos = Vector3.zero;
        endPos = Vector3.zero;
        line.transform.GetChild(0).transform.GetComponent<BoxCollider2D>().size =Vector2.zero;
    }
}
