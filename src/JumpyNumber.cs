/*
 * Counts a UILabel's integer toward ResultValue in steps. Every TickTime seconds, mValue moves by
 * JumpyFactor of the remaining gap, at least 1, and the label and a clock sound are updated.
 */
using UnityEngine;
using System.Linq;

[RequireComponent(typeof(UILabel))]
public class JumpyNumber : MonoBehaviour
{
    protected int mValue = 0;
    protected float mTickDelta = 0.0f;
    protected UILabel mValueLab = null;

    public int ResultValue = 0;
    public float TickTime = 0.1f;
    public float JumpyFactor = 0.2f;
    public string PrefixStr = string.Empty; 
    public string SuffixStr = string.Empty;

    // Use this for initialization
    void Start()
    {
        mValueLab = GetComponent<UILabel>();
    }


    void Update()
    {
        mTickDelta += Time.deltaTime;
        if (mTickDelta > TickTime)
        {
            // Resetting to zero instead of subtracting TickTime drops the leftover time, so at
            // most one step happens per frame.
            mTickDelta = 0.0f;
            if (ResultValue != mValue)
            {
                var difValue = ResultValue - mValue;
                // With 0 heading to 100 and a factor of 0.2, the step is 20; a gap of 3 gives 0.6,
                // which truncates to 0 and is raised to 1.
                var resultDif = Mathf.Max(1, (int)(Mathf.Abs(difValue) * JumpyFactor));
                // The gap divided by its absolute value gives ±1, which makes the step point
                // toward ResultValue.
                resultDif = (difValue / Mathf.Abs(difValue)) * resultDif;
                mValue = mValue + resultDif;
                mValueLab.text = PrefixStr + mValue.ToString() + SuffixStr;
                if (Common.IsPlaySoundEffect("Common:clock"))
                    Common.PlaySoundEffect("Common:clock");
            }
        }
    }

    public void SetCurValue(int v)
    {
        mValue = v;
        mValueLab.text = PrefixStr + mValue.ToString() + SuffixStr;
    }
}
