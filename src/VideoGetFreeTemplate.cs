/*
 * Keeps a static table of per-key free video counts, filled by Dic on its first call. Lis returns
 * every entry whose key starts with the colon-joined keys, and Tem finds one entry by exact joined
 * key.
 */
using System.Collections.Generic;

public class VideoGetFreeTemplate
{
	public string key;
	public string Icon;
	public int GetfreeTimes;  //视频获取次数

	protected static Dictionary<string, VideoGetFreeTemplate> msData = new Dictionary<string, VideoGetFreeTemplate>();
	protected static bool msIsInit = false;

	public static List<VideoGetFreeTemplate> Lis(params object[] keys)
	{
		Dic();
		//获取完整的key值
		string totalKey = string.Empty;
		foreach (var key in keys)
		{
			// Each key gets a trailing colon, so Lis("P003") builds "P003:".
			totalKey += key.ToString() + ":";
		}

		List<VideoGetFreeTemplate> listData = new List<VideoGetFreeTemplate>();
		foreach (var data in msData)
		{
			// Adding a colon to the entry key makes "P003" match "P003:" but stops a key like
			// "P0030" matching it.
			if ((data.Key.ToString() + ":").StartsWith(totalKey))
			{
				listData.Add(data.Value);
			}
		}
		return listData;
	}

	public static Dictionary<string, VideoGetFreeTemplate> Dic()
	{
		if (!msIsInit)
		{
			msIsInit = true;
            VideoGetFreeTemplate tmp;
            tmp = new VideoGetFreeTemplate();
            tmp.key = "P003";
            tmp.Icon = "";
            tmp.GetfreeTimes = 15;//获取15次
            msData.Add(tmp.key, tmp);
            tmp = new VideoGetFreeTemplate();
            tmp.key = "P005";
            tmp.Icon = "";
            tmp.GetfreeTimes = 15;//获取15次
            msData.Add(tmp.key, tmp);
        }
		return msData;
	}

	public static VideoGetFreeTemplate Tem(params object[] keys)
	{
		Dic();

		//获取完整的key值
		var keyStr = new System.Text.StringBuilder(keys[0].ToString());
		// Keys are joined with colons and no trailing colon, so Tem("P", "003") looks up "P:003";
		// Tem() with no keys throws at keys[0].
		if (keys.Length > 1)
		{
			for (int i = 1; i < keys.Length; i++)
			{
				keyStr.Append(":").Append(keys[i].ToString());
			}
		}

		VideoGetFreeTemplate tmp; 
		if (msData.TryGetValue(keyStr.ToString(), out tmp))
		{
			return tmp;
		}

		// An unknown key returns null rather than throwing.
		return null;
	}
}
