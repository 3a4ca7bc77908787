// The game's FlyHeart: a heart that flies from a point to the scene's heart bar
// ("HeartProgressBar" under "UI Root"), adds its value to the bar and, once the bar has filled
// to it, reports the bar's value.
using UnityEngine;
using DG.Tweening;

public class FlyHeart : MonoBehaviour
{
    public delegate void OnHeartArrive(float barValue);

    protected HeartProgressBar mBar;
    protected OnHeartArrive mCallback;

    public static void CreateHeart(Vector3 origin, float value, OnHeartArrive callback)
    {
        GameObject uiRoot = GameObject.Find("UI Root");
        HeartProgressBar bar = WJUtils.FindGameObjectByNameInAllChildren(uiRoot, "HeartProgressBar").GetComponent<HeartProgressBar>();
        GameObject go = WJUtils.InstantiatePrefab("Entities/Common/Prefab/FlyHeart", uiRoot, true);
        FlyHeart heart = go.AddComponent<FlyHeart>();
        heart.mBar = bar;
        heart.mCallback = callback;
        go.transform.position = origin;
        go.transform.DOMove(bar.transform.position, 0.8f).SetEase(Ease.InOutSine).OnComplete(() =>
        {
            bar.IncreaseValue(value);
            go.transform.localScale = Vector3.zero;
            // The bar takes 0.3 s to fill.
            heart.Invoke("Report", 0.35f);
        });
    }

    protected void Report()
    {
        if (mCallback != null)
        {
            mCallback(mBar.GetCurProgressBarValue());
        }
        Destroy(gameObject);
    }
}
