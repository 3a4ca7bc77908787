/*
 * Holds a fixed table of sound settings, written out in code and keyed by colon-separated strings
 * such as "P003:001", and offers two lookups over it. The table is a static dictionary that Dic
 * fills on its first call and returns on every call. Lis and Tem both call Dic first, so any of
 * the three can be the first entry point. Tem joins its arguments with ':' and returns the one
 * exact match or null; Lis returns every entry whose key begins with the given leading segments.
 * Lookups hand out the cached instances themselves, so a change made to a returned template is
 * seen by every later lookup.
 */
using System.Collections.Generic;

/// <summary>
/// Each instance is one row of the table: the key it is stored under, plus the values a caller
/// reads back. All fields are public and writable, and the cached instances are returned directly
/// rather than copied.
/// </summary>
public class SoundTemplate
{
	/// <summary>
	/// Holds the same string as the dictionary key the entry is stored under, because Dic adds each
	/// entry using this field as the key.
	/// </summary>
	public string key;
	/// <summary>
	/// Stored as plain text; nothing in this file parses it. Built-in values take four forms:
	/// empty, the entry's own key (most Particles entries, P006:002, and P007:008 to P007:012), an
	/// underscore name (P003:006, P003:007, P003:009), or a comma-separated pair (P005:002).
	/// </summary>
	public string MutexSoundID;
	/// <summary>
	/// Every built-in entry sets this to string.Empty.
	/// </summary>
	public string MutexAndStopSoundID;
	/// <summary>
	/// Either a single name or several names joined by ':', as in CG:010 with three. The whole
	/// string is stored unsplit, and several keys reuse the same name.
	/// </summary>
	public string Name;
	/// <summary>
	/// Zero for most entries. P002:001, P003:002, P004:008 and P004:009 set 3.
	/// </summary>
	public float Delay;
	/// <summary>
	/// True only for Particles:water, Particles:perfume, P003:009, and P004:004 through P004:009.
	/// Every other entry, including all BGM ones, sets false.
	/// </summary>
	public bool IsLoop;
	/// <summary>
	/// 1 for most entries. Common:close, Common:popup and P006:006 use 0.4, and P003:004 uses 0.6.
	/// </summary>
	public float Volume;

	/// <summary>
	/// Shared cache of every template, keyed by the full colon-joined key. It stays empty until Dic
	/// runs. Dic returns this same object, so entries a caller adds or removes through that
	/// reference change what Lis and Tem see.
	/// </summary>
	protected static Dictionary<string,SoundTemplate> msData = new Dictionary<string, SoundTemplate>();
	/// <summary>
	/// Guards the one-time fill in Dic. Once it is true, Dic skips the build and only returns
	/// msData.
	/// </summary>
	protected static bool msIsInit = false;

	/// <summary>
	/// Returns every template whose key begins with the given segments. Each argument is turned
	/// into text with ToString and followed by ':', and the same ':' is appended to each stored key
	/// before the test, so a match can only end on a segment boundary. Example: Lis("P003") builds
	/// "P003:" and matches "P003:001:" through "P003:009:", while Lis("P00") builds "P00:" and
	/// matches nothing.
	/// </summary>
	public static List<SoundTemplate> Lis( params object[] keys )
	{
		// Makes sure the table is filled before it is scanned; without this, a first call here
		// would search an empty dictionary.
		Dic();
		
		// With no arguments the prefix stays empty, every key passes StartsWith, and Lis() returns
		// the whole table.
		string startKey = string.Empty;
		foreach( object value in keys ) {
			// A null argument throws NullReferenceException here. Numbers are not padded:
			// Lis("P003", 1) builds "P003:1:", which matches no stored key because keys are
			// written as "P003:001".
			startKey += value.ToString() + ":";
		}
		
		// A new list is built on each call, so the caller may change it freely, but its elements
		// are the cached instances themselves.
		List<SoundTemplate> list = new List<SoundTemplate>();
		// Scans the whole dictionary. Results come in the dictionary's enumeration order, which
		// Dictionary does not promise to be insertion order.
		foreach( KeyValuePair<string, SoundTemplate> pair in msData )
		{
			// Appending ':' lets a full key match itself: Lis("P003", "001") builds "P003:001:",
			// which equals "P003:001" + ":". The one-argument StartsWith compares using the
			// current culture's rules.
			if( ( pair.Key.ToString() + ":" ).StartsWith( startKey ) )
				list.Add( pair.Value );
		}

		// Returns an empty list, never null, when nothing matches.
		return list;
	}
	
	/// <summary>
	/// Builds the table on the first call and returns the shared dictionary on every call. Each
	/// entry is built field by field in a fresh object and then stored under its own key field.
	/// </summary>
	public static Dictionary<string,SoundTemplate> Dic()
	{
		if( !msIsInit ) {
			// Set before any entry is added, so every later call goes straight to the return at
			// the end.
			msIsInit = true;
			// One local is reused for every entry. Each block assigns a new instance, so the
			// object already stored by Add is left unchanged by the next block.
			SoundTemplate tem;

			// First group, keyed under the Common prefix; Lis("Common") returns this group.
			tem = new SoundTemplate();
			tem.key = "Common:button";
			tem.MutexSoundID = string.Empty;
			tem.MutexAndStopSoundID = string.Empty;
			tem.Name = "button";
			tem.Delay = 0f;
			tem.IsLoop = false;
			tem.Volume = 1f;
			// Dictionary.Add throws ArgumentException if the key is already present, so every key
			// in this method must be unique.
			msData.Add( tem.key, tem );

			tem = new SoundTemplate();
			tem.key = "Common:camera";
			tem.MutexSoundID = string.Empty;
			tem.MutexAndStopSoundID = string.Empty;
			tem.Name = "camera";
			tem.Delay = 0f;
			tem.IsLoop = false;
			tem.Volume = 1f;
			msData.Add( tem.key, tem );

			tem = new SoundTemplate();
			tem.key = "Common:close";
			tem.MutexSoundID = string.Empty;
			tem.MutexAndStopSoundID = string.Empty;
			tem.Name = "close";
			tem.Delay = 0f;
			tem.IsLoop = false;
			// One of the few entries set below full volume.
			tem.Volume = 0.4f;
			msData.Add( tem.key, tem );

			tem = new SoundTemplate();
			tem.key = "Common:popup";
			tem.MutexSoundID = string.Empty;
			tem.MutexAndStopSoundID = string.Empty;
			tem.Name = "popup";
			tem.Delay = 0f;
			tem.IsLoop = false;
			tem.Volume = 0.4f;
			msData.Add( tem.key, tem );

			tem = new SoundTemplate();
			// Numbered keys are stored as three-digit text, so lookups must pass "001" as a string
			// rather than the number 1.
			tem.key = "Common:001";
			tem.MutexSoundID = string.Empty;
			tem.MutexAndStopSoundID = string.Empty;
			tem.Name = "Common_001";
			tem.Delay = 0f;
			tem.IsLoop = false;
			tem.Volume = 1f;
			msData.Add( tem.key, tem );

			tem = new SoundTemplate();
			tem.key = "Common:002";
			tem.MutexSoundID = string.Empty;
			tem.MutexAndStopSoundID = string.Empty;
			tem.Name = "Common_002";
			tem.Delay = 0f;
			tem.IsLoop = false;
			tem.Volume = 1f;
			msData.Add( tem.key, tem );

			tem = new SoundTemplate();
			tem.key = "Common:006";
			tem.MutexSoundID = string.Empty;
			tem.MutexAndStopSoundID = string.Empty;
			tem.Name = "Common_006";
			tem.Delay = 0f;
			tem.IsLoop = false;
			tem.Volume = 1f;
			msData.Add( tem.key, tem );

			tem = new SoundTemplate();
			tem.key = "Common:007";
			tem.MutexSoundID = string.Empty;
			tem.MutexAndStopSoundID = string.Empty;
			tem.Name = "Common_007";
			tem.Delay = 0f;
			tem.IsLoop = false;
			tem.Volume = 1f;
			msData.Add( tem.key, tem );

			tem = new SoundTemplate();
			tem.key = "Common:012";
			tem.MutexSoundID = string.Empty;
			tem.MutexAndStopSoundID = string.Empty;
			tem.Name = "Common_012";
			tem.Delay = 0f;
			tem.IsLoop = false;
			tem.Volume = 1f;
			msData.Add( tem.key, tem );

			tem = new SoundTemplate();
			tem.key = "Common:013";
			tem.MutexSoundID = string.Empty;
			tem.MutexAndStopSoundID = string.Empty;
			// Common:013 reuses the name of Common:002; the two remain separate objects under
			// separate keys.
			tem.Name = "Common_002";
			tem.Delay = 0f;
			tem.IsLoop = false;
			tem.Volume = 1f;
			msData.Add( tem.key, tem );

			tem = new SoundTemplate();
			tem.key = "Common:014";
			tem.MutexSoundID = string.Empty;
			tem.MutexAndStopSoundID = string.Empty;
			// A Common key can point at a name that looks like another group's, such as
			// princess_050 here.
			tem.Name = "princess_050";
			tem.Delay = 0f;
			tem.IsLoop = false;
			tem.Volume = 1f;
			msData.Add( tem.key, tem );

			tem = new SoundTemplate();
			tem.key = "Common:015";
			tem.MutexSoundID = string.Empty;
			tem.MutexAndStopSoundID = string.Empty;
			tem.Name = "princess_051";
			tem.Delay = 0f;
			tem.IsLoop = false;
			tem.Volume = 1f;
			msData.Add( tem.key, tem );

			tem = new SoundTemplate();
			tem.key = "Common:016";
			tem.MutexSoundID = string.Empty;
			tem.MutexAndStopSoundID = string.Empty;
			tem.Name = "Common_016";
			tem.Delay = 0f;
			tem.IsLoop = false;
			tem.Volume = 1f;
			msData.Add( tem.key, tem );

			tem = new SoundTemplate();
			tem.key = "Common:017";
			tem.MutexSoundID = string.Empty;
			tem.MutexAndStopSoundID = string.Empty;
			tem.Name = "Common_017";
			tem.Delay = 0f;
			tem.IsLoop = false;
			tem.Volume = 1f;
			msData.Add( tem.key, tem );

			tem = new SoundTemplate();
			tem.key = "Common:018";
			tem.MutexSoundID = string.Empty;
			tem.MutexAndStopSoundID = string.Empty;
			tem.Name = "Common_018";
			tem.Delay = 0f;
			tem.IsLoop = false;
			tem.Volume = 1f;
			msData.Add( tem.key, tem );

			tem = new SoundTemplate();
			// CG group, with keys running from CG:001 to CG:010.
			tem.key = "CG:001";
			tem.MutexSoundID = string.Empty;
			tem.MutexAndStopSoundID = string.Empty;
			tem.Name = "prince_001";
			tem.Delay = 0f;
			tem.IsLoop = false;
			tem.Volume = 1f;
			msData.Add( tem.key, tem );

			tem = new SoundTemplate();
			tem.key = "CG:002";
			tem.MutexSoundID = string.Empty;
			tem.MutexAndStopSoundID = string.Empty;
			tem.Name = "princess_007";
			tem.Delay = 0f;
			tem.IsLoop = false;
			tem.Volume = 1f;
			msData.Add( tem.key, tem );

			tem = new SoundTemplate();
			tem.key = "CG:003";
			tem.MutexSoundID = string.Empty;
			tem.MutexAndStopSoundID = string.Empty;
			tem.Name = "prince_002";
			tem.Delay = 0f;
			tem.IsLoop = false;
			tem.Volume = 1f;
			msData.Add( tem.key, tem );

			tem = new SoundTemplate();
			tem.key = "CG:004";
			tem.MutexSoundID = string.Empty;
			tem.MutexAndStopSoundID = string.Empty;
			tem.Name = "princess_008";
			tem.Delay = 0f;
			tem.IsLoop = false;
			tem.Volume = 1f;
			msData.Add( tem.key, tem );

			tem = new SoundTemplate();
			tem.key = "CG:005";
			tem.MutexSoundID = string.Empty;
			tem.MutexAndStopSoundID = string.Empty;
			tem.Name = "prince_003";
			tem.Delay = 0f;
			tem.IsLoop = false;
			tem.Volume = 1f;
			msData.Add( tem.key, tem );

			tem = new SoundTemplate();
			tem.key = "CG:006";
			tem.MutexSoundID = string.Empty;
			tem.MutexAndStopSoundID = string.Empty;
			tem.Name = "princess_100";
			tem.Delay = 0f;
			tem.IsLoop = false;
			tem.Volume = 1f;
			msData.Add( tem.key, tem );

			tem = new SoundTemplate();
			tem.key = "CG:007";
			tem.MutexSoundID = string.Empty;
			tem.MutexAndStopSoundID = string.Empty;
			tem.Name = "prince_004";
			tem.Delay = 0f;
			tem.IsLoop = false;
			tem.Volume = 1f;
			msData.Add( tem.key, tem );

			tem = new SoundTemplate();
			tem.key = "CG:008";
			tem.MutexSoundID = string.Empty;
			tem.MutexAndStopSoundID = string.Empty;
			tem.Name = "princess_009";
			tem.Delay = 0f;
			tem.IsLoop = false;
			tem.Volume = 1f;
			msData.Add( tem.key, tem );

			tem = new SoundTemplate();
			tem.key = "CG:009";
			tem.MutexSoundID = string.Empty;
			tem.MutexAndStopSoundID = string.Empty;
			tem.Name = "pony_002";
			tem.Delay = 0f;
			tem.IsLoop = false;
			tem.Volume = 1f;
			msData.Add( tem.key, tem );

			tem = new SoundTemplate();
			tem.key = "CG:010";
			tem.MutexSoundID = string.Empty;
			tem.MutexAndStopSoundID = string.Empty;
			// Three names in one string, separated by ':'. Lis only tests keys, so colons inside
			// Name never affect matching.
			tem.Name = "princess_001:princess_005:princess_018";
			tem.Delay = 0f;
			tem.IsLoop = false;
			tem.Volume = 1f;
			msData.Add( tem.key, tem );

			tem = new SoundTemplate();
			// BGM group. Every entry in it sets IsLoop to false.
			tem.key = "BGM:Homepage";
			tem.MutexSoundID = string.Empty;
			tem.MutexAndStopSoundID = string.Empty;
			tem.Name = "BGM_Homepage";
			tem.Delay = 0f;
			tem.IsLoop = false;
			tem.Volume = 1f;
			msData.Add( tem.key, tem );

			tem = new SoundTemplate();
			tem.key = "BGM:001";
			tem.MutexSoundID = string.Empty;
			tem.MutexAndStopSoundID = string.Empty;
			tem.Name = "BGM_001";
			tem.Delay = 0f;
			tem.IsLoop = false;
			tem.Volume = 1f;
			msData.Add( tem.key, tem );

			tem = new SoundTemplate();
			tem.key = "BGM:002";
			tem.MutexSoundID = string.Empty;
			tem.MutexAndStopSoundID = string.Empty;
			tem.Name = "BGM_002";
			tem.Delay = 0f;
			tem.IsLoop = false;
			tem.Volume = 1f;
			msData.Add( tem.key, tem );

			tem = new SoundTemplate();
			tem.key = "BGM:003";
			tem.MutexSoundID = string.Empty;
			tem.MutexAndStopSoundID = string.Empty;
			tem.Name = "BGM_003";
			tem.Delay = 0f;
			tem.IsLoop = false;
			tem.Volume = 1f;
			msData.Add( tem.key, tem );

			tem = new SoundTemplate();
			tem.key = "BGM:004";
			tem.MutexSoundID = string.Empty;
			tem.MutexAndStopSoundID = string.Empty;
			tem.Name = "BGM_004";
			tem.Delay = 0f;
			tem.IsLoop = false;
			tem.Volume = 1f;
			msData.Add( tem.key, tem );

			tem = new SoundTemplate();
			// The Home group has a single entry, so Lis("Home") returns a list of one.
			tem.key = "Home:001";
			tem.MutexSoundID = string.Empty;
			tem.MutexAndStopSoundID = string.Empty;
			tem.Name = "princess_001:princess_002:princess_003:princess_004:princess_005:princess_006";
			tem.Delay = 0f;
			tem.IsLoop = false;
			tem.Volume = 1f;
			msData.Add( tem.key, tem );

			tem = new SoundTemplate();
			// Particles group. The entries from makeupface02 to perfume each use their own key as
			// MutexSoundID; choice, and the entries from finish onward, leave it empty.
			tem.key = "Particles:choice";
			tem.MutexSoundID = string.Empty;
			tem.MutexAndStopSoundID = string.Empty;
			tem.Name = "Particles_choice";
			tem.Delay = 0f;
			tem.IsLoop = false;
			tem.Volume = 1f;
			msData.Add( tem.key, tem );

			tem = new SoundTemplate();
			tem.key = "Particles:makeupface02";
			tem.MutexSoundID = "Particles:makeupface02";
			tem.MutexAndStopSoundID = string.Empty;
			tem.Name = "Particles_makeup002";
			tem.Delay = 0f;
			tem.IsLoop = false;
			tem.Volume = 1f;
			msData.Add( tem.key, tem );

			tem = new SoundTemplate();
			tem.key = "Particles:changedress";
			tem.MutexSoundID = "Particles:changedress";
			tem.MutexAndStopSoundID = string.Empty;
			tem.Name = "Particles_change001";
			tem.Delay = 0f;
			tem.IsLoop = false;
			tem.Volume = 1f;
			msData.Add( tem.key, tem );

			tem = new SoundTemplate();
			tem.key = "Particles:change003";
			tem.MutexSoundID = "Particles:change003";
			tem.MutexAndStopSoundID = string.Empty;
			tem.Name = "Particles_change003";
			tem.Delay = 0f;
			tem.IsLoop = false;
			tem.Volume = 1f;
			msData.Add( tem.key, tem );

			tem = new SoundTemplate();
			tem.key = "Particles:change005";
			tem.MutexSoundID = "Particles:change005";
			tem.MutexAndStopSoundID = string.Empty;
			// change005 and change007 reuse the change003 name; likewise change009 reuses
			// change006 and change008 reuses change004.
			tem.Name = "Particles_change003";
			tem.Delay = 0f;
			tem.IsLoop = false;
			tem.Volume = 1f;
			msData.Add( tem.key, tem );

			tem = new SoundTemplate();
			tem.key = "Particles:change007";
			tem.MutexSoundID = "Particles:change007";
			tem.MutexAndStopSoundID = string.Empty;
			tem.Name = "Particles_change003";
			tem.Delay = 0f;
			tem.IsLoop = false;
			tem.Volume = 1f;
			msData.Add( tem.key, tem );

			tem = new SoundTemplate();
			tem.key = "Particles:change006";
			tem.MutexSoundID = "Particles:change006";
			tem.MutexAndStopSoundID = string.Empty;
			tem.Name = "Particles_change006";
			tem.Delay = 0f;
			tem.IsLoop = false;
			tem.Volume = 1f;
			msData.Add( tem.key, tem );

			tem = new SoundTemplate();
			tem.key = "Particles:change009";
			tem.MutexSoundID = "Particles:change009";
			tem.MutexAndStopSoundID = string.Empty;
			tem.Name = "Particles_change006";
			tem.Delay = 0f;
			tem.IsLoop = false;
			tem.Volume = 1f;
			msData.Add( tem.key, tem );

			tem = new SoundTemplate();
			tem.key = "Particles:change004";
			tem.MutexSoundID = "Particles:change004";
			tem.MutexAndStopSoundID = string.Empty;
			tem.Name = "Particles_change004";
			tem.Delay = 0f;
			tem.IsLoop = false;
			tem.Volume = 1f;
			msData.Add( tem.key, tem );

			tem = new SoundTemplate();
			tem.key = "Particles:change008";
			tem.MutexSoundID = "Particles:change008";
			tem.MutexAndStopSoundID = string.Empty;
			tem.Name = "Particles_change004";
			tem.Delay = 0f;
			tem.IsLoop = false;
			tem.Volume = 1f;
			msData.Add( tem.key, tem );

			tem = new SoundTemplate();
			tem.key = "Particles:horsebody";
			tem.MutexSoundID = "Particles:horsebody";
			tem.MutexAndStopSoundID = string.Empty;
			tem.Name = "Particles_horsebody";
			tem.Delay = 0f;
			tem.IsLoop = false;
			tem.Volume = 1f;
			msData.Add( tem.key, tem );

			tem = new SoundTemplate();
			tem.key = "Particles:tattoo";
			tem.MutexSoundID = "Particles:tattoo";
			tem.MutexAndStopSoundID = string.Empty;
			// Particles:tattoo shares the Particles_horsebody name with the entry above it.
			tem.Name = "Particles_horsebody";
			tem.Delay = 0f;
			tem.IsLoop = false;
			tem.Volume = 1f;
			msData.Add( tem.key, tem );

			tem = new SoundTemplate();
			tem.key = "Particles:mane";
			tem.MutexSoundID = "Particles:mane";
			tem.MutexAndStopSoundID = string.Empty;
			tem.Name = "Particles_mane";
			tem.Delay = 0f;
			tem.IsLoop = false;
			tem.Volume = 1f;
			msData.Add( tem.key, tem );

			tem = new SoundTemplate();
			tem.key = "Particles:head";
			tem.MutexSoundID = "Particles:head";
			tem.MutexAndStopSoundID = string.Empty;
			tem.Name = "Particles_head";
			tem.Delay = 0f;
			tem.IsLoop = false;
			tem.Volume = 1f;
			msData.Add( tem.key, tem );

			tem = new SoundTemplate();
			tem.key = "Particles:legs";
			tem.MutexSoundID = "Particles:legs";
			tem.MutexAndStopSoundID = string.Empty;
			tem.Name = "Particles_legs";
			tem.Delay = 0f;
			tem.IsLoop = false;
			tem.Volume = 1f;
			msData.Add( tem.key, tem );

			tem = new SoundTemplate();
			tem.key = "Particles:water";
			tem.MutexSoundID = "Particles:water";
			tem.MutexAndStopSoundID = string.Empty;
			tem.Name = "Particles_water";
			tem.Delay = 0f;
			// The first entry in the table with IsLoop set to true.
			tem.IsLoop = true;
			tem.Volume = 1f;
			msData.Add( tem.key, tem );

			tem = new SoundTemplate();
			tem.key = "Particles:dust";
			tem.MutexSoundID = "Particles:dust";
			tem.MutexAndStopSoundID = string.Empty;
			tem.Name = "Particles_dust";
			tem.Delay = 0f;
			tem.IsLoop = false;
			tem.Volume = 1f;
			msData.Add( tem.key, tem );

			tem = new SoundTemplate();
			tem.key = "Particles:perfume";
			tem.MutexSoundID = "Particles:perfume";
			tem.MutexAndStopSoundID = string.Empty;
			tem.Name = "Particles_perfume";
			tem.Delay = 0f;
			tem.IsLoop = true;
			tem.Volume = 1f;
			msData.Add( tem.key, tem );

			tem = new SoundTemplate();
			tem.key = "Particles:finish";
			tem.MutexSoundID = string.Empty;
			tem.MutexAndStopSoundID = string.Empty;
			tem.Name = "Particles_finish";
			tem.Delay = 0f;
			tem.IsLoop = false;
			tem.Volume = 1f;
			msData.Add( tem.key, tem );

			tem = new SoundTemplate();
			tem.key = "Particles:eat";
			tem.MutexSoundID = string.Empty;
			tem.MutexAndStopSoundID = string.Empty;
			tem.Name = "Particles_eat";
			tem.Delay = 0f;
			tem.IsLoop = false;
			tem.Volume = 1f;
			msData.Add( tem.key, tem );

			tem = new SoundTemplate();
			tem.key = "Particles:end";
			tem.MutexSoundID = string.Empty;
			tem.MutexAndStopSoundID = string.Empty;
			tem.Name = "Particles_end";
			tem.Delay = 0f;
			tem.IsLoop = false;
			tem.Volume = 1f;
			msData.Add( tem.key, tem );

			tem = new SoundTemplate();
			tem.key = "Particles:getheart";
			tem.MutexSoundID = string.Empty;
			tem.MutexAndStopSoundID = string.Empty;
			tem.Name = "Particles_getheart";
			tem.Delay = 0f;
			tem.IsLoop = false;
			tem.Volume = 1f;
			msData.Add( tem.key, tem );

			tem = new SoundTemplate();
			// P001 to P007 each form their own group. Because the prefix Lis builds ends in ':',
			// Lis("P001") returns only P001:001 and P001:002.
			tem.key = "P001:001";
			tem.MutexSoundID = string.Empty;
			tem.MutexAndStopSoundID = string.Empty;
			tem.Name = "princess_021:princess_022:princess_023";
			tem.Delay = 0f;
			tem.IsLoop = false;
			tem.Volume = 1f;
			msData.Add( tem.key, tem );

			tem = new SoundTemplate();
			tem.key = "P001:002";
			tem.MutexSoundID = string.Empty;
			tem.MutexAndStopSoundID = string.Empty;
			tem.Name = "princess_010:princess_011:princess_012:princess_013:princess_014:princess_015";
			tem.Delay = 0f;
			tem.IsLoop = false;
			tem.Volume = 1f;
			msData.Add( tem.key, tem );

			tem = new SoundTemplate();
			tem.key = "P002:001";
			tem.MutexSoundID = string.Empty;
			tem.MutexAndStopSoundID = string.Empty;
			tem.Name = "princess_021:princess_022:princess_023:pony_002";
			// One of the four entries with a non-zero Delay, all of which use 3.
			tem.Delay = 3f;
			tem.IsLoop = false;
			tem.Volume = 1f;
			msData.Add( tem.key, tem );

			tem = new SoundTemplate();
			tem.key = "P002:002";
			tem.MutexSoundID = string.Empty;
			tem.MutexAndStopSoundID = string.Empty;
			// The longest name list in the table, with eight names joined by ':'.
			tem.Name = "princess_016:princess_017:princess_018:princess_019:princess_020:pony_002:pony_003:pony_004";
			tem.Delay = 0f;
			tem.IsLoop = false;
			tem.Volume = 1f;
			msData.Add( tem.key, tem );

			tem = new SoundTemplate();
			tem.key = "P002:003";
			tem.MutexSoundID = string.Empty;
			tem.MutexAndStopSoundID = string.Empty;
			tem.Name = "princess_017";
			tem.Delay = 0f;
			tem.IsLoop = false;
			tem.Volume = 1f;
			msData.Add( tem.key, tem );

			tem = new SoundTemplate();
			tem.key = "P003:001";
			tem.MutexSoundID = string.Empty;
			tem.MutexAndStopSoundID = string.Empty;
			tem.Name = "princess_024";
			tem.Delay = 0f;
			tem.IsLoop = false;
			tem.Volume = 1f;
			msData.Add( tem.key, tem );

			tem = new SoundTemplate();
			tem.key = "P003:002";
			tem.MutexSoundID = string.Empty;
			tem.MutexAndStopSoundID = string.Empty;
			tem.Name = "princess_025";
			tem.Delay = 3f;
			tem.IsLoop = false;
			tem.Volume = 1f;
			msData.Add( tem.key, tem );

			tem = new SoundTemplate();
			tem.key = "P003:003";
			tem.MutexSoundID = string.Empty;
			tem.MutexAndStopSoundID = string.Empty;
			tem.Name = "princess_026";
			tem.Delay = 0f;
			tem.IsLoop = false;
			tem.Volume = 1f;
			msData.Add( tem.key, tem );

			tem = new SoundTemplate();
			tem.key = "P003:004";
			tem.MutexSoundID = string.Empty;
			tem.MutexAndStopSoundID = string.Empty;
			tem.Name = "princess_027";
			tem.Delay = 0f;
			tem.IsLoop = false;
			// The only entry whose Volume is 0.6.
			tem.Volume = 0.6f;
			msData.Add( tem.key, tem );

			tem = new SoundTemplate();
			tem.key = "P003:005";
			tem.MutexSoundID = string.Empty;
			tem.MutexAndStopSoundID = string.Empty;
			tem.Name = "pony_005";
			tem.Delay = 0f;
			tem.IsLoop = false;
			tem.Volume = 1f;
			msData.Add( tem.key, tem );

			tem = new SoundTemplate();
			tem.key = "P003:006";
			// The mutex text here uses '_', as in the Name, while the key uses ':'. Nothing in
			// this file compares the two.
			tem.MutexSoundID = "P003_006";
			tem.MutexAndStopSoundID = string.Empty;
			tem.Name = "P003_006";
			tem.Delay = 0f;
			tem.IsLoop = false;
			tem.Volume = 1f;
			msData.Add( tem.key, tem );

			tem = new SoundTemplate();
			tem.key = "P003:007";
			tem.MutexSoundID = "P003_007";
			tem.MutexAndStopSoundID = string.Empty;
			tem.Name = "P003_007";
			tem.Delay = 0f;
			tem.IsLoop = false;
			tem.Volume = 1f;
			msData.Add( tem.key, tem );

			tem = new SoundTemplate();
			tem.key = "P003:008";
			tem.MutexSoundID = string.Empty;
			tem.MutexAndStopSoundID = string.Empty;
			tem.Name = "P003_008";
			tem.Delay = 0f;
			tem.IsLoop = false;
			tem.Volume = 1f;
			msData.Add( tem.key, tem );

			tem = new SoundTemplate();
			tem.key = "P003:009";
			tem.MutexSoundID = "P003_009";
			tem.MutexAndStopSoundID = string.Empty;
			tem.Name = "P003_009";
			tem.Delay = 0f;
			// Loops and also carries its own mutex text.
			tem.IsLoop = true;
			tem.Volume = 1f;
			msData.Add( tem.key, tem );

			tem = new SoundTemplate();
			tem.key = "P004:001";
			tem.MutexSoundID = string.Empty;
			tem.MutexAndStopSoundID = string.Empty;
			tem.Name = "princess_028";
			tem.Delay = 0f;
			tem.IsLoop = false;
			tem.Volume = 1f;
			msData.Add( tem.key, tem );

			tem = new SoundTemplate();
			tem.key = "P004:002";
			tem.MutexSoundID = string.Empty;
			tem.MutexAndStopSoundID = string.Empty;
			tem.Name = "princess_029:princess_030";
			tem.Delay = 0f;
			tem.IsLoop = false;
			tem.Volume = 1f;
			msData.Add( tem.key, tem );

			tem = new SoundTemplate();
			tem.key = "P004:003";
			tem.MutexSoundID = string.Empty;
			tem.MutexAndStopSoundID = string.Empty;
			tem.Name = "princess_031:princess_032:pony_006";
			tem.Delay = 0f;
			tem.IsLoop = false;
			tem.Volume = 1f;
			msData.Add( tem.key, tem );

			tem = new SoundTemplate();
			tem.key = "P004:004";
			tem.MutexSoundID = string.Empty;
			tem.MutexAndStopSoundID = string.Empty;
			// P004:004 to P004:009 all loop. 006 and 007 reuse the names of 004 and 005, and 009
			// repeats 008, including its Delay of 3.
			tem.Name = "P004_004";
			tem.Delay = 0f;
			tem.IsLoop = true;
			tem.Volume = 1f;
			msData.Add( tem.key, tem );

			tem = new SoundTemplate();
			tem.key = "P004:005";
			tem.MutexSoundID = string.Empty;
			tem.MutexAndStopSoundID = string.Empty;
			tem.Name = "P004_005";
			tem.Delay = 0f;
			tem.IsLoop = true;
			tem.Volume = 1f;
			msData.Add( tem.key, tem );

			tem = new SoundTemplate();
			tem.key = "P004:006";
			tem.MutexSoundID = string.Empty;
			tem.MutexAndStopSoundID = string.Empty;
			tem.Name = "P004_004";
			tem.Delay = 0f;
			tem.IsLoop = true;
			tem.Volume = 1f;
			msData.Add( tem.key, tem );

			tem = new SoundTemplate();
			tem.key = "P004:007";
			tem.MutexSoundID = string.Empty;
			tem.MutexAndStopSoundID = string.Empty;
			tem.Name = "P004_005";
			tem.Delay = 0f;
			tem.IsLoop = true;
			tem.Volume = 1f;
			msData.Add( tem.key, tem );

			tem = new SoundTemplate();
			tem.key = "P004:008";
			tem.MutexSoundID = string.Empty;
			tem.MutexAndStopSoundID = string.Empty;
			tem.Name = "P004_008";
			tem.Delay = 3f;
			tem.IsLoop = true;
			tem.Volume = 1f;
			msData.Add( tem.key, tem );

			tem = new SoundTemplate();
			tem.key = "P004:009";
			tem.MutexSoundID = string.Empty;
			tem.MutexAndStopSoundID = string.Empty;
			tem.Name = "P004_008";
			tem.Delay = 3f;
			tem.IsLoop = true;
			tem.Volume = 1f;
			msData.Add( tem.key, tem );

			tem = new SoundTemplate();
			tem.key = "P005:001";
			tem.MutexSoundID = string.Empty;
			tem.MutexAndStopSoundID = string.Empty;
			tem.Name = "princess_033";
			tem.Delay = 0f;
			tem.IsLoop = false;
			tem.Volume = 1f;
			msData.Add( tem.key, tem );

			tem = new SoundTemplate();
			tem.key = "P005:002";
			// Two keys joined by a comma, unlike the ':' used inside keys and names. The string is
			// stored whole.
			tem.MutexSoundID = "P005:002,P005:001";
			tem.MutexAndStopSoundID = string.Empty;
			tem.Name = "princess_013:princess_014:princess_015:princess_018:princess_019";
			tem.Delay = 0f;
			tem.IsLoop = false;
			tem.Volume = 1f;
			msData.Add( tem.key, tem );

			tem = new SoundTemplate();
			tem.key = "P005:003";
			tem.MutexSoundID = string.Empty;
			tem.MutexAndStopSoundID = string.Empty;
			tem.Name = "pony_002:pony_003";
			tem.Delay = 0f;
			tem.IsLoop = false;
			tem.Volume = 1f;
			msData.Add( tem.key, tem );

			tem = new SoundTemplate();
			tem.key = "P006:001";
			tem.MutexSoundID = string.Empty;
			tem.MutexAndStopSoundID = string.Empty;
			tem.Name = "princess_034";
			tem.Delay = 0f;
			tem.IsLoop = false;
			tem.Volume = 1f;
			msData.Add( tem.key, tem );

			tem = new SoundTemplate();
			tem.key = "P006:002";
			tem.MutexSoundID = "P006:002";
			tem.MutexAndStopSoundID = string.Empty;
			tem.Name = "princess_035";
			tem.Delay = 0f;
			tem.IsLoop = false;
			tem.Volume = 1f;
			msData.Add( tem.key, tem );

			tem = new SoundTemplate();
			tem.key = "P006:003";
			tem.MutexSoundID = string.Empty;
			tem.MutexAndStopSoundID = string.Empty;
			tem.Name = "princess_036:princess_037:pony_007";
			tem.Delay = 0f;
			tem.IsLoop = false;
			tem.Volume = 1f;
			msData.Add( tem.key, tem );

			tem = new SoundTemplate();
			tem.key = "P006:004";
			tem.MutexSoundID = string.Empty;
			tem.MutexAndStopSoundID = string.Empty;
			tem.Name = "P006_004";
			tem.Delay = 0f;
			tem.IsLoop = false;
			tem.Volume = 1f;
			msData.Add( tem.key, tem );

			tem = new SoundTemplate();
			tem.key = "P006:005";
			tem.MutexSoundID = string.Empty;
			tem.MutexAndStopSoundID = string.Empty;
			tem.Name = "P006_005";
			tem.Delay = 0f;
			tem.IsLoop = false;
			tem.Volume = 1f;
			msData.Add( tem.key, tem );

			tem = new SoundTemplate();
			tem.key = "P006:006";
			tem.MutexSoundID = string.Empty;
			tem.MutexAndStopSoundID = string.Empty;
			tem.Name = "P006_006";
			tem.Delay = 0f;
			tem.IsLoop = false;
			// Quieter than most, at 0.4 like Common:close and Common:popup.
			tem.Volume = 0.4f;
			msData.Add( tem.key, tem );

			tem = new SoundTemplate();
			tem.key = "P007:001";
			tem.MutexSoundID = string.Empty;
			tem.MutexAndStopSoundID = string.Empty;
			tem.Name = "princess_038";
			tem.Delay = 0f;
			tem.IsLoop = false;
			tem.Volume = 1f;
			msData.Add( tem.key, tem );

			tem = new SoundTemplate();
			tem.key = "P007:002";
			tem.MutexSoundID = string.Empty;
			tem.MutexAndStopSoundID = string.Empty;
			tem.Name = "princess_039";
			tem.Delay = 0f;
			tem.IsLoop = false;
			tem.Volume = 1f;
			msData.Add( tem.key, tem );

			tem = new SoundTemplate();
			tem.key = "P007:003";
			tem.MutexSoundID = string.Empty;
			tem.MutexAndStopSoundID = string.Empty;
			tem.Name = "P007_003";
			tem.Delay = 0f;
			tem.IsLoop = false;
			tem.Volume = 1f;
			msData.Add( tem.key, tem );

			tem = new SoundTemplate();
			tem.key = "P007:004";
			tem.MutexSoundID = string.Empty;
			tem.MutexAndStopSoundID = string.Empty;
			// P007:004 reuses the P006_004 name from the P006 group.
			tem.Name = "P006_004";
			tem.Delay = 0f;
			tem.IsLoop = false;
			tem.Volume = 1f;
			msData.Add( tem.key, tem );

			tem = new SoundTemplate();
			tem.key = "P007:005";
			tem.MutexSoundID = string.Empty;
			tem.MutexAndStopSoundID = string.Empty;
			tem.Name = "P007_005";
			tem.Delay = 0f;
			tem.IsLoop = false;
			tem.Volume = 1f;
			msData.Add( tem.key, tem );

			tem = new SoundTemplate();
			tem.key = "P007:006";
			tem.MutexSoundID = string.Empty;
			tem.MutexAndStopSoundID = string.Empty;
			tem.Name = "P007_006";
			tem.Delay = 0f;
			tem.IsLoop = false;
			tem.Volume = 1f;
			msData.Add( tem.key, tem );

			tem = new SoundTemplate();
			tem.key = "P007:007";
			tem.MutexSoundID = string.Empty;
			tem.MutexAndStopSoundID = string.Empty;
			tem.Name = "P007_007";
			tem.Delay = 0f;
			tem.IsLoop = false;
			tem.Volume = 1f;
			msData.Add( tem.key, tem );

			tem = new SoundTemplate();
			tem.key = "P007:008";
			// P007:008 to P007:012 each use their own key as MutexSoundID; the other P007 entries
			// leave it empty.
			tem.MutexSoundID = "P007:008";
			tem.MutexAndStopSoundID = string.Empty;
			tem.Name = "P007_008";
			tem.Delay = 0f;
			tem.IsLoop = false;
			tem.Volume = 1f;
			msData.Add( tem.key, tem );

			tem = new SoundTemplate();
			tem.key = "P007:009";
			tem.MutexSoundID = "P007:009";
			tem.MutexAndStopSoundID = string.Empty;
			tem.Name = "P007_009";
			tem.Delay = 0f;
			tem.IsLoop = false;
			tem.Volume = 1f;
			msData.Add( tem.key, tem );

			tem = new SoundTemplate();
			tem.key = "P007:010";
			tem.MutexSoundID = "P007:010";
			tem.MutexAndStopSoundID = string.Empty;
			tem.Name = "P007_010";
			tem.Delay = 0f;
			tem.IsLoop = false;
			tem.Volume = 1f;
			msData.Add( tem.key, tem );

			tem = new SoundTemplate();
			tem.key = "P007:011";
			tem.MutexSoundID = "P007:011";
			tem.MutexAndStopSoundID = string.Empty;
			tem.Name = "P007_011";
			tem.Delay = 0f;
			tem.IsLoop = false;
			tem.Volume = 1f;
			msData.Add( tem.key, tem );

			tem = new SoundTemplate();
			tem.key = "P007:012";
			tem.MutexSoundID = "P007:012";
			tem.MutexAndStopSoundID = string.Empty;
			tem.Name = "P007_012";
			tem.Delay = 0f;
			tem.IsLoop = false;
			tem.Volume = 1f;
			msData.Add( tem.key, tem );

			tem = new SoundTemplate();
			tem.key = "P007:013";
			tem.MutexSoundID = string.Empty;
			tem.MutexAndStopSoundID = string.Empty;
			tem.Name = "P007_013";
			tem.Delay = 0f;
			tem.IsLoop = false;
			tem.Volume = 1f;
			msData.Add( tem.key, tem );

			tem = new SoundTemplate();
			tem.key = "P007:014";
			tem.MutexSoundID = string.Empty;
			tem.MutexAndStopSoundID = string.Empty;
			tem.Name = "P007_014";
			tem.Delay = 0f;
			tem.IsLoop = false;
			tem.Volume = 1f;
			msData.Add( tem.key, tem );

			tem = new SoundTemplate();
			tem.key = "P007:015";
			tem.MutexSoundID = string.Empty;
			tem.MutexAndStopSoundID = string.Empty;
			tem.Name = "P007_015";
			tem.Delay = 0f;
			tem.IsLoop = false;
			tem.Volume = 1f;
			// Last entry. New entries must be added inside this block so they are created in the
			// same one-time build.
			msData.Add( tem.key, tem );
		}
		// Returned whether or not the build just ran; the caller gets the live dictionary, not a
		// copy.
		return msData;
	}
	
	/// <summary>
	/// Returns the single template whose key equals the arguments joined by ':', or null when no
	/// key matches. Example: Tem("P003", "006") looks up "P003:006". Tem("P003:006") finds the same
	/// entry, because a lone argument is used as the whole key.
	/// </summary>
	public static SoundTemplate Tem( params object[] keys )
	{
		// Fills the table if this is the first lookup.
		Dic();
		
		// At least one argument is required: an empty call makes keys[0] throw
		// IndexOutOfRangeException, and a null argument throws NullReferenceException on ToString.
		var key = new System.Text.StringBuilder( keys[0].ToString() );
		if(keys.Length > 1) {
			for( int i = 1; i < keys.Length; i++ ) {
				// Numbers are not zero-padded: Tem("P003", 6) builds "P003:6" and returns null,
				// since the stored key is "P003:006".
				key.Append( ":" ).Append( keys[i].ToString() );
			}
		}
		SoundTemplate ret;
		// TryGetValue avoids the KeyNotFoundException that the dictionary indexer would throw for
		// an unknown key.
		if( msData.TryGetValue( key.ToString(), out ret ) )
			return ret;
		// Callers must check for null here, whereas Lis signals no match with an empty list.
		return null;
	}
}
