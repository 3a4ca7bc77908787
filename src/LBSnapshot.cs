// The library's snapshot view, as PBase.DoSnapshot and Snapshot use it: ShowSnapshot shows the
// captured picture (on "View/Photo") with the buttons ButtonShare, ButtonEmail, ButtonPhotos,
// ButtonSave and ButtonClose, whose taps go to the Snapshot beside it (OnSnapshotButtonClick);
// ButtonClose then hides the view. Current is the scene's view: the one on the Snapshot's object.
using UnityEngine;

public class LBSnapshot : MonoBehaviour
{
    protected static LBSnapshot sCurrent;
    protected static string[] msButtonNames = { "ButtonShare", "ButtonEmail", "ButtonPhotos", "ButtonSave", "ButtonClose" };
    protected GameObject mView;

    public static LBSnapshot Current
    {
        get
        {
            if (sCurrent == null)
            {
                Snapshot[] snapshots = FindObjectsOfType<Snapshot>();
                if (snapshots.Length > 0)
                {
                    sCurrent = snapshots[0].GetComponent<LBSnapshot>();
                }
            }
            return sCurrent;
        }
    }

    void Awake()
    {
        sCurrent = this;
        mView = WJUtils.FindGameObjectByName(gameObject, "View");
        Snapshot snapshot = GetComponent<Snapshot>();
        for (int i = 0; i < msButtonNames.Length; ++i)
        {
            UIButton button = WJUtils.FindComponent<UIButton>(mView, msButtonNames[i]);
            button.onClick.Add(new EventDelegate(snapshot, "OnSnapshotButtonClick"));
            if (msButtonNames[i] == "ButtonClose")
            {
                button.onClick.Add(new EventDelegate(HideSnapshot));
            }
        }
        mView.SetActive(false);
    }

    public void ShowSnapshot(Texture2D photo)
    {
        WJUtils.FindGameObjectByName(mView, "Photo").GetComponent<Renderer>().material.mainTexture = photo;
        mView.SetActive(true);
    }

    protected void HideSnapshot()
    {
        mView.SetActive(false);
    }
}
