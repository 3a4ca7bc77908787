/*
 * Holds one scroll item's template fields plus a static key-to-template table, which Lis filters
 * by colon-separated key segments.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public partial class ScrollItemTemplate {
	public string key;
	
	public string Type;
	
	public bool CanDrag;
	
	public bool IsPaintbrush;
	
	public string Icon;
	
	public string IconDrag;
	
	public string Offset;
	
	public string Collision;
	
	public string CollisionIcon;
	
	public bool CanMultipleChoice;
	
	public string LockType;
	
	public bool IsLocked;
	
	public bool CanGetFree;
	
	public int Costed;
	
	public string LevelCondition;
	
	protected static Dictionary<string, ScrollItemTemplate> msData = new Dictionary<string, ScrollItemTemplate>();
	
	protected static bool msIsInit = false;

	public static List<ScrollItemTemplate> Lis(params object[] keys) {
		Dic();
		string prefix = string.Empty;
		foreach (object part in keys) {
			// Each part gets a trailing colon, so Lis("a", 1) builds "a:1:"; with no parts the
			// prefix stays empty and every entry matches.
			prefix = prefix + part.ToString() + ":";
		}
		List<ScrollItemTemplate> scrollItemTemplateList = new List<ScrollItemTemplate>();
		foreach (KeyValuePair<string, ScrollItemTemplate> keyValuePair in msData) {
			// The appended colon makes matches end at segment boundaries: prefix "a:" matches keys
			// "a" and "a:b" but not "ab".
			if ((keyValuePair.Key.ToString() + ":").StartsWith(prefix))
				scrollItemTemplateList.Add(keyValuePair.Value);
		}
		return scrollItemTemplateList;
	}
}
