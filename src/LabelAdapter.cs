// The game's LabelAdapter: a UILabel whose text comes from StringsTemplate by stringKey, set when
// the label starts and again on every Reset.
using UnityEngine;

public class LabelAdapter : MonoBehaviour
{
    public string stringKey = string.Empty;

    void Start()
    {
        Reset();
    }

    public void Reset(string key)
    {
        stringKey = key;
        Reset();
    }

    public void Reset()
    {
        UILabel label = GetComponent<UILabel>();
        StringsTemplate tem = string.IsNullOrEmpty(stringKey) ? null : StringsTemplate.Tem(stringKey);
        // An unknown key leaves the label's text as it is.
        if (label != null && tem != null)
        {
            label.text = tem.text;
        }
    }
}
