/*
 * Holds a fixed, in-code table of 137 reward rows. Each row is a SignRewardsTemplate with an ID, a
 * Type of Coin, Food or Dress, an amount, a coin value and a weight, and all rows sit in one
 * static dictionary keyed by the row's key string. Dic fills that dictionary on its first call and
 * returns the same instance afterwards. Lis and Tem both call Dic first, so callers never have to
 * initialise anything themselves. Tem joins its arguments with colons and looks the result up
 * exactly, returning null on a miss, while Lis puts a colon after every argument and scans all
 * rows for keys that start with that text. Every lookup hands back the shared row objects, not
 * copies.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

/// <summary>
/// Each instance is one row of the table. The static members below hold the whole table, which is
/// built once and shared by every caller, and by any subclass through the protected fields.
/// </summary>
public class SignRewardsTemplate
{
    /// <summary>
    /// The string under which Dic stores this row in msData, and the only thing Tem and Lis match
    /// against. It is separate from ID, so no method here finds a row by its number. No key in the
    /// table contains a colon, which matters for how Lis and Tem join their arguments.
    /// </summary>
    public string key;
    /// <summary>
    /// Filled only by Dic and never cleared, so the table lives as long as the class's static
    /// state. Its entries are the same objects every lookup returns, so a caller that changes a
    /// field of a returned row changes it for every later caller too.
    /// </summary>
    protected static Dictionary<string, SignRewardsTemplate> msData = new Dictionary<string, SignRewardsTemplate>(); //模板数据
    /// <summary>
    /// Dic checks this before building and sets it before adding the first row. Nothing in the
    /// class resets it, so the row-adding code runs at most once.
    /// </summary>
    protected static bool msIsInit = false;//数据是否已经读入字典中
    /// <summary>
    /// Leaves every field at its default: key and Type null, the ints 0. Dic sets each field right
    /// after construction, so a row built anywhere else needs its key set before it can be stored
    /// under it.
    /// </summary>
    public SignRewardsTemplate()
    {

    }
    #region
    /// <summary>
    /// Runs from 1 to 137 in the order rows are added, one higher each row. It is only stored;
    /// nothing in this class looks a row up by it.
    /// </summary>
    public int ID;//template ID
    /// <summary>
    /// The table uses three values: Coin for IDs 1 to 16, Food for IDs 17 to 26, and Dress for IDs
    /// 27 to 137. The Dress group includes the Makeup, Hair, Earring, Necklace, Glove, Bracelets,
    /// Shoes, Crown and Horse rows as well as the Dress_ rows.
    /// </summary>
    public string Type;//type of reward
    /// <summary>
    /// On Coin rows it ranges from 100 to 1000. Every Food and Dress row has 1.
    /// </summary>
    public int Number;//number
    /// <summary>
    /// 100 on every Dress row and 0 on every Coin and Food row.
    /// </summary>
    public int CoinValue;//exchange for coin value
    /// <summary>
    /// Coin rows go from 7 down to 1 and never rise as Number rises; every other row has 1. Summed
    /// over the whole table the weights come to 182, of which the 16 Coin rows make 61. Nothing in
    /// this class reads it.
    /// </summary>
    public int Weight;//weight
    #endregion
	
    #region 查询操作
    /// <summary>
    /// find 1+ objects
    /// </summary>
    /// <param name="keys">string of key</param>
    public static List<SignRewardsTemplate> Lis(params object[] keys)
    {
        // Makes sure the table is built. Without this, a first call to Lis would scan an empty
        // dictionary and return nothing.
        Dic();
        // Starts empty, so a call with no arguments keeps an empty prefix. Every string starts
        // with the empty string, so Lis() returns all 137 rows.
        string _k = string.Empty;
        // Each argument is turned into text and followed by a colon, so Lis("Coin_01") builds
        // "Coin_01:" and Lis("A", 2) builds "A:2:". A null argument throws NullReferenceException
        // at ToString.
        foreach (object _objKey in keys)
        {
            _k += _objKey.ToString() + ":";
        }
        // A new list on each call, so the caller may add to or remove from it without touching the
        // table. The rows inside are still the shared objects.
        List<SignRewardsTemplate> _list = new List<SignRewardsTemplate>();
        // Scans every row, so the cost grows with the size of the table, not the number of
        // matches. Rows come out in the dictionary's enumeration order, which Dictionary does not
        // promise to keep.
        foreach (var _item in msData)
        {
            // A colon is added to the stored key before comparing, so the prefix must end exactly
            // at a key boundary. Lis("Coin_01") tests "Coin_01:".StartsWith("Coin_01:") and
            // matches that one row. Lis("Coin_0") builds "Coin_0:", which no key-plus-colon starts
            // with, so it returns an empty list. No key here contains a colon, so any call with
            // two or more arguments also returns an empty list.
            if ((_item.Key.ToString() + ":").StartsWith(_k))
            {
                _list.Add(_item.Value);
            }
        }
        // Never null; an empty list means no key matched.
        return _list;
    }

    /// <summary>
    /// find all objects，make sure the data is existance
    /// </summary>
    public static Dictionary<string, SignRewardsTemplate> Dic()
    {
        // After the first call this returns at once, so the row-adding body runs only once. The
        // returned object is msData itself, so changes a caller makes to it are seen by later Lis
        // and Tem calls.
        if (SignRewardsTemplate.msIsInit)
        {
            return SignRewardsTemplate.msData;
        }
        // Set before any row is added. From here on, any call that reaches the check above gets
        // msData as it stands at that moment.
        SignRewardsTemplate.msIsInit = true;
        // One variable is reused for every row. Each block assigns a fresh instance before setting
        // fields, and the dictionary keeps its own reference to each, so reassigning _info does
        // not alter rows already added.
        SignRewardsTemplate _info = null;
		
        // Every block follows the same steps: construct, set key, ID, Type, Number, CoinValue and
        // Weight, then Add under key. The key must be set before Add and must differ from every
        // other key, because Dictionary.Add throws ArgumentException when the key is already
        // present.
        _info = new SignRewardsTemplate();
        _info.key = "Coin_01";
        _info.ID = 1;
        _info.Type = "Coin";
        _info.Number = 100;
        _info.CoinValue = 0;
        _info.Weight = 7;
        // After this Add, Tem("Coin_01") returns this object and Lis("Coin_01") returns a one-item
        // list holding it.
        SignRewardsTemplate.msData.Add(_info.key,_info);
		
        // Coin_02 and Coin_03 repeat Coin_01's Number of 100 and Weight of 7. Only key and ID
        // differ, so the three rows are told apart by their lookup string alone.
        _info = new SignRewardsTemplate();
        _info.key = "Coin_02";
        _info.ID = 2;
        _info.Type = "Coin";
        _info.Number = 100;
        _info.CoinValue = 0;
        _info.Weight = 7;
        SignRewardsTemplate.msData.Add(_info.key,_info);
		
        _info = new SignRewardsTemplate();
        _info.key = "Coin_03";
        _info.ID = 3;
        _info.Type = "Coin";
        _info.Number = 100;
        _info.CoinValue = 0;
        _info.Weight = 7;
        SignRewardsTemplate.msData.Add(_info.key,_info);
		
        // First of three rows with Number 200 and Weight 6, one step down in weight from the
        // 100-coin rows.
        _info = new SignRewardsTemplate();
        _info.key = "Coin_04";
        _info.ID = 4;
        _info.Type = "Coin";
        _info.Number = 200;
        _info.CoinValue = 0;
        _info.Weight = 6;
        SignRewardsTemplate.msData.Add(_info.key,_info);
		
        _info = new SignRewardsTemplate();
        _info.key = "Coin_05";
        _info.ID = 5;
        _info.Type = "Coin";
        _info.Number = 200;
        _info.CoinValue = 0;
        _info.Weight = 6;
        SignRewardsTemplate.msData.Add(_info.key,_info);
		
        _info = new SignRewardsTemplate();
        _info.key = "Coin_06";
        _info.ID = 6;
        _info.Type = "Coin";
        _info.Number = 200;
        _info.CoinValue = 0;
        _info.Weight = 6;
        SignRewardsTemplate.msData.Add(_info.key,_info);
		
        // Coin_07 and Coin_08 give 300 with Weight 4. Against the table's total weight of 182,
        // each holds 4 of 182.
        _info = new SignRewardsTemplate();
        _info.key = "Coin_07";
        _info.ID = 7;
        _info.Type = "Coin";
        _info.Number = 300;
        _info.CoinValue = 0;
        _info.Weight = 4;
        SignRewardsTemplate.msData.Add(_info.key,_info);
		
        _info = new SignRewardsTemplate();
        _info.key = "Coin_08";
        _info.ID = 8;
        _info.Type = "Coin";
        _info.Number = 300;
        _info.CoinValue = 0;
        _info.Weight = 4;
        SignRewardsTemplate.msData.Add(_info.key,_info);
		
        // Coin_09 and Coin_10 give 400 with Weight 3.
        _info = new SignRewardsTemplate();
        _info.key = "Coin_09";
        _info.ID = 9;
        _info.Type = "Coin";
        _info.Number = 400;
        _info.CoinValue = 0;
        _info.Weight = 3;
        SignRewardsTemplate.msData.Add(_info.key,_info);
		
        _info = new SignRewardsTemplate();
        _info.key = "Coin_10";
        _info.ID = 10;
        _info.Type = "Coin";
        _info.Number = 400;
        _info.CoinValue = 0;
        _info.Weight = 3;
        SignRewardsTemplate.msData.Add(_info.key,_info);
		
        // From here Number rises by 100 per row up to 1000 at Coin_16. Weight drops to 2 for
        // Coin_11 and Coin_12, and to 1 from Coin_13 on.
        _info = new SignRewardsTemplate();
        _info.key = "Coin_11";
        _info.ID = 11;
        _info.Type = "Coin";
        _info.Number = 500;
        _info.CoinValue = 0;
        _info.Weight = 2;
        SignRewardsTemplate.msData.Add(_info.key,_info);
		
        _info = new SignRewardsTemplate();
        _info.key = "Coin_12";
        _info.ID = 12;
        _info.Type = "Coin";
        _info.Number = 600;
        _info.CoinValue = 0;
        _info.Weight = 2;
        SignRewardsTemplate.msData.Add(_info.key,_info);
		
        _info = new SignRewardsTemplate();
        _info.key = "Coin_13";
        _info.ID = 13;
        _info.Type = "Coin";
        _info.Number = 700;
        _info.CoinValue = 0;
        _info.Weight = 1;
        SignRewardsTemplate.msData.Add(_info.key,_info);
		
        _info = new SignRewardsTemplate();
        _info.key = "Coin_14";
        _info.ID = 14;
        _info.Type = "Coin";
        _info.Number = 800;
        _info.CoinValue = 0;
        _info.Weight = 1;
        SignRewardsTemplate.msData.Add(_info.key,_info);
		
        _info = new SignRewardsTemplate();
        _info.key = "Coin_15";
        _info.ID = 15;
        _info.Type = "Coin";
        _info.Number = 900;
        _info.CoinValue = 0;
        _info.Weight = 1;
        SignRewardsTemplate.msData.Add(_info.key,_info);
		
        // The last Coin row and the largest Number in the table. With it, the 16 Coin rows carry
        // weights summing to 61: 3×7 + 3×6 + 2×4 + 2×3 + 2×2 + 4×1.
        _info = new SignRewardsTemplate();
        _info.key = "Coin_16";
        _info.ID = 16;
        _info.Type = "Coin";
        _info.Number = 1000;
        _info.CoinValue = 0;
        _info.Weight = 1;
        SignRewardsTemplate.msData.Add(_info.key,_info);
		
        // Food rows start at ID 17. All ten have Number 1, CoinValue 0 and Weight 1, so they
        // differ only by key and ID.
        _info = new SignRewardsTemplate();
        _info.key = "Apple_01";
        _info.ID = 17;
        _info.Type = "Food";
        _info.Number = 1;
        _info.CoinValue = 0;
        _info.Weight = 1;
        SignRewardsTemplate.msData.Add(_info.key,_info);
		
        _info = new SignRewardsTemplate();
        _info.key = "Apple_02";
        _info.ID = 18;
        _info.Type = "Food";
        _info.Number = 1;
        _info.CoinValue = 0;
        _info.Weight = 1;
        SignRewardsTemplate.msData.Add(_info.key,_info);
		
        // Grape and Lemon have no numeric suffix, yet Lis and Tem still need the whole string.
        // Lis("Grape") builds "Grape:" and matches only this row.
        _info = new SignRewardsTemplate();
        _info.key = "Grape";
        _info.ID = 19;
        _info.Type = "Food";
        _info.Number = 1;
        _info.CoinValue = 0;
        _info.Weight = 1;
        SignRewardsTemplate.msData.Add(_info.key,_info);
		
        _info = new SignRewardsTemplate();
        _info.key = "Lemon";
        _info.ID = 20;
        _info.Type = "Food";
        _info.Number = 1;
        _info.CoinValue = 0;
        _info.Weight = 1;
        SignRewardsTemplate.msData.Add(_info.key,_info);
		
        _info = new SignRewardsTemplate();
        _info.key = "Cake_01";
        _info.ID = 21;
        _info.Type = "Food";
        _info.Number = 1;
        _info.CoinValue = 0;
        _info.Weight = 1;
        SignRewardsTemplate.msData.Add(_info.key,_info);
		
        _info = new SignRewardsTemplate();
        _info.key = "Cake_02";
        _info.ID = 22;
        _info.Type = "Food";
        _info.Number = 1;
        _info.CoinValue = 0;
        _info.Weight = 1;
        SignRewardsTemplate.msData.Add(_info.key,_info);
		
        // Pop_01 to Pop_04 are consecutive, but Lis("Pop") does not return them as a group,
        // because "Pop:" is not a prefix of "Pop_01:".
        _info = new SignRewardsTemplate();
        _info.key = "Pop_01";
        _info.ID = 23;
        _info.Type = "Food";
        _info.Number = 1;
        _info.CoinValue = 0;
        _info.Weight = 1;
        SignRewardsTemplate.msData.Add(_info.key,_info);
		
        _info = new SignRewardsTemplate();
        _info.key = "Pop_02";
        _info.ID = 24;
        _info.Type = "Food";
        _info.Number = 1;
        _info.CoinValue = 0;
        _info.Weight = 1;
        SignRewardsTemplate.msData.Add(_info.key,_info);
		
        _info = new SignRewardsTemplate();
        _info.key = "Pop_03";
        _info.ID = 25;
        _info.Type = "Food";
        _info.Number = 1;
        _info.CoinValue = 0;
        _info.Weight = 1;
        SignRewardsTemplate.msData.Add(_info.key,_info);
		
        _info = new SignRewardsTemplate();
        _info.key = "Pop_04";
        _info.ID = 26;
        _info.Type = "Food";
        _info.Number = 1;
        _info.CoinValue = 0;
        _info.Weight = 1;
        SignRewardsTemplate.msData.Add(_info.key,_info);
		
        // Dress rows start at ID 27 and run to ID 137. Each has Number 1, CoinValue 100 and Weight
        // 1, so the 111 of them weigh 111 in total.
        _info = new SignRewardsTemplate();
        _info.key = "Dress_01";
        _info.ID = 27;
        _info.Type = "Dress";
        _info.Number = 1;
        _info.CoinValue = 100;
        _info.Weight = 1;
        SignRewardsTemplate.msData.Add(_info.key,_info);
		
        _info = new SignRewardsTemplate();
        _info.key = "Dress_02";
        _info.ID = 28;
        _info.Type = "Dress";
        _info.Number = 1;
        _info.CoinValue = 100;
        _info.Weight = 1;
        SignRewardsTemplate.msData.Add(_info.key,_info);
		
        // Suffixes skip from _02 to _05 here, then to _08, _11 and on. Keys are matched as whole
        // strings, so a suffix not in the table, such as Dress_03, gets null from Tem and an empty
        // list from Lis.
        _info = new SignRewardsTemplate();
        _info.key = "Dress_05";
        _info.ID = 29;
        _info.Type = "Dress";
        _info.Number = 1;
        _info.CoinValue = 100;
        _info.Weight = 1;
        SignRewardsTemplate.msData.Add(_info.key,_info);
		
        _info = new SignRewardsTemplate();
        _info.key = "Dress_08";
        _info.ID = 30;
        _info.Type = "Dress";
        _info.Number = 1;
        _info.CoinValue = 100;
        _info.Weight = 1;
        SignRewardsTemplate.msData.Add(_info.key,_info);
		
        _info = new SignRewardsTemplate();
        _info.key = "Dress_11";
        _info.ID = 31;
        _info.Type = "Dress";
        _info.Number = 1;
        _info.CoinValue = 100;
        _info.Weight = 1;
        SignRewardsTemplate.msData.Add(_info.key,_info);
		
        _info = new SignRewardsTemplate();
        _info.key = "Dress_14";
        _info.ID = 32;
        _info.Type = "Dress";
        _info.Number = 1;
        _info.CoinValue = 100;
        _info.Weight = 1;
        SignRewardsTemplate.msData.Add(_info.key,_info);
		
        _info = new SignRewardsTemplate();
        _info.key = "Dress_17";
        _info.ID = 33;
        _info.Type = "Dress";
        _info.Number = 1;
        _info.CoinValue = 100;
        _info.Weight = 1;
        SignRewardsTemplate.msData.Add(_info.key,_info);
		
        _info = new SignRewardsTemplate();
        _info.key = "Dress_20";
        _info.ID = 34;
        _info.Type = "Dress";
        _info.Number = 1;
        _info.CoinValue = 100;
        _info.Weight = 1;
        SignRewardsTemplate.msData.Add(_info.key,_info);
		
        _info = new SignRewardsTemplate();
        _info.key = "Dress_23";
        _info.ID = 35;
        _info.Type = "Dress";
        _info.Number = 1;
        _info.CoinValue = 100;
        _info.Weight = 1;
        SignRewardsTemplate.msData.Add(_info.key,_info);
		
        _info = new SignRewardsTemplate();
        _info.key = "Dress_26";
        _info.ID = 36;
        _info.Type = "Dress";
        _info.Number = 1;
        _info.CoinValue = 100;
        _info.Weight = 1;
        SignRewardsTemplate.msData.Add(_info.key,_info);
		
        // Makeup rows have their own key prefix but Type Dress, so any grouping by Type puts them
        // with the Dress rows, not in a group of their own.
        _info = new SignRewardsTemplate();
        _info.key = "Makeup_01";
        _info.ID = 37;
        _info.Type = "Dress";
        _info.Number = 1;
        _info.CoinValue = 100;
        _info.Weight = 1;
        SignRewardsTemplate.msData.Add(_info.key,_info);
		
        _info = new SignRewardsTemplate();
        _info.key = "Makeup_02";
        _info.ID = 38;
        _info.Type = "Dress";
        _info.Number = 1;
        _info.CoinValue = 100;
        _info.Weight = 1;
        SignRewardsTemplate.msData.Add(_info.key,_info);
		
        _info = new SignRewardsTemplate();
        _info.key = "Makeup_05";
        _info.ID = 39;
        _info.Type = "Dress";
        _info.Number = 1;
        _info.CoinValue = 100;
        _info.Weight = 1;
        SignRewardsTemplate.msData.Add(_info.key,_info);
		
        _info = new SignRewardsTemplate();
        _info.key = "Makeup_08";
        _info.ID = 40;
        _info.Type = "Dress";
        _info.Number = 1;
        _info.CoinValue = 100;
        _info.Weight = 1;
        SignRewardsTemplate.msData.Add(_info.key,_info);
		
        _info = new SignRewardsTemplate();
        _info.key = "Makeup_11";
        _info.ID = 41;
        _info.Type = "Dress";
        _info.Number = 1;
        _info.CoinValue = 100;
        _info.Weight = 1;
        SignRewardsTemplate.msData.Add(_info.key,_info);
		
        _info = new SignRewardsTemplate();
        _info.key = "Makeup_14";
        _info.ID = 42;
        _info.Type = "Dress";
        _info.Number = 1;
        _info.CoinValue = 100;
        _info.Weight = 1;
        SignRewardsTemplate.msData.Add(_info.key,_info);
		
        _info = new SignRewardsTemplate();
        _info.key = "Makeup_17";
        _info.ID = 43;
        _info.Type = "Dress";
        _info.Number = 1;
        _info.CoinValue = 100;
        _info.Weight = 1;
        SignRewardsTemplate.msData.Add(_info.key,_info);
		
        // Hair rows, IDs 44 to 53, use the same ten suffixes as the Dress_ rows, _01 through _26.
        // Like every row from ID 27 on, Type is Dress.
        _info = new SignRewardsTemplate();
        _info.key = "Hair_01";
        _info.ID = 44;
        _info.Type = "Dress";
        _info.Number = 1;
        _info.CoinValue = 100;
        _info.Weight = 1;
        SignRewardsTemplate.msData.Add(_info.key,_info);
		
        _info = new SignRewardsTemplate();
        _info.key = "Hair_02";
        _info.ID = 45;
        _info.Type = "Dress";
        _info.Number = 1;
        _info.CoinValue = 100;
        _info.Weight = 1;
        SignRewardsTemplate.msData.Add(_info.key,_info);
		
        _info = new SignRewardsTemplate();
        _info.key = "Hair_05";
        _info.ID = 46;
        _info.Type = "Dress";
        _info.Number = 1;
        _info.CoinValue = 100;
        _info.Weight = 1;
        SignRewardsTemplate.msData.Add(_info.key,_info);
		
        _info = new SignRewardsTemplate();
        _info.key = "Hair_08";
        _info.ID = 47;
        _info.Type = "Dress";
        _info.Number = 1;
        _info.CoinValue = 100;
        _info.Weight = 1;
        SignRewardsTemplate.msData.Add(_info.key,_info);
		
        _info = new SignRewardsTemplate();
        _info.key = "Hair_11";
        _info.ID = 48;
        _info.Type = "Dress";
        _info.Number = 1;
        _info.CoinValue = 100;
        _info.Weight = 1;
        SignRewardsTemplate.msData.Add(_info.key,_info);
		
        _info = new SignRewardsTemplate();
        _info.key = "Hair_14";
        _info.ID = 49;
        _info.Type = "Dress";
        _info.Number = 1;
        _info.CoinValue = 100;
        _info.Weight = 1;
        SignRewardsTemplate.msData.Add(_info.key,_info);
		
        _info = new SignRewardsTemplate();
        _info.key = "Hair_17";
        _info.ID = 50;
        _info.Type = "Dress";
        _info.Number = 1;
        _info.CoinValue = 100;
        _info.Weight = 1;
        SignRewardsTemplate.msData.Add(_info.key,_info);
		
        _info = new SignRewardsTemplate();
        _info.key = "Hair_20";
        _info.ID = 51;
        _info.Type = "Dress";
        _info.Number = 1;
        _info.CoinValue = 100;
        _info.Weight = 1;
        SignRewardsTemplate.msData.Add(_info.key,_info);
		
        _info = new SignRewardsTemplate();
        _info.key = "Hair_23";
        _info.ID = 52;
        _info.Type = "Dress";
        _info.Number = 1;
        _info.CoinValue = 100;
        _info.Weight = 1;
        SignRewardsTemplate.msData.Add(_info.key,_info);
		
        _info = new SignRewardsTemplate();
        _info.key = "Hair_26";
        _info.ID = 53;
        _info.Type = "Dress";
        _info.Number = 1;
        _info.CoinValue = 100;
        _info.Weight = 1;
        SignRewardsTemplate.msData.Add(_info.key,_info);
		
        _info = new SignRewardsTemplate();
        // Earring, Necklace, Glove, Bracelets, Shoes and Crown each have seven rows with suffixes
        // _01, _02, _05, _08, _11, _14 and _17, the same set the Makeup rows use.
        _info.key = "Earring_01";
        _info.ID = 54;
        _info.Type = "Dress";
        _info.Number = 1;
        _info.CoinValue = 100;
        _info.Weight = 1;
        SignRewardsTemplate.msData.Add(_info.key,_info);
		
        _info = new SignRewardsTemplate();
        _info.key = "Earring_02";
        _info.ID = 55;
        _info.Type = "Dress";
        _info.Number = 1;
        _info.CoinValue = 100;
        _info.Weight = 1;
        SignRewardsTemplate.msData.Add(_info.key,_info);
		
        _info = new SignRewardsTemplate();
        _info.key = "Earring_05";
        _info.ID = 56;
        _info.Type = "Dress";
        _info.Number = 1;
        _info.CoinValue = 100;
        _info.Weight = 1;
        SignRewardsTemplate.msData.Add(_info.key,_info);
		
        _info = new SignRewardsTemplate();
        _info.key = "Earring_08";
        _info.ID = 57;
        _info.Type = "Dress";
        _info.Number = 1;
        _info.CoinValue = 100;
        _info.Weight = 1;
        SignRewardsTemplate.msData.Add(_info.key,_info);
		
        _info = new SignRewardsTemplate();
        _info.key = "Earring_11";
        _info.ID = 58;
        _info.Type = "Dress";
        _info.Number = 1;
        _info.CoinValue = 100;
        _info.Weight = 1;
        SignRewardsTemplate.msData.Add(_info.key,_info);
		
        _info = new SignRewardsTemplate();
        _info.key = "Earring_14";
        _info.ID = 59;
        _info.Type = "Dress";
        _info.Number = 1;
        _info.CoinValue = 100;
        _info.Weight = 1;
        SignRewardsTemplate.msData.Add(_info.key,_info);
		
        _info = new SignRewardsTemplate();
        _info.key = "Earring_17";
        _info.ID = 60;
        _info.Type = "Dress";
        _info.Number = 1;
        _info.CoinValue = 100;
        _info.Weight = 1;
        SignRewardsTemplate.msData.Add(_info.key,_info);
		
        _info = new SignRewardsTemplate();
        // Necklace rows take IDs 61 to 67. IDs stay consecutive across prefixes even where the
        // suffixes skip numbers.
        _info.key = "Necklace_01";
        _info.ID = 61;
        _info.Type = "Dress";
        _info.Number = 1;
        _info.CoinValue = 100;
        _info.Weight = 1;
        SignRewardsTemplate.msData.Add(_info.key,_info);
		
        _info = new SignRewardsTemplate();
        _info.key = "Necklace_02";
        _info.ID = 62;
        _info.Type = "Dress";
        _info.Number = 1;
        _info.CoinValue = 100;
        _info.Weight = 1;
        SignRewardsTemplate.msData.Add(_info.key,_info);
		
        _info = new SignRewardsTemplate();
        _info.key = "Necklace_05";
        _info.ID = 63;
        _info.Type = "Dress";
        _info.Number = 1;
        _info.CoinValue = 100;
        _info.Weight = 1;
        SignRewardsTemplate.msData.Add(_info.key,_info);
		
        _info = new SignRewardsTemplate();
        _info.key = "Necklace_08";
        _info.ID = 64;
        _info.Type = "Dress";
        _info.Number = 1;
        _info.CoinValue = 100;
        _info.Weight = 1;
        SignRewardsTemplate.msData.Add(_info.key,_info);
		
        _info = new SignRewardsTemplate();
        _info.key = "Necklace_11";
        _info.ID = 65;
        _info.Type = "Dress";
        _info.Number = 1;
        _info.CoinValue = 100;
        _info.Weight = 1;
        SignRewardsTemplate.msData.Add(_info.key,_info);
		
        _info = new SignRewardsTemplate();
        _info.key = "Necklace_14";
        _info.ID = 66;
        _info.Type = "Dress";
        _info.Number = 1;
        _info.CoinValue = 100;
        _info.Weight = 1;
        SignRewardsTemplate.msData.Add(_info.key,_info);
		
        _info = new SignRewardsTemplate();
        _info.key = "Necklace_17";
        _info.ID = 67;
        _info.Type = "Dress";
        _info.Number = 1;
        _info.CoinValue = 100;
        _info.Weight = 1;
        SignRewardsTemplate.msData.Add(_info.key,_info);
		
        _info = new SignRewardsTemplate();
        _info.key = "Glove_01";
        _info.ID = 68;
        _info.Type = "Dress";
        _info.Number = 1;
        _info.CoinValue = 100;
        _info.Weight = 1;
        SignRewardsTemplate.msData.Add(_info.key,_info);
		
        _info = new SignRewardsTemplate();
        _info.key = "Glove_02";
        _info.ID = 69;
        _info.Type = "Dress";
        _info.Number = 1;
        _info.CoinValue = 100;
        _info.Weight = 1;
        SignRewardsTemplate.msData.Add(_info.key,_info);
		
        _info = new SignRewardsTemplate();
        _info.key = "Glove_05";
        _info.ID = 70;
        _info.Type = "Dress";
        _info.Number = 1;
        _info.CoinValue = 100;
        _info.Weight = 1;
        SignRewardsTemplate.msData.Add(_info.key,_info);
		
        _info = new SignRewardsTemplate();
        _info.key = "Glove_08";
        _info.ID = 71;
        _info.Type = "Dress";
        _info.Number = 1;
        _info.CoinValue = 100;
        _info.Weight = 1;
        SignRewardsTemplate.msData.Add(_info.key,_info);
		
        _info = new SignRewardsTemplate();
        _info.key = "Glove_11";
        _info.ID = 72;
        _info.Type = "Dress";
        _info.Number = 1;
        _info.CoinValue = 100;
        _info.Weight = 1;
        SignRewardsTemplate.msData.Add(_info.key,_info);
		
        _info = new SignRewardsTemplate();
        _info.key = "Glove_14";
        _info.ID = 73;
        _info.Type = "Dress";
        _info.Number = 1;
        _info.CoinValue = 100;
        _info.Weight = 1;
        SignRewardsTemplate.msData.Add(_info.key,_info);
		
        _info = new SignRewardsTemplate();
        _info.key = "Glove_17";
        _info.ID = 74;
        _info.Type = "Dress";
        _info.Number = 1;
        _info.CoinValue = 100;
        _info.Weight = 1;
        SignRewardsTemplate.msData.Add(_info.key,_info);
		
        _info = new SignRewardsTemplate();
        // The prefix is Bracelets, plural, so Tem("Bracelet_01") returns null. Only the exact
        // stored spelling matches.
        _info.key = "Bracelets_01";
        _info.ID = 75;
        _info.Type = "Dress";
        _info.Number = 1;
        _info.CoinValue = 100;
        _info.Weight = 1;
        SignRewardsTemplate.msData.Add(_info.key,_info);
		
        _info = new SignRewardsTemplate();
        _info.key = "Bracelets_02";
        _info.ID = 76;
        _info.Type = "Dress";
        _info.Number = 1;
        _info.CoinValue = 100;
        _info.Weight = 1;
        SignRewardsTemplate.msData.Add(_info.key,_info);
		
        _info = new SignRewardsTemplate();
        _info.key = "Bracelets_05";
        _info.ID = 77;
        _info.Type = "Dress";
        _info.Number = 1;
        _info.CoinValue = 100;
        _info.Weight = 1;
        SignRewardsTemplate.msData.Add(_info.key,_info);
		
        _info = new SignRewardsTemplate();
        _info.key = "Bracelets_08";
        _info.ID = 78;
        _info.Type = "Dress";
        _info.Number = 1;
        _info.CoinValue = 100;
        _info.Weight = 1;
        SignRewardsTemplate.msData.Add(_info.key,_info);
		
        _info = new SignRewardsTemplate();
        _info.key = "Bracelets_11";
        _info.ID = 79;
        _info.Type = "Dress";
        _info.Number = 1;
        _info.CoinValue = 100;
        _info.Weight = 1;
        SignRewardsTemplate.msData.Add(_info.key,_info);
		
        _info = new SignRewardsTemplate();
        _info.key = "Bracelets_14";
        _info.ID = 80;
        _info.Type = "Dress";
        _info.Number = 1;
        _info.CoinValue = 100;
        _info.Weight = 1;
        SignRewardsTemplate.msData.Add(_info.key,_info);
		
        _info = new SignRewardsTemplate();
        _info.key = "Bracelets_17";
        _info.ID = 81;
        _info.Type = "Dress";
        _info.Number = 1;
        _info.CoinValue = 100;
        _info.Weight = 1;
        SignRewardsTemplate.msData.Add(_info.key,_info);
		
        _info = new SignRewardsTemplate();
        _info.key = "Shoes_01";
        _info.ID = 82;
        _info.Type = "Dress";
        _info.Number = 1;
        _info.CoinValue = 100;
        _info.Weight = 1;
        SignRewardsTemplate.msData.Add(_info.key,_info);
		
        _info = new SignRewardsTemplate();
        _info.key = "Shoes_02";
        _info.ID = 83;
        _info.Type = "Dress";
        _info.Number = 1;
        _info.CoinValue = 100;
        _info.Weight = 1;
        SignRewardsTemplate.msData.Add(_info.key,_info);
		
        _info = new SignRewardsTemplate();
        _info.key = "Shoes_05";
        _info.ID = 84;
        _info.Type = "Dress";
        _info.Number = 1;
        _info.CoinValue = 100;
        _info.Weight = 1;
        SignRewardsTemplate.msData.Add(_info.key,_info);
		
        _info = new SignRewardsTemplate();
        _info.key = "Shoes_08";
        _info.ID = 85;
        _info.Type = "Dress";
        _info.Number = 1;
        _info.CoinValue = 100;
        _info.Weight = 1;
        SignRewardsTemplate.msData.Add(_info.key,_info);
		
        _info = new SignRewardsTemplate();
        _info.key = "Shoes_11";
        _info.ID = 86;
        _info.Type = "Dress";
        _info.Number = 1;
        _info.CoinValue = 100;
        _info.Weight = 1;
        SignRewardsTemplate.msData.Add(_info.key,_info);
		
        _info = new SignRewardsTemplate();
        _info.key = "Shoes_14";
        _info.ID = 87;
        _info.Type = "Dress";
        _info.Number = 1;
        _info.CoinValue = 100;
        _info.Weight = 1;
        SignRewardsTemplate.msData.Add(_info.key,_info);
		
        _info = new SignRewardsTemplate();
        _info.key = "Shoes_17";
        _info.ID = 88;
        _info.Type = "Dress";
        _info.Number = 1;
        _info.CoinValue = 100;
        _info.Weight = 1;
        SignRewardsTemplate.msData.Add(_info.key,_info);
		
        _info = new SignRewardsTemplate();
        // Tem("Crown", "01") builds "Crown:01", not "Crown_01", so it finds nothing. A whole key
        // must be passed as one argument.
        _info.key = "Crown_01";
        _info.ID = 89;
        _info.Type = "Dress";
        _info.Number = 1;
        _info.CoinValue = 100;
        _info.Weight = 1;
        SignRewardsTemplate.msData.Add(_info.key,_info);
		
        _info = new SignRewardsTemplate();
        _info.key = "Crown_02";
        _info.ID = 90;
        _info.Type = "Dress";
        _info.Number = 1;
        _info.CoinValue = 100;
        _info.Weight = 1;
        SignRewardsTemplate.msData.Add(_info.key,_info);
		
        _info = new SignRewardsTemplate();
        _info.key = "Crown_05";
        _info.ID = 91;
        _info.Type = "Dress";
        _info.Number = 1;
        _info.CoinValue = 100;
        _info.Weight = 1;
        SignRewardsTemplate.msData.Add(_info.key,_info);
		
        _info = new SignRewardsTemplate();
        _info.key = "Crown_08";
        _info.ID = 92;
        _info.Type = "Dress";
        _info.Number = 1;
        _info.CoinValue = 100;
        _info.Weight = 1;
        SignRewardsTemplate.msData.Add(_info.key,_info);
		
        _info = new SignRewardsTemplate();
        _info.key = "Crown_11";
        _info.ID = 93;
        _info.Type = "Dress";
        _info.Number = 1;
        _info.CoinValue = 100;
        _info.Weight = 1;
        SignRewardsTemplate.msData.Add(_info.key,_info);
		
        _info = new SignRewardsTemplate();
        _info.key = "Crown_14";
        _info.ID = 94;
        _info.Type = "Dress";
        _info.Number = 1;
        _info.CoinValue = 100;
        _info.Weight = 1;
        SignRewardsTemplate.msData.Add(_info.key,_info);
		
        _info = new SignRewardsTemplate();
        _info.key = "Crown_17";
        _info.ID = 95;
        _info.Type = "Dress";
        _info.Number = 1;
        _info.CoinValue = 100;
        _info.Weight = 1;
        SignRewardsTemplate.msData.Add(_info.key,_info);
		
        _info = new SignRewardsTemplate();
        // Crown_17 at ID 95 ended the seven-row groups. Horse prefixes from here have five rows
        // each (_01, _02, _05, _08, _11), except Horseeyes with seven.
        _info.key = "Horsecoat_01";
        _info.ID = 96;
        _info.Type = "Dress";
        _info.Number = 1;
        _info.CoinValue = 100;
        _info.Weight = 1;
        SignRewardsTemplate.msData.Add(_info.key,_info);
		
        _info = new SignRewardsTemplate();
        _info.key = "Horsecoat_02";
        _info.ID = 97;
        _info.Type = "Dress";
        _info.Number = 1;
        _info.CoinValue = 100;
        _info.Weight = 1;
        SignRewardsTemplate.msData.Add(_info.key,_info);
		
        _info = new SignRewardsTemplate();
        _info.key = "Horsecoat_05";
        _info.ID = 98;
        _info.Type = "Dress";
        _info.Number = 1;
        _info.CoinValue = 100;
        _info.Weight = 1;
        SignRewardsTemplate.msData.Add(_info.key,_info);
		
        _info = new SignRewardsTemplate();
        _info.key = "Horsecoat_08";
        _info.ID = 99;
        _info.Type = "Dress";
        _info.Number = 1;
        _info.CoinValue = 100;
        _info.Weight = 1;
        SignRewardsTemplate.msData.Add(_info.key,_info);
		
        _info = new SignRewardsTemplate();
        _info.key = "Horsecoat_11";
        _info.ID = 100;
        _info.Type = "Dress";
        _info.Number = 1;
        _info.CoinValue = 100;
        _info.Weight = 1;
        SignRewardsTemplate.msData.Add(_info.key,_info);
		
        _info = new SignRewardsTemplate();
        _info.key = "Horsehead_01";
        _info.ID = 101;
        _info.Type = "Dress";
        _info.Number = 1;
        _info.CoinValue = 100;
        _info.Weight = 1;
        SignRewardsTemplate.msData.Add(_info.key,_info);
		
        _info = new SignRewardsTemplate();
        _info.key = "Horsehead_02";
        _info.ID = 102;
        _info.Type = "Dress";
        _info.Number = 1;
        _info.CoinValue = 100;
        _info.Weight = 1;
        SignRewardsTemplate.msData.Add(_info.key,_info);
		
        _info = new SignRewardsTemplate();
        _info.key = "Horsehead_05";
        _info.ID = 103;
        _info.Type = "Dress";
        _info.Number = 1;
        _info.CoinValue = 100;
        _info.Weight = 1;
        SignRewardsTemplate.msData.Add(_info.key,_info);
		
        _info = new SignRewardsTemplate();
        _info.key = "Horsehead_08";
        _info.ID = 104;
        _info.Type = "Dress";
        _info.Number = 1;
        _info.CoinValue = 100;
        _info.Weight = 1;
        SignRewardsTemplate.msData.Add(_info.key,_info);
		
        _info = new SignRewardsTemplate();
        _info.key = "Horsehead_11";
        _info.ID = 105;
        _info.Type = "Dress";
        _info.Number = 1;
        _info.CoinValue = 100;
        _info.Weight = 1;
        SignRewardsTemplate.msData.Add(_info.key,_info);
		
        _info = new SignRewardsTemplate();
        // Horseeyes is the only Horse prefix that runs to _17, giving seven rows, IDs 106 to 112.
        _info.key = "Horseeyes_01";
        _info.ID = 106;
        _info.Type = "Dress";
        _info.Number = 1;
        _info.CoinValue = 100;
        _info.Weight = 1;
        SignRewardsTemplate.msData.Add(_info.key,_info);
		
        _info = new SignRewardsTemplate();
        _info.key = "Horseeyes_02";
        _info.ID = 107;
        _info.Type = "Dress";
        _info.Number = 1;
        _info.CoinValue = 100;
        _info.Weight = 1;
        SignRewardsTemplate.msData.Add(_info.key,_info);
		
        _info = new SignRewardsTemplate();
        _info.key = "Horseeyes_05";
        _info.ID = 108;
        _info.Type = "Dress";
        _info.Number = 1;
        _info.CoinValue = 100;
        _info.Weight = 1;
        SignRewardsTemplate.msData.Add(_info.key,_info);
		
        _info = new SignRewardsTemplate();
        _info.key = "Horseeyes_08";
        _info.ID = 109;
        _info.Type = "Dress";
        _info.Number = 1;
        _info.CoinValue = 100;
        _info.Weight = 1;
        SignRewardsTemplate.msData.Add(_info.key,_info);
		
        _info = new SignRewardsTemplate();
        _info.key = "Horseeyes_11";
        _info.ID = 110;
        _info.Type = "Dress";
        _info.Number = 1;
        _info.CoinValue = 100;
        _info.Weight = 1;
        SignRewardsTemplate.msData.Add(_info.key,_info);
		
        _info = new SignRewardsTemplate();
        _info.key = "Horseeyes_14";
        _info.ID = 111;
        _info.Type = "Dress";
        _info.Number = 1;
        _info.CoinValue = 100;
        _info.Weight = 1;
        SignRewardsTemplate.msData.Add(_info.key,_info);
		
        _info = new SignRewardsTemplate();
        _info.key = "Horseeyes_17";
        _info.ID = 112;
        _info.Type = "Dress";
        _info.Number = 1;
        _info.CoinValue = 100;
        _info.Weight = 1;
        SignRewardsTemplate.msData.Add(_info.key,_info);
		
        _info = new SignRewardsTemplate();
        // Horseleg rows, IDs 113 to 117, use the five-suffix set.
        _info.key = "Horseleg_01";
        _info.ID = 113;
        _info.Type = "Dress";
        _info.Number = 1;
        _info.CoinValue = 100;
        _info.Weight = 1;
        SignRewardsTemplate.msData.Add(_info.key,_info);
		
        _info = new SignRewardsTemplate();
        _info.key = "Horseleg_02";
        _info.ID = 114;
        _info.Type = "Dress";
        _info.Number = 1;
        _info.CoinValue = 100;
        _info.Weight = 1;
        SignRewardsTemplate.msData.Add(_info.key,_info);
		
        _info = new SignRewardsTemplate();
        _info.key = "Horseleg_05";
        _info.ID = 115;
        _info.Type = "Dress";
        _info.Number = 1;
        _info.CoinValue = 100;
        _info.Weight = 1;
        SignRewardsTemplate.msData.Add(_info.key,_info);
		
        _info = new SignRewardsTemplate();
        _info.key = "Horseleg_08";
        _info.ID = 116;
        _info.Type = "Dress";
        _info.Number = 1;
        _info.CoinValue = 100;
        _info.Weight = 1;
        SignRewardsTemplate.msData.Add(_info.key,_info);
		
        _info = new SignRewardsTemplate();
        _info.key = "Horseleg_11";
        _info.ID = 117;
        _info.Type = "Dress";
        _info.Number = 1;
        _info.CoinValue = 100;
        _info.Weight = 1;
        SignRewardsTemplate.msData.Add(_info.key,_info);
		
        _info = new SignRewardsTemplate();
        // Horsemane rows take IDs 118 to 122.
        _info.key = "Horsemane_01";
        _info.ID = 118;
        _info.Type = "Dress";
        _info.Number = 1;
        _info.CoinValue = 100;
        _info.Weight = 1;
        SignRewardsTemplate.msData.Add(_info.key,_info);
		
        _info = new SignRewardsTemplate();
        _info.key = "Horsemane_02";
        _info.ID = 119;
        _info.Type = "Dress";
        _info.Number = 1;
        _info.CoinValue = 100;
        _info.Weight = 1;
        SignRewardsTemplate.msData.Add(_info.key,_info);
		
        _info = new SignRewardsTemplate();
        _info.key = "Horsemane_05";
        _info.ID = 120;
        _info.Type = "Dress";
        _info.Number = 1;
        _info.CoinValue = 100;
        _info.Weight = 1;
        SignRewardsTemplate.msData.Add(_info.key,_info);
		
        _info = new SignRewardsTemplate();
        _info.key = "Horsemane_08";
        _info.ID = 121;
        _info.Type = "Dress";
        _info.Number = 1;
        _info.CoinValue = 100;
        _info.Weight = 1;
        SignRewardsTemplate.msData.Add(_info.key,_info);
		
        _info = new SignRewardsTemplate();
        _info.key = "Horsemane_11";
        _info.ID = 122;
        _info.Type = "Dress";
        _info.Number = 1;
        _info.CoinValue = 100;
        _info.Weight = 1;
        SignRewardsTemplate.msData.Add(_info.key,_info);
		
        _info = new SignRewardsTemplate();
        // Horsetail rows take IDs 123 to 127.
        _info.key = "Horsetail_01";
        _info.ID = 123;
        _info.Type = "Dress";
        _info.Number = 1;
        _info.CoinValue = 100;
        _info.Weight = 1;
        SignRewardsTemplate.msData.Add(_info.key,_info);
		
        _info = new SignRewardsTemplate();
        _info.key = "Horsetail_02";
        _info.ID = 124;
        _info.Type = "Dress";
        _info.Number = 1;
        _info.CoinValue = 100;
        _info.Weight = 1;
        SignRewardsTemplate.msData.Add(_info.key,_info);
		
        _info = new SignRewardsTemplate();
        _info.key = "Horsetail_05";
        _info.ID = 125;
        _info.Type = "Dress";
        _info.Number = 1;
        _info.CoinValue = 100;
        _info.Weight = 1;
        SignRewardsTemplate.msData.Add(_info.key,_info);
		
        _info = new SignRewardsTemplate();
        _info.key = "Horsetail_08";
        _info.ID = 126;
        _info.Type = "Dress";
        _info.Number = 1;
        _info.CoinValue = 100;
        _info.Weight = 1;
        SignRewardsTemplate.msData.Add(_info.key,_info);
		
        _info = new SignRewardsTemplate();
        _info.key = "Horsetail_11";
        _info.ID = 127;
        _info.Type = "Dress";
        _info.Number = 1;
        _info.CoinValue = 100;
        _info.Weight = 1;
        SignRewardsTemplate.msData.Add(_info.key,_info);
		
        _info = new SignRewardsTemplate();
        // These keys carry several underscores and alternate between back and front. To Lis and
        // Tem an underscore is ordinary text and only a colon separates key parts, so each of
        // these five rows is found only by its full key.
        _info.key = "Horsetattoo_back_d_01";
        _info.ID = 128;
        _info.Type = "Dress";
        _info.Number = 1;
        _info.CoinValue = 100;
        _info.Weight = 1;
        SignRewardsTemplate.msData.Add(_info.key,_info);
		
        _info = new SignRewardsTemplate();
        _info.key = "Horsetattoo_front_d_01";
        _info.ID = 129;
        _info.Type = "Dress";
        _info.Number = 1;
        _info.CoinValue = 100;
        _info.Weight = 1;
        SignRewardsTemplate.msData.Add(_info.key,_info);
		
        _info = new SignRewardsTemplate();
        _info.key = "Horsetattoo_back_d_03";
        _info.ID = 130;
        _info.Type = "Dress";
        _info.Number = 1;
        _info.CoinValue = 100;
        _info.Weight = 1;
        SignRewardsTemplate.msData.Add(_info.key,_info);
		
        _info = new SignRewardsTemplate();
        _info.key = "Horsetattoo_front_d_04";
        _info.ID = 131;
        _info.Type = "Dress";
        _info.Number = 1;
        _info.CoinValue = 100;
        _info.Weight = 1;
        SignRewardsTemplate.msData.Add(_info.key,_info);
		
        _info = new SignRewardsTemplate();
        _info.key = "Horsetattoo_back_d_06";
        _info.ID = 132;
        _info.Type = "Dress";
        _info.Number = 1;
        _info.CoinValue = 100;
        _info.Weight = 1;
        SignRewardsTemplate.msData.Add(_info.key,_info);
		
        _info = new SignRewardsTemplate();
        // Horseskin_01 to Horseskin_11 are the final five rows, IDs 133 to 137.
        _info.key = "Horseskin_01";
        _info.ID = 133;
        _info.Type = "Dress";
        _info.Number = 1;
        _info.CoinValue = 100;
        _info.Weight = 1;
        SignRewardsTemplate.msData.Add(_info.key,_info);
		
        _info = new SignRewardsTemplate();
        _info.key = "Horseskin_02";
        _info.ID = 134;
        _info.Type = "Dress";
        _info.Number = 1;
        _info.CoinValue = 100;
        _info.Weight = 1;
        SignRewardsTemplate.msData.Add(_info.key,_info);
		
        _info = new SignRewardsTemplate();
        _info.key = "Horseskin_05";
        _info.ID = 135;
        _info.Type = "Dress";
        _info.Number = 1;
        _info.CoinValue = 100;
        _info.Weight = 1;
        SignRewardsTemplate.msData.Add(_info.key,_info);
		
        _info = new SignRewardsTemplate();
        _info.key = "Horseskin_08";
        _info.ID = 136;
        _info.Type = "Dress";
        _info.Number = 1;
        _info.CoinValue = 100;
        _info.Weight = 1;
        SignRewardsTemplate.msData.Add(_info.key,_info);
		
        _info = new SignRewardsTemplate();
        _info.key = "Horseskin_11";
        _info.ID = 137;
        _info.Type = "Dress";
        _info.Number = 1;
        _info.CoinValue = 100;
        _info.Weight = 1;
        // Last row. After it, msData holds 137 entries with IDs 1 to 137 and no gaps.
        SignRewardsTemplate.msData.Add(_info.key,_info);		
        // Returns the live dictionary, not a copy; it is the same object later calls get from the
        // early exit.
        return SignRewardsTemplate.msData;
    }
   
    /// <summary>
    /// find one object
    /// </summary>
    /// <param name="keys">string of key</param>
    public static SignRewardsTemplate Tem(params object[] keys)
    {
        // Builds the table if needed, so Tem works as the first call into the class.
        Dic();
        // Reads keys[0] with no length check. Tem() with no arguments throws
        // IndexOutOfRangeException, and a null first argument throws NullReferenceException.
        System.Text.StringBuilder _sbKey = new System.Text.StringBuilder(keys[0].ToString());
        // Later arguments are joined with a colon before each one and none at the end.
        // Tem("Coin_01") looks up "Coin_01", and Tem("Coin", "01") looks up "Coin:01". Lis instead
        // ends every part with a colon, so the same arguments build different strings in the two
        // methods.
        if (keys.Length > 1)
        {
            // Starts at 1 because the first argument is already in the builder.
            for (int i = 1; i < keys.Length; i++)
            {
                _sbKey.Append(":").Append(keys[i].ToString());
            }
        }
        SignRewardsTemplate _info = null;
        // An exact, case-sensitive match, since the dictionary uses the default string comparer.
        // Tem("coin_01") therefore returns null even though Coin_01 exists.
        if (SignRewardsTemplate.msData.TryGetValue(_sbKey.ToString(), out _info))
        {
            return _info;
        }
        else
        {
            // A missing key gives null instead of an exception, so callers must check the result
            // before reading its fields.
            return null;
        }
    }
    #endregion
}
