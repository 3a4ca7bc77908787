// The game's RoleTemplate table: the prefab of each role (1001 the princess, 1002 the prince,
// horse the horse), looked up by PrinceRole.Create.
using System.Collections.Generic;
using System.Text;

/// <summary>
/// Builds its three entries on the first Dic or Tem call and reuses them after that. Tem joins its
/// keys with ":" to make the lookup key.
/// </summary>
public class RoleTemplate
{
    public string key;

    public string PrefabPathName;

    protected static Dictionary<string, RoleTemplate> msData = new Dictionary<string, RoleTemplate>();
    protected static bool msIsInit = false;

    public static Dictionary<string, RoleTemplate> Dic()
    {
        if (!msIsInit)
        {
            // Set before filling, so the entries are added only once; a repeated key would make
            // Add throw.
            msIsInit = true;
            RoleTemplate tem;

            tem = new RoleTemplate();
            tem.key = "1001";
            tem.PrefabPathName = "Entities/Character/Prefab/Princess";
            msData.Add(tem.key, tem);

            tem = new RoleTemplate();
            tem.key = "1002";
            tem.PrefabPathName = "Entities/Character/Prefab/Prince";
            msData.Add(tem.key, tem);

            tem = new RoleTemplate();
            tem.key = "horse";
            tem.PrefabPathName = "Entities/Character/Prefab/Horse";
            msData.Add(tem.key, tem);
        }
        return msData;
    }

    public static RoleTemplate Tem(params object[] keys)
    {
        Dic();
        // At least one key is needed: Tem(1001) looks up "1001", and Tem("1001", 2) looks up
        // "1001:2".
        StringBuilder key = new StringBuilder(keys[0].ToString());
        for (int i = 1; i < keys.Length; ++i)
        {
            key.Append(":").Append(keys[i].ToString());
        }
        RoleTemplate tem;
        // A key with no entry, such as "1001:2", gives null rather than an exception.
        return msData.TryGetValue(key.ToString(), out tem) ? tem : null;
    }
}
