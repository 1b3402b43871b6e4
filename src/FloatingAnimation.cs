using DG.Tweening;
using UnityEngine;

public class FloatingAnimation : MonoBehaviour
{
    Tweener tw;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void FixedUpdate()
    {

    }

    public void Play()
    {
        // Bobs forever between the current local y and 5, taking 1.5 s each way. tw stays null
        // until Play is called.
        tw = transform.DOLocalMoveY(5.0f, 1.5f).SetLoops(-1, LoopType.Yoyo);
    }
    public void Stop()
    {
        // Needs a prior Play, because tw is null before that.
        tw.Kill();
    }
}
