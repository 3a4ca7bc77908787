/*
 * Holds a fixed, in-code table of default dress-up records and serves lookups over it. Each record
 * is keyed by a group and a slot joined with a colon, such as "1001:Brow" or "horse:Mane". Dic
 * fills the shared static dictionary on its first call and returns it on later calls. Lis and Tem
 * both call Dic first, so either can be the first call made. Lis returns every record under a key
 * prefix, while Tem builds one full key and returns the matching record or null. All three hand
 * out the same cached instances, so a change a caller makes to a record shows up in later lookups.
 */
using System;
using System.Text;
using System.Collections.Generic;

public class DefaultDressupTemplate
{
    /// <summary>
    /// Full dictionary key in group:slot form; each record in Dic is added under its own key, so
    /// the field and the msData key match for every built-in record.
    /// </summary>
    public string key;

    public string DressKey;
    /// <summary>
    /// Resource name or path for the slot, empty for several slots; some records store a folder
    /// path, others a bare name, and 1001:Skin packs two paths into one string.
    /// </summary>
    public string ResName;
    /// <summary>
    /// Adjustment kept as text; only the 1001:Dress record sets it, as "(1.3, 1.3, 1.3)", and every
    /// other record leaves it empty.
    /// </summary>
    public string LocationAdjust;

    #region 预读取数据
    /// <summary>
    /// 数据
    /// </summary>
    protected static Dictionary<string, DefaultDressupTemplate> msData =
        new Dictionary<string, DefaultDressupTemplate>();

    /// <summary>
    /// 数据是否已经加载
    /// </summary>
    protected static bool msIsInit = false;

    /// <summary>
    /// 通过部分key查找,返回List列表
    /// </summary>
    /// <param name="keys"></param>
    /// <returns></returns>
    public static List<DefaultDressupTemplate> Lis(params object[] keys)
    {
        Dic();
        // Each part is followed by a colon, so Lis(1001) builds "1001:" and Lis(1001, "Brow")
        // builds "1001:Brow:". With no arguments the prefix is empty and every record matches. A
        // null part throws when ToString is called on it.
        string _key = "";
        foreach (object o in keys)
        {

            _key += o.ToString() + ":";
        }
        // A new list is built on every call, but it holds the cached records themselves, not
        // copies.
        List<DefaultDressupTemplate> _List = new List<DefaultDressupTemplate>();
        foreach (KeyValuePair<string, DefaultDressupTemplate> va in msData)
        {
            // The colon added to the stored key makes matching stop at part boundaries.
            // "1001:Brow:" starts with "1001:", but a key in a group "10010" would not, and the
            // prefix "1001:Brow:" matches only that record, not a longer slot name beginning with
            // Brow.
            if ((va.Key.ToString() + ":").StartsWith(_key))
            {
                _List.Add(va.Value);
            }
        }
        return _List;
    }
    /// <summary>
    /// 返回整个DIC
    /// </summary>
    /// <returns></returns>
    public static Dictionary<string, DefaultDressupTemplate> Dic()
    {
        // One-time load: the flag is set first, and every later call skips straight to returning
        // the same dictionary instance, including any changes callers made to it.
        if (!msIsInit)
        {
            msIsInit = true;
            //#1001
            DefaultDressupTemplate tLineTemplate = new DefaultDressupTemplate();
            // Group 1001 has one record per slot. Slots with an empty DressKey and ResName are
            // still added, so Tem finds a record for them instead of returning null.
            tLineTemplate.key = "1001:Brow";
            tLineTemplate.DressKey = "Brow_01";
            tLineTemplate.ResName = "Entities/Character/Materials/brow_01";
            tLineTemplate.LocationAdjust = "";
            msData.Add(tLineTemplate.key, tLineTemplate);

            tLineTemplate = new DefaultDressupTemplate();
            tLineTemplate.key = "1001:Eyes";
            tLineTemplate.DressKey = "Eyes_01";
            tLineTemplate.ResName = "Entities/Character/Materials/eyes_01";
            tLineTemplate.LocationAdjust = "";
            msData.Add(tLineTemplate.key, tLineTemplate);

            tLineTemplate = new DefaultDressupTemplate();
            tLineTemplate.key = "1001:Eyelash";
            tLineTemplate.DressKey = "Eyelash_01";
            tLineTemplate.ResName = "Entities/Character/Materials/eyelash_01";
            tLineTemplate.LocationAdjust = "";
            msData.Add(tLineTemplate.key, tLineTemplate);

            tLineTemplate = new DefaultDressupTemplate();
            tLineTemplate.key = "1001:Eyeline";
            tLineTemplate.DressKey = "";
            tLineTemplate.ResName = "";
            tLineTemplate.LocationAdjust = "";
            msData.Add(tLineTemplate.key, tLineTemplate);

            tLineTemplate = new DefaultDressupTemplate();
            tLineTemplate.key = "1001:Eyeshadow";
            tLineTemplate.DressKey = "";
            tLineTemplate.ResName = "";
            tLineTemplate.LocationAdjust = "";
            msData.Add(tLineTemplate.key, tLineTemplate);

            tLineTemplate = new DefaultDressupTemplate();
            tLineTemplate.key = "1001:Blusher";
            tLineTemplate.DressKey = "";
            tLineTemplate.ResName = "";
            tLineTemplate.LocationAdjust = "";
            msData.Add(tLineTemplate.key, tLineTemplate);

            tLineTemplate = new DefaultDressupTemplate();
            tLineTemplate.key = "1001:Lipstick";
            tLineTemplate.DressKey = "";
            tLineTemplate.ResName = "";
            tLineTemplate.LocationAdjust = "";
            msData.Add(tLineTemplate.key, tLineTemplate);

            tLineTemplate = new DefaultDressupTemplate();
            tLineTemplate.key = "1001:Lipgloss";
            tLineTemplate.DressKey = "";
            tLineTemplate.ResName = "";
            tLineTemplate.LocationAdjust = "";
            msData.Add(tLineTemplate.key, tLineTemplate);

            tLineTemplate = new DefaultDressupTemplate();
            tLineTemplate.key = "1001:Facepaint";
            tLineTemplate.DressKey = "";
            tLineTemplate.ResName = "";
            tLineTemplate.LocationAdjust = "";
            msData.Add(tLineTemplate.key, tLineTemplate);

            tLineTemplate = new DefaultDressupTemplate();
            tLineTemplate.key = "1001:Hair";
            tLineTemplate.DressKey = "Hair_01";
            tLineTemplate.ResName = "Entities/DressUp/Prefab/hair_01";
            tLineTemplate.LocationAdjust = "";
            msData.Add(tLineTemplate.key, tLineTemplate);

            tLineTemplate = new DefaultDressupTemplate();
            tLineTemplate.key = "1001:Earring";
            tLineTemplate.DressKey = "";
            tLineTemplate.ResName = "";
            tLineTemplate.LocationAdjust = "";
            msData.Add(tLineTemplate.key, tLineTemplate);

            tLineTemplate = new DefaultDressupTemplate();
            tLineTemplate.key = "1001:Necklace";
            tLineTemplate.DressKey = "";
            tLineTemplate.ResName = "";
            tLineTemplate.LocationAdjust = "";
            msData.Add(tLineTemplate.key, tLineTemplate);

            tLineTemplate = new DefaultDressupTemplate();
            tLineTemplate.key = "1001:Dress";
            tLineTemplate.DressKey = "Dress_01";
            // Unlike the other filled slots in group 1001, this ResName is a bare name with no
            // folder path.
            tLineTemplate.ResName = "dress_01";
            tLineTemplate.LocationAdjust = "(1.3, 1.3, 1.3)";
            msData.Add(tLineTemplate.key, tLineTemplate);

            tLineTemplate = new DefaultDressupTemplate();
            tLineTemplate.key = "1001:Bracelets";
            tLineTemplate.DressKey = "";
            tLineTemplate.ResName = "";
            tLineTemplate.LocationAdjust = "";
            msData.Add(tLineTemplate.key, tLineTemplate);

            tLineTemplate = new DefaultDressupTemplate();
            tLineTemplate.key = "1001:Glove";
            tLineTemplate.DressKey = "";
            // This slot has a ResName but an empty DressKey, the reverse of 1002:Chest.
            tLineTemplate.ResName = "Entities/Character/Materials/glove_00";
            tLineTemplate.LocationAdjust = "";
            msData.Add(tLineTemplate.key, tLineTemplate);

            tLineTemplate = new DefaultDressupTemplate();
            tLineTemplate.key = "1001:Shoes";
            tLineTemplate.DressKey = "Shoes_01";
            tLineTemplate.ResName = "Entities/Character/Materials/shoes_01";
            tLineTemplate.LocationAdjust = "";
            msData.Add(tLineTemplate.key, tLineTemplate);

            tLineTemplate = new DefaultDressupTemplate();
            tLineTemplate.key = "1001:Crown";
            tLineTemplate.DressKey = "";
            tLineTemplate.ResName = "";
            tLineTemplate.LocationAdjust = "";
            msData.Add(tLineTemplate.key, tLineTemplate);

            tLineTemplate = new DefaultDressupTemplate();
            tLineTemplate.key = "1001:Skin";
            tLineTemplate.DressKey = "Skin_01";
            // ResName here carries two texture paths, body then head, in one comma-separated
            // string, so it is not a single path.
            tLineTemplate.ResName = "Entities/Character/Texture/princess_01_body_d,Entities/Character/Texture/princess_01_head_d";
            tLineTemplate.LocationAdjust = "";
            msData.Add(tLineTemplate.key, tLineTemplate);
            //#1002
            tLineTemplate = new DefaultDressupTemplate();
            // Group 1002 uses its own slot names such as Hair_M and Shoes_M, and four of its seven
            // ResName values are bare names rather than paths.
            tLineTemplate.key = "1002:Hair_M";
            tLineTemplate.DressKey = "Hair_M01";
            tLineTemplate.ResName = "hair_01";
            tLineTemplate.LocationAdjust = "";
            msData.Add(tLineTemplate.key, tLineTemplate);

            tLineTemplate = new DefaultDressupTemplate();
            tLineTemplate.key = "1002:Shirt";
            tLineTemplate.DressKey = "Shirt01";
            tLineTemplate.ResName = "Entities/Character/Materials/shirt_01";
            tLineTemplate.LocationAdjust = "";
            msData.Add(tLineTemplate.key, tLineTemplate);

            tLineTemplate = new DefaultDressupTemplate();
            tLineTemplate.key = "1002:Chest";
            tLineTemplate.DressKey = "Chest01";
            tLineTemplate.ResName = "";
            tLineTemplate.LocationAdjust = "";
            msData.Add(tLineTemplate.key, tLineTemplate);

            tLineTemplate = new DefaultDressupTemplate();
            tLineTemplate.key = "1002:Coat";
            tLineTemplate.DressKey = "Coat01";
            tLineTemplate.ResName = "coat_01";
            tLineTemplate.LocationAdjust = "";
            msData.Add(tLineTemplate.key, tLineTemplate);

            tLineTemplate = new DefaultDressupTemplate();
            tLineTemplate.key = "1002:Trousers";
            tLineTemplate.DressKey = "Trousers01";
            tLineTemplate.ResName = "pants_01";
            tLineTemplate.LocationAdjust = "";
            msData.Add(tLineTemplate.key, tLineTemplate);

            tLineTemplate = new DefaultDressupTemplate();
            tLineTemplate.key = "1002:Shoes_M";
            tLineTemplate.DressKey = "Shoes_M01";
            tLineTemplate.ResName = "shoes_01";
            tLineTemplate.LocationAdjust = "";
            msData.Add(tLineTemplate.key, tLineTemplate);

            tLineTemplate = new DefaultDressupTemplate();
            tLineTemplate.key = "1002:Skin_M";
            tLineTemplate.DressKey = "Skin_M01";
            tLineTemplate.ResName = "Entities/Character/Texture/prince_01_d_01";
            tLineTemplate.LocationAdjust = "";
            msData.Add(tLineTemplate.key, tLineTemplate);
            //#horse
            tLineTemplate = new DefaultDressupTemplate();
            // The horse group uses a text group key instead of a number, so it is reached with
            // Lis("horse") or Tem("horse", "Mane").
            tLineTemplate.key = "horse:HorseSkin";
            tLineTemplate.DressKey = "HorseSkin";
            tLineTemplate.ResName = "Entities/Character/Texture/Horse_d_01";
            tLineTemplate.LocationAdjust = "";
            msData.Add(tLineTemplate.key, tLineTemplate);

            tLineTemplate = new DefaultDressupTemplate();
            tLineTemplate.key = "horse:HorseEyes";
            tLineTemplate.DressKey = "HorseEyes";
            tLineTemplate.ResName = "Entities/Character/Materials/eyes_01";
            tLineTemplate.LocationAdjust = "";
            msData.Add(tLineTemplate.key, tLineTemplate);

            tLineTemplate = new DefaultDressupTemplate();
            tLineTemplate.key = "horse:Horsetail";
            tLineTemplate.DressKey = "Horsetail";
            tLineTemplate.ResName = "Entities/DressUp/Prefab/Horsetail_01";
            tLineTemplate.LocationAdjust = "";
            msData.Add(tLineTemplate.key, tLineTemplate);

            tLineTemplate = new DefaultDressupTemplate();
            tLineTemplate.key = "horse:Mane";
            tLineTemplate.DressKey = "Mane";
            tLineTemplate.ResName = "Entities/DressUp/Prefab/Horsemane_01";
            tLineTemplate.LocationAdjust = "";
            msData.Add(tLineTemplate.key, tLineTemplate);

        }
        // Returns the live static dictionary, not a copy; adding or removing entries through it
        // changes what Lis and Tem return.
        return msData;
    }
    /// <summary>
    /// 传入key,返回DefaultDressupTemplate.
    /// </summary>
    /// <param name="keys"></param>
    /// <returns></returns>
    public static DefaultDressupTemplate Tem(params object[] keys)
    {
        Dic();
        // keys[0] must exist: calling Tem with no arguments throws before any lookup. Parts are
        // joined by colons with none at the end, so Tem(1001, "Brow") and Tem("1001:Brow") both
        // build "1001:Brow".
        StringBuilder _key = new StringBuilder(keys[0].ToString());
        if (keys.Length > 1)
        {
            for (int i = 1; i < keys.Length; i++)
            {
                _key.Append(":").Append(keys[i].ToString());
            }
        }
        DefaultDressupTemplate _value;
        // Only an exact key matches; a group alone such as Tem(1001) finds nothing and returns
        // null, unlike Lis(1001).
        if (msData.TryGetValue(_key.ToString(), out _value))
        {
            return _value;
        }
        return null;
    }

    #endregion
}
