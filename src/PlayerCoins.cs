/*
 * Shows the player's coin total on a panel that Instance finds in the scene or creates under
 * Screen_TopLeft. Each frame Update compares the saved total with the number in the label and, on
 * a change, counts the label from the previous target to the new total over 1.5 s. Shown values
 * are capped at 99999. The add button opens the coin store, or a reward video worth 100 coins when
 * the store is removed, and tapping the label opens the main store unless an in-app purchase
 * exists.
 */
using UnityEngine;
using DG.Tweening;

public class PlayerCoins : MonoBehaviour 
{
	private static PlayerCoins _instance;
	
	private UILabel coinsLab;
	private UIButton addCoinsBtn;

	public Transform coinsIconTF;
	private int tempCoins;

	/// <summary>
	/// Every write also refreshes the label, capped at 99999.
	/// </summary>
	private int TempCoins 
	{
		get
		{
			return tempCoins;
		}
		set
		{
			tempCoins = value;
			coinsLab.text = string.Format("{0:N0}", Mathf.Min(99999, tempCoins));
		}
	}

	/// <summary>
	/// Total the last tween counted toward; a tween starts only when the saved total differs from
	/// both this and the label.
	/// </summary>
	private int LastCoinsCount;

	private Tween CoinsTween;

	void Start()
	{
		coinsLab = this.gameObject.FindGameObjectByNameInAllChildren("CoinsLab").GetComponent<UILabel>();
		coinsIconTF = this.gameObject.FindGameObjectByNameInAllChildren("coinsIcon").transform;

		addCoinsBtn = this.gameObject.FindGameObjectByNameInAllChildren("AddCoins").GetComponent<UIButton>();
		addCoinsBtn.onClick.Add(new EventDelegate(this, "OnClickAddCoins"));

		// The button hides only when both coin ads and the coin store are removed.
		if(!GameUtils.IsCoinsAdsRemoved() || !GameUtils.IsCoinsStoreRemoved())
		{
			addCoinsBtn.gameObject.SetActive(true);
		}
		else
			addCoinsBtn.gameObject.SetActive(false);

		LastCoinsCount = GameProgressData.Instance.GetCoins ();
		UpdateCoinLab();

		coinsLab.gameObject.GetComponent<NGUIEventDelegate>().OnClick += PlayerCoins_OnClick;
	}

	void Update()
	{
		// The shown value is read back from the label text, grouped as the locale's {0:N0} groups it.
		var oldCoins = int.Parse(coinsLab.text.Replace(",", string.Empty), System.Globalization.NumberStyles.AllowThousands);
		var curCoins = GameProgressData.Instance.GetCoins();

		// At the cap nothing changes on screen, e.g. 150000 coins stays shown as 99,999.
		if (curCoins >= 99999 && oldCoins == 99999)
		{
			return;
		}

		if (oldCoins != curCoins && this.LastCoinsCount != curCoins)
		{
			// A running tween is killed without jumping to its end, and counting restarts from the
			// previous target, e.g. 200 to 250 counts up over 1.5 s.
			TempCoins = Mathf.Min(99999, LastCoinsCount);
			LastCoinsCount = curCoins;
			CoinsTween.Kill(false);
			CoinsTween = DOTween.To(
				() => TempCoins,
				(temp) => TempCoins = temp,
				Mathf.Min(99999, curCoins),
				1.5f);

			// The label is rewritten from saved data when counting finishes.
			CoinsTween.SetEase(Ease.OutCubic).OnComplete(UpdateCoinLab);
		}
	}

	public static PlayerCoins Instance
	{
		get
		{
			if(_instance == null)
			{
				_instance = FindObjectOfType<PlayerCoins>();
				if (_instance == null)
				{
					_instance = CreateCoinsLabel();
				}
			}
			return _instance;
		}
	}

	public static PlayerCoins CreateCoinsLabel()
	{
		// Only the cached instance is checked here; when it is set the panel is returned and no
		// prefab is made.
		if( _instance == null)
		{
			GameObject coinsPanel = WJUtils.InstantiatePrefab("Entities/Common/Prefab/CoinsPanel", GameObject.Find("Screen_TopLeft"), true);
			coinsPanel.transform.localPosition = new Vector3(220, 20, 0);
			_instance = coinsPanel.AddComponent<PlayerCoins>();
		}
		return _instance;
	}

	public void UpdateCoinLab()
	{
		coinsLab.text = string.Format("{0:N0}", Mathf.Min(99999, GameProgressData.Instance.GetCoins()));
	}

	protected void OnClickAddCoins()
	{
		// The store has priority; with the store removed, the video plays only if coin ads are
		// allowed and a video is ready, otherwise the tap does nothing.
		if (!GameUtils.IsCoinsStoreRemoved())
		{
			CoinStore.ShowDialog();
		}
		else if (!GameUtils.IsCoinsAdsRemoved() && GameUtils.IsGetFreeRewardVideoReady()) {
			GameUtils.PlayGetFreeRewardVideo ("AddCoins",OnGetFreeRewardVideoCallBack);
		}
	}

	protected void OnGetFreeRewardVideoCallBack()
	{
		GameProgressData.Instance.ChangeCoins (100);
	}

	protected void PlayerCoins_OnClick(NGUIEventDelegate sender)
	{
		if (!Common.IsInAppPurchased()) {
			Store.ShowMainStore();
		}
	}
}
