/*
 * Loads seven piece prefabs from Resources in Awake, then in Start clones them into per-kind lists
 * parented under the Manager object. Each kind gets 20 clones, except pt1, which gets 40. Clones
 * wait inactive at (100,100,100). MapManager asks GetObject for a piece by numeric id, moves it
 * into place and activates it. The pool never grows, so a kind whose clones are all active yields
 * null.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Pool of pre-built level pieces. A piece counts as free while it is inactive, so deactivating it
/// returns it to the pool. It starts before the default order, so the pool is filled before any
/// other script's Start (MapManager's) takes pieces from it.
/// </summary>
[DefaultExecutionOrder(-1)]
public class PoolManager : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so the last PoolManager to wake is the one every caller reaches.
    /// </summary>
    public static PoolManager instance;
    /// <summary>
    /// Lists in GetObject id order: map1List is id 1, map2List is id 2, and pt1List to pt5List are
    /// ids 3 to 7.
    /// </summary>
    private List<GameObject> map1List = new List<GameObject>();
    private List<GameObject> map2List = new List<GameObject>();
    public List<GameObject> pt1List = new List<GameObject>();
    public List<GameObject> pt2List = new List<GameObject>();
    public List<GameObject> pt3List = new List<GameObject>();
    public List<GameObject> pt4List = new List<GameObject>();
    public List<GameObject> pt5List = new List<GameObject>();
    /// <summary>
    /// Prefab templates loaded by name in Awake. Only their clones are handed out, never these.
    /// </summary>
    GameObject map1;
    GameObject map2;
    GameObject pt1;
    GameObject pt2;
    GameObject pt3;
    GameObject pt4;
    GameObject pt5;
    public GameObject xsuili1;
    public GameObject xsuili2;
    public GameObject xsuili3;
    public GameObject xsuili4;
    public GameObject xsuili5;
    private void Awake()
    {
        instance = this;
        map1 = Resources.Load<GameObject>("base1");
        map2 = Resources.Load<GameObject>("base2");
        pt1 = Resources.Load<GameObject>("pt1");
        pt2 = Resources.Load<GameObject>("pt2");
        pt3 = Resources.Load<GameObject>("pt3");
        pt4 = Resources.Load<GameObject>("pt4");
        pt5 = Resources.Load<GameObject>("pt5");

    }
    // Start is called before the first frame update
    void Start()
    {
        InitPool();
    }
    //初始化预制体
    private void InitPool()
    {
        // Each of the 20 rounds adds one clone of every prefab plus a second pt1 clone. That gives
        // 20 each of base1, base2 and pt2 to pt5, and 40 of pt1 (id 3).
        for (int i = 0; i < 20; i++)
        {
            // Cloned far from the level and deactivated at once, so no clone is visible or taken
            // until a caller activates it.
            GameObject go = Instantiate(map1, new Vector3(100, 100, 100),Quaternion.identity);
            // GameObject.Find runs once per clone and only finds an active object named Manager.
            // Without one, .transform throws.
            go.transform.parent = GameObject.Find("Manager").transform;
            go.SetActive(false);
            map1List.Add(go);
            GameObject go1 = Instantiate(map2, new Vector3(100, 100, 100) , Quaternion.identity);
            go1.transform.parent = GameObject.Find("Manager").transform;
            go1.SetActive(false);
            map2List.Add(go1);
            for (int j = 0; j < 2; j++)
            {
                GameObject goPt1 = Instantiate(pt1, new Vector3(100, 100, 100), Quaternion.identity);
                goPt1.transform.parent = GameObject.Find("Manager").transform;
                goPt1.SetActive(false);
                pt1List.Add(goPt1);
            }
            GameObject goPt2 = Instantiate(pt2, new Vector3(100, 100, 100), Quaternion.identity);
            goPt2.transform.parent = GameObject.Find("Manager").transform;
            goPt2.SetActive(false);
            pt2List.Add(goPt2);
            GameObject goPt3 = Instantiate(pt3, new Vector3(100, 100, 100), Quaternion.identity);
            goPt3.transform.parent = GameObject.Find("Manager").transform;
            goPt3.SetActive(false);
            pt3List.Add(goPt3);
            GameObject goPt4 = Instantiate(pt4, new Vector3(100, 100, 100), Quaternion.identity);
            goPt4.transform.parent = GameObject.Find("Manager").transform;
            goPt4.SetActive(false);
            pt4List.Add(goPt4);
            GameObject goPt5 = Instantiate(pt5, new Vector3(100, 100, 100), Quaternion.identity);
            goPt5.transform.parent = GameObject.Find("Manager").transform;
            goPt5.SetActive(false);
            pt5List.Add(goPt5);
        }
    }
    /// <summary>
    /// Returns the first inactive piece in list order and does not activate it. Two calls with no
    /// SetActive(true) between them therefore return the same piece.
    /// </summary>
    public GameObject GetObject(int Id)
    {
        if (Id == 1)
        {
            foreach (var item in map1List)
            {
                if (item.activeInHierarchy == false)
                {
                    return item;
                }
            }

        }
        else if (Id == 2)
        {
            foreach (var item in map2List)
            {
                if (item.activeInHierarchy == false)
                {
                    return item;
                }
            }
        }
        else if (Id == 3)
        {
            foreach (var item in pt1List)
            {
                if (item.activeInHierarchy == false)
                {
                    return item;
                }
            }
        }
        else if (Id == 4)
        {
            foreach (var item in pt2List)
            {
                if (item.activeInHierarchy == false)
                {
                    return item;
                }
            }
        }
        else if (Id == 5)
        {
            foreach (var item in pt3List)
            {
                if (item.activeInHierarchy == false)
                {
                    // Ids 5 to 7 also log the piece found.
                    print(item);
                    return item;
                }
            }
        }
        else if (Id == 6)
        {
            foreach (var item in pt4List)
            {
                if (item.activeInHierarchy == false)
                {
                    print(item);
                    return item;
                }
            }
        }
        else if (Id == 7)
        {
            foreach (var item in pt5List)
            {
                if (item.activeInHierarchy == false)
                {
                    print(item);
                    return item;
                }
            }
        }
        // Reached for an id outside 1 to 7, or when every clone of that kind is already active.
        return null;
    }
}
