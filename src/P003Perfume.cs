/*
 * Drives a TimeProgress sprite that drains from full to empty over five seconds and then raises
 * OnPerfumeFinish; SetPerfumeEnable starts or cancels this.
 */
using UnityEngine;
using DG.Tweening;

public class P003Perfume : MonoBehaviour {
    public delegate void PerfumeFinish(P003Perfume perfume);
    public event PerfumeFinish OnPerfumeFinish;

    /// <summary>
    /// Stays true after the timer finishes, so another enable call does nothing until false is
    /// passed first.
    /// </summary>
    bool mIsRuning;

    GameObject mTimeProgress;

    void Awake()
    {
        mTimeProgress = WJUtils.FindGameObjectByName(gameObject, "TimeProgress");
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void SetPerfumeEnable(bool isEnable)
    {
        if (mIsRuning != isEnable)
        {
            mIsRuning = isEnable;

            UISprite timeProgress = mTimeProgress.GetComponent<UISprite>();
            if (isEnable)
            {
                mTimeProgress.SetActive(true);
                timeProgress.fillAmount = 1;
                DOTween.Kill(mTimeProgress);
                // The tween's id is mTimeProgress, so both Kill calls cancel it; disabling before
                // five seconds pass therefore never raises the event.
                DOTween.To(() => timeProgress.fillAmount, (value) => timeProgress.fillAmount = value, 0f, 5).SetEase(Ease.Linear).OnComplete(() =>
                   {
                       if (OnPerfumeFinish != null)
                       {
                           OnPerfumeFinish(this);
                       }
                   }).SetId(mTimeProgress);

            }
            else
            {
                timeProgress.fillAmount = 1;
                DOTween.Kill(mTimeProgress);
                mTimeProgress.SetActive(false);
            }
        }

    } 
}
