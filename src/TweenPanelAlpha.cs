/*
 * Tween that fades the first UIPanel found on this object or its children. Awake caches that
 * panel, and each OnUpdate sets the panel's alpha to a blend of from and to at the tweener's
 * factor.
 */
using UnityEngine;
using AnimationOrTween;

[AddComponentMenu("NGUI/Tween/PanelAlpha")]
public class TweenPanelAlpha : UITweener
{
    private Transform mTrans;
    private UIPanel mPanel;
    public float from = 1f;
    public float to = 1f;
    public float alpha 
    {
        get
        {
            return mPanel.alpha;
        }
        set
        {
            mPanel.alpha = value;
        }
    }
    void Awake()
    { 
        mPanel = GetComponentInChildren<UIPanel>();   
      

    }

    protected override void OnUpdate(float factor, bool isFinished) {

        // Mathf.Lerp clamps factor to 0..1: with from 1, to 0 and factor 0.25, the alpha becomes
        // 0.75.
        alpha = Mathf.Lerp(from, to, factor);  


    }

    static public TweenAlpha Begin(GameObject go, float duration, float alpha) {
        TweenAlpha comp = UITweener.Begin<TweenAlpha>(go, duration);
        comp.from = comp.alpha;
        comp.to = alpha;
        return comp;
    }
}
