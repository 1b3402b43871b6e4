/*
 * Builds the ground ahead of the player in 15-unit chunks, each made of five pool pieces placed 3
 * units apart at y -5. Up to three chunks are held in map1 to map3. Once all three are filled,
 * each new chunk deactivates the oldest, which hands its pieces back to PoolManager, and shifts
 * the lists down. Start builds the first chunk, and Update asks for each later one as the player
 * nears it. sceneValue counts the chunks built so far and fixes where the next one starts.
 */
using System.Collections.Generic;
using UnityEngine;

public class MapManager : MonoBehaviour
{
    public int sceneValue = 0;
    private List<GameObject> GoList1;
    private List<GameObject> GoList2;
    public List<GameObject> map1;
    public List<GameObject> map2;
    public List<GameObject> map3;
    public bool isCreate = true;
    void Awake()
    {
    }

    private void Start()
    {
        CreateMap();
    }
    // Update is called once per frame
    void Update()
    {
        // The next chunk starts at sceneValue times 15 and is built once the player is within 15
        // units of that point. For example, with sceneValue 2 it starts at x 30 and is built when
        // the player passes x 15.
        if (RoleManager.instance.nowPlayer.transform.position.x + 15f > sceneValue * 15 && isCreate)
        {
            isCreate = false;
            CreateMap();
        }
    }
    private void CreateMap()
    {
        bool mapIsNull = true;
        if (map1.Count == 0 && mapIsNull)
        {
            mapIsNull = false;
            for (int i = 0; i < 5; i++)
            {
                // Random.Range with int bounds excludes the upper one, so ids 1 to 5 are drawn. In
                // GetObject these select base1, base2, pt1, pt2 or pt3, and ids 6 and 7 never come
                // from here.
                int pieceId = Random.Range(1, 6);
                GameObject go = PoolManager.instance.GetObject(pieceId);
                // Five pieces 3 units apart fill one chunk. For example, chunk 2 places pieces at
                // x 30, 33, 36, 39 and 42.
                go.transform.position = new Vector3(sceneValue * 15 + i * 3, -5f, 0);
                go.SetActive(true);
                map1.Add(go);
            }
        }
        else if (map2.Count == 0&&mapIsNull)
        {
            mapIsNull = false;
            for (int i = 0; i < 5; i++)
            {
                int pieceId = Random.Range(1, 6);
                GameObject go = PoolManager.instance.GetObject(pieceId);
                go.transform.position = new Vector3(sceneValue * 15 + i * 3, -5f, 0);
                go.SetActive(true);
                map2.Add(go);
            }
        }
        else if (map3.Count == 0&&mapIsNull)
        {
            mapIsNull = false;
            for (int i = 0; i < 5; i++)
            {
                int pieceId = Random.Range(1, 6);
                GameObject go = PoolManager.instance.GetObject(pieceId);
                go.transform.position = new Vector3(sceneValue * 15 + i * 3, -5f, 0);
                go.SetActive(true);
                map3.Add(go);
            }
        }
        else
        {
            // All three slots are full here. Deactivating the oldest chunk frees its pieces for
            // GetObject, then the lists shift so map3 takes the new chunk.
            foreach (var item in map1)
            {
                item.SetActive(false);
            }
            map1 = map2;
            map2 = map3;
            map3 = new List<GameObject>();
            for (int i = 0; i < 5; i++)
            {
                int pieceId = Random.Range(1, 6);
                GameObject go = PoolManager.instance.GetObject(pieceId);
                go.transform.position = new Vector3(sceneValue * 15 + i * 3, -5f, 0);
                go.SetActive(true);
                map3.Add(go);
            }
        }
        // Counted after building, so the next chunk starts 15 units further on.
        sceneValue++;
        print(sceneValue*5);
        isCreate = true;

    }
}
