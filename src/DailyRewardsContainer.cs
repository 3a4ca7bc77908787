/*
 * Builds weighted reward pools from the sign-in reward table and deals their draws into eight
 * boxes. InitRewards sorts table entries by Type into coin, food and dress RandomRewards pools,
 * draws four, three and one IDs without repeats, shuffles the box order with RandomByArrays and
 * attaches a DragObject carrying each ID to the children RewardsBox_0 to RewardsBox_7.
 */
using UnityEngine;
using System.Collections.Generic;

public class RandomRewards
{
	//包含了各种物件的范围
	public int Min,Max,Total;
	//随机队列
	public List<Vector2> list = new List<Vector2>();
	/// <summary>
	/// Only seeds Min and Max with the first ID; weights reach Total and list solely through
	/// AddReward, so InitRewards calls AddReward for that same entry right after constructing.
	/// </summary>
	public RandomRewards(int number, int total)
	{
		Min = number;
		Max = number;
	}	

	public void AddReward(int number, int totalDelta)
	{
		//保留最小与最大id
		if(Min > number){Min = number;}
		if(Max < number){Max = number;}

		Total += totalDelta;

		//记录编号与权重
		list.Add(new Vector2(number, totalDelta));
	}
	
	/// <summary>
	/// Weighted draw without replacement: each pick adds up weights in list order until the sum
	/// passes a roll in [0, Total), then removes that entry and its weight. Example: entries (10,
	/// weight 3) and (11, weight 5) with roll 4: sum 3 is not above 4, sum 8 is, so 11 is drawn and
	/// Total drops to 3.
	/// </summary>
	public int[] RandomByNumber(int count)
	{
		int[] randoms = null;
		// Returns null when count is more than the number of entries.
		if(count <= list.Count)
		{
			randoms = new int[count];
			
			for(int i = 0; i < count; ++i)
			{
				int random = Random.Range(0, Total);
				int sum = 0;
			
				for(int j = 0; j < list.Count; ++j)
				{
					Vector2 vec2 = list[j];
					sum += (int)vec2.y;
					if(sum > random)
					{
						randoms[i] = (int)vec2.x;
						Total -= (int)vec2.y;
						list.RemoveAt(j);
						break;
					}
				}
			}
		}
		return randoms;
	}

	/// <summary>
	/// Shuffles by repeatedly taking a random remaining element, so the passed list ends up empty.
	/// </summary>
	public static int[] RandomByArrays(List<int> list)
	{
		int[] result = new int[list.Count];
		for(int i = 0; i < result.Length; ++i)
		{
			int random = Random.Range(0, list.Count);
			result[i] = list[random];
			list.RemoveAt(random);
		}
		return result;
	}
}

public class RewardsContainer : MonoBehaviour 
{
	//用来指定各自的范围
	protected RandomRewards CoinRange = null;
	protected RandomRewards FoodRange = null;
	protected RandomRewards DressRange = null;

	[HideInInspector]
	public List<int>mTagList;
	
	public DragObject.EventClick OnClick;

	public Dictionary<int,string> IdKeyDic = new Dictionary<int,string> ();
	// Use this for initialization
	void Start () 
	{
	
	}

	public void InitRewards()
	{
		Dictionary<string, SignRewardsTemplate> Dic = SignRewardsTemplate.Dic ();
		// A type with no table entries leaves its pool null, and its draw below then throws.
		bool isCoin = true;
		bool isFood = true;
		bool isDress = true;
		foreach (KeyValuePair<string,SignRewardsTemplate> kvp in Dic) {
			switch (kvp.Value.Type)
			{
			case "Coin":
				if(isCoin)
				{
					isCoin = false;
					CoinRange = new RandomRewards(kvp.Value.ID, kvp.Value.Weight);
				}
				CoinRange.AddReward(kvp.Value.ID, kvp.Value.Weight);
				// Dictionary.Add throws on a repeated ID, so IDs must be unique across all three
				// types.
				IdKeyDic.Add(kvp.Value.ID,kvp.Value.key);
				break;
			case "Food":
				if(isFood)
				{
					isFood = false;
					FoodRange = new RandomRewards(kvp.Value.ID, 0);
				}
				FoodRange.AddReward(kvp.Value.ID, kvp.Value.Weight);
				IdKeyDic.Add(kvp.Value.ID,kvp.Value.key);
				break;
			case "Dress":
				if(isDress)
				{
					isDress = false;
					DressRange = new RandomRewards(kvp.Value.ID, 0);
				}
				DressRange.AddReward(kvp.Value.ID, kvp.Value.Weight);
				IdKeyDic.Add(kvp.Value.ID,kvp.Value.key);
				break;
			}
				
		}

		// Four coin, three food and one dress reward fill the eight boxes; each pool needs at
		// least as many entries as it draws, or the result is null.
		int[] coinIds = CoinRange.RandomByNumber (4);
		int[] foodIds = FoodRange.RandomByNumber (3);
		int[] dressIds = DressRange.RandomByNumber (1);

		int[] tags = new int[8];
		int index = 0;
		for (int i = 0; i < coinIds.Length; ++i) {
			tags[index++] = coinIds[i];
		}
		for (int i = 0; i < foodIds.Length; ++i) {
			tags[index++] = foodIds[i];
		}
		for (int i = 0; i < dressIds.Length; ++i) {
			tags[index++] = dressIds[i];
		}
		//索引随机

		List<int> ls = new List<int> (){0,1,2,3,4,5,6,7};
		int[] indexs = RandomRewards.RandomByArrays (ls);

		mTagList = new List<int> ();

		for (int i = 0; i < 8; ++i) {

			DragObject box = WJUtils.FindGameObjectByNameInAllChildren(gameObject, "RewardsBox_" + i).AddComponent<DragObject>();
			// Box i takes tags[indexs[i]], so mTagList follows box numbering while the shuffle
			// decides which drawn ID lands in which box.
			box.Tag = tags[indexs[i]];
			mTagList.Add(box.Tag);
			box.CanDragMove = false;
			box.NoTouchEffect = true;
			box.OnClick += OnClick;
		}
		
	}

	public void PlayOpenBox(int i)
	{

	}
}
