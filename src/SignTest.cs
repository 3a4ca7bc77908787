/*
 * Gives a debug panel for setting coins and sign-in data by hand. InitTest finds a SignTest panel
 * under Screen_Center, or instantiates and places one, and binds every button in it to OnOkBtn.
 * The OkBtnCoins button sets the coin total from the Coins field, and any other button saves a
 * sign-in record from the year, month, day and times fields.
 */
using UnityEngine;

public class SignTest : MonoBehaviour {
    GameObject testGo;
    
	public SignTest () { }
    void Start () 
	{
	}
	
	void Update () 
	{
	
	}
    
    
    void OnOkBtn()
    {
        if (UIButton.current.name == "OkBtnCoins")
        {
            // int.Parse throws on an empty or non-numeric field.
            int coins = int.Parse(testGo.transform.FindChild("Coins").GetComponent<UIInput>().value);
            
            SetCoins(coins);
        }
        else
        {
            int year = int.Parse(testGo.transform.FindChild("year").GetComponent<UIInput>().value);
            int month = int.Parse(testGo.transform.FindChild("month").GetComponent<UIInput>().value);
            int day = int.Parse(testGo.transform.FindChild("day").GetComponent<UIInput>().value);
            int times = int.Parse(testGo.transform.FindChild("times").GetComponent<UIInput>().value);

            SetSignInfo(year, month, day, times);
        }
    }
    void InitTest()
    {
        Transform ScreenCenter = GameObject.Find("Screen_Center").transform;

        testGo = WJUtils.FindGameObjectByNameInAllChildren(ScreenCenter.gameObject, "SignTest");
        if (testGo == null)
        {
            testGo = WJUtils.InstantiatePrefab("Entities/Common/Prefab/SignTest");
            testGo.name = "SignTest";
            testGo.transform.parent = ScreenCenter;
            testGo.transform.localPosition = new Vector3(400f, -300f, 0);
            testGo.transform.localScale = Vector3.one;

            UIButton[] uiBtns = testGo.GetComponentsInChildren<UIButton>();
            foreach (UIButton btn in uiBtns)
            {
                btn.onClick.Add(new EventDelegate(OnOkBtn));
            }
        }
    }

    void SetSignInfo(int year, int month, int day, int times)
    {
        // Saved as year/month/day_times; for example, 1, 2, 3 and 4 give "1/2/3_4".
        Singleton<GameProgressData>.Instance.SaveSignInfo(year + "/" + month + "/" + day + "_" + times);
    }

    void SetCoins(int number)
    {
        // Changes the total by the difference so it ends at number; for example, 30 held and 100
        // wanted adds 70.
        Singleton<GameProgressData>.Instance.ChangeCoins(number - Singleton<GameProgressData>.Instance.GetCoins());
    }
}
