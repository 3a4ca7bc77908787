/*
 * Reads the saved sign-in record once, caches it in a static field, and shows a four-day sign-in
 * strip from its count. The saved text has the form year/month/day_count; the count is kept only
 * when the stored day plus one equals today, otherwise it becomes 0. OnDestroy clears the cache so
 * the next access reads the saved text again.
 */
using UnityEngine;
using System;

public class SignInfo
{
	public DateTime mTime;
	public int mSignTimes;
	
	public SignInfo(DateTime time, int times)
	{
		mTime = time;
		mSignTimes = times;
	} 
}

public class SignDaysContaiter : MonoBehaviour 
{
	private static SignInfo _mSignInfo;
	public static SignInfo mSignInfo
	{
		get
		{
			if(_mSignInfo == null)
			{
				//本地数据读取
				string info = Singleton<GameProgressData>.Instance.GetSignInfo();
				
				//时间_次数
				string[] infos = info.Split('_');
				string[] times = infos[0].Split('/');
				
				int signTimes = int.Parse(infos[1]);
				int year = int.Parse(times[0]);
				int month = int.Parse(times[1]);
				int day = int.Parse (times [2]);
				DateTime dateTime = new DateTime(year, month, day);
				
				_mSignInfo = new SignInfo(dateTime, dateTime.AddDays(1) == System.DateTime.Today ? signTimes : 0);
			}
			return _mSignInfo;
		}
		
	}
	
	void OnDestroy()
	{
		_mSignInfo = null;
	}
	
	public void InitSignDays()
	{
		int signTimes = mSignInfo.mSignTimes;

		for (int i = 0; i < 4; ++i) {
			Transform dayTF = transform.FindChild("day_" + i);
			// Days up to and including the count get the signed look. With count 1, days 0 and 1
			// do, day 1 also shows arrow_No, and days 2 and 3 stay unsigned; a count of 4 or more
			// signs all four days with no marker.
			if(i <= signTimes)
			{
				dayTF.FindChild("Signed_No").gameObject.SetActive(false);
				WJUtils.FindGameObjectByNameInAllChildren(dayTF.gameObject, "arrow_No").SetActive(false);

				if(signTimes < 4)
				{
					if(i == signTimes)
					{
						WJUtils.FindGameObjectByNameInAllChildren(dayTF.gameObject, "signLogo").SetActive(false);
						WJUtils.FindGameObjectByNameInAllChildren(dayTF.gameObject, "arrow_No").SetActive(true);
						WJUtils.FindGameObjectByNameInAllChildren(dayTF.gameObject, "arrow_Yes").SetActive(false);
					}
				}
			}
			else
			{
				dayTF.FindChild("Signed_Yes").gameObject.SetActive(false);
				WJUtils.FindGameObjectByNameInAllChildren(dayTF.gameObject, "arrow_Yes").SetActive(false);
			}
			dayTF.FindChild("dayLab").GetComponent<UILabel>().text =  StringsTemplate.Tem("SignDays_0" + (i + 1)).text;
		}

		WJUtils.FindGameObjectByNameInAllChildren (gameObject, "AllBoxLab").GetComponent<UILabel> ().text = StringsTemplate.Tem ("SignOpenAllNotice").text;
	}
}
