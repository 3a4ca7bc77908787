// The data half of the game's ScrollItemTemplate table (fields and Lis are in
// ScrollItemTemplate.cs): Dic and Tem, and the entries of the scenes' item lists.
//
// Entries: every princess and horse entry of DressupTemplate (those whose key ends in _<number>;
// the prince's keys do not), with its Type; the foods (Type "Food": Grass, then the foods of
// SignRewardsTemplate and P003Scene); the photo items of P005 (PrincessAni_01..06,
// HorseAni_01..06, PhotoPlace_01..06, PhotoParticle_01..06, Type = the part before the "_").
// LockType is the StoreTemplate key of the group: PrincessDress, HorseDress (keys "Horse..."),
// HorseFood or TakePhotos.
//
// Rule, by n = the entry's place (1, 2, 3...) among the entries of its Type, in the order above:
//   n <= 3               free;
//   n > 3, n % 3 == 1    costs coins (Costed 50);
//   n > 3, n % 3 == 2    locked to the group's purchase, free by video (IsLocked, CanGetFree);
//   n > 3, n % 3 == 0    locked to the group's purchase (IsLocked).
// Foods are used up, so each food but Grass carries a coin price of 10 a piece (Costed 10) besides.
// No entry has a LevelCondition.
using System.Collections.Generic;
using System.Text;

public partial class ScrollItemTemplate
{
    protected static string[] msFoods = { "Grass", "Apple_01", "Apple_02", "Grape", "Lemon", "Cake_01", "Cake_02", "Pop_01", "Pop_02", "Pop_03", "Pop_04" };
    protected static string[] msPhotoTypes = { "PrincessAni", "HorseAni", "PhotoPlace", "PhotoParticle" };
    protected static string msPaintbrushTypes = ",Eyeline,Eyeshadow,Blusher,Lipstick,Lipgloss,Facepaint,Makeup,HorseSkin,Tattoo,";

    public static Dictionary<string, ScrollItemTemplate> Dic()
    {
        if (!msIsInit)
        {
            msIsInit = true;
            Dictionary<string, int> counts = new Dictionary<string, int>();
            foreach (DressupTemplate dress in DressupTemplate.Dic().Values)
            {
                int last = dress.key.LastIndexOf('_');
                int number;
                if (last > 0 && int.TryParse(dress.key.Substring(last + 1), out number))
                {
                    Add(counts, dress.key, dress.Type, dress.key.StartsWith("Horse") ? "HorseDress" : "PrincessDress");
                }
            }
            for (int i = 0; i < msFoods.Length; ++i)
            {
                Add(counts, msFoods[i], "Food", "HorseFood");
            }
            for (int i = 0; i < msPhotoTypes.Length; ++i)
            {
                for (int n = 1; n <= 6; ++n)
                {
                    Add(counts, msPhotoTypes[i] + "_" + n.ToString("00"), msPhotoTypes[i], "TakePhotos");
                }
            }
        }
        return msData;
    }

    protected static void Add(Dictionary<string, int> counts, string key, string type, string lockType)
    {
        int n;
        counts.TryGetValue(type, out n);
        counts[type] = ++n;

        ScrollItemTemplate tem = new ScrollItemTemplate();
        tem.key = key;
        tem.Type = type;
        tem.CanDrag = true;
        tem.IsPaintbrush = msPaintbrushTypes.Contains("," + type + ",");
        tem.Icon = "Icon_" + key;
        tem.IconDrag = tem.Icon;
        tem.Offset = string.Empty;
        tem.Collision = string.Empty;
        tem.CollisionIcon = string.Empty;
        tem.CanMultipleChoice = false;
        tem.LockType = lockType;
        tem.IsLocked = n > 3 && n % 3 != 1;
        tem.CanGetFree = n > 3 && n % 3 == 2;
        tem.Costed = n > 3 && n % 3 == 1 ? 50 : 0;
        if (type == "Food" && key != "Grass")
        {
            tem.Costed = 10;
        }
        tem.LevelCondition = string.Empty;
        msData.Add(key, tem);
    }

    public static ScrollItemTemplate Tem(params object[] keys)
    {
        Dic();
        StringBuilder key = new StringBuilder(keys[0].ToString());
        for (int i = 1; i < keys.Length; ++i)
        {
            key.Append(":").Append(keys[i].ToString());
        }
        ScrollItemTemplate tem;
        return msData.TryGetValue(key.ToString(), out tem) ? tem : null;
    }
}
