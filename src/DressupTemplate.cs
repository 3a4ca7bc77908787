/*
 * Builds and serves a fixed, in-memory catalogue of dress-up rows. Each row is a bundle of six
 * strings: a lookup key, a category, an adjustment string, one or more resource paths, and
 * matching lists of effect anchors and effect resources. The static table is filled lazily on the
 * first call to Dic(). Lis() and Tem() both call Dic() first, so callers need no separate setup
 * step. Tem() joins its arguments with colons and does one exact dictionary lookup, returning null
 * on a miss. Lis() builds a colon-terminated prefix from its arguments and returns every row whose
 * key, plus a trailing colon, starts with it. All three methods hand back the shared instances,
 * not copies.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Text;
/// <summary>
/// One catalogue row. Instances are plain mutable holders, and within this class only Dic() creates
/// them. The same objects are handed to every caller of Lis(), Tem() and Dic(), so writing to a
/// field of a returned instance changes what every later lookup sees. The class has no constructor
/// logic, so a fresh instance has all six fields null until they are assigned.
/// </summary>
public class DressupTemplate
{
	/// <summary>
	/// Lookup key, such as "Hair_05". Dic() stores each row under the value this field holds when
	/// the row is added, so the dictionary key and the field agree after filling. Reassigning the
	/// field later does not move the row to a new key. Most keys in the table put an underscore
	/// before the number, a few male rows put nothing there, and none contains a colon. The missing
	/// colon decides how Lis() and Tem() match.
	/// </summary>
	public  string key;
	/// <summary>
	/// Category name, such as "Brow" or "HorseCoat". Some groups share one value across different
	/// key prefixes: both the "Dress_" and the "RideDress_" rows carry "Dress". The horse rows use
	/// names like "Head" or "Leg", which differ from their "Horsehead_" and "Horseleg_" keys.
	/// Neither Lis() nor Tem() reads this field, so filtering by category has to be done by the
	/// caller over the rows it gets back.
	/// </summary>
	public  string Type;
	/// <summary>
	/// Extra adjustment text whose shape depends on the category. It is empty for most rows, a
	/// parenthesised three-number string such as "(1.3, 1.3, 1.3)" for dresses, and a two-digit
	/// suffix such as "_07" for crowns. Nothing in this class parses it, so any reader must handle
	/// all three shapes, including the empty string.
	/// </summary>
	public  string LocationAdjust;
	/// <summary>
	/// Resource name or names. Most rows hold one path under a resource folder, and some hold a
	/// bare name with no folder. Skin and bracelet rows hold two comma-separated paths, and makeup
	/// rows hold eleven comma-separated bare names. A caller splitting on commas therefore gets one
	/// part for a plain row, two for a skin row and eleven for a makeup row.
	/// </summary>
	public  string ResName;
	/// <summary>
	/// Name or names of the anchor points for the effect. Where several are listed they are
	/// comma-separated and line up by position with EffectName: a glove row gives two anchors and
	/// two effect names, and a horse leg row gives four and four. This field is empty on every
	/// eyeline, eyeshadow, blusher, lipstick and lipgloss row, and on the seven male rows.
	/// </summary>
	public  string EffectPoint;
	/// <summary>
	/// Effect resource path or paths, comma-separated in the same order as EffectPoint. It can be
	/// filled while EffectPoint is empty. The "_21" rows of the eyeline, eyeshadow, blusher,
	/// lipstick and lipgloss groups name a clean effect with no anchor, so a caller cannot assume
	/// the two fields are both empty or both filled.
	/// </summary>
	public  string EffectName;

	/// <summary>
	/// Shared table of every row, keyed by the row's key. Being static, one table serves the whole
	/// process. It starts empty and is filled by Dic(). Being protected, it can be read or changed
	/// directly by subclasses without going through the one-time fill check in Dic().
	/// </summary>
	protected static Dictionary<string ,DressupTemplate> msData = new Dictionary<string ,DressupTemplate>();
	/// <summary>
	/// Set to true at the start of the first fill, so the filling block in Dic() runs once. Nothing
	/// in this class ever sets it back to false, so calling Dic() again cannot rebuild the table.
	/// </summary>
	protected static bool msIsInit = false;

	/// <summary>
	/// Returns every row whose key matches a colon-joined prefix built from the arguments. Each
	/// argument becomes text via ToString() followed by a colon, and each key gets a trailing colon
	/// before the StartsWith test. The colon therefore acts as a segment boundary: "Hair" cannot
	/// match "Hair_01", because "Hair_01:" does not start with "Hair:".
	/// </summary>
	public static List<DressupTemplate> Lis(params object[] keys)
	{
		// Fills the table before it is scanned. Without this call, a Lis() made before any Dic()
		// or Tem() would loop over an empty dictionary and return an empty list.
		DressupTemplate.Dic();
		// Starting from string.Empty rather than null keeps the zero-argument case defined. With
		// no arguments the loop below adds nothing, and the empty prefix goes straight to the
		// StartsWith test, where it matches every key.
		string k =string.Empty;
		// Builds the prefix: Lis("Brow_03") gives "Brow_03:", and Lis("a", 2) gives "a:2:". A null
		// element throws a NullReferenceException at n.ToString(), and a null array throws as soon
		// as the foreach starts.
		foreach(object n in keys){ k+=n.ToString()+":";}
		// A new list on every call, so a caller may sort, trim or add to it without touching the
		// shared table. The rows inside are still the shared instances.
		List<DressupTemplate> l =new List<DressupTemplate>();
		// Tests every row in turn, so each call costs one pass over the whole table. With no
		// arguments, every row matches. With one argument such as "Shoes_04", the prefix
		// "Shoes_04:" matches only the key "Shoes_04", so the result holds at most one row. With
		// two or more arguments the prefix has an inner colon that no current key contains, so the
		// list is empty. StartsWith(string) compares using the current culture.
		foreach(KeyValuePair<string ,DressupTemplate> p in msData){ if((p.Key.ToString()+":").StartsWith(k)){l.Add(p.Value);}}
		// The rows come in the dictionary's enumeration order. Dictionary does not promise this
		// matches the order the rows were added in.
		return l;
	}
	/// <summary>
	/// Returns the shared table, filling it on the first call. Each row is created, has all six
	/// fields set and is added under its own key in a single statement, with the statements grouped
	/// by category. The returned object is the live table, not a copy, so a caller that adds,
	/// removes or replaces entries changes what Lis() and Tem() see from then on.
	/// </summary>
	public static Dictionary<string ,DressupTemplate> Dic()
	{
		// Only the first call takes this branch; later calls skip straight to the return with the
		// filled table.
		if(!msIsInit)
		{
			// The flag is raised before any row is added. Dictionary.Add throws ArgumentException
			// when a key is already present, so every key added below must be unique. If an Add
			// did throw, the flag would stay true, and later calls would return whatever rows were
			// added up to that point without trying again.
			msIsInit = true ;
			// Skin rows carry two comma-separated texture paths, one with "body" and one with
			// "head" in its file name. They use anchor "Epos1" with the makeupface01 effect, the
			// same anchor and effect as the brow, eyes and eyelash rows below. The variable m is
			// pointed at a new instance before each row is filled, so no two keys share an object.
			DressupTemplate m = new DressupTemplate(); m.key = "Skin_01"; m.Type ="Skin"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/princess_01_body_d,Entities/Character/Texture/princess_01_head_d"; m.EffectPoint="Epos1"; m.EffectName="Particles/p001/makeupface01"; msData.Add(m.key, m);
			// Tem("Skin_02") returns this row, and splitting its ResName on the comma gives the
			// princess_02 body path at index 0 and the head path at index 1. Lis("Skin_02")
			// returns a one-row list holding the same instance.
			m = new DressupTemplate(); m.key = "Skin_02"; m.Type ="Skin"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/princess_02_body_d,Entities/Character/Texture/princess_02_head_d"; m.EffectPoint="Epos1"; m.EffectName="Particles/p001/makeupface01"; msData.Add(m.key, m);
			// Here the number in the key and the number in the texture names part ways: Skin_03
			// points at the princess_04 textures, and Skin_04 on the next line points at
			// princess_03. ResName, not the key number, is what names the texture.
			m = new DressupTemplate(); m.key = "Skin_03"; m.Type ="Skin"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/princess_04_body_d,Entities/Character/Texture/princess_04_head_d"; m.EffectPoint="Epos1"; m.EffectName="Particles/p001/makeupface01"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Skin_04"; m.Type ="Skin"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/princess_03_body_d,Entities/Character/Texture/princess_03_head_d"; m.EffectPoint="Epos1"; m.EffectName="Particles/p001/makeupface01"; msData.Add(m.key, m);
			// Twenty brow rows, Brow_01 to Brow_20. Each names one material path under the
			// Materials folder, numbered like its key. All share anchor Epos1 and the makeupface01
			// effect, and LocationAdjust is empty for every one of them.
			m = new DressupTemplate(); m.key = "Brow_01"; m.Type ="Brow"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/brow_01"; m.EffectPoint="Epos1"; m.EffectName="Particles/p001/makeupface01"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Brow_02"; m.Type ="Brow"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/brow_02"; m.EffectPoint="Epos1"; m.EffectName="Particles/p001/makeupface01"; msData.Add(m.key, m);
			// Brow_03 traced through Lis(): Lis("Brow_03") builds "Brow_03:" and keeps this row,
			// since "Brow_03:" starts with itself. Lis("Brow_03 "), with a trailing space, builds
			// "Brow_03 :" and finds nothing, because no step trims the arguments.
			m = new DressupTemplate(); m.key = "Brow_03"; m.Type ="Brow"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/brow_03"; m.EffectPoint="Epos1"; m.EffectName="Particles/p001/makeupface01"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Brow_04"; m.Type ="Brow"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/brow_04"; m.EffectPoint="Epos1"; m.EffectName="Particles/p001/makeupface01"; msData.Add(m.key, m);
			// Tem("Brow_05") looks up the exact text "Brow_05" and returns this row. Tem("Brow",
			// "05") instead looks up "Brow:05", which is not a key, and returns null.
			m = new DressupTemplate(); m.key = "Brow_05"; m.Type ="Brow"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/brow_05"; m.EffectPoint="Epos1"; m.EffectName="Particles/p001/makeupface01"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Brow_06"; m.Type ="Brow"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/brow_06"; m.EffectPoint="Epos1"; m.EffectName="Particles/p001/makeupface01"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Brow_07"; m.Type ="Brow"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/brow_07"; m.EffectPoint="Epos1"; m.EffectName="Particles/p001/makeupface01"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Brow_08"; m.Type ="Brow"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/brow_08"; m.EffectPoint="Epos1"; m.EffectName="Particles/p001/makeupface01"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Brow_09"; m.Type ="Brow"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/brow_09"; m.EffectPoint="Epos1"; m.EffectName="Particles/p001/makeupface01"; msData.Add(m.key, m);
			// Lis("Brow_10") gives a one-row list holding this row. Lis("Brow_1") gives an empty
			// list, not the ten rows from Brow_10 to Brow_19, because the prefix "Brow_1:" ends in
			// a colon and "Brow_10:" does not start with it.
			m = new DressupTemplate(); m.key = "Brow_10"; m.Type ="Brow"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/brow_10"; m.EffectPoint="Epos1"; m.EffectName="Particles/p001/makeupface01"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Brow_11"; m.Type ="Brow"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/brow_11"; m.EffectPoint="Epos1"; m.EffectName="Particles/p001/makeupface01"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Brow_12"; m.Type ="Brow"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/brow_12"; m.EffectPoint="Epos1"; m.EffectName="Particles/p001/makeupface01"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Brow_13"; m.Type ="Brow"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/brow_13"; m.EffectPoint="Epos1"; m.EffectName="Particles/p001/makeupface01"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Brow_14"; m.Type ="Brow"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/brow_14"; m.EffectPoint="Epos1"; m.EffectName="Particles/p001/makeupface01"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Brow_15"; m.Type ="Brow"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/brow_15"; m.EffectPoint="Epos1"; m.EffectName="Particles/p001/makeupface01"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Brow_16"; m.Type ="Brow"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/brow_16"; m.EffectPoint="Epos1"; m.EffectName="Particles/p001/makeupface01"; msData.Add(m.key, m);
			// Tem("Brow_17") and Dic()["Brow_17"] both reach this same instance. For a key that is
			// absent, the indexer form throws KeyNotFoundException, while Tem() returns null.
			m = new DressupTemplate(); m.key = "Brow_17"; m.Type ="Brow"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/brow_17"; m.EffectPoint="Epos1"; m.EffectName="Particles/p001/makeupface01"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Brow_18"; m.Type ="Brow"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/brow_18"; m.EffectPoint="Epos1"; m.EffectName="Particles/p001/makeupface01"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Brow_19"; m.Type ="Brow"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/brow_19"; m.EffectPoint="Epos1"; m.EffectName="Particles/p001/makeupface01"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Brow_20"; m.Type ="Brow"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/brow_20"; m.EffectPoint="Epos1"; m.EffectName="Particles/p001/makeupface01"; msData.Add(m.key, m);
			// Twenty eye rows, each naming a material path numbered like its key, again with
			// anchor Epos1 and the makeupface01 effect. The horse eye rows near the end of the
			// table point at these same twenty material paths.
			m = new DressupTemplate(); m.key = "Eyes_01"; m.Type ="Eyes"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/eyes_01"; m.EffectPoint="Epos1"; m.EffectName="Particles/p001/makeupface01"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Eyes_02"; m.Type ="Eyes"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/eyes_02"; m.EffectPoint="Epos1"; m.EffectName="Particles/p001/makeupface01"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Eyes_03"; m.Type ="Eyes"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/eyes_03"; m.EffectPoint="Epos1"; m.EffectName="Particles/p001/makeupface01"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Eyes_04"; m.Type ="Eyes"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/eyes_04"; m.EffectPoint="Epos1"; m.EffectName="Particles/p001/makeupface01"; msData.Add(m.key, m);
			// Keys below 10 keep a leading zero, so Tem("Eyes_05") finds this row and
			// Tem("Eyes_5") returns null. Passing the number 5 as a second argument does not help
			// either: Tem("Eyes_", 5) builds "Eyes_:5".
			m = new DressupTemplate(); m.key = "Eyes_05"; m.Type ="Eyes"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/eyes_05"; m.EffectPoint="Epos1"; m.EffectName="Particles/p001/makeupface01"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Eyes_06"; m.Type ="Eyes"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/eyes_06"; m.EffectPoint="Epos1"; m.EffectName="Particles/p001/makeupface01"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Eyes_07"; m.Type ="Eyes"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/eyes_07"; m.EffectPoint="Epos1"; m.EffectName="Particles/p001/makeupface01"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Eyes_08"; m.Type ="Eyes"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/eyes_08"; m.EffectPoint="Epos1"; m.EffectName="Particles/p001/makeupface01"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Eyes_09"; m.Type ="Eyes"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/eyes_09"; m.EffectPoint="Epos1"; m.EffectName="Particles/p001/makeupface01"; msData.Add(m.key, m);
			// Tem("Eyes_10") returns this row with the eyes_10 material path. Tem("Horseeyes_10")
			// returns a different row object whose ResName holds the same path text, so changing
			// one row's fields does not affect the other.
			m = new DressupTemplate(); m.key = "Eyes_10"; m.Type ="Eyes"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/eyes_10"; m.EffectPoint="Epos1"; m.EffectName="Particles/p001/makeupface01"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Eyes_11"; m.Type ="Eyes"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/eyes_11"; m.EffectPoint="Epos1"; m.EffectName="Particles/p001/makeupface01"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Eyes_12"; m.Type ="Eyes"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/eyes_12"; m.EffectPoint="Epos1"; m.EffectName="Particles/p001/makeupface01"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Eyes_13"; m.Type ="Eyes"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/eyes_13"; m.EffectPoint="Epos1"; m.EffectName="Particles/p001/makeupface01"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Eyes_14"; m.Type ="Eyes"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/eyes_14"; m.EffectPoint="Epos1"; m.EffectName="Particles/p001/makeupface01"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Eyes_15"; m.Type ="Eyes"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/eyes_15"; m.EffectPoint="Epos1"; m.EffectName="Particles/p001/makeupface01"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Eyes_16"; m.Type ="Eyes"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/eyes_16"; m.EffectPoint="Epos1"; m.EffectName="Particles/p001/makeupface01"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Eyes_17"; m.Type ="Eyes"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/eyes_17"; m.EffectPoint="Epos1"; m.EffectName="Particles/p001/makeupface01"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Eyes_18"; m.Type ="Eyes"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/eyes_18"; m.EffectPoint="Epos1"; m.EffectName="Particles/p001/makeupface01"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Eyes_19"; m.Type ="Eyes"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/eyes_19"; m.EffectPoint="Epos1"; m.EffectName="Particles/p001/makeupface01"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Eyes_20"; m.Type ="Eyes"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/eyes_20"; m.EffectPoint="Epos1"; m.EffectName="Particles/p001/makeupface01"; msData.Add(m.key, m);
			
			// Twenty eyelash rows, numbered 01 to 20, each with a single material path under the
			// Materials folder, anchor Epos1 and the makeupface01 effect. This is the last group
			// to use that anchor and effect pair.
			m = new DressupTemplate(); m.key = "Eyelash_01"; m.Type ="Eyelash"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/eyelash_01"; m.EffectPoint="Epos1"; m.EffectName="Particles/p001/makeupface01"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Eyelash_02"; m.Type ="Eyelash"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/eyelash_02"; m.EffectPoint="Epos1"; m.EffectName="Particles/p001/makeupface01"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Eyelash_03"; m.Type ="Eyelash"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/eyelash_03"; m.EffectPoint="Epos1"; m.EffectName="Particles/p001/makeupface01"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Eyelash_04"; m.Type ="Eyelash"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/eyelash_04"; m.EffectPoint="Epos1"; m.EffectName="Particles/p001/makeupface01"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Eyelash_05"; m.Type ="Eyelash"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/eyelash_05"; m.EffectPoint="Epos1"; m.EffectName="Particles/p001/makeupface01"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Eyelash_06"; m.Type ="Eyelash"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/eyelash_06"; m.EffectPoint="Epos1"; m.EffectName="Particles/p001/makeupface01"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Eyelash_07"; m.Type ="Eyelash"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/eyelash_07"; m.EffectPoint="Epos1"; m.EffectName="Particles/p001/makeupface01"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Eyelash_08"; m.Type ="Eyelash"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/eyelash_08"; m.EffectPoint="Epos1"; m.EffectName="Particles/p001/makeupface01"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Eyelash_09"; m.Type ="Eyelash"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/eyelash_09"; m.EffectPoint="Epos1"; m.EffectName="Particles/p001/makeupface01"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Eyelash_10"; m.Type ="Eyelash"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/eyelash_10"; m.EffectPoint="Epos1"; m.EffectName="Particles/p001/makeupface01"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Eyelash_11"; m.Type ="Eyelash"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/eyelash_11"; m.EffectPoint="Epos1"; m.EffectName="Particles/p001/makeupface01"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Eyelash_12"; m.Type ="Eyelash"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/eyelash_12"; m.EffectPoint="Epos1"; m.EffectName="Particles/p001/makeupface01"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Eyelash_13"; m.Type ="Eyelash"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/eyelash_13"; m.EffectPoint="Epos1"; m.EffectName="Particles/p001/makeupface01"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Eyelash_14"; m.Type ="Eyelash"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/eyelash_14"; m.EffectPoint="Epos1"; m.EffectName="Particles/p001/makeupface01"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Eyelash_15"; m.Type ="Eyelash"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/eyelash_15"; m.EffectPoint="Epos1"; m.EffectName="Particles/p001/makeupface01"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Eyelash_16"; m.Type ="Eyelash"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/eyelash_16"; m.EffectPoint="Epos1"; m.EffectName="Particles/p001/makeupface01"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Eyelash_17"; m.Type ="Eyelash"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/eyelash_17"; m.EffectPoint="Epos1"; m.EffectName="Particles/p001/makeupface01"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Eyelash_18"; m.Type ="Eyelash"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/eyelash_18"; m.EffectPoint="Epos1"; m.EffectName="Particles/p001/makeupface01"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Eyelash_19"; m.Type ="Eyelash"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/eyelash_19"; m.EffectPoint="Epos1"; m.EffectName="Particles/p001/makeupface01"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Eyelash_20"; m.Type ="Eyelash"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/eyelash_20"; m.EffectPoint="Epos1"; m.EffectName="Particles/p001/makeupface01"; msData.Add(m.key, m);
			// Eyeline rows switch to texture paths under the Texture folder ending in "_d". Rows
			// 01 to 20 leave both EffectPoint and EffectName empty, so they carry no anchor and no
			// effect. The group has twenty-one rows rather than twenty.
			m = new DressupTemplate(); m.key = "Eyeline_01"; m.Type ="Eyeline"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/eyeline_01_d"; m.EffectPoint=string.Empty; m.EffectName=string.Empty; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Eyeline_02"; m.Type ="Eyeline"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/eyeline_02_d"; m.EffectPoint=string.Empty; m.EffectName=string.Empty; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Eyeline_03"; m.Type ="Eyeline"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/eyeline_03_d"; m.EffectPoint=string.Empty; m.EffectName=string.Empty; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Eyeline_04"; m.Type ="Eyeline"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/eyeline_04_d"; m.EffectPoint=string.Empty; m.EffectName=string.Empty; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Eyeline_05"; m.Type ="Eyeline"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/eyeline_05_d"; m.EffectPoint=string.Empty; m.EffectName=string.Empty; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Eyeline_06"; m.Type ="Eyeline"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/eyeline_06_d"; m.EffectPoint=string.Empty; m.EffectName=string.Empty; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Eyeline_07"; m.Type ="Eyeline"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/eyeline_07_d"; m.EffectPoint=string.Empty; m.EffectName=string.Empty; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Eyeline_08"; m.Type ="Eyeline"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/eyeline_08_d"; m.EffectPoint=string.Empty; m.EffectName=string.Empty; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Eyeline_09"; m.Type ="Eyeline"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/eyeline_09_d"; m.EffectPoint=string.Empty; m.EffectName=string.Empty; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Eyeline_10"; m.Type ="Eyeline"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/eyeline_10_d"; m.EffectPoint=string.Empty; m.EffectName=string.Empty; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Eyeline_11"; m.Type ="Eyeline"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/eyeline_11_d"; m.EffectPoint=string.Empty; m.EffectName=string.Empty; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Eyeline_12"; m.Type ="Eyeline"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/eyeline_12_d"; m.EffectPoint=string.Empty; m.EffectName=string.Empty; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Eyeline_13"; m.Type ="Eyeline"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/eyeline_13_d"; m.EffectPoint=string.Empty; m.EffectName=string.Empty; msData.Add(m.key, m);
			// EffectPoint and EffectName are empty strings here, not null. A caller that splits
			// either on commas gets an array with one empty element rather than an empty array, so
			// a count of parts alone does not show that there is no effect.
			m = new DressupTemplate(); m.key = "Eyeline_14"; m.Type ="Eyeline"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/eyeline_14_d"; m.EffectPoint=string.Empty; m.EffectName=string.Empty; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Eyeline_15"; m.Type ="Eyeline"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/eyeline_15_d"; m.EffectPoint=string.Empty; m.EffectName=string.Empty; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Eyeline_16"; m.Type ="Eyeline"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/eyeline_16_d"; m.EffectPoint=string.Empty; m.EffectName=string.Empty; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Eyeline_17"; m.Type ="Eyeline"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/eyeline_17_d"; m.EffectPoint=string.Empty; m.EffectName=string.Empty; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Eyeline_18"; m.Type ="Eyeline"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/eyeline_18_d"; m.EffectPoint=string.Empty; m.EffectName=string.Empty; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Eyeline_19"; m.Type ="Eyeline"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/eyeline_19_d"; m.EffectPoint=string.Empty; m.EffectName=string.Empty; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Eyeline_20"; m.Type ="Eyeline"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/eyeline_20_d"; m.EffectPoint=string.Empty; m.EffectName=string.Empty; msData.Add(m.key, m);
			// The twenty-first row points at the shared "clean" texture path and the "clean"
			// effect, with EffectPoint left empty. The same pattern closes the eyeshadow, blusher,
			// lipstick and lipgloss groups, so five rows share this ResName and effect. Each is
			// still its own instance under its own key.
			m = new DressupTemplate(); m.key = "Eyeline_21"; m.Type ="Eyeline"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/clean"; m.EffectPoint=string.Empty; m.EffectName="Particles/p001/clean"; msData.Add(m.key, m);
			// Twenty-one eyeshadow rows laid out like the eyeline group: rows 01 to 20 name a
			// texture path numbered like the key with no anchor or effect, and row 21 is the clean
			// entry.
			m = new DressupTemplate(); m.key = "Eyeshadow_01"; m.Type ="Eyeshadow"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/eyeshadow_01_d"; m.EffectPoint=string.Empty; m.EffectName=string.Empty; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Eyeshadow_02"; m.Type ="Eyeshadow"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/eyeshadow_02_d"; m.EffectPoint=string.Empty; m.EffectName=string.Empty; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Eyeshadow_03"; m.Type ="Eyeshadow"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/eyeshadow_03_d"; m.EffectPoint=string.Empty; m.EffectName=string.Empty; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Eyeshadow_04"; m.Type ="Eyeshadow"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/eyeshadow_04_d"; m.EffectPoint=string.Empty; m.EffectName=string.Empty; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Eyeshadow_05"; m.Type ="Eyeshadow"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/eyeshadow_05_d"; m.EffectPoint=string.Empty; m.EffectName=string.Empty; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Eyeshadow_06"; m.Type ="Eyeshadow"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/eyeshadow_06_d"; m.EffectPoint=string.Empty; m.EffectName=string.Empty; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Eyeshadow_07"; m.Type ="Eyeshadow"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/eyeshadow_07_d"; m.EffectPoint=string.Empty; m.EffectName=string.Empty; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Eyeshadow_08"; m.Type ="Eyeshadow"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/eyeshadow_08_d"; m.EffectPoint=string.Empty; m.EffectName=string.Empty; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Eyeshadow_09"; m.Type ="Eyeshadow"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/eyeshadow_09_d"; m.EffectPoint=string.Empty; m.EffectName=string.Empty; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Eyeshadow_10"; m.Type ="Eyeshadow"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/eyeshadow_10_d"; m.EffectPoint=string.Empty; m.EffectName=string.Empty; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Eyeshadow_11"; m.Type ="Eyeshadow"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/eyeshadow_11_d"; m.EffectPoint=string.Empty; m.EffectName=string.Empty; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Eyeshadow_12"; m.Type ="Eyeshadow"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/eyeshadow_12_d"; m.EffectPoint=string.Empty; m.EffectName=string.Empty; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Eyeshadow_13"; m.Type ="Eyeshadow"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/eyeshadow_13_d"; m.EffectPoint=string.Empty; m.EffectName=string.Empty; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Eyeshadow_14"; m.Type ="Eyeshadow"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/eyeshadow_14_d"; m.EffectPoint=string.Empty; m.EffectName=string.Empty; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Eyeshadow_15"; m.Type ="Eyeshadow"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/eyeshadow_15_d"; m.EffectPoint=string.Empty; m.EffectName=string.Empty; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Eyeshadow_16"; m.Type ="Eyeshadow"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/eyeshadow_16_d"; m.EffectPoint=string.Empty; m.EffectName=string.Empty; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Eyeshadow_17"; m.Type ="Eyeshadow"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/eyeshadow_17_d"; m.EffectPoint=string.Empty; m.EffectName=string.Empty; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Eyeshadow_18"; m.Type ="Eyeshadow"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/eyeshadow_18_d"; m.EffectPoint=string.Empty; m.EffectName=string.Empty; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Eyeshadow_19"; m.Type ="Eyeshadow"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/eyeshadow_19_d"; m.EffectPoint=string.Empty; m.EffectName=string.Empty; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Eyeshadow_20"; m.Type ="Eyeshadow"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/eyeshadow_20_d"; m.EffectPoint=string.Empty; m.EffectName=string.Empty; msData.Add(m.key, m);
			// Tem("Eyeshadow_21") returns this clean row. A caller picking a row by ResName alone
			// could not tell it from Eyeline_21, Blusher_21, Lipstick_21 or Lipgloss_21, since all
			// five hold the same path; the key or Type is what separates them.
			m = new DressupTemplate(); m.key = "Eyeshadow_21"; m.Type ="Eyeshadow"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/clean"; m.EffectPoint=string.Empty; m.EffectName="Particles/p001/clean"; msData.Add(m.key, m);
			// Twenty-one blusher rows in the same layout: numbered textures for 01 to 20, with
			// empty anchor and effect, and a clean row at 21.
			m = new DressupTemplate(); m.key = "Blusher_01"; m.Type ="Blusher"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/blusher_01_d"; m.EffectPoint=string.Empty; m.EffectName=string.Empty; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Blusher_02"; m.Type ="Blusher"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/blusher_02_d"; m.EffectPoint=string.Empty; m.EffectName=string.Empty; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Blusher_03"; m.Type ="Blusher"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/blusher_03_d"; m.EffectPoint=string.Empty; m.EffectName=string.Empty; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Blusher_04"; m.Type ="Blusher"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/blusher_04_d"; m.EffectPoint=string.Empty; m.EffectName=string.Empty; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Blusher_05"; m.Type ="Blusher"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/blusher_05_d"; m.EffectPoint=string.Empty; m.EffectName=string.Empty; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Blusher_06"; m.Type ="Blusher"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/blusher_06_d"; m.EffectPoint=string.Empty; m.EffectName=string.Empty; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Blusher_07"; m.Type ="Blusher"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/blusher_07_d"; m.EffectPoint=string.Empty; m.EffectName=string.Empty; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Blusher_08"; m.Type ="Blusher"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/blusher_08_d"; m.EffectPoint=string.Empty; m.EffectName=string.Empty; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Blusher_09"; m.Type ="Blusher"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/blusher_09_d"; m.EffectPoint=string.Empty; m.EffectName=string.Empty; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Blusher_10"; m.Type ="Blusher"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/blusher_10_d"; m.EffectPoint=string.Empty; m.EffectName=string.Empty; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Blusher_11"; m.Type ="Blusher"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/blusher_11_d"; m.EffectPoint=string.Empty; m.EffectName=string.Empty; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Blusher_12"; m.Type ="Blusher"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/blusher_12_d"; m.EffectPoint=string.Empty; m.EffectName=string.Empty; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Blusher_13"; m.Type ="Blusher"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/blusher_13_d"; m.EffectPoint=string.Empty; m.EffectName=string.Empty; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Blusher_14"; m.Type ="Blusher"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/blusher_14_d"; m.EffectPoint=string.Empty; m.EffectName=string.Empty; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Blusher_15"; m.Type ="Blusher"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/blusher_15_d"; m.EffectPoint=string.Empty; m.EffectName=string.Empty; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Blusher_16"; m.Type ="Blusher"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/blusher_16_d"; m.EffectPoint=string.Empty; m.EffectName=string.Empty; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Blusher_17"; m.Type ="Blusher"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/blusher_17_d"; m.EffectPoint=string.Empty; m.EffectName=string.Empty; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Blusher_18"; m.Type ="Blusher"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/blusher_18_d"; m.EffectPoint=string.Empty; m.EffectName=string.Empty; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Blusher_19"; m.Type ="Blusher"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/blusher_19_d"; m.EffectPoint=string.Empty; m.EffectName=string.Empty; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Blusher_20"; m.Type ="Blusher"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/blusher_20_d"; m.EffectPoint=string.Empty; m.EffectName=string.Empty; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Blusher_21"; m.Type ="Blusher"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/clean"; m.EffectPoint=string.Empty; m.EffectName="Particles/p001/clean"; msData.Add(m.key, m);
			// Twenty-one lipstick rows in the same layout as the blusher group. Each numbered row
			// names a single texture path with no anchor or effect, and row 21 is the clean entry.
			m = new DressupTemplate(); m.key = "Lipstick_01"; m.Type ="Lipstick"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/lipgloss_01_d"; m.EffectPoint=string.Empty; m.EffectName=string.Empty; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Lipstick_02"; m.Type ="Lipstick"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/lipgloss_02_d"; m.EffectPoint=string.Empty; m.EffectName=string.Empty; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Lipstick_03"; m.Type ="Lipstick"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/lipgloss_03_d"; m.EffectPoint=string.Empty; m.EffectName=string.Empty; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Lipstick_04"; m.Type ="Lipstick"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/lipgloss_04_d"; m.EffectPoint=string.Empty; m.EffectName=string.Empty; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Lipstick_05"; m.Type ="Lipstick"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/lipgloss_05_d"; m.EffectPoint=string.Empty; m.EffectName=string.Empty; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Lipstick_06"; m.Type ="Lipstick"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/lipgloss_06_d"; m.EffectPoint=string.Empty; m.EffectName=string.Empty; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Lipstick_07"; m.Type ="Lipstick"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/lipgloss_07_d"; m.EffectPoint=string.Empty; m.EffectName=string.Empty; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Lipstick_08"; m.Type ="Lipstick"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/lipgloss_08_d"; m.EffectPoint=string.Empty; m.EffectName=string.Empty; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Lipstick_09"; m.Type ="Lipstick"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/lipgloss_09_d"; m.EffectPoint=string.Empty; m.EffectName=string.Empty; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Lipstick_10"; m.Type ="Lipstick"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/lipgloss_10_d"; m.EffectPoint=string.Empty; m.EffectName=string.Empty; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Lipstick_11"; m.Type ="Lipstick"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/lipgloss_11_d"; m.EffectPoint=string.Empty; m.EffectName=string.Empty; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Lipstick_12"; m.Type ="Lipstick"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/lipgloss_12_d"; m.EffectPoint=string.Empty; m.EffectName=string.Empty; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Lipstick_13"; m.Type ="Lipstick"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/lipgloss_13_d"; m.EffectPoint=string.Empty; m.EffectName=string.Empty; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Lipstick_14"; m.Type ="Lipstick"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/lipgloss_14_d"; m.EffectPoint=string.Empty; m.EffectName=string.Empty; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Lipstick_15"; m.Type ="Lipstick"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/lipgloss_15_d"; m.EffectPoint=string.Empty; m.EffectName=string.Empty; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Lipstick_16"; m.Type ="Lipstick"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/lipgloss_16_d"; m.EffectPoint=string.Empty; m.EffectName=string.Empty; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Lipstick_17"; m.Type ="Lipstick"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/lipgloss_17_d"; m.EffectPoint=string.Empty; m.EffectName=string.Empty; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Lipstick_18"; m.Type ="Lipstick"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/lipgloss_18_d"; m.EffectPoint=string.Empty; m.EffectName=string.Empty; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Lipstick_19"; m.Type ="Lipstick"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/lipgloss_19_d"; m.EffectPoint=string.Empty; m.EffectName=string.Empty; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Lipstick_20"; m.Type ="Lipstick"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/lipgloss_20_d"; m.EffectPoint=string.Empty; m.EffectName=string.Empty; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Lipstick_21"; m.Type ="Lipstick"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/clean"; m.EffectPoint=string.Empty; m.EffectName="Particles/p001/clean"; msData.Add(m.key, m);
			// Twenty-one lipgloss rows in the same layout, with row 21 again pointing at the clean
			// texture and clean effect and an empty anchor.
			m = new DressupTemplate(); m.key = "Lipgloss_01"; m.Type ="Lipgloss"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/lipstick_01_d"; m.EffectPoint=string.Empty; m.EffectName=string.Empty; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Lipgloss_02"; m.Type ="Lipgloss"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/lipstick_02_d"; m.EffectPoint=string.Empty; m.EffectName=string.Empty; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Lipgloss_03"; m.Type ="Lipgloss"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/lipstick_03_d"; m.EffectPoint=string.Empty; m.EffectName=string.Empty; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Lipgloss_04"; m.Type ="Lipgloss"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/lipstick_04_d"; m.EffectPoint=string.Empty; m.EffectName=string.Empty; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Lipgloss_05"; m.Type ="Lipgloss"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/lipstick_05_d"; m.EffectPoint=string.Empty; m.EffectName=string.Empty; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Lipgloss_06"; m.Type ="Lipgloss"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/lipstick_06_d"; m.EffectPoint=string.Empty; m.EffectName=string.Empty; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Lipgloss_07"; m.Type ="Lipgloss"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/lipstick_07_d"; m.EffectPoint=string.Empty; m.EffectName=string.Empty; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Lipgloss_08"; m.Type ="Lipgloss"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/lipstick_08_d"; m.EffectPoint=string.Empty; m.EffectName=string.Empty; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Lipgloss_09"; m.Type ="Lipgloss"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/lipstick_09_d"; m.EffectPoint=string.Empty; m.EffectName=string.Empty; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Lipgloss_10"; m.Type ="Lipgloss"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/lipstick_10_d"; m.EffectPoint=string.Empty; m.EffectName=string.Empty; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Lipgloss_11"; m.Type ="Lipgloss"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/lipstick_11_d"; m.EffectPoint=string.Empty; m.EffectName=string.Empty; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Lipgloss_12"; m.Type ="Lipgloss"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/lipstick_12_d"; m.EffectPoint=string.Empty; m.EffectName=string.Empty; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Lipgloss_13"; m.Type ="Lipgloss"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/lipstick_13_d"; m.EffectPoint=string.Empty; m.EffectName=string.Empty; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Lipgloss_14"; m.Type ="Lipgloss"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/lipstick_14_d"; m.EffectPoint=string.Empty; m.EffectName=string.Empty; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Lipgloss_15"; m.Type ="Lipgloss"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/lipstick_15_d"; m.EffectPoint=string.Empty; m.EffectName=string.Empty; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Lipgloss_16"; m.Type ="Lipgloss"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/lipstick_16_d"; m.EffectPoint=string.Empty; m.EffectName=string.Empty; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Lipgloss_17"; m.Type ="Lipgloss"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/lipstick_17_d"; m.EffectPoint=string.Empty; m.EffectName=string.Empty; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Lipgloss_18"; m.Type ="Lipgloss"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/lipstick_18_d"; m.EffectPoint=string.Empty; m.EffectName=string.Empty; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Lipgloss_19"; m.Type ="Lipgloss"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/lipstick_19_d"; m.EffectPoint=string.Empty; m.EffectName=string.Empty; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Lipgloss_20"; m.Type ="Lipgloss"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/lipstick_20_d"; m.EffectPoint=string.Empty; m.EffectName=string.Empty; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Lipgloss_21"; m.Type ="Lipgloss"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/clean"; m.EffectPoint=string.Empty; m.EffectName="Particles/p001/clean"; msData.Add(m.key, m);
			// Twenty facepaint rows. Unlike the other face textures they carry an effect: anchor
			// Epos2 with the makeupface02 effect. Earring and necklace rows further down use the
			// same anchor with different effect resources.
			m = new DressupTemplate(); m.key = "Facepaint_01"; m.Type ="Facepaint"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/facepaint_01_d"; m.EffectPoint="Epos2"; m.EffectName="Particles/p001/makeupface02"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Facepaint_02"; m.Type ="Facepaint"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/facepaint_02_d"; m.EffectPoint="Epos2"; m.EffectName="Particles/p001/makeupface02"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Facepaint_03"; m.Type ="Facepaint"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/facepaint_03_d"; m.EffectPoint="Epos2"; m.EffectName="Particles/p001/makeupface02"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Facepaint_04"; m.Type ="Facepaint"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/facepaint_04_d"; m.EffectPoint="Epos2"; m.EffectName="Particles/p001/makeupface02"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Facepaint_05"; m.Type ="Facepaint"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/facepaint_05_d"; m.EffectPoint="Epos2"; m.EffectName="Particles/p001/makeupface02"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Facepaint_06"; m.Type ="Facepaint"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/facepaint_06_d"; m.EffectPoint="Epos2"; m.EffectName="Particles/p001/makeupface02"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Facepaint_07"; m.Type ="Facepaint"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/facepaint_07_d"; m.EffectPoint="Epos2"; m.EffectName="Particles/p001/makeupface02"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Facepaint_08"; m.Type ="Facepaint"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/facepaint_08_d"; m.EffectPoint="Epos2"; m.EffectName="Particles/p001/makeupface02"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Facepaint_09"; m.Type ="Facepaint"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/facepaint_09_d"; m.EffectPoint="Epos2"; m.EffectName="Particles/p001/makeupface02"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Facepaint_10"; m.Type ="Facepaint"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/facepaint_10_d"; m.EffectPoint="Epos2"; m.EffectName="Particles/p001/makeupface02"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Facepaint_11"; m.Type ="Facepaint"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/facepaint_11_d"; m.EffectPoint="Epos2"; m.EffectName="Particles/p001/makeupface02"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Facepaint_12"; m.Type ="Facepaint"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/facepaint_12_d"; m.EffectPoint="Epos2"; m.EffectName="Particles/p001/makeupface02"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Facepaint_13"; m.Type ="Facepaint"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/facepaint_13_d"; m.EffectPoint="Epos2"; m.EffectName="Particles/p001/makeupface02"; msData.Add(m.key, m);
			// Facepaint_14 has one texture path, one anchor and one effect, so each of the three
			// fields splits on commas to a single part, and the anchor and effect line up at index
			// 0.
			m = new DressupTemplate(); m.key = "Facepaint_14"; m.Type ="Facepaint"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/facepaint_14_d"; m.EffectPoint="Epos2"; m.EffectName="Particles/p001/makeupface02"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Facepaint_15"; m.Type ="Facepaint"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/facepaint_15_d"; m.EffectPoint="Epos2"; m.EffectName="Particles/p001/makeupface02"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Facepaint_16"; m.Type ="Facepaint"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/facepaint_16_d"; m.EffectPoint="Epos2"; m.EffectName="Particles/p001/makeupface02"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Facepaint_17"; m.Type ="Facepaint"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/facepaint_17_d"; m.EffectPoint="Epos2"; m.EffectName="Particles/p001/makeupface02"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Facepaint_18"; m.Type ="Facepaint"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/facepaint_18_d"; m.EffectPoint="Epos2"; m.EffectName="Particles/p001/makeupface02"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Facepaint_19"; m.Type ="Facepaint"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/facepaint_19_d"; m.EffectPoint="Epos2"; m.EffectName="Particles/p001/makeupface02"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Facepaint_20"; m.Type ="Facepaint"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/facepaint_20_d"; m.EffectPoint="Epos2"; m.EffectName="Particles/p001/makeupface02"; msData.Add(m.key, m);
			// Twenty-eight hair rows pointing at prefab paths under the DressUp/Prefab folder,
			// with anchor Epos4 and the change004 effect. The makeup rows use the same pair,
			// except Makeup_20.
			m = new DressupTemplate(); m.key = "Hair_01"; m.Type ="Hair"; m.LocationAdjust =string.Empty; m.ResName ="Entities/DressUp/Prefab/hair_01"; m.EffectPoint="Epos4"; m.EffectName="Particles/p001/change004"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Hair_02"; m.Type ="Hair"; m.LocationAdjust =string.Empty; m.ResName ="Entities/DressUp/Prefab/hair_02"; m.EffectPoint="Epos4"; m.EffectName="Particles/p001/change004"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Hair_03"; m.Type ="Hair"; m.LocationAdjust =string.Empty; m.ResName ="Entities/DressUp/Prefab/hair_03"; m.EffectPoint="Epos4"; m.EffectName="Particles/p001/change004"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Hair_04"; m.Type ="Hair"; m.LocationAdjust =string.Empty; m.ResName ="Entities/DressUp/Prefab/hair_04"; m.EffectPoint="Epos4"; m.EffectName="Particles/p001/change004"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Hair_05"; m.Type ="Hair"; m.LocationAdjust =string.Empty; m.ResName ="Entities/DressUp/Prefab/hair_05"; m.EffectPoint="Epos4"; m.EffectName="Particles/p001/change004"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Hair_06"; m.Type ="Hair"; m.LocationAdjust =string.Empty; m.ResName ="Entities/DressUp/Prefab/hair_06"; m.EffectPoint="Epos4"; m.EffectName="Particles/p001/change004"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Hair_07"; m.Type ="Hair"; m.LocationAdjust =string.Empty; m.ResName ="Entities/DressUp/Prefab/hair_07"; m.EffectPoint="Epos4"; m.EffectName="Particles/p001/change004"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Hair_08"; m.Type ="Hair"; m.LocationAdjust =string.Empty; m.ResName ="Entities/DressUp/Prefab/hair_08"; m.EffectPoint="Epos4"; m.EffectName="Particles/p001/change004"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Hair_09"; m.Type ="Hair"; m.LocationAdjust =string.Empty; m.ResName ="Entities/DressUp/Prefab/hair_09"; m.EffectPoint="Epos4"; m.EffectName="Particles/p001/change004"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Hair_10"; m.Type ="Hair"; m.LocationAdjust =string.Empty; m.ResName ="Entities/DressUp/Prefab/hair_10"; m.EffectPoint="Epos4"; m.EffectName="Particles/p001/change004"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Hair_11"; m.Type ="Hair"; m.LocationAdjust =string.Empty; m.ResName ="Entities/DressUp/Prefab/hair_11"; m.EffectPoint="Epos4"; m.EffectName="Particles/p001/change004"; msData.Add(m.key, m);
			// From Hair_12 onward the prefab number no longer follows the key: Hair_12 uses
			// hair_16, Hair_13 uses hair_17, Hair_14 uses hair_20, and so on. Hair_23 and Hair_28
			// are the only ones in this stretch that match. Code that needs the prefab has to read
			// ResName rather than derive it from the key.
			m = new DressupTemplate(); m.key = "Hair_12"; m.Type ="Hair"; m.LocationAdjust =string.Empty; m.ResName ="Entities/DressUp/Prefab/hair_16"; m.EffectPoint="Epos4"; m.EffectName="Particles/p001/change004"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Hair_13"; m.Type ="Hair"; m.LocationAdjust =string.Empty; m.ResName ="Entities/DressUp/Prefab/hair_17"; m.EffectPoint="Epos4"; m.EffectName="Particles/p001/change004"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Hair_14"; m.Type ="Hair"; m.LocationAdjust =string.Empty; m.ResName ="Entities/DressUp/Prefab/hair_20"; m.EffectPoint="Epos4"; m.EffectName="Particles/p001/change004"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Hair_15"; m.Type ="Hair"; m.LocationAdjust =string.Empty; m.ResName ="Entities/DressUp/Prefab/hair_14"; m.EffectPoint="Epos4"; m.EffectName="Particles/p001/change004"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Hair_16"; m.Type ="Hair"; m.LocationAdjust =string.Empty; m.ResName ="Entities/DressUp/Prefab/hair_22"; m.EffectPoint="Epos4"; m.EffectName="Particles/p001/change004"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Hair_17"; m.Type ="Hair"; m.LocationAdjust =string.Empty; m.ResName ="Entities/DressUp/Prefab/hair_27"; m.EffectPoint="Epos4"; m.EffectName="Particles/p001/change004"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Hair_18"; m.Type ="Hair"; m.LocationAdjust =string.Empty; m.ResName ="Entities/DressUp/Prefab/hair_12"; m.EffectPoint="Epos4"; m.EffectName="Particles/p001/change004"; msData.Add(m.key, m);
			// Hair_19 traced: Tem("Hair_19") returns a row whose ResName ends in hair_18.
			// Lis("hair_18") returns nothing, because both lookups match keys, not resource names,
			// and the key comparison is case-sensitive.
			m = new DressupTemplate(); m.key = "Hair_19"; m.Type ="Hair"; m.LocationAdjust =string.Empty; m.ResName ="Entities/DressUp/Prefab/hair_18"; m.EffectPoint="Epos4"; m.EffectName="Particles/p001/change004"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Hair_20"; m.Type ="Hair"; m.LocationAdjust =string.Empty; m.ResName ="Entities/DressUp/Prefab/hair_21"; m.EffectPoint="Epos4"; m.EffectName="Particles/p001/change004"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Hair_21"; m.Type ="Hair"; m.LocationAdjust =string.Empty; m.ResName ="Entities/DressUp/Prefab/hair_25"; m.EffectPoint="Epos4"; m.EffectName="Particles/p001/change004"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Hair_22"; m.Type ="Hair"; m.LocationAdjust =string.Empty; m.ResName ="Entities/DressUp/Prefab/hair_15"; m.EffectPoint="Epos4"; m.EffectName="Particles/p001/change004"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Hair_23"; m.Type ="Hair"; m.LocationAdjust =string.Empty; m.ResName ="Entities/DressUp/Prefab/hair_23"; m.EffectPoint="Epos4"; m.EffectName="Particles/p001/change004"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Hair_24"; m.Type ="Hair"; m.LocationAdjust =string.Empty; m.ResName ="Entities/DressUp/Prefab/hair_26"; m.EffectPoint="Epos4"; m.EffectName="Particles/p001/change004"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Hair_25"; m.Type ="Hair"; m.LocationAdjust =string.Empty; m.ResName ="Entities/DressUp/Prefab/hair_24"; m.EffectPoint="Epos4"; m.EffectName="Particles/p001/change004"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Hair_26"; m.Type ="Hair"; m.LocationAdjust =string.Empty; m.ResName ="Entities/DressUp/Prefab/hair_13"; m.EffectPoint="Epos4"; m.EffectName="Particles/p001/change004"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Hair_27"; m.Type ="Hair"; m.LocationAdjust =string.Empty; m.ResName ="Entities/DressUp/Prefab/hair_19"; m.EffectPoint="Epos4"; m.EffectName="Particles/p001/change004"; msData.Add(m.key, m);
			// Hair_28 is the last hair row. Lis("Hair_28") returns it alone, while the male hair
			// row near the end of the table is reached only as "Hair_M01"; its Type is "Hair_M"
			// and its ResName is a bare name.
			m = new DressupTemplate(); m.key = "Hair_28"; m.Type ="Hair"; m.LocationAdjust =string.Empty; m.ResName ="Entities/DressUp/Prefab/hair_28"; m.EffectPoint="Epos4"; m.EffectName="Particles/p001/change004"; msData.Add(m.key, m);
			
			// Twenty makeup rows. ResName is a list of eleven comma-separated bare names with no
			// folder, in the order brow, eyes, eyelash, eyeline, eyeline, eyeshadow, eyeshadow,
			// blusher, blusher, lipgloss, facepaint. The eyeline, eyeshadow and blusher names each
			// appear twice. After a comma split, index 0 is the brow name and index 10 is the
			// facepaint name. One anchor, Epos4, and one effect, change004, serve the whole list.
			m = new DressupTemplate(); m.key = "Makeup_01"; m.Type ="Makeup"; m.LocationAdjust =string.Empty; m.ResName ="brow_03_d,eyes_01,eyelash_01_d,eyeline_01_d,eyeline_01_d,eyeshadow_01_d,eyeshadow_01_d,blusher_01_d,blusher_01_d,lipgloss_01_d,facepaint_01_d"; m.EffectPoint="Epos4"; m.EffectName="Particles/p001/change004"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Makeup_02"; m.Type ="Makeup"; m.LocationAdjust =string.Empty; m.ResName ="brow_02_d,eyes_02,eyelash_02_d,eyeline_02_d,eyeline_02_d,eyeshadow_02_d,eyeshadow_02_d,blusher_02_d,blusher_02_d,lipgloss_02_d,facepaint_02_d"; m.EffectPoint="Epos4"; m.EffectName="Particles/p001/change004"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Makeup_03"; m.Type ="Makeup"; m.LocationAdjust =string.Empty; m.ResName ="brow_03_d,eyes_03,eyelash_03_d,eyeline_03_d,eyeline_03_d,eyeshadow_03_d,eyeshadow_03_d,blusher_03_d,blusher_03_d,lipgloss_03_d,facepaint_03_d"; m.EffectPoint="Epos4"; m.EffectName="Particles/p001/change004"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Makeup_04"; m.Type ="Makeup"; m.LocationAdjust =string.Empty; m.ResName ="brow_04_d,eyes_04,eyelash_04_d,eyeline_04_d,eyeline_04_d,eyeshadow_04_d,eyeshadow_04_d,blusher_04_d,blusher_04_d,lipgloss_04_d,facepaint_04_d"; m.EffectPoint="Epos4"; m.EffectName="Particles/p001/change004"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Makeup_05"; m.Type ="Makeup"; m.LocationAdjust =string.Empty; m.ResName ="brow_05_d,eyes_05,eyelash_05_d,eyeline_05_d,eyeline_05_d,eyeshadow_05_d,eyeshadow_05_d,blusher_05_d,blusher_05_d,lipgloss_05_d,facepaint_05_d"; m.EffectPoint="Epos4"; m.EffectName="Particles/p001/change004"; msData.Add(m.key, m);
			// Makeup_06 traced: a comma split gives eleven parts. Parts 3 and 4 are both
			// "eyeline_06_d", parts 5 and 6 are both "eyeshadow_06_d", and parts 7 and 8 are both
			// "blusher_06_d". The eyes name at index 1 has no "_d" ending, as in every makeup row.
			m = new DressupTemplate(); m.key = "Makeup_06"; m.Type ="Makeup"; m.LocationAdjust =string.Empty; m.ResName ="brow_06_d,eyes_06,eyelash_06_d,eyeline_06_d,eyeline_06_d,eyeshadow_06_d,eyeshadow_06_d,blusher_06_d,blusher_06_d,lipgloss_06_d,facepaint_06_d"; m.EffectPoint="Epos4"; m.EffectName="Particles/p001/change004"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Makeup_07"; m.Type ="Makeup"; m.LocationAdjust =string.Empty; m.ResName ="brow_07_d,eyes_07,eyelash_07_d,eyeline_07_d,eyeline_07_d,eyeshadow_07_d,eyeshadow_07_d,blusher_07_d,blusher_07_d,lipgloss_07_d,facepaint_07_d"; m.EffectPoint="Epos4"; m.EffectName="Particles/p001/change004"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Makeup_08"; m.Type ="Makeup"; m.LocationAdjust =string.Empty; m.ResName ="brow_08_d,eyes_08,eyelash_08_d,eyeline_08_d,eyeline_08_d,eyeshadow_08_d,eyeshadow_08_d,blusher_08_d,blusher_08_d,lipgloss_08_d,facepaint_08_d"; m.EffectPoint="Epos4"; m.EffectName="Particles/p001/change004"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Makeup_09"; m.Type ="Makeup"; m.LocationAdjust =string.Empty; m.ResName ="brow_09_d,eyes_09,eyelash_09_d,eyeline_09_d,eyeline_09_d,eyeshadow_09_d,eyeshadow_09_d,blusher_09_d,blusher_09_d,lipgloss_09_d,facepaint_09_d"; m.EffectPoint="Epos4"; m.EffectName="Particles/p001/change004"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Makeup_10"; m.Type ="Makeup"; m.LocationAdjust =string.Empty; m.ResName ="brow_10_d,eyes_10,eyelash_10_d,eyeline_10_d,eyeline_10_d,eyeshadow_10_d,eyeshadow_10_d,blusher_10_d,blusher_10_d,lipgloss_10_d,facepaint_10_d"; m.EffectPoint="Epos4"; m.EffectName="Particles/p001/change004"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Makeup_11"; m.Type ="Makeup"; m.LocationAdjust =string.Empty; m.ResName ="brow_11_d,eyes_11,eyelash_11_d,eyeline_11_d,eyeline_11_d,eyeshadow_11_d,eyeshadow_11_d,blusher_10_d,blusher_10_d,lipgloss_11_d,facepaint_11_d"; m.EffectPoint="Epos4"; m.EffectName="Particles/p001/change004"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Makeup_12"; m.Type ="Makeup"; m.LocationAdjust =string.Empty; m.ResName ="brow_12_d,eyes_12,eyelash_12_d,eyeline_12_d,eyeline_12_d,eyeshadow_12_d,eyeshadow_12_d,blusher_12_d,blusher_12_d,lipgloss_12_d,facepaint_12_d"; m.EffectPoint="Epos4"; m.EffectName="Particles/p001/change004"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Makeup_13"; m.Type ="Makeup"; m.LocationAdjust =string.Empty; m.ResName ="brow_13_d,eyes_13,eyelash_13_d,eyeline_13_d,eyeline_13_d,eyeshadow_13_d,eyeshadow_13_d,blusher_13_d,blusher_13_d,lipgloss_13_d,facepaint_13_d"; m.EffectPoint="Epos4"; m.EffectName="Particles/p001/change004"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Makeup_14"; m.Type ="Makeup"; m.LocationAdjust =string.Empty; m.ResName ="brow_14_d,eyes_14,eyelash_14_d,eyeline_14_d,eyeline_14_d,eyeshadow_14_d,eyeshadow_14_d,blusher_14_d,blusher_14_d,lipgloss_12_d,facepaint_14_d"; m.EffectPoint="Epos4"; m.EffectName="Particles/p001/change004"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Makeup_15"; m.Type ="Makeup"; m.LocationAdjust =string.Empty; m.ResName ="brow_15_d,eyes_15,eyelash_15_d,eyeline_15_d,eyeline_15_d,eyeshadow_15_d,eyeshadow_15_d,blusher_15_d,blusher_15_d,lipgloss_11_d,facepaint_15_d"; m.EffectPoint="Epos4"; m.EffectName="Particles/p001/change004"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Makeup_16"; m.Type ="Makeup"; m.LocationAdjust =string.Empty; m.ResName ="brow_16_d,eyes_16,eyelash_16_d,eyeline_16_d,eyeline_16_d,eyeshadow_16_d,eyeshadow_16_d,blusher_16_d,blusher_16_d,lipgloss_16_d,facepaint_16_d"; m.EffectPoint="Epos4"; m.EffectName="Particles/p001/change004"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Makeup_17"; m.Type ="Makeup"; m.LocationAdjust =string.Empty; m.ResName ="brow_17_d,eyes_17,eyelash_17_d,eyeline_17_d,eyeline_17_d,eyeshadow_17_d,eyeshadow_17_d,blusher_17_d,blusher_17_d,lipgloss_17_d,facepaint_17_d"; m.EffectPoint="Epos4"; m.EffectName="Particles/p001/change004"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Makeup_18"; m.Type ="Makeup"; m.LocationAdjust =string.Empty; m.ResName ="brow_18_d,eyes_18,eyelash_18_d,eyeline_18_d,eyeline_18_d,eyeshadow_18_d,eyeshadow_18_d,blusher_18_d,blusher_18_d,lipgloss_01_d,facepaint_18_d"; m.EffectPoint="Epos4"; m.EffectName="Particles/p001/change004"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Makeup_19"; m.Type ="Makeup"; m.LocationAdjust =string.Empty; m.ResName ="brow_19_d,eyes_19,eyelash_19_d,eyeline_19_d,eyeline_19_d,eyeshadow_01_d,eyeshadow_19_d,blusher_19_d,blusher_19_d,lipgloss_19_d,facepaint_02_d"; m.EffectPoint="Epos4"; m.EffectName="Particles/p001/change004"; msData.Add(m.key, m);
			// The last makeup row differs from the other nineteen in its effect: it uses anchor
			// Epos5 with the change005 effect instead of Epos4 with change004.
			m = new DressupTemplate(); m.key = "Makeup_20"; m.Type ="Makeup"; m.LocationAdjust =string.Empty; m.ResName ="brow_20_d,eyes_20,eyelash_20_d,eyeline_20_d,eyeline_20_d,eyeshadow_20_d,eyeshadow_20_d,blusher_20_d,blusher_20_d,lipgloss_20_d,facepaint_10_d"; m.EffectPoint="Epos5"; m.EffectName="Particles/p001/change005"; msData.Add(m.key, m);
						
			// Twenty earring rows naming material paths whose file names begin "eraring_",
			// numbered like the key, with anchor Epos2 and the change007 effect.
			m = new DressupTemplate(); m.key = "Earring_01"; m.Type ="Earring"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/eraring_01"; m.EffectPoint="Epos2"; m.EffectName="Particles/p001/change007"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Earring_02"; m.Type ="Earring"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/eraring_02"; m.EffectPoint="Epos2"; m.EffectName="Particles/p001/change007"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Earring_03"; m.Type ="Earring"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/eraring_03"; m.EffectPoint="Epos2"; m.EffectName="Particles/p001/change007"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Earring_04"; m.Type ="Earring"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/eraring_04"; m.EffectPoint="Epos2"; m.EffectName="Particles/p001/change007"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Earring_05"; m.Type ="Earring"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/eraring_05"; m.EffectPoint="Epos2"; m.EffectName="Particles/p001/change007"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Earring_06"; m.Type ="Earring"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/eraring_06"; m.EffectPoint="Epos2"; m.EffectName="Particles/p001/change007"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Earring_07"; m.Type ="Earring"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/eraring_07"; m.EffectPoint="Epos2"; m.EffectName="Particles/p001/change007"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Earring_08"; m.Type ="Earring"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/eraring_08"; m.EffectPoint="Epos2"; m.EffectName="Particles/p001/change007"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Earring_09"; m.Type ="Earring"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/eraring_09"; m.EffectPoint="Epos2"; m.EffectName="Particles/p001/change007"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Earring_10"; m.Type ="Earring"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/eraring_10"; m.EffectPoint="Epos2"; m.EffectName="Particles/p001/change007"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Earring_11"; m.Type ="Earring"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/eraring_11"; m.EffectPoint="Epos2"; m.EffectName="Particles/p001/change007"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Earring_12"; m.Type ="Earring"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/eraring_12"; m.EffectPoint="Epos2"; m.EffectName="Particles/p001/change007"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Earring_13"; m.Type ="Earring"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/eraring_13"; m.EffectPoint="Epos2"; m.EffectName="Particles/p001/change007"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Earring_14"; m.Type ="Earring"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/eraring_14"; m.EffectPoint="Epos2"; m.EffectName="Particles/p001/change007"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Earring_15"; m.Type ="Earring"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/eraring_15"; m.EffectPoint="Epos2"; m.EffectName="Particles/p001/change007"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Earring_16"; m.Type ="Earring"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/eraring_16"; m.EffectPoint="Epos2"; m.EffectName="Particles/p001/change007"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Earring_17"; m.Type ="Earring"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/eraring_17"; m.EffectPoint="Epos2"; m.EffectName="Particles/p001/change007"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Earring_18"; m.Type ="Earring"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/eraring_18"; m.EffectPoint="Epos2"; m.EffectName="Particles/p001/change007"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Earring_19"; m.Type ="Earring"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/eraring_19"; m.EffectPoint="Epos2"; m.EffectName="Particles/p001/change007"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Earring_20"; m.Type ="Earring"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/eraring_20"; m.EffectPoint="Epos2"; m.EffectName="Particles/p001/change007"; msData.Add(m.key, m);
			// Twenty necklace rows whose ResName is a bare name with no folder, unlike the earring
			// and glove rows around them. All use anchor Epos2 and the change003 effect.
			m = new DressupTemplate(); m.key = "Necklace_01"; m.Type ="Necklace"; m.LocationAdjust =string.Empty; m.ResName ="necklace_01"; m.EffectPoint="Epos2"; m.EffectName="Particles/p001/change003"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Necklace_02"; m.Type ="Necklace"; m.LocationAdjust =string.Empty; m.ResName ="necklace_02"; m.EffectPoint="Epos2"; m.EffectName="Particles/p001/change003"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Necklace_03"; m.Type ="Necklace"; m.LocationAdjust =string.Empty; m.ResName ="necklace_03"; m.EffectPoint="Epos2"; m.EffectName="Particles/p001/change003"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Necklace_04"; m.Type ="Necklace"; m.LocationAdjust =string.Empty; m.ResName ="necklace_04"; m.EffectPoint="Epos2"; m.EffectName="Particles/p001/change003"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Necklace_05"; m.Type ="Necklace"; m.LocationAdjust =string.Empty; m.ResName ="necklace_05"; m.EffectPoint="Epos2"; m.EffectName="Particles/p001/change003"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Necklace_06"; m.Type ="Necklace"; m.LocationAdjust =string.Empty; m.ResName ="necklace_06"; m.EffectPoint="Epos2"; m.EffectName="Particles/p001/change003"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Necklace_07"; m.Type ="Necklace"; m.LocationAdjust =string.Empty; m.ResName ="necklace_07"; m.EffectPoint="Epos2"; m.EffectName="Particles/p001/change003"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Necklace_08"; m.Type ="Necklace"; m.LocationAdjust =string.Empty; m.ResName ="necklace_08"; m.EffectPoint="Epos2"; m.EffectName="Particles/p001/change003"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Necklace_09"; m.Type ="Necklace"; m.LocationAdjust =string.Empty; m.ResName ="necklace_09"; m.EffectPoint="Epos2"; m.EffectName="Particles/p001/change003"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Necklace_10"; m.Type ="Necklace"; m.LocationAdjust =string.Empty; m.ResName ="necklace_10"; m.EffectPoint="Epos2"; m.EffectName="Particles/p001/change003"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Necklace_11"; m.Type ="Necklace"; m.LocationAdjust =string.Empty; m.ResName ="necklace_11"; m.EffectPoint="Epos2"; m.EffectName="Particles/p001/change003"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Necklace_12"; m.Type ="Necklace"; m.LocationAdjust =string.Empty; m.ResName ="necklace_12"; m.EffectPoint="Epos2"; m.EffectName="Particles/p001/change003"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Necklace_13"; m.Type ="Necklace"; m.LocationAdjust =string.Empty; m.ResName ="necklace_13"; m.EffectPoint="Epos2"; m.EffectName="Particles/p001/change003"; msData.Add(m.key, m);
			// Necklace_14 holds only the bare name "necklace_14". No folder is stored here, so any
			// code that needs a full path has to supply the folder itself.
			m = new DressupTemplate(); m.key = "Necklace_14"; m.Type ="Necklace"; m.LocationAdjust =string.Empty; m.ResName ="necklace_14"; m.EffectPoint="Epos2"; m.EffectName="Particles/p001/change003"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Necklace_15"; m.Type ="Necklace"; m.LocationAdjust =string.Empty; m.ResName ="necklace_15"; m.EffectPoint="Epos2"; m.EffectName="Particles/p001/change003"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Necklace_16"; m.Type ="Necklace"; m.LocationAdjust =string.Empty; m.ResName ="necklace_16"; m.EffectPoint="Epos2"; m.EffectName="Particles/p001/change003"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Necklace_17"; m.Type ="Necklace"; m.LocationAdjust =string.Empty; m.ResName ="necklace_17"; m.EffectPoint="Epos2"; m.EffectName="Particles/p001/change003"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Necklace_18"; m.Type ="Necklace"; m.LocationAdjust =string.Empty; m.ResName ="necklace_18"; m.EffectPoint="Epos2"; m.EffectName="Particles/p001/change003"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Necklace_19"; m.Type ="Necklace"; m.LocationAdjust =string.Empty; m.ResName ="necklace_19"; m.EffectPoint="Epos2"; m.EffectName="Particles/p001/change003"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Necklace_20"; m.Type ="Necklace"; m.LocationAdjust =string.Empty; m.ResName ="necklace_20"; m.EffectPoint="Epos2"; m.EffectName="Particles/p001/change003"; msData.Add(m.key, m);
			
			// Twenty glove rows, each with one material path and two anchors, "Epos5_L" then
			// "Epos5_R". EffectName lists two effect paths in the same order, so the first effect
			// goes with the left anchor and the second with the right.
			m = new DressupTemplate(); m.key = "Glove_01"; m.Type ="Glove"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/glove_01"; m.EffectPoint="Epos5_L,Epos5_R"; m.EffectName="Particles/p001/change008,Particles/p001/change008"; msData.Add(m.key, m);
			// Some gloves, as here, pair change008 on the first anchor with change009 on the
			// second; others, such as Glove_01, use change008 for both. In every glove row both
			// lists hold two items, so a comma split gives matching counts.
			m = new DressupTemplate(); m.key = "Glove_02"; m.Type ="Glove"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/glove_02"; m.EffectPoint="Epos5_L,Epos5_R"; m.EffectName="Particles/p001/change008,Particles/p001/change009"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Glove_03"; m.Type ="Glove"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/glove_03"; m.EffectPoint="Epos5_L,Epos5_R"; m.EffectName="Particles/p001/change008,Particles/p001/change008"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Glove_04"; m.Type ="Glove"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/glove_04"; m.EffectPoint="Epos5_L,Epos5_R"; m.EffectName="Particles/p001/change008,Particles/p001/change009"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Glove_05"; m.Type ="Glove"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/glove_05"; m.EffectPoint="Epos5_L,Epos5_R"; m.EffectName="Particles/p001/change008,Particles/p001/change008"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Glove_06"; m.Type ="Glove"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/glove_06"; m.EffectPoint="Epos5_L,Epos5_R"; m.EffectName="Particles/p001/change008,Particles/p001/change009"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Glove_07"; m.Type ="Glove"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/glove_07"; m.EffectPoint="Epos5_L,Epos5_R"; m.EffectName="Particles/p001/change008,Particles/p001/change008"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Glove_08"; m.Type ="Glove"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/glove_08"; m.EffectPoint="Epos5_L,Epos5_R"; m.EffectName="Particles/p001/change008,Particles/p001/change009"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Glove_09"; m.Type ="Glove"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/glove_09"; m.EffectPoint="Epos5_L,Epos5_R"; m.EffectName="Particles/p001/change008,Particles/p001/change008"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Glove_10"; m.Type ="Glove"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/glove_10"; m.EffectPoint="Epos5_L,Epos5_R"; m.EffectName="Particles/p001/change008,Particles/p001/change009"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Glove_11"; m.Type ="Glove"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/glove_11"; m.EffectPoint="Epos5_L,Epos5_R"; m.EffectName="Particles/p001/change008,Particles/p001/change008"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Glove_12"; m.Type ="Glove"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/glove_12"; m.EffectPoint="Epos5_L,Epos5_R"; m.EffectName="Particles/p001/change008,Particles/p001/change008"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Glove_13"; m.Type ="Glove"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/glove_13"; m.EffectPoint="Epos5_L,Epos5_R"; m.EffectName="Particles/p001/change008,Particles/p001/change009"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Glove_14"; m.Type ="Glove"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/glove_14"; m.EffectPoint="Epos5_L,Epos5_R"; m.EffectName="Particles/p001/change008,Particles/p001/change008"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Glove_15"; m.Type ="Glove"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/glove_15"; m.EffectPoint="Epos5_L,Epos5_R"; m.EffectName="Particles/p001/change008,Particles/p001/change009"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Glove_16"; m.Type ="Glove"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/glove_16"; m.EffectPoint="Epos5_L,Epos5_R"; m.EffectName="Particles/p001/change008,Particles/p001/change008"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Glove_17"; m.Type ="Glove"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/glove_17"; m.EffectPoint="Epos5_L,Epos5_R"; m.EffectName="Particles/p001/change008,Particles/p001/change009"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Glove_18"; m.Type ="Glove"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/glove_18"; m.EffectPoint="Epos5_L,Epos5_R"; m.EffectName="Particles/p001/change008,Particles/p001/change008"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Glove_19"; m.Type ="Glove"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/glove_19"; m.EffectPoint="Epos5_L,Epos5_R"; m.EffectName="Particles/p001/change008,Particles/p001/change008"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Glove_20"; m.Type ="Glove"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/glove_20"; m.EffectPoint="Epos5_L,Epos5_R"; m.EffectName="Particles/p001/change008,Particles/p001/change009"; msData.Add(m.key, m);

			// Twenty-eight dress rows with bare ResNames, anchor Epos3 and the changedress effect.
			// LocationAdjust is a parenthesised string of three equal numbers: 1.3, 0.9 or 0.7 in
			// every row except Dress_02, which uses 1.4. It is stored as text, and nothing in this
			// class parses it.
			m = new DressupTemplate(); m.key = "Dress_01"; m.Type ="Dress"; m.LocationAdjust ="(1.3, 1.3, 1.3)"; m.ResName ="dress_01"; m.EffectPoint="Epos3"; m.EffectName="Particles/p001/changedress"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Dress_02"; m.Type ="Dress"; m.LocationAdjust ="(1.4, 1.4, 1.4)"; m.ResName ="dress_02"; m.EffectPoint="Epos3"; m.EffectName="Particles/p001/changedress"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Dress_03"; m.Type ="Dress"; m.LocationAdjust ="(0.7, 0.7, 0.7)"; m.ResName ="dress_03"; m.EffectPoint="Epos3"; m.EffectName="Particles/p001/changedress"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Dress_04"; m.Type ="Dress"; m.LocationAdjust ="(1.3, 1.3, 1.3)"; m.ResName ="dress_04"; m.EffectPoint="Epos3"; m.EffectName="Particles/p001/changedress"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Dress_05"; m.Type ="Dress"; m.LocationAdjust ="(1.3, 1.3, 1.3)"; m.ResName ="dress_05"; m.EffectPoint="Epos3"; m.EffectName="Particles/p001/changedress"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Dress_06"; m.Type ="Dress"; m.LocationAdjust ="(0.7, 0.7, 0.7)"; m.ResName ="dress_06"; m.EffectPoint="Epos3"; m.EffectName="Particles/p001/changedress"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Dress_07"; m.Type ="Dress"; m.LocationAdjust ="(1.3, 1.3, 1.3)"; m.ResName ="dress_07"; m.EffectPoint="Epos3"; m.EffectName="Particles/p001/changedress"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Dress_08"; m.Type ="Dress"; m.LocationAdjust ="(0.7, 0.7, 0.7)"; m.ResName ="dress_08"; m.EffectPoint="Epos3"; m.EffectName="Particles/p001/changedress"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Dress_09"; m.Type ="Dress"; m.LocationAdjust ="(0.9, 0.9, 0.9)"; m.ResName ="dress_09"; m.EffectPoint="Epos3"; m.EffectName="Particles/p001/changedress"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Dress_10"; m.Type ="Dress"; m.LocationAdjust ="(1.3, 1.3, 1.3)"; m.ResName ="dress_10"; m.EffectPoint="Epos3"; m.EffectName="Particles/p001/changedress"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Dress_11"; m.Type ="Dress"; m.LocationAdjust ="(0.7, 0.7, 0.7)"; m.ResName ="dress_11"; m.EffectPoint="Epos3"; m.EffectName="Particles/p001/changedress"; msData.Add(m.key, m);
			// From Dress_12 the bare name no longer follows the key: Dress_12 uses dress_15,
			// Dress_13 uses dress_12, Dress_14 uses dress_16, and so on, while Dress_28 uses
			// dress_28. As with hair, the resource has to be taken from ResName.
			m = new DressupTemplate(); m.key = "Dress_12"; m.Type ="Dress"; m.LocationAdjust ="(0.7, 0.7, 0.7)"; m.ResName ="dress_15"; m.EffectPoint="Epos3"; m.EffectName="Particles/p001/changedress"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Dress_13"; m.Type ="Dress"; m.LocationAdjust ="(1.3, 1.3, 1.3)"; m.ResName ="dress_12"; m.EffectPoint="Epos3"; m.EffectName="Particles/p001/changedress"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Dress_14"; m.Type ="Dress"; m.LocationAdjust ="(0.7, 0.7, 0.7)"; m.ResName ="dress_16"; m.EffectPoint="Epos3"; m.EffectName="Particles/p001/changedress"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Dress_15"; m.Type ="Dress"; m.LocationAdjust ="(1.3, 1.3, 1.3)"; m.ResName ="dress_26"; m.EffectPoint="Epos3"; m.EffectName="Particles/p001/changedress"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Dress_16"; m.Type ="Dress"; m.LocationAdjust ="(0.9, 0.9, 0.9)"; m.ResName ="dress_20"; m.EffectPoint="Epos3"; m.EffectName="Particles/p001/changedress"; msData.Add(m.key, m);
			// Dress_17 traced: LocationAdjust is "(1.3, 1.3, 1.3)" and ResName is "dress_23".
			// Tem("Dress_23") does not find this row; it finds the Dress_23 row, whose ResName is
			// dress_14.
			m = new DressupTemplate(); m.key = "Dress_17"; m.Type ="Dress"; m.LocationAdjust ="(1.3, 1.3, 1.3)"; m.ResName ="dress_23"; m.EffectPoint="Epos3"; m.EffectName="Particles/p001/changedress"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Dress_18"; m.Type ="Dress"; m.LocationAdjust ="(0.7, 0.7, 0.7)"; m.ResName ="dress_13"; m.EffectPoint="Epos3"; m.EffectName="Particles/p001/changedress"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Dress_19"; m.Type ="Dress"; m.LocationAdjust ="(0.7, 0.7, 0.7)"; m.ResName ="dress_22"; m.EffectPoint="Epos3"; m.EffectName="Particles/p001/changedress"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Dress_20"; m.Type ="Dress"; m.LocationAdjust ="(1.3, 1.3, 1.3)"; m.ResName ="dress_24"; m.EffectPoint="Epos3"; m.EffectName="Particles/p001/changedress"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Dress_21"; m.Type ="Dress"; m.LocationAdjust ="(1.3, 1.3, 1.3)"; m.ResName ="dress_27"; m.EffectPoint="Epos3"; m.EffectName="Particles/p001/changedress"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Dress_22"; m.Type ="Dress"; m.LocationAdjust ="(0.9, 0.9, 0.9)"; m.ResName ="dress_25"; m.EffectPoint="Epos3"; m.EffectName="Particles/p001/changedress"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Dress_23"; m.Type ="Dress"; m.LocationAdjust ="(0.7, 0.7, 0.7)"; m.ResName ="dress_14"; m.EffectPoint="Epos3"; m.EffectName="Particles/p001/changedress"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Dress_24"; m.Type ="Dress"; m.LocationAdjust ="(1.3, 1.3, 1.3)"; m.ResName ="dress_19"; m.EffectPoint="Epos3"; m.EffectName="Particles/p001/changedress"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Dress_25"; m.Type ="Dress"; m.LocationAdjust ="(0.7, 0.7, 0.7)"; m.ResName ="dress_17"; m.EffectPoint="Epos3"; m.EffectName="Particles/p001/changedress"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Dress_26"; m.Type ="Dress"; m.LocationAdjust ="(0.9, 0.9, 0.9)"; m.ResName ="dress_18"; m.EffectPoint="Epos3"; m.EffectName="Particles/p001/changedress"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Dress_27"; m.Type ="Dress"; m.LocationAdjust ="(1.3, 1.3, 1.3)"; m.ResName ="dress_21"; m.EffectPoint="Epos3"; m.EffectName="Particles/p001/changedress"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Dress_28"; m.Type ="Dress"; m.LocationAdjust ="(0.7, 0.7, 0.7)"; m.ResName ="dress_28"; m.EffectPoint="Epos3"; m.EffectName="Particles/p001/changedress"; msData.Add(m.key, m);
			
			// Two more rows whose Type is "Dress" but whose keys start "RideDress_". They use
			// dress_29 and dress_30 with the same anchor and effect as the dress rows. Lookups
			// work on keys, so Tem("Dress_29") returns null; these rows are reached only as
			// "RideDress_01" and "RideDress_02".
			m = new DressupTemplate(); m.key = "RideDress_01"; m.Type ="Dress"; m.LocationAdjust ="(1.3, 1.3, 1.3)"; m.ResName ="dress_29"; m.EffectPoint="Epos3"; m.EffectName="Particles/p001/changedress"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "RideDress_02"; m.Type ="Dress"; m.LocationAdjust ="(0.7, 0.7, 0.7)"; m.ResName ="dress_30"; m.EffectPoint="Epos3"; m.EffectName="Particles/p001/changedress"; msData.Add(m.key, m);
			
			// Twenty bracelet rows with two comma-separated material paths, two anchors, "Epos5_L"
			// and "Epos5_R", and two change005 effects. In most rows both paths are the same
			// string, so a comma split gives two equal parts, one per side.
			m = new DressupTemplate(); m.key = "Bracelets_01"; m.Type ="Bracelets"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/bracelet_01,Entities/Character/Materials/bracelet_01"; m.EffectPoint="Epos5_L,Epos5_R"; m.EffectName="Particles/p001/change005,Particles/p001/change005"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Bracelets_02"; m.Type ="Bracelets"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/bracelet_02,Entities/Character/Materials/bracelet_02"; m.EffectPoint="Epos5_L,Epos5_R"; m.EffectName="Particles/p001/change005,Particles/p001/change005"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Bracelets_03"; m.Type ="Bracelets"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/bracelet_03,Entities/Character/Materials/bracelet_03"; m.EffectPoint="Epos5_L,Epos5_R"; m.EffectName="Particles/p001/change005,Particles/p001/change005"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Bracelets_04"; m.Type ="Bracelets"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/bracelet_04,Entities/Character/Materials/bracelet_04"; m.EffectPoint="Epos5_L,Epos5_R"; m.EffectName="Particles/p001/change005,Particles/p001/change005"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Bracelets_05"; m.Type ="Bracelets"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/bracelet_05,Entities/Character/Materials/bracelet_05"; m.EffectPoint="Epos5_L,Epos5_R"; m.EffectName="Particles/p001/change005,Particles/p001/change005"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Bracelets_06"; m.Type ="Bracelets"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/bracelet_06,Entities/Character/Materials/bracelet_06"; m.EffectPoint="Epos5_L,Epos5_R"; m.EffectName="Particles/p001/change005,Particles/p001/change005"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Bracelets_07"; m.Type ="Bracelets"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/bracelet_07,Entities/Character/Materials/bracelet_07"; m.EffectPoint="Epos5_L,Epos5_R"; m.EffectName="Particles/p001/change005,Particles/p001/change005"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Bracelets_08"; m.Type ="Bracelets"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/bracelet_08,Entities/Character/Materials/bracelet_08"; m.EffectPoint="Epos5_L,Epos5_R"; m.EffectName="Particles/p001/change005,Particles/p001/change005"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Bracelets_09"; m.Type ="Bracelets"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/bracelet_09,Entities/Character/Materials/bracelet_09"; m.EffectPoint="Epos5_L,Epos5_R"; m.EffectName="Particles/p001/change005,Particles/p001/change005"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Bracelets_10"; m.Type ="Bracelets"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/bracelet_10,Entities/Character/Materials/bracelet_10"; m.EffectPoint="Epos5_L,Epos5_R"; m.EffectName="Particles/p001/change005,Particles/p001/change005"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Bracelets_11"; m.Type ="Bracelets"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/bracelet_11,Entities/Character/Materials/bracelet_11"; m.EffectPoint="Epos5_L,Epos5_R"; m.EffectName="Particles/p001/change005,Particles/p001/change005"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Bracelets_12"; m.Type ="Bracelets"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/bracelet_12,Entities/Character/Materials/bracelet_12"; m.EffectPoint="Epos5_L,Epos5_R"; m.EffectName="Particles/p001/change005,Particles/p001/change005"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Bracelets_13"; m.Type ="Bracelets"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/bracelet_13,Entities/Character/Materials/bracelet_13"; m.EffectPoint="Epos5_L,Epos5_R"; m.EffectName="Particles/p001/change005,Particles/p001/change005"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Bracelets_14"; m.Type ="Bracelets"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/bracelet_14,Entities/Character/Materials/bracelet_14"; m.EffectPoint="Epos5_L,Epos5_R"; m.EffectName="Particles/p001/change005,Particles/p001/change005"; msData.Add(m.key, m);
			// Bracelets_15 traced: both ResName parts are the bracelet_15 path and both effect
			// parts are change005, so index 0 pairs with Epos5_L and index 1 with Epos5_R, each
			// getting the same material and effect.
			m = new DressupTemplate(); m.key = "Bracelets_15"; m.Type ="Bracelets"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/bracelet_15,Entities/Character/Materials/bracelet_15"; m.EffectPoint="Epos5_L,Epos5_R"; m.EffectName="Particles/p001/change005,Particles/p001/change005"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Bracelets_16"; m.Type ="Bracelets"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/bracelet_16,Entities/Character/Materials/bracelet_16"; m.EffectPoint="Epos5_L,Epos5_R"; m.EffectName="Particles/p001/change005,Particles/p001/change005"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Bracelets_17"; m.Type ="Bracelets"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/bracelet_17,Entities/Character/Materials/bracelet_17"; m.EffectPoint="Epos5_L,Epos5_R"; m.EffectName="Particles/p001/change005,Particles/p001/change005"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Bracelets_18"; m.Type ="Bracelets"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/bracelet_18,Entities/Character/Materials/bracelet_18"; m.EffectPoint="Epos5_L,Epos5_R"; m.EffectName="Particles/p001/change005,Particles/p001/change005"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Bracelets_19"; m.Type ="Bracelets"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/bracelet_19,Entities/Character/Materials/bracelet_19"; m.EffectPoint="Epos5_L,Epos5_R"; m.EffectName="Particles/p001/change005,Particles/p001/change005"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Bracelets_20"; m.Type ="Bracelets"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/bracelet_19,Entities/Character/Materials/bracelet_20"; m.EffectPoint="Epos5_L,Epos5_R"; m.EffectName="Particles/p001/change005,Particles/p001/change005"; msData.Add(m.key, m);
			
			// Twenty shoe rows, one material path each. They share anchor Epos3 with the dresses
			// but use the change009 effect.
			m = new DressupTemplate(); m.key = "Shoes_01"; m.Type ="Shoes"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/shoes_01"; m.EffectPoint="Epos3"; m.EffectName="Particles/p001/change009"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Shoes_02"; m.Type ="Shoes"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/shoes_02"; m.EffectPoint="Epos3"; m.EffectName="Particles/p001/change009"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Shoes_03"; m.Type ="Shoes"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/shoes_03"; m.EffectPoint="Epos3"; m.EffectName="Particles/p001/change009"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Shoes_04"; m.Type ="Shoes"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/shoes_04"; m.EffectPoint="Epos3"; m.EffectName="Particles/p001/change009"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Shoes_05"; m.Type ="Shoes"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/shoes_05"; m.EffectPoint="Epos3"; m.EffectName="Particles/p001/change009"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Shoes_06"; m.Type ="Shoes"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/shoes_06"; m.EffectPoint="Epos3"; m.EffectName="Particles/p001/change009"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Shoes_07"; m.Type ="Shoes"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/shoes_07"; m.EffectPoint="Epos3"; m.EffectName="Particles/p001/change009"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Shoes_08"; m.Type ="Shoes"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/shoes_08"; m.EffectPoint="Epos3"; m.EffectName="Particles/p001/change009"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Shoes_09"; m.Type ="Shoes"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/shoes_09"; m.EffectPoint="Epos3"; m.EffectName="Particles/p001/change009"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Shoes_10"; m.Type ="Shoes"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/shoes_10"; m.EffectPoint="Epos3"; m.EffectName="Particles/p001/change009"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Shoes_11"; m.Type ="Shoes"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/shoes_11"; m.EffectPoint="Epos3"; m.EffectName="Particles/p001/change009"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Shoes_12"; m.Type ="Shoes"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/shoes_12"; m.EffectPoint="Epos3"; m.EffectName="Particles/p001/change009"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Shoes_13"; m.Type ="Shoes"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/shoes_13"; m.EffectPoint="Epos3"; m.EffectName="Particles/p001/change009"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Shoes_14"; m.Type ="Shoes"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/shoes_14"; m.EffectPoint="Epos3"; m.EffectName="Particles/p001/change009"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Shoes_15"; m.Type ="Shoes"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/shoes_15"; m.EffectPoint="Epos3"; m.EffectName="Particles/p001/change009"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Shoes_16"; m.Type ="Shoes"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/shoes_16"; m.EffectPoint="Epos3"; m.EffectName="Particles/p001/change009"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Shoes_17"; m.Type ="Shoes"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/shoes_17"; m.EffectPoint="Epos3"; m.EffectName="Particles/p001/change009"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Shoes_18"; m.Type ="Shoes"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/shoes_18"; m.EffectPoint="Epos3"; m.EffectName="Particles/p001/change009"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Shoes_19"; m.Type ="Shoes"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/shoes_19"; m.EffectPoint="Epos3"; m.EffectName="Particles/p001/change009"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Shoes_20"; m.Type ="Shoes"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/shoes_20"; m.EffectPoint="Epos3"; m.EffectName="Particles/p001/change009"; msData.Add(m.key, m);
			
			// Twenty crown rows with prefab paths, anchor Epos6 and the change006 effect.
			// LocationAdjust repeats the key's own suffix, "_01" to "_20" in key order. Nothing in
			// this class appends it to anything.
			m = new DressupTemplate(); m.key = "Crown_01"; m.Type ="Crown"; m.LocationAdjust ="_01"; m.ResName ="Entities/DressUp/Prefab/crown_01"; m.EffectPoint="Epos6"; m.EffectName="Particles/p001/change006"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Crown_02"; m.Type ="Crown"; m.LocationAdjust ="_02"; m.ResName ="Entities/DressUp/Prefab/crown_02"; m.EffectPoint="Epos6"; m.EffectName="Particles/p001/change006"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Crown_03"; m.Type ="Crown"; m.LocationAdjust ="_03"; m.ResName ="Entities/DressUp/Prefab/crown_03"; m.EffectPoint="Epos6"; m.EffectName="Particles/p001/change006"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Crown_04"; m.Type ="Crown"; m.LocationAdjust ="_04"; m.ResName ="Entities/DressUp/Prefab/crown_04"; m.EffectPoint="Epos6"; m.EffectName="Particles/p001/change006"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Crown_05"; m.Type ="Crown"; m.LocationAdjust ="_05"; m.ResName ="Entities/DressUp/Prefab/crown_05"; m.EffectPoint="Epos6"; m.EffectName="Particles/p001/change006"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Crown_06"; m.Type ="Crown"; m.LocationAdjust ="_06"; m.ResName ="Entities/DressUp/Prefab/crown_06"; m.EffectPoint="Epos6"; m.EffectName="Particles/p001/change006"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Crown_07"; m.Type ="Crown"; m.LocationAdjust ="_07"; m.ResName ="Entities/DressUp/Prefab/crown_07"; m.EffectPoint="Epos6"; m.EffectName="Particles/p001/change006"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Crown_08"; m.Type ="Crown"; m.LocationAdjust ="_08"; m.ResName ="Entities/DressUp/Prefab/crown_08"; m.EffectPoint="Epos6"; m.EffectName="Particles/p001/change006"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Crown_09"; m.Type ="Crown"; m.LocationAdjust ="_09"; m.ResName ="Entities/DressUp/Prefab/crown_09"; m.EffectPoint="Epos6"; m.EffectName="Particles/p001/change006"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Crown_10"; m.Type ="Crown"; m.LocationAdjust ="_10"; m.ResName ="Entities/DressUp/Prefab/crown_10"; m.EffectPoint="Epos6"; m.EffectName="Particles/p001/change006"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Crown_11"; m.Type ="Crown"; m.LocationAdjust ="_11"; m.ResName ="Entities/DressUp/Prefab/crown_11"; m.EffectPoint="Epos6"; m.EffectName="Particles/p001/change006"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Crown_12"; m.Type ="Crown"; m.LocationAdjust ="_12"; m.ResName ="Entities/DressUp/Prefab/crown_12"; m.EffectPoint="Epos6"; m.EffectName="Particles/p001/change006"; msData.Add(m.key, m);
			// Crown_13 has LocationAdjust "_13" and prefab crown_13, both numbered like the key,
			// so for crowns the suffix, the key number and the prefab number agree in every row.
			m = new DressupTemplate(); m.key = "Crown_13"; m.Type ="Crown"; m.LocationAdjust ="_13"; m.ResName ="Entities/DressUp/Prefab/crown_13"; m.EffectPoint="Epos6"; m.EffectName="Particles/p001/change006"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Crown_14"; m.Type ="Crown"; m.LocationAdjust ="_14"; m.ResName ="Entities/DressUp/Prefab/crown_14"; m.EffectPoint="Epos6"; m.EffectName="Particles/p001/change006"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Crown_15"; m.Type ="Crown"; m.LocationAdjust ="_15"; m.ResName ="Entities/DressUp/Prefab/crown_15"; m.EffectPoint="Epos6"; m.EffectName="Particles/p001/change006"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Crown_16"; m.Type ="Crown"; m.LocationAdjust ="_16"; m.ResName ="Entities/DressUp/Prefab/crown_16"; m.EffectPoint="Epos6"; m.EffectName="Particles/p001/change006"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Crown_17"; m.Type ="Crown"; m.LocationAdjust ="_17"; m.ResName ="Entities/DressUp/Prefab/crown_17"; m.EffectPoint="Epos6"; m.EffectName="Particles/p001/change006"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Crown_18"; m.Type ="Crown"; m.LocationAdjust ="_18"; m.ResName ="Entities/DressUp/Prefab/crown_18"; m.EffectPoint="Epos6"; m.EffectName="Particles/p001/change006"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Crown_19"; m.Type ="Crown"; m.LocationAdjust ="_19"; m.ResName ="Entities/DressUp/Prefab/crown_19"; m.EffectPoint="Epos6"; m.EffectName="Particles/p001/change006"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Crown_20"; m.Type ="Crown"; m.LocationAdjust ="_20"; m.ResName ="Entities/DressUp/Prefab/crown_20"; m.EffectPoint="Epos6"; m.EffectName="Particles/p001/change006"; msData.Add(m.key, m);
			
			// Seven rows, one each of the types "Hair_M", "Shirt", "Chest", "Coat", "Trousers",
			// "Shoes_M" and "Skin_M", all with empty anchor and effect. The keys "Shirt01",
			// "Chest01", "Coat01" and "Trousers01" have no underscore before the number and must
			// be looked up exactly as written: Tem("Shirt01") finds a row, while Tem("Shirt_01")
			// returns null.
			m = new DressupTemplate(); m.key = "Hair_M01"; m.Type ="Hair_M"; m.LocationAdjust =string.Empty; m.ResName ="hair_01"; m.EffectPoint=string.Empty; m.EffectName=string.Empty; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Shirt01"; m.Type ="Shirt"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/shirt_01"; m.EffectPoint=string.Empty; m.EffectName=string.Empty; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Chest01"; m.Type ="Chest"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/pants_01"; m.EffectPoint=string.Empty; m.EffectName=string.Empty; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Coat01"; m.Type ="Coat"; m.LocationAdjust =string.Empty; m.ResName ="coat_01"; m.EffectPoint=string.Empty; m.EffectName=string.Empty; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Trousers01"; m.Type ="Trousers"; m.LocationAdjust =string.Empty; m.ResName ="pants_01"; m.EffectPoint=string.Empty; m.EffectName=string.Empty; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Shoes_M01"; m.Type ="Shoes_M"; m.LocationAdjust =string.Empty; m.ResName ="shoes_01"; m.EffectPoint=string.Empty; m.EffectName=string.Empty; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Skin_M01"; m.Type ="Skin_M"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/prince_01_d_01"; m.EffectPoint=string.Empty; m.EffectName=string.Empty; msData.Add(m.key, m);

			// Fifteen horse coat rows with prefab paths. Their Type is "HorseCoat" with a capital
			// C, while the keys use "Horsecoat_". They use anchor "Horsebodyeffectpos" and the
			// p002 horsebody effect, which the horse skin rows also use.
			m = new DressupTemplate(); m.key = "Horsecoat_01"; m.Type ="HorseCoat"; m.LocationAdjust =string.Empty; m.ResName ="Entities/DressUp/Prefab/Horsecoat_01"; m.EffectPoint="Horsebodyeffectpos"; m.EffectName="Particles/p002/horsebody"; msData.Add(m.key, m);			
			m = new DressupTemplate(); m.key = "Horsecoat_02"; m.Type ="HorseCoat"; m.LocationAdjust =string.Empty; m.ResName ="Entities/DressUp/Prefab/Horsecoat_02"; m.EffectPoint="Horsebodyeffectpos"; m.EffectName="Particles/p002/horsebody"; msData.Add(m.key, m);			
			m = new DressupTemplate(); m.key = "Horsecoat_03"; m.Type ="HorseCoat"; m.LocationAdjust =string.Empty; m.ResName ="Entities/DressUp/Prefab/Horsecoat_03"; m.EffectPoint="Horsebodyeffectpos"; m.EffectName="Particles/p002/horsebody"; msData.Add(m.key, m);			
			m = new DressupTemplate(); m.key = "Horsecoat_04"; m.Type ="HorseCoat"; m.LocationAdjust =string.Empty; m.ResName ="Entities/DressUp/Prefab/Horsecoat_04"; m.EffectPoint="Horsebodyeffectpos"; m.EffectName="Particles/p002/horsebody"; msData.Add(m.key, m);			
			m = new DressupTemplate(); m.key = "Horsecoat_05"; m.Type ="HorseCoat"; m.LocationAdjust =string.Empty; m.ResName ="Entities/DressUp/Prefab/Horsecoat_05"; m.EffectPoint="Horsebodyeffectpos"; m.EffectName="Particles/p002/horsebody"; msData.Add(m.key, m);			
			m = new DressupTemplate(); m.key = "Horsecoat_06"; m.Type ="HorseCoat"; m.LocationAdjust =string.Empty; m.ResName ="Entities/DressUp/Prefab/Horsecoat_06"; m.EffectPoint="Horsebodyeffectpos"; m.EffectName="Particles/p002/horsebody"; msData.Add(m.key, m);			
			m = new DressupTemplate(); m.key = "Horsecoat_07"; m.Type ="HorseCoat"; m.LocationAdjust =string.Empty; m.ResName ="Entities/DressUp/Prefab/Horsecoat_07"; m.EffectPoint="Horsebodyeffectpos"; m.EffectName="Particles/p002/horsebody"; msData.Add(m.key, m);			
			m = new DressupTemplate(); m.key = "Horsecoat_08"; m.Type ="HorseCoat"; m.LocationAdjust =string.Empty; m.ResName ="Entities/DressUp/Prefab/Horsecoat_08"; m.EffectPoint="Horsebodyeffectpos"; m.EffectName="Particles/p002/horsebody"; msData.Add(m.key, m);			
			m = new DressupTemplate(); m.key = "Horsecoat_09"; m.Type ="HorseCoat"; m.LocationAdjust =string.Empty; m.ResName ="Entities/DressUp/Prefab/Horsecoat_09"; m.EffectPoint="Horsebodyeffectpos"; m.EffectName="Particles/p002/horsebody"; msData.Add(m.key, m);			
			m = new DressupTemplate(); m.key = "Horsecoat_10"; m.Type ="HorseCoat"; m.LocationAdjust =string.Empty; m.ResName ="Entities/DressUp/Prefab/Horsecoat_10"; m.EffectPoint="Horsebodyeffectpos"; m.EffectName="Particles/p002/horsebody"; msData.Add(m.key, m);			
			m = new DressupTemplate(); m.key = "Horsecoat_11"; m.Type ="HorseCoat"; m.LocationAdjust =string.Empty; m.ResName ="Entities/DressUp/Prefab/Horsecoat_11"; m.EffectPoint="Horsebodyeffectpos"; m.EffectName="Particles/p002/horsebody"; msData.Add(m.key, m);			
			m = new DressupTemplate(); m.key = "Horsecoat_12"; m.Type ="HorseCoat"; m.LocationAdjust =string.Empty; m.ResName ="Entities/DressUp/Prefab/Horsecoat_12"; m.EffectPoint="Horsebodyeffectpos"; m.EffectName="Particles/p002/horsebody"; msData.Add(m.key, m);			
			m = new DressupTemplate(); m.key = "Horsecoat_13"; m.Type ="HorseCoat"; m.LocationAdjust =string.Empty; m.ResName ="Entities/DressUp/Prefab/Horsecoat_13"; m.EffectPoint="Horsebodyeffectpos"; m.EffectName="Particles/p002/horsebody"; msData.Add(m.key, m);			
			m = new DressupTemplate(); m.key = "Horsecoat_14"; m.Type ="HorseCoat"; m.LocationAdjust =string.Empty; m.ResName ="Entities/DressUp/Prefab/Horsecoat_14"; m.EffectPoint="Horsebodyeffectpos"; m.EffectName="Particles/p002/horsebody"; msData.Add(m.key, m);			
			m = new DressupTemplate(); m.key = "Horsecoat_15"; m.Type ="HorseCoat"; m.LocationAdjust =string.Empty; m.ResName ="Entities/DressUp/Prefab/Horsecoat_15"; m.EffectPoint="Horsebodyeffectpos"; m.EffectName="Particles/p002/horsebody"; msData.Add(m.key, m);			
			// Seventeen horse head rows, two more than the coat, leg, mane and tail groups. They
			// have Type "Head", anchor "Horseheadeffectpos" and the p002 head effect.
			m = new DressupTemplate(); m.key = "Horsehead_01"; m.Type ="Head"; m.LocationAdjust =string.Empty; m.ResName ="Entities/DressUp/Prefab/Horsehead_01"; m.EffectPoint="Horseheadeffectpos"; m.EffectName="Particles/p002/head"; msData.Add(m.key, m);			
			m = new DressupTemplate(); m.key = "Horsehead_02"; m.Type ="Head"; m.LocationAdjust =string.Empty; m.ResName ="Entities/DressUp/Prefab/Horsehead_02"; m.EffectPoint="Horseheadeffectpos"; m.EffectName="Particles/p002/head"; msData.Add(m.key, m);			
			m = new DressupTemplate(); m.key = "Horsehead_03"; m.Type ="Head"; m.LocationAdjust =string.Empty; m.ResName ="Entities/DressUp/Prefab/Horsehead_03"; m.EffectPoint="Horseheadeffectpos"; m.EffectName="Particles/p002/head"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Horsehead_04"; m.Type ="Head"; m.LocationAdjust =string.Empty; m.ResName ="Entities/DressUp/Prefab/Horsehead_04"; m.EffectPoint="Horseheadeffectpos"; m.EffectName="Particles/p002/head"; msData.Add(m.key, m);			
			m = new DressupTemplate(); m.key = "Horsehead_05"; m.Type ="Head"; m.LocationAdjust =string.Empty; m.ResName ="Entities/DressUp/Prefab/Horsehead_05"; m.EffectPoint="Horseheadeffectpos"; m.EffectName="Particles/p002/head"; msData.Add(m.key, m);			
			m = new DressupTemplate(); m.key = "Horsehead_06"; m.Type ="Head"; m.LocationAdjust =string.Empty; m.ResName ="Entities/DressUp/Prefab/Horsehead_06"; m.EffectPoint="Horseheadeffectpos"; m.EffectName="Particles/p002/head"; msData.Add(m.key, m);			
			m = new DressupTemplate(); m.key = "Horsehead_07"; m.Type ="Head"; m.LocationAdjust =string.Empty; m.ResName ="Entities/DressUp/Prefab/Horsehead_07"; m.EffectPoint="Horseheadeffectpos"; m.EffectName="Particles/p002/head"; msData.Add(m.key, m);			
			m = new DressupTemplate(); m.key = "Horsehead_08"; m.Type ="Head"; m.LocationAdjust =string.Empty; m.ResName ="Entities/DressUp/Prefab/Horsehead_08"; m.EffectPoint="Horseheadeffectpos"; m.EffectName="Particles/p002/head"; msData.Add(m.key, m);			
			// To gather all seventeen head rows, a caller can walk the table returned by Dic() and
			// test Type against "Head". Lis("Horsehead") does not collect them, because
			// "Horsehead_09:" does not start with "Horsehead:".
			m = new DressupTemplate(); m.key = "Horsehead_09"; m.Type ="Head"; m.LocationAdjust =string.Empty; m.ResName ="Entities/DressUp/Prefab/Horsehead_09"; m.EffectPoint="Horseheadeffectpos"; m.EffectName="Particles/p002/head"; msData.Add(m.key, m);			
			m = new DressupTemplate(); m.key = "Horsehead_10"; m.Type ="Head"; m.LocationAdjust =string.Empty; m.ResName ="Entities/DressUp/Prefab/Horsehead_10"; m.EffectPoint="Horseheadeffectpos"; m.EffectName="Particles/p002/head"; msData.Add(m.key, m);			
			m = new DressupTemplate(); m.key = "Horsehead_11"; m.Type ="Head"; m.LocationAdjust =string.Empty; m.ResName ="Entities/DressUp/Prefab/Horsehead_11"; m.EffectPoint="Horseheadeffectpos"; m.EffectName="Particles/p002/head"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Horsehead_12"; m.Type ="Head"; m.LocationAdjust =string.Empty; m.ResName ="Entities/DressUp/Prefab/Horsehead_12"; m.EffectPoint="Horseheadeffectpos"; m.EffectName="Particles/p002/head"; msData.Add(m.key, m);			
			m = new DressupTemplate(); m.key = "Horsehead_13"; m.Type ="Head"; m.LocationAdjust =string.Empty; m.ResName ="Entities/DressUp/Prefab/Horsehead_13"; m.EffectPoint="Horseheadeffectpos"; m.EffectName="Particles/p002/head"; msData.Add(m.key, m);			
			m = new DressupTemplate(); m.key = "Horsehead_14"; m.Type ="Head"; m.LocationAdjust =string.Empty; m.ResName ="Entities/DressUp/Prefab/Horsehead_14"; m.EffectPoint="Horseheadeffectpos"; m.EffectName="Particles/p002/head"; msData.Add(m.key, m);			
			m = new DressupTemplate(); m.key = "Horsehead_15"; m.Type ="Head"; m.LocationAdjust =string.Empty; m.ResName ="Entities/DressUp/Prefab/Horsehead_15"; m.EffectPoint="Horseheadeffectpos"; m.EffectName="Particles/p002/head"; msData.Add(m.key, m);			
			m = new DressupTemplate(); m.key = "Horsehead_16"; m.Type ="Head"; m.LocationAdjust =string.Empty; m.ResName ="Entities/DressUp/Prefab/Horsehead_16"; m.EffectPoint="Horseheadeffectpos"; m.EffectName="Particles/p002/head"; msData.Add(m.key, m);			
			m = new DressupTemplate(); m.key = "Horsehead_17"; m.Type ="Head"; m.LocationAdjust =string.Empty; m.ResName ="Entities/DressUp/Prefab/Horsehead_17"; m.EffectPoint="Horseheadeffectpos"; m.EffectName="Particles/p002/head"; msData.Add(m.key, m);			
			// Fifteen horse leg rows, each with one prefab path but four anchors, listed as L02,
			// R02, L01, R01, and four copies of the legs effect. Index i of the split anchor list
			// goes with index i of the split effect list, so all four anchors get the same effect.
			m = new DressupTemplate(); m.key = "Horseleg_01"; m.Type ="Leg"; m.LocationAdjust =string.Empty; m.ResName ="Entities/DressUp/Prefab/Horseleg_01"; m.EffectPoint="Horseleg_L02,Horseleg_R02,Horseleg_L01,Horseleg_R01"; m.EffectName="Particles/p002/legs,Particles/p002/legs,Particles/p002/legs,Particles/p002/legs"; msData.Add(m.key, m);			
			m = new DressupTemplate(); m.key = "Horseleg_02"; m.Type ="Leg"; m.LocationAdjust =string.Empty; m.ResName ="Entities/DressUp/Prefab/Horseleg_02"; m.EffectPoint="Horseleg_L02,Horseleg_R02,Horseleg_L01,Horseleg_R01"; m.EffectName="Particles/p002/legs,Particles/p002/legs,Particles/p002/legs,Particles/p002/legs"; msData.Add(m.key, m);			
			m = new DressupTemplate(); m.key = "Horseleg_03"; m.Type ="Leg"; m.LocationAdjust =string.Empty; m.ResName ="Entities/DressUp/Prefab/Horseleg_03"; m.EffectPoint="Horseleg_L02,Horseleg_R02,Horseleg_L01,Horseleg_R01"; m.EffectName="Particles/p002/legs,Particles/p002/legs,Particles/p002/legs,Particles/p002/legs"; msData.Add(m.key, m);			
			m = new DressupTemplate(); m.key = "Horseleg_04"; m.Type ="Leg"; m.LocationAdjust =string.Empty; m.ResName ="Entities/DressUp/Prefab/Horseleg_04"; m.EffectPoint="Horseleg_L02,Horseleg_R02,Horseleg_L01,Horseleg_R01"; m.EffectName="Particles/p002/legs,Particles/p002/legs,Particles/p002/legs,Particles/p002/legs"; msData.Add(m.key, m);			
			m = new DressupTemplate(); m.key = "Horseleg_05"; m.Type ="Leg"; m.LocationAdjust =string.Empty; m.ResName ="Entities/DressUp/Prefab/Horseleg_05"; m.EffectPoint="Horseleg_L02,Horseleg_R02,Horseleg_L01,Horseleg_R01"; m.EffectName="Particles/p002/legs,Particles/p002/legs,Particles/p002/legs,Particles/p002/legs"; msData.Add(m.key, m);			
			m = new DressupTemplate(); m.key = "Horseleg_06"; m.Type ="Leg"; m.LocationAdjust =string.Empty; m.ResName ="Entities/DressUp/Prefab/Horseleg_06"; m.EffectPoint="Horseleg_L02,Horseleg_R02,Horseleg_L01,Horseleg_R01"; m.EffectName="Particles/p002/legs,Particles/p002/legs,Particles/p002/legs,Particles/p002/legs"; msData.Add(m.key, m);			
			m = new DressupTemplate(); m.key = "Horseleg_07"; m.Type ="Leg"; m.LocationAdjust =string.Empty; m.ResName ="Entities/DressUp/Prefab/Horseleg_07"; m.EffectPoint="Horseleg_L02,Horseleg_R02,Horseleg_L01,Horseleg_R01"; m.EffectName="Particles/p002/legs,Particles/p002/legs,Particles/p002/legs,Particles/p002/legs"; msData.Add(m.key, m);			
			m = new DressupTemplate(); m.key = "Horseleg_08"; m.Type ="Leg"; m.LocationAdjust =string.Empty; m.ResName ="Entities/DressUp/Prefab/Horseleg_08"; m.EffectPoint="Horseleg_L02,Horseleg_R02,Horseleg_L01,Horseleg_R01"; m.EffectName="Particles/p002/legs,Particles/p002/legs,Particles/p002/legs,Particles/p002/legs"; msData.Add(m.key, m);			
			m = new DressupTemplate(); m.key = "Horseleg_09"; m.Type ="Leg"; m.LocationAdjust =string.Empty; m.ResName ="Entities/DressUp/Prefab/Horseleg_09"; m.EffectPoint="Horseleg_L02,Horseleg_R02,Horseleg_L01,Horseleg_R01"; m.EffectName="Particles/p002/legs,Particles/p002/legs,Particles/p002/legs,Particles/p002/legs"; msData.Add(m.key, m);			
			// Horseleg_10 traced: splitting EffectPoint gives "Horseleg_L02", "Horseleg_R02",
			// "Horseleg_L01" and "Horseleg_R01" in that order, and splitting EffectName gives four
			// identical legs paths. The single ResName is not split and serves all four.
			m = new DressupTemplate(); m.key = "Horseleg_10"; m.Type ="Leg"; m.LocationAdjust =string.Empty; m.ResName ="Entities/DressUp/Prefab/Horseleg_10"; m.EffectPoint="Horseleg_L02,Horseleg_R02,Horseleg_L01,Horseleg_R01"; m.EffectName="Particles/p002/legs,Particles/p002/legs,Particles/p002/legs,Particles/p002/legs"; msData.Add(m.key, m);			
			m = new DressupTemplate(); m.key = "Horseleg_11"; m.Type ="Leg"; m.LocationAdjust =string.Empty; m.ResName ="Entities/DressUp/Prefab/Horseleg_11"; m.EffectPoint="Horseleg_L02,Horseleg_R02,Horseleg_L01,Horseleg_R01"; m.EffectName="Particles/p002/legs,Particles/p002/legs,Particles/p002/legs,Particles/p002/legs"; msData.Add(m.key, m);			
			m = new DressupTemplate(); m.key = "Horseleg_12"; m.Type ="Leg"; m.LocationAdjust =string.Empty; m.ResName ="Entities/DressUp/Prefab/Horseleg_12"; m.EffectPoint="Horseleg_L02,Horseleg_R02,Horseleg_L01,Horseleg_R01"; m.EffectName="Particles/p002/legs,Particles/p002/legs,Particles/p002/legs,Particles/p002/legs"; msData.Add(m.key, m);			
			m = new DressupTemplate(); m.key = "Horseleg_13"; m.Type ="Leg"; m.LocationAdjust =string.Empty; m.ResName ="Entities/DressUp/Prefab/Horseleg_13"; m.EffectPoint="Horseleg_L02,Horseleg_R02,Horseleg_L01,Horseleg_R01"; m.EffectName="Particles/p002/legs,Particles/p002/legs,Particles/p002/legs,Particles/p002/legs"; msData.Add(m.key, m);			
			m = new DressupTemplate(); m.key = "Horseleg_14"; m.Type ="Leg"; m.LocationAdjust =string.Empty; m.ResName ="Entities/DressUp/Prefab/Horseleg_14"; m.EffectPoint="Horseleg_L02,Horseleg_R02,Horseleg_L01,Horseleg_R01"; m.EffectName="Particles/p002/legs,Particles/p002/legs,Particles/p002/legs,Particles/p002/legs"; msData.Add(m.key, m);			
			m = new DressupTemplate(); m.key = "Horseleg_15"; m.Type ="Leg"; m.LocationAdjust =string.Empty; m.ResName ="Entities/DressUp/Prefab/Horseleg_15"; m.EffectPoint="Horseleg_L02,Horseleg_R02,Horseleg_L01,Horseleg_R01"; m.EffectName="Particles/p002/legs,Particles/p002/legs,Particles/p002/legs,Particles/p002/legs"; msData.Add(m.key, m);			
			// Fifteen mane rows with Type "Mane", anchor "Horsemaneeffectpos" and the p002 mane
			// effect.
			m = new DressupTemplate(); m.key = "Horsemane_01"; m.Type ="Mane"; m.LocationAdjust =string.Empty; m.ResName ="Entities/DressUp/Prefab/Horsemane_01"; m.EffectPoint="Horsemaneeffectpos"; m.EffectName="Particles/p002/mane"; msData.Add(m.key, m);			
			m = new DressupTemplate(); m.key = "Horsemane_02"; m.Type ="Mane"; m.LocationAdjust =string.Empty; m.ResName ="Entities/DressUp/Prefab/Horsemane_02"; m.EffectPoint="Horsemaneeffectpos"; m.EffectName="Particles/p002/mane"; msData.Add(m.key, m);			
			m = new DressupTemplate(); m.key = "Horsemane_03"; m.Type ="Mane"; m.LocationAdjust =string.Empty; m.ResName ="Entities/DressUp/Prefab/Horsemane_03"; m.EffectPoint="Horsemaneeffectpos"; m.EffectName="Particles/p002/mane"; msData.Add(m.key, m);			
			m = new DressupTemplate(); m.key = "Horsemane_04"; m.Type ="Mane"; m.LocationAdjust =string.Empty; m.ResName ="Entities/DressUp/Prefab/Horsemane_04"; m.EffectPoint="Horsemaneeffectpos"; m.EffectName="Particles/p002/mane"; msData.Add(m.key, m);			
			m = new DressupTemplate(); m.key = "Horsemane_05"; m.Type ="Mane"; m.LocationAdjust =string.Empty; m.ResName ="Entities/DressUp/Prefab/Horsemane_05"; m.EffectPoint="Horsemaneeffectpos"; m.EffectName="Particles/p002/mane"; msData.Add(m.key, m);			
			m = new DressupTemplate(); m.key = "Horsemane_06"; m.Type ="Mane"; m.LocationAdjust =string.Empty; m.ResName ="Entities/DressUp/Prefab/Horsemane_06"; m.EffectPoint="Horsemaneeffectpos"; m.EffectName="Particles/p002/mane"; msData.Add(m.key, m);			
			m = new DressupTemplate(); m.key = "Horsemane_07"; m.Type ="Mane"; m.LocationAdjust =string.Empty; m.ResName ="Entities/DressUp/Prefab/Horsemane_07"; m.EffectPoint="Horsemaneeffectpos"; m.EffectName="Particles/p002/mane"; msData.Add(m.key, m);			
			m = new DressupTemplate(); m.key = "Horsemane_08"; m.Type ="Mane"; m.LocationAdjust =string.Empty; m.ResName ="Entities/DressUp/Prefab/Horsemane_08"; m.EffectPoint="Horsemaneeffectpos"; m.EffectName="Particles/p002/mane"; msData.Add(m.key, m);			
			m = new DressupTemplate(); m.key = "Horsemane_09"; m.Type ="Mane"; m.LocationAdjust =string.Empty; m.ResName ="Entities/DressUp/Prefab/Horsemane_09"; m.EffectPoint="Horsemaneeffectpos"; m.EffectName="Particles/p002/mane"; msData.Add(m.key, m);			
			m = new DressupTemplate(); m.key = "Horsemane_10"; m.Type ="Mane"; m.LocationAdjust =string.Empty; m.ResName ="Entities/DressUp/Prefab/Horsemane_10"; m.EffectPoint="Horsemaneeffectpos"; m.EffectName="Particles/p002/mane"; msData.Add(m.key, m);			
			m = new DressupTemplate(); m.key = "Horsemane_11"; m.Type ="Mane"; m.LocationAdjust =string.Empty; m.ResName ="Entities/DressUp/Prefab/Horsemane_11"; m.EffectPoint="Horsemaneeffectpos"; m.EffectName="Particles/p002/mane"; msData.Add(m.key, m);
			m = new DressupTemplate(); m.key = "Horsemane_12"; m.Type ="Mane"; m.LocationAdjust =string.Empty; m.ResName ="Entities/DressUp/Prefab/Horsemane_12"; m.EffectPoint="Horsemaneeffectpos"; m.EffectName="Particles/p002/mane"; msData.Add(m.key, m);			
			m = new DressupTemplate(); m.key = "Horsemane_13"; m.Type ="Mane"; m.LocationAdjust =string.Empty; m.ResName ="Entities/DressUp/Prefab/Horsemane_13"; m.EffectPoint="Horsemaneeffectpos"; m.EffectName="Particles/p002/mane"; msData.Add(m.key, m);			
			m = new DressupTemplate(); m.key = "Horsemane_14"; m.Type ="Mane"; m.LocationAdjust =string.Empty; m.ResName ="Entities/DressUp/Prefab/Horsemane_14"; m.EffectPoint="Horsemaneeffectpos"; m.EffectName="Particles/p002/mane"; msData.Add(m.key, m);			
			m = new DressupTemplate(); m.key = "Horsemane_15"; m.Type ="Mane"; m.LocationAdjust =string.Empty; m.ResName ="Entities/DressUp/Prefab/Horsemane_15"; m.EffectPoint="Horsemaneeffectpos"; m.EffectName="Particles/p002/mane"; msData.Add(m.key, m);			
			// Fifteen tail rows with Type "Horsetail", anchor "Horsetaileffectpos" and the same
			// p002 mane effect path as the mane rows.
			m = new DressupTemplate(); m.key = "Horsetail_01"; m.Type ="Horsetail"; m.LocationAdjust =string.Empty; m.ResName ="Entities/DressUp/Prefab/Horsetail_01"; m.EffectPoint="Horsetaileffectpos"; m.EffectName="Particles/p002/mane"; msData.Add(m.key, m);			
			m = new DressupTemplate(); m.key = "Horsetail_02"; m.Type ="Horsetail"; m.LocationAdjust =string.Empty; m.ResName ="Entities/DressUp/Prefab/Horsetail_02"; m.EffectPoint="Horsetaileffectpos"; m.EffectName="Particles/p002/mane"; msData.Add(m.key, m);			
			m = new DressupTemplate(); m.key = "Horsetail_03"; m.Type ="Horsetail"; m.LocationAdjust =string.Empty; m.ResName ="Entities/DressUp/Prefab/Horsetail_03"; m.EffectPoint="Horsetaileffectpos"; m.EffectName="Particles/p002/mane"; msData.Add(m.key, m);			
			m = new DressupTemplate(); m.key = "Horsetail_04"; m.Type ="Horsetail"; m.LocationAdjust =string.Empty; m.ResName ="Entities/DressUp/Prefab/Horsetail_04"; m.EffectPoint="Horsetaileffectpos"; m.EffectName="Particles/p002/mane"; msData.Add(m.key, m);			
			m = new DressupTemplate(); m.key = "Horsetail_05"; m.Type ="Horsetail"; m.LocationAdjust =string.Empty; m.ResName ="Entities/DressUp/Prefab/Horsetail_05"; m.EffectPoint="Horsetaileffectpos"; m.EffectName="Particles/p002/mane"; msData.Add(m.key, m);			
			m = new DressupTemplate(); m.key = "Horsetail_06"; m.Type ="Horsetail"; m.LocationAdjust =string.Empty; m.ResName ="Entities/DressUp/Prefab/Horsetail_06"; m.EffectPoint="Horsetaileffectpos"; m.EffectName="Particles/p002/mane"; msData.Add(m.key, m);			
			m = new DressupTemplate(); m.key = "Horsetail_07"; m.Type ="Horsetail"; m.LocationAdjust =string.Empty; m.ResName ="Entities/DressUp/Prefab/Horsetail_07"; m.EffectPoint="Horsetaileffectpos"; m.EffectName="Particles/p002/mane"; msData.Add(m.key, m);			
			m = new DressupTemplate(); m.key = "Horsetail_08"; m.Type ="Horsetail"; m.LocationAdjust =string.Empty; m.ResName ="Entities/DressUp/Prefab/Horsetail_08"; m.EffectPoint="Horsetaileffectpos"; m.EffectName="Particles/p002/mane"; msData.Add(m.key, m);			
			m = new DressupTemplate(); m.key = "Horsetail_09"; m.Type ="Horsetail"; m.LocationAdjust =string.Empty; m.ResName ="Entities/DressUp/Prefab/Horsetail_09"; m.EffectPoint="Horsetaileffectpos"; m.EffectName="Particles/p002/mane"; msData.Add(m.key, m);			
			m = new DressupTemplate(); m.key = "Horsetail_10"; m.Type ="Horsetail"; m.LocationAdjust =string.Empty; m.ResName ="Entities/DressUp/Prefab/Horsetail_10"; m.EffectPoint="Horsetaileffectpos"; m.EffectName="Particles/p002/mane"; msData.Add(m.key, m);			
			m = new DressupTemplate(); m.key = "Horsetail_11"; m.Type ="Horsetail"; m.LocationAdjust =string.Empty; m.ResName ="Entities/DressUp/Prefab/Horsetail_11"; m.EffectPoint="Horsetaileffectpos"; m.EffectName="Particles/p002/mane"; msData.Add(m.key, m);			
			m = new DressupTemplate(); m.key = "Horsetail_12"; m.Type ="Horsetail"; m.LocationAdjust =string.Empty; m.ResName ="Entities/DressUp/Prefab/Horsetail_12"; m.EffectPoint="Horsetaileffectpos"; m.EffectName="Particles/p002/mane"; msData.Add(m.key, m);			
			m = new DressupTemplate(); m.key = "Horsetail_13"; m.Type ="Horsetail"; m.LocationAdjust =string.Empty; m.ResName ="Entities/DressUp/Prefab/Horsetail_13"; m.EffectPoint="Horsetaileffectpos"; m.EffectName="Particles/p002/mane"; msData.Add(m.key, m);			
			m = new DressupTemplate(); m.key = "Horsetail_14"; m.Type ="Horsetail"; m.LocationAdjust =string.Empty; m.ResName ="Entities/DressUp/Prefab/Horsetail_14"; m.EffectPoint="Horsetaileffectpos"; m.EffectName="Particles/p002/mane"; msData.Add(m.key, m);			
			m = new DressupTemplate(); m.key = "Horsetail_15"; m.Type ="Horsetail"; m.LocationAdjust =string.Empty; m.ResName ="Entities/DressUp/Prefab/Horsetail_15"; m.EffectPoint="Horsetaileffectpos"; m.EffectName="Particles/p002/mane"; msData.Add(m.key, m);			
			
			// Sixteen tattoo rows in back and front pairs for the numbers 01 to 08. Their keys
			// copy the texture file name, such as "Horsetattoo_back_d_01", rather than following
			// the Type_NN pattern. Back rows use the tail anchor and front rows use the head
			// anchor, all with the p002 tattoo effect.
			m = new DressupTemplate(); m.key = "Horsetattoo_back_d_01"; m.Type ="Tattoo"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/horsetattoo_back_d_01"; m.EffectPoint="Horsetaileffectpos"; m.EffectName="Particles/p002/tattoo"; msData.Add(m.key, m);			
			m = new DressupTemplate(); m.key = "Horsetattoo_front_d_01"; m.Type ="Tattoo"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/horsetattoo_front_d_01"; m.EffectPoint="Horseheadeffectpos"; m.EffectName="Particles/p002/tattoo"; msData.Add(m.key, m);			
			m = new DressupTemplate(); m.key = "Horsetattoo_back_d_02"; m.Type ="Tattoo"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/horsetattoo_back_d_02"; m.EffectPoint="Horsetaileffectpos"; m.EffectName="Particles/p002/tattoo"; msData.Add(m.key, m);			
			m = new DressupTemplate(); m.key = "Horsetattoo_front_d_02"; m.Type ="Tattoo"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/horsetattoo_front_d_02"; m.EffectPoint="Horseheadeffectpos"; m.EffectName="Particles/p002/tattoo"; msData.Add(m.key, m);			
			m = new DressupTemplate(); m.key = "Horsetattoo_back_d_03"; m.Type ="Tattoo"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/horsetattoo_back_d_03"; m.EffectPoint="Horsetaileffectpos"; m.EffectName="Particles/p002/tattoo"; msData.Add(m.key, m);			
			m = new DressupTemplate(); m.key = "Horsetattoo_front_d_03"; m.Type ="Tattoo"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/horsetattoo_front_d_03"; m.EffectPoint="Horseheadeffectpos"; m.EffectName="Particles/p002/tattoo"; msData.Add(m.key, m);			
			m = new DressupTemplate(); m.key = "Horsetattoo_back_d_04"; m.Type ="Tattoo"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/horsetattoo_back_d_04"; m.EffectPoint="Horsetaileffectpos"; m.EffectName="Particles/p002/tattoo"; msData.Add(m.key, m);			
			m = new DressupTemplate(); m.key = "Horsetattoo_front_d_04"; m.Type ="Tattoo"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/horsetattoo_front_d_04"; m.EffectPoint="Horseheadeffectpos"; m.EffectName="Particles/p002/tattoo"; msData.Add(m.key, m);			
			m = new DressupTemplate(); m.key = "Horsetattoo_back_d_05"; m.Type ="Tattoo"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/horsetattoo_back_d_05"; m.EffectPoint="Horsetaileffectpos"; m.EffectName="Particles/p002/tattoo"; msData.Add(m.key, m);			
			m = new DressupTemplate(); m.key = "Horsetattoo_front_d_05"; m.Type ="Tattoo"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/horsetattoo_front_d_05"; m.EffectPoint="Horseheadeffectpos"; m.EffectName="Particles/p002/tattoo"; msData.Add(m.key, m);			
			m = new DressupTemplate(); m.key = "Horsetattoo_back_d_06"; m.Type ="Tattoo"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/horsetattoo_back_d_06"; m.EffectPoint="Horsetaileffectpos"; m.EffectName="Particles/p002/tattoo"; msData.Add(m.key, m);			
			m = new DressupTemplate(); m.key = "Horsetattoo_front_d_06"; m.Type ="Tattoo"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/horsetattoo_front_d_06"; m.EffectPoint="Horseheadeffectpos"; m.EffectName="Particles/p002/tattoo"; msData.Add(m.key, m);			
			m = new DressupTemplate(); m.key = "Horsetattoo_back_d_07"; m.Type ="Tattoo"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/horsetattoo_back_d_07"; m.EffectPoint="Horsetaileffectpos"; m.EffectName="Particles/p002/tattoo"; msData.Add(m.key, m);			
			m = new DressupTemplate(); m.key = "Horsetattoo_front_d_07"; m.Type ="Tattoo"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/horsetattoo_front_d_07"; m.EffectPoint="Horseheadeffectpos"; m.EffectName="Particles/p002/tattoo"; msData.Add(m.key, m);			
			m = new DressupTemplate(); m.key = "Horsetattoo_back_d_08"; m.Type ="Tattoo"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/horsetattoo_back_d_08"; m.EffectPoint="Horsetaileffectpos"; m.EffectName="Particles/p002/tattoo"; msData.Add(m.key, m);			
			m = new DressupTemplate(); m.key = "Horsetattoo_front_d_08"; m.Type ="Tattoo"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/horsetattoo_front_d_08"; m.EffectPoint="Horseheadeffectpos"; m.EffectName="Particles/p002/tattoo"; msData.Add(m.key, m);			
			
			// Fifteen horse skin rows naming Horse_d_NN texture paths numbered like the key. They
			// share the body anchor and horsebody effect with the coat rows.
			m = new DressupTemplate(); m.key = "Horseskin_01"; m.Type ="HorseSkin"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/Horse_d_01"; m.EffectPoint="Horsebodyeffectpos"; m.EffectName="Particles/p002/horsebody"; msData.Add(m.key, m);			
			m = new DressupTemplate(); m.key = "Horseskin_02"; m.Type ="HorseSkin"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/Horse_d_02"; m.EffectPoint="Horsebodyeffectpos"; m.EffectName="Particles/p002/horsebody"; msData.Add(m.key, m);			
			m = new DressupTemplate(); m.key = "Horseskin_03"; m.Type ="HorseSkin"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/Horse_d_03"; m.EffectPoint="Horsebodyeffectpos"; m.EffectName="Particles/p002/horsebody"; msData.Add(m.key, m);			
			m = new DressupTemplate(); m.key = "Horseskin_04"; m.Type ="HorseSkin"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/Horse_d_04"; m.EffectPoint="Horsebodyeffectpos"; m.EffectName="Particles/p002/horsebody"; msData.Add(m.key, m);			
			m = new DressupTemplate(); m.key = "Horseskin_05"; m.Type ="HorseSkin"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/Horse_d_05"; m.EffectPoint="Horsebodyeffectpos"; m.EffectName="Particles/p002/horsebody"; msData.Add(m.key, m);			
			m = new DressupTemplate(); m.key = "Horseskin_06"; m.Type ="HorseSkin"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/Horse_d_06"; m.EffectPoint="Horsebodyeffectpos"; m.EffectName="Particles/p002/horsebody"; msData.Add(m.key, m);			
			m = new DressupTemplate(); m.key = "Horseskin_07"; m.Type ="HorseSkin"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/Horse_d_07"; m.EffectPoint="Horsebodyeffectpos"; m.EffectName="Particles/p002/horsebody"; msData.Add(m.key, m);			
			m = new DressupTemplate(); m.key = "Horseskin_08"; m.Type ="HorseSkin"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/Horse_d_08"; m.EffectPoint="Horsebodyeffectpos"; m.EffectName="Particles/p002/horsebody"; msData.Add(m.key, m);			
			m = new DressupTemplate(); m.key = "Horseskin_09"; m.Type ="HorseSkin"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/Horse_d_09"; m.EffectPoint="Horsebodyeffectpos"; m.EffectName="Particles/p002/horsebody"; msData.Add(m.key, m);			
			m = new DressupTemplate(); m.key = "Horseskin_10"; m.Type ="HorseSkin"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/Horse_d_10"; m.EffectPoint="Horsebodyeffectpos"; m.EffectName="Particles/p002/horsebody"; msData.Add(m.key, m);			
			m = new DressupTemplate(); m.key = "Horseskin_11"; m.Type ="HorseSkin"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/Horse_d_11"; m.EffectPoint="Horsebodyeffectpos"; m.EffectName="Particles/p002/horsebody"; msData.Add(m.key, m);			
			m = new DressupTemplate(); m.key = "Horseskin_12"; m.Type ="HorseSkin"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/Horse_d_12"; m.EffectPoint="Horsebodyeffectpos"; m.EffectName="Particles/p002/horsebody"; msData.Add(m.key, m);			
			m = new DressupTemplate(); m.key = "Horseskin_13"; m.Type ="HorseSkin"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/Horse_d_13"; m.EffectPoint="Horsebodyeffectpos"; m.EffectName="Particles/p002/horsebody"; msData.Add(m.key, m);			
			m = new DressupTemplate(); m.key = "Horseskin_14"; m.Type = "HorseSkin"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/Horse_d_14"; m.EffectPoint="Horsebodyeffectpos"; m.EffectName="Particles/p002/horsebody"; msData.Add(m.key, m);			
			m = new DressupTemplate(); m.key = "Horseskin_15"; m.Type ="HorseSkin"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Texture/Horse_d_15"; m.EffectPoint="Horsebodyeffectpos"; m.EffectName="Particles/p002/horsebody"; msData.Add(m.key, m);			
			
			// Twenty horse eye rows with Type "HorseEyes". They reuse the eyes_NN material paths
			// of the Eyes rows, but with the horse head anchor and the head effect instead of
			// Epos1 and makeupface01.
			m = new DressupTemplate(); m.key = "Horseeyes_01"; m.Type ="HorseEyes"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/eyes_01"; m.EffectPoint="Horseheadeffectpos"; m.EffectName="Particles/p002/head"; msData.Add(m.key, m);			
			m = new DressupTemplate(); m.key = "Horseeyes_02"; m.Type ="HorseEyes"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/eyes_02"; m.EffectPoint="Horseheadeffectpos"; m.EffectName="Particles/p002/head"; msData.Add(m.key, m);			
			m = new DressupTemplate(); m.key = "Horseeyes_03"; m.Type ="HorseEyes"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/eyes_03"; m.EffectPoint="Horseheadeffectpos"; m.EffectName="Particles/p002/head"; msData.Add(m.key, m);			
			m = new DressupTemplate(); m.key = "Horseeyes_04"; m.Type ="HorseEyes"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/eyes_04"; m.EffectPoint="Horseheadeffectpos"; m.EffectName="Particles/p002/head"; msData.Add(m.key, m);			
			m = new DressupTemplate(); m.key = "Horseeyes_05"; m.Type ="HorseEyes"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/eyes_05"; m.EffectPoint="Horseheadeffectpos"; m.EffectName="Particles/p002/head"; msData.Add(m.key, m);			
			m = new DressupTemplate(); m.key = "Horseeyes_06"; m.Type ="HorseEyes"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/eyes_06"; m.EffectPoint="Horseheadeffectpos"; m.EffectName="Particles/p002/head"; msData.Add(m.key, m);			
			m = new DressupTemplate(); m.key = "Horseeyes_07"; m.Type ="HorseEyes"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/eyes_07"; m.EffectPoint="Horseheadeffectpos"; m.EffectName="Particles/p002/head"; msData.Add(m.key, m);			
			m = new DressupTemplate(); m.key = "Horseeyes_08"; m.Type ="HorseEyes"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/eyes_08"; m.EffectPoint="Horseheadeffectpos"; m.EffectName="Particles/p002/head"; msData.Add(m.key, m);			
			m = new DressupTemplate(); m.key = "Horseeyes_09"; m.Type ="HorseEyes"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/eyes_09"; m.EffectPoint="Horseheadeffectpos"; m.EffectName="Particles/p002/head"; msData.Add(m.key, m);			
			m = new DressupTemplate(); m.key = "Horseeyes_10"; m.Type ="HorseEyes"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/eyes_10"; m.EffectPoint="Horseheadeffectpos"; m.EffectName="Particles/p002/head"; msData.Add(m.key, m);			
			m = new DressupTemplate(); m.key = "Horseeyes_11"; m.Type ="HorseEyes"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/eyes_11"; m.EffectPoint="Horseheadeffectpos"; m.EffectName="Particles/p002/head"; msData.Add(m.key, m);			
			m = new DressupTemplate(); m.key = "Horseeyes_12"; m.Type ="HorseEyes"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/eyes_12"; m.EffectPoint="Horseheadeffectpos"; m.EffectName="Particles/p002/head"; msData.Add(m.key, m);			
			m = new DressupTemplate(); m.key = "Horseeyes_13"; m.Type ="HorseEyes"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/eyes_13"; m.EffectPoint="Horseheadeffectpos"; m.EffectName="Particles/p002/head"; msData.Add(m.key, m);			
			m = new DressupTemplate(); m.key = "Horseeyes_14"; m.Type ="HorseEyes"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/eyes_14"; m.EffectPoint="Horseheadeffectpos"; m.EffectName="Particles/p002/head"; msData.Add(m.key, m);			
			m = new DressupTemplate(); m.key = "Horseeyes_15"; m.Type ="HorseEyes"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/eyes_15"; m.EffectPoint="Horseheadeffectpos"; m.EffectName="Particles/p002/head"; msData.Add(m.key, m);			
			m = new DressupTemplate(); m.key = "Horseeyes_16"; m.Type ="HorseEyes"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/eyes_16"; m.EffectPoint="Horseheadeffectpos"; m.EffectName="Particles/p002/head"; msData.Add(m.key, m);			
			m = new DressupTemplate(); m.key = "Horseeyes_17"; m.Type ="HorseEyes"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/eyes_17"; m.EffectPoint="Horseheadeffectpos"; m.EffectName="Particles/p002/head"; msData.Add(m.key, m);			
			m = new DressupTemplate(); m.key = "Horseeyes_18"; m.Type ="HorseEyes"; m.LocationAdjust =string.Empty;	m.ResName ="Entities/Character/Materials/eyes_18"; m.EffectPoint="Horseheadeffectpos"; m.EffectName="Particles/p002/head";	msData.Add(m.key, m);			
			m = new DressupTemplate(); m.key = "Horseeyes_19"; m.Type ="HorseEyes"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/eyes_19"; m.EffectPoint="Horseheadeffectpos"; m.EffectName="Particles/p002/head"; msData.Add(m.key, m);			
			m = new DressupTemplate(); m.key = "Horseeyes_20"; m.Type ="HorseEyes"; m.LocationAdjust =string.Empty; m.ResName ="Entities/Character/Materials/eyes_20"; m.EffectPoint="Horseheadeffectpos"; m.EffectName="Particles/p002/head"; msData.Add(m.key, m);			
		}
		// Reached on every call. After the first call, Dic() is a single flag test followed by
		// this return.
		return msData;
	}
	/// <summary>
	/// Returns the one row whose key equals the arguments joined by colons, or null if no key does.
	/// Each argument becomes text via ToString(), so the number 7 becomes "7", not "07". No prefix
	/// or partial matching happens here; that is what Lis() does.
	/// </summary>
	public static DressupTemplate Tem(params object[] keys)
	{
		// Fills the table first if needed, so the lookup below never runs against an empty
		// dictionary just because Tem() happened to be the first call.
		DressupTemplate.Dic();
		// The first argument starts the key, so at least one is required. Tem() with no arguments
		// throws IndexOutOfRangeException on keys[0], and a null first argument throws on
		// ToString().
		StringBuilder k =new StringBuilder(keys[0].ToString());
		// With a single argument the key is its text alone, so Tem("Glove_03") looks up "Glove_03"
		// and the loop below is skipped.
		if(keys.Length > 1)
		{
			for(int i=1;i<keys.Length;i++)
			{
				// Each further argument is added after a colon: Tem("Glove", "03") builds
				// "Glove:03", and Tem("a", "b", "c") builds "a:b:c". No key in the table contains
				// a colon, so any call with two or more arguments returns null against these rows.
				k.Append(":").Append(keys[i].ToString());
			}
		} 
		DressupTemplate d ;
		// TryGetValue turns a miss into a null result rather than the KeyNotFoundException the
		// indexer would throw, so callers must check for null before using the row. The dictionary
		// uses the default string comparer, which is case-sensitive, so Tem("hair_01") returns
		// null.
		return msData.TryGetValue(k.ToString(), out d) ? d : null;
	}
}
