/*
 * Builds a dress-up character from a role prefab and swaps its clothing slot by slot. Create
 * instantiates the prefab and adds the component with the role key already set, so Awake works for
 * that key. Awake prepares an empty record for each slot, caches the shirt, neck and skin targets,
 * and gathers the hair, coat, trousers and shoes child objects listed in DressupTemplate. It then
 * dresses every slot from saved progress. PutonDress hides a slot's current item, shows the chosen
 * item or the role's default, and records the key both in mCurrentDresses and in GameProgressData.
 * SaveRolePList and LoadRolePList write and read those keys as a plist.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using DG.Tweening;
using System.IO;

/// <summary>
/// 该脚本挂在每个RoleTemplate的预制上
/// </summary>
public class PrinceRole : MonoBehaviour {
    /// <summary>
    /// 换装类型
    /// </summary>
    public enum E_DressUpType
    {
        /// <summary>
        /// 换发型
        /// </summary>
        Hair_M = 1,

        /// <summary>
        /// 换上衣
        /// </summary>
        Shirt = 2,

        /// <summary>
        /// 换前胸
        /// </summary>
        Chest = 3,

        /// <summary>
        /// 换大衣
        /// </summary>
        Coat = 4,

        /// <summary>
        /// 换裤子
        /// </summary>
        Trousers = 5,

        /// <summary>
        /// 换鞋子
        /// </summary>
        Shoes_M = 6,

        /// <summary>
        /// 换皮肤
        /// </summary>
        Skin_M = 7,

        /// <summary>
        /// Count is one past the last type, so the loops from 1 to Count-1 cover exactly the seven
        /// types 1..7.
        /// </summary>
        Count = 8,
    }

    //---------------------------------------------------------------------------

    /// <summary>
    /// 角色Key
    /// </summary>
    protected string mRoleKey = "1002";

    /// <summary>
    /// 角色的发型
    /// </summary>
    protected Dictionary<string, GameObject> mHairSet;

    /// <summary>
    /// 角色的上衣
    /// </summary>
    protected GameObject mShirtMaterialObject;

    /// <summary>
    /// 角色的前胸
    /// </summary>
    protected GameObject mChestMaterialObject;

    /// <summary>
    /// 角色的皮肤
    /// </summary>
    protected Material mSkinMaterial;

    /// <summary>
    /// 角色的大衣
    /// </summary>
    protected Dictionary<string, GameObject> mCoatSet;

    /// <summary>
    /// 角色的裤子
    /// </summary>
    protected Dictionary<string, GameObject> mTrousersSet;

    /// <summary>
    /// 角色的鞋子
    /// </summary>
    protected Dictionary<string, GameObject> mShoesSet;

    /// <summary>
    /// 当前角色的所有服饰
    /// </summary>
    protected Dictionary<E_DressUpType, string> mCurrentDresses;

    /// <summary>
    /// 特效挂载节点的集合
    /// </summary>
    protected Dictionary<string, GameObject> mEffectPoints = new Dictionary<string, GameObject>();

    /// <summary>
    /// 角色身上挂的影子地面
    /// </summary>
    protected GameObject mShadow;

    /// <summary>
    /// 当前动画名
    /// </summary>
    protected string mCurrentAniName = string.Empty;

    /// <summary>
    /// 最后一句走路的声音的ID
    /// </summary>
    protected int mLastVoiceSoundID = -1;

    //---------------------------------------------------------------------------
    /// <summary>
    /// 静态构造函数，根据roleKey创建对应的对象，并绑定PrinceRole脚本
    /// </summary>
    /// <param name="key">要加载的预设的Key</param>
    /// <param name="parent">挂载容器</param>
    static public PrinceRole Create(string key, GameObject parent)
    {
        return Create<PrinceRole>(key, parent);
    }

    /// <summary>
    /// 静态构造函数，根据roleKey创建对应的对象，并绑定PrinceRole脚本
    /// </summary>
    /// <param name="parent">挂载容器</param>
    static public PrinceRole Create(GameObject parent)
    {
        return Create<PrinceRole>("1002", parent);
    }

    /// <summary>
    /// Generic so subclasses get their own component type; the prefab path comes from the
    /// RoleTemplate entry for key, and the object is renamed to the key.
    /// </summary>
    static protected T Create<T>(string key, GameObject parent) where T : PrinceRole
    {
        GameObject go = WJUtils.InstantiatePrefab(RoleTemplate.Tem(key).PrefabPathName, parent, false);

        go.name = key;

        // Kept inactive until the key is set, so Awake loads the dresses of this key.
        go.SetActive(false);
        T role = go.AddComponent<T>();
        role.mRoleKey = key;
        // Activating runs Awake now, provided the parent hierarchy is active, so the returned role
        // is normally already dressed.
        go.SetActive(true);
        return role;
    }

    /// <summary>
    /// 静态构造函数，将go替换成roleKey对应的对象，并绑定PrinceRole脚本
    /// </summary>
    /// <param name="key">要加载的预设的Key</param>
    /// <param name="go">要替换掉的go</param>
    static public PrinceRole Replace(string key, GameObject go)
    {
        return Replace<PrinceRole>(key, go);
    }

    /// <summary>
    /// 静态构造函数，将go替换成roleKey对应的对象，并绑定PrinceRole脚本
    /// </summary>
    /// <param name="go">要替换掉的go</param>
    static public PrinceRole Replace(GameObject go)
    {
        return Replace<PrinceRole>("1002", go);
    }

    /// <summary>
    /// Builds the new role under go's parent, so go must have a parent transform; the local
    /// position, scale and rotation are copied before go is destroyed.
    /// </summary>
    static protected T Replace<T>(string key, GameObject go) where T : PrinceRole
    {
        T role = Create<T>(key, go.transform.parent.gameObject);
        role.transform.localPosition = go.transform.localPosition;
        role.transform.localScale = go.transform.localScale;
        role.transform.localRotation = go.transform.localRotation;
        // Unity defers Destroy until after the current Update loop, so go still exists for the
        // rest of this frame.
        GameObject.Destroy(go);

        return role;
    }

    //---------------------------------------------------------------------------
    /// <summary>
    /// 实体唯一索引
    /// </summary>
    public string RoleKey { get { return mRoleKey; } }

    /// <summary>
    /// 是否需要配音
    /// </summary>
    public bool NeedVoice { get; set; } 

    //---------------------------------------------------------------------------
    void Awake()
    {
        SuperAwake();
    }

    void Start()
    {
        SuperStart();
    }

    void OnDestroy()
    {
        SuperDestroy();
    }

    //---------------------------------------------------------------------------

    /// <summary>
    /// 初始化
    /// </summary>
    protected virtual void SuperAwake()
    {
        // NeedVoice is reset to true on every Awake, whatever a caller set before activation.
        NeedVoice = true;

        // Every slot gets an empty entry up front, so the indexers in QueryDress, SaveRolePList
        // and PutonDress never miss a key.
        mCurrentDresses = new Dictionary<E_DressUpType, string>();
        for (int i = 1; i < (int)E_DressUpType.Count; i++)
        {
            E_DressUpType enum_i = (E_DressUpType)i;
            mCurrentDresses.Add(enum_i, string.Empty);
        }

        // The order matters: the shirt, neck and skin targets and the four item sets must exist
        // before InitDresses, because RemoveDress and LoadDress use them.
        InitShadow();
        InitLocationMaterial();
        InitBindObjects();
        InitDresses();
    }

    protected virtual void SuperStart() { }

    protected virtual void SuperDestroy()
    {
        // Stops any walking voice still playing when the role is destroyed.
        StopLastVoiceSound();
    }

    /// <summary>
    /// 加载实体的换装组件
    /// </summary>
    protected void InitBindObjects()
    {
        // Templates are matched by Type against the enum name, for example "Coat"; only hair,
        // coat, trousers and shoes are bound, each stored under its template key, and each ResName
        // is expected to name a child somewhere under this prefab.
        Dictionary<string, DressupTemplate> allDect = DressupTemplate.Dic();

        mHairSet = new Dictionary<string, GameObject>();
        mCoatSet = new Dictionary<string, GameObject>();
        mTrousersSet = new Dictionary<string, GameObject>();
        mShoesSet = new Dictionary<string, GameObject>();

        string str_Hair = ConversionDressUpToString(E_DressUpType.Hair_M);
        string str_Coat = ConversionDressUpToString(E_DressUpType.Coat);
        string str_Trousers = ConversionDressUpToString(E_DressUpType.Trousers);
        string str_Shoes = ConversionDressUpToString(E_DressUpType.Shoes_M);

        foreach (var item in allDect)
        {
            if (item.Value.Type == str_Coat)
            {
                GameObject go = WJUtils.FindGameObjectByNameInAllChildren(gameObject, item.Value.ResName);
                mCoatSet.Add(item.Key, go);
                // Every bound item is shown here; InitDresses then hides each set through
                // RemoveDress and shows only the chosen or default item.
                go.SetActive(true);
            }
            else if (item.Value.Type == str_Trousers)
            {
                GameObject go = WJUtils.FindGameObjectByNameInAllChildren(gameObject, item.Value.ResName); ;
                mTrousersSet.Add(item.Key, go);
                go.SetActive(true);
            }
            else if (item.Value.Type == str_Shoes)
            {
                GameObject go = WJUtils.FindGameObjectByNameInAllChildren(gameObject, item.Value.ResName);
                mShoesSet.Add(item.Key, go);
                go.SetActive(true);
            }
            else if (item.Value.Type == str_Hair)
            {
                GameObject go = WJUtils.FindGameObjectByNameInAllChildren(gameObject, item.Value.ResName);
                mHairSet.Add(item.Key, go);
                go.SetActive(true);
            }
        }
    }

    /// <summary>
    /// 初始化衣服与材质
    /// </summary>
    protected void InitLocationMaterial()
    {
        // Shirt and chest are single objects whose material is replaced; skin is the first
        // material of the "prince" object, and only its main texture changes.
        mShirtMaterialObject = WJUtils.FindGameObjectByNameInAllChildren(gameObject, "shirt");
        mChestMaterialObject = WJUtils.FindGameObjectByNameInAllChildren(gameObject, "neck");
        mSkinMaterial = WJUtils.FindGameObjectByNameInAllChildren(gameObject, "prince").renderer.materials[0];
    }

    /// <summary>
    /// 加载实体的服装
    /// </summary>
    protected void InitDresses()
    {
        for (int i = 1; i < (int)E_DressUpType.Count; i++)
        {
            E_DressUpType enum_i = (E_DressUpType)i;
            // The saved key for this role and type name is reapplied without effects; if it is an
            // empty string, PutonDress falls back to the role's default and writes the key back to
            // progress.
            PutonDress(enum_i, Singleton<GameProgressData>.Instance.QueryDress(RoleKey, enum_i.ToString()), false);
        }
    }

    /// <summary>
    /// 加载实体的阴影
    /// </summary>
    protected void InitShadow()
    {
    }

    //---------------------------------------------------------------------------
    /// <summary>
    /// 清空记录
    /// </summary>
    /// <param name="_roleKey">要清空的Key</param>
    public void ClearDressSave(string _roleKey)
    {
        // Clears the saved entries of all seven type names for the given key, which need not be
        // this role's; the visible clothes are not changed.
        for (int i = 1; i < (int)E_DressUpType.Count; i++)
        {
            string type = ConversionDressUpToString((E_DressUpType)i);
            Singleton<GameProgressData>.Instance.ClearDress(_roleKey, type.ToString());
        }
    }

    /// <summary>
    /// 获取当前穿戴信息存储数据
    /// </summary>
    /// <param name="destDirectory">plist文件生成路径</param>
    public void SaveRolePList(string destDirectory)
    {
        // Holds RoleKey plus one entry per slot with a non-empty key, named by type, for example
        // {"RoleKey":"1002","Coat":"c1"}; empty slots are left out, so loading leaves those slots
        // as they are.
        Dictionary<string, object> writeDect = new Dictionary<string, object>();

        writeDect.Add("RoleKey", RoleKey);

        for (int i = 1; i < (int)E_DressUpType.Count; i++)
        {
            E_DressUpType enum_i = (E_DressUpType)i;
            string str_i = ConversionDressUpToString(enum_i);

            if (mCurrentDresses[enum_i] != string.Empty)
            {
                writeDect.Add(str_i, mCurrentDresses[enum_i]);
            }
        }

        // The directory tree is created if missing, and role.plist is written inside it, replacing
        // any earlier file.
        if (!Directory.Exists(destDirectory))
        {
            Directory.CreateDirectory(destDirectory);
        }

        PlistCS.Plist.writeXml(writeDect, destDirectory + "/role.plist");
    }

    /// <summary>
    /// 删除保存数据
    /// </summary>
    /// <param name="destDirectory">plist文件生成路径</param>
    public void DeleteRolePList(string destDirectory)
    {
        // Deletes the whole directory recursively, not only role.plist; DirectoryInfo.Delete
        // throws if the directory does not exist.
        DirectoryInfo root = new DirectoryInfo(destDirectory);
        root.Delete(true);
    }

    /// <summary>
    /// 从保存数据中穿衣
    /// </summary>
    /// <param name="destDirectory">plist文件生成路径</param>
    public void LoadRolePList(string destDirectory)
    {
        Dictionary<string, object> readDect = new Dictionary<string, object>();

        // The cast requires the plist root to be a dictionary.
        readDect = (Dictionary<string, object>)PlistCS.Plist.readPlist(destDirectory + "/role.plist");

        foreach (var item in readDect)
        {
            string itemKey = item.Key;
            // The saved RoleKey is only skipped, so the stored dresses are applied to this role
            // whatever key was saved.
            if (itemKey == "RoleKey")
                continue;

            // Enum.Parse throws for any entry name that is not a dress type name.
            E_DressUpType enum_i = ConversionDressUpToEnum(itemKey);

            // Loading bypasses PutonDress, so loaded items update mCurrentDresses but not the
            // saved progress.
            RemoveDress(enum_i);

            // If no DressupTemplate matches the saved key, nothing is shown for the slot, yet
            // mCurrentDresses still records the key.
            LoadNewDress(enum_i, item.Value.ToString(), false);
            mCurrentDresses[enum_i] = item.Value.ToString();
        }
    }

    //---------------------------------------------------------------------------

    /// <summary>
    /// 脱衣服
    /// </summary>
    /// <param name="dressType">换装类型</param>
    protected void RemoveDress(E_DressUpType dressType)
    {
        // Set-based slots hide every item in their set; shirt and chest hide their single object;
        // skin has nothing to hide, because the next load only replaces its texture.
        switch (dressType)
        {
            case E_DressUpType.Hair_M:
                foreach (var item in mHairSet)
                {
                    if (item.Value.activeSelf)
                    {
                        item.Value.SetActive(false);
                    }
                }

                break;

            case E_DressUpType.Coat:
                foreach (var item in mCoatSet)
                {
                    if (item.Value.activeSelf)
                    {
                        item.Value.SetActive(false);
                    }
                }

                break;

            case E_DressUpType.Trousers:
                foreach (var item in mTrousersSet)
                {
                    if (item.Value.activeSelf)
                    {
                        item.Value.SetActive(false);
                    }
                }
                break;

            case E_DressUpType.Shoes_M:
                foreach (var item in mShoesSet)
                {
                    if (item.Value.activeSelf)
                    {
                        item.Value.SetActive(false);
                    }
                }

                break;

            case E_DressUpType.Shirt:
                mShirtMaterialObject.SetActive(false);
                break;

            case E_DressUpType.Chest:
                mChestMaterialObject.SetActive(false);
                break;

            case E_DressUpType.Skin_M:
                break;
        }
    }

    /// <summary>
    /// 实际换装
    /// </summary>
    /// <param name="dressType">换装类型</param>
    /// <param name="dressKey">衣服Key</param>
    /// <param name="resName">资源名</param>
    protected void LoadDress(E_DressUpType dressType, string dressKey, string resName, string locationAdjust)
    {
        // Set slots index their set by dressKey, which must be a bound template key or the indexer
        // throws; shirt, chest and skin ignore dressKey and load resName from Resources instead.
        switch (dressType)
        {
            case E_DressUpType.Hair_M:
                if (dressKey != string.Empty)
                {
                    mHairSet[dressKey].SetActive(true);
                }
                break;

            case E_DressUpType.Coat:
                if (dressKey != string.Empty)
                {
                    mCoatSet[dressKey].SetActive(true);
                }

                break;

            case E_DressUpType.Trousers:
                if (dressKey != string.Empty)
                {
                    mTrousersSet[dressKey].SetActive(true);
                }
                break;

            case E_DressUpType.Shoes_M:
                if (dressKey != string.Empty)
                {
                    mShoesSet[dressKey].SetActive(true);
                }
                break;

            case E_DressUpType.Shirt:
                if (resName != string.Empty)
                {
                    mShirtMaterialObject.renderer.material = Resources.Load<Material>(resName);
                    mShirtMaterialObject.SetActive(true);
                }
                break;

            case E_DressUpType.Chest:
                if (resName != string.Empty)
                {
                    mChestMaterialObject.renderer.material = Resources.Load<Material>(resName);
                    mChestMaterialObject.SetActive(true);
                }
                break;

            case E_DressUpType.Skin_M:
                if (resName != string.Empty)
                {
                    // The texture stays on the cached skin material until another skin is loaded,
                    // since RemoveDress leaves skin alone.
                    mSkinMaterial.mainTexture = Resources.Load<Texture>(resName);
                }
                break;
        }
    }

    protected string LoadDefaultDress(E_DressUpType dressType)
    {
        // Default entries are keyed as role key, colon, type name, for example "1002:Coat"; with
        // no entry the slot stays bare and an empty key is returned.
        DefaultDressupTemplate tem = DefaultDressupTemplate.Tem(mRoleKey + ":" + dressType.ToString());
        if (tem != null)
        {
            LoadDress(dressType, tem.DressKey, tem.ResName, tem.LocationAdjust);
            return tem.DressKey;
        }

        return string.Empty;
    }

    protected void LoadNewDress(E_DressUpType dressType, string dressKey, bool isParticles = false)
    {
        // An unknown key finds no template, so nothing is loaded and no effect is played.
        DressupTemplate dTem = DressupTemplate.Tem(dressKey.ToString());

        if (dTem != null)
        {
            LoadDress(dressType, dressKey, dTem.ResName, dTem.LocationAdjust);
            if (isParticles)
            {
                // EffectName and EffectPoint are parallel comma lists: "a,b" with "p1,p2" plays a
                // at p1 and b at p2; pointArr needs at least as many entries as effectArr.
                if (dTem.EffectName != string.Empty && dTem.EffectPoint != string.Empty)
                {
                    string[] pointArr = dTem.EffectPoint.Split(new char[] { ',' });
                    string[] effectArr = dTem.EffectName.Split(new char[] { ',' });

                    for (int i = 0; i < effectArr.Length; i++)
                    {
                        // Each mount point is looked up once and then cached in mEffectPoints for
                        // later dresses.
                        if (!mEffectPoints.ContainsKey(pointArr[i]))
                        {
                            mEffectPoints.Add(pointArr[i], WJUtils.FindGameObjectByNameInAllChildren(gameObject, pointArr[i]));
                        }

                        Common.ShowParticles(effectArr[i], mEffectPoints[pointArr[i]], 5f, true);
                    }
                }
            }
        }
    }

    //---------------------------------------------------------------------------
    /// <summary>
    /// 穿上服装
    /// </summary>
    /// <param name="dressType">换装类型枚举</param>
    /// <param name="dressKey">衣服Key</param>
    /// <param name="isParticles">是否显示特效</param>
    public virtual void PutonDress(E_DressUpType dressType, string dressKey, bool isParticles = false)
    {
        // The slot is always cleared first, so only one item per slot is visible afterwards.
        RemoveDress(dressType);

        if (dressKey == string.Empty)
        {
            // An empty key shows the role's default, and mCurrentDresses keeps that default's key
            // rather than an empty string.
            string key = LoadDefaultDress(dressType);
            mCurrentDresses[dressType] = key;
        }
        else
        {
            LoadNewDress(dressType, dressKey, isParticles);
            mCurrentDresses[dressType] = dressKey;
        }

        // Progress stores the requested key, not the default. For example, TakeoffDress(Coat)
        // shows the default coat but saves "", so the next Awake reloads the default.
        Singleton<GameProgressData>.Instance.SetDress(RoleKey, dressType.ToString(), dressKey);
    }

    /// <summary>
    /// 穿上服装
    /// </summary>
    /// <param name="dressTypeStr">换装类型字符串</param>
    /// <param name="dressKey">衣服Key</param>
    /// <param name="isParticles">是否显示特效</param>
    public virtual void PutonDress(string dressTypeStr, string dressKey, bool isParticles = false)
    {
        // The type name must match an enum name exactly, for example "Shoes_M"; otherwise
        // Enum.Parse throws.
        E_DressUpType dressType = ConversionDressUpToEnum(dressTypeStr);
        PutonDress(dressType, dressKey, isParticles);
    }

    /// <summary>
    /// 脱下服装
    /// </summary>
    /// <param name="dressType">换装类型枚举</param>
    public virtual void TakeoffDress(E_DressUpType dressType)
    {
        // Taking off does not leave the slot bare when the role has a default for that type.
        PutonDress(dressType, string.Empty, false);
    }

    /// <summary>
    /// 脱下服装
    /// </summary>
    /// <param name="dressTypeStr">换装类型字符串 </param>
    public virtual void TakeoffDress(string dressTypeStr)
    {
        PutonDress(dressTypeStr, string.Empty, false);
    }

    /// <summary>
    /// 根据换装类型查询已穿戴的衣服Key
    /// </summary>
    /// <param name="dressType">换装类型</param>
    public string QueryDress(E_DressUpType dressType)
    {
        // Returns the key in effect, which after a takeoff is the default's key, or empty if the
        // role has no default.
        return mCurrentDresses[dressType];
    }

    public string QueryDress(string dressTypeStr)
    {
        E_DressUpType dressType = ConversionDressUpToEnum(dressTypeStr);
        return mCurrentDresses[dressType];
    }

    /// <summary>
    /// 隐藏影子
    /// </summary>
    public void HideShadow(float duration = 0.3f)
    {
        // DOKill stops any running tweens on the shadow material, so repeated calls start a fresh
        // fade from the current colour instead of stacking tweens.
        mShadow.renderer.material.DOKill();
        // The shadow fades to transparent white over duration and is deactivated only when the
        // tween completes.
        mShadow.renderer.material.DOColor(new Color(1f, 1f, 1f, 0f), duration).OnComplete(delegate() { mShadow.SetActive(false); });
    }

    /// <summary>
    /// 显示影子
    /// </summary>
    public void ShowShadow() { }

    //---------------------------------------------------------------------------
    /// <summary>
    /// 停止上一句走路的声音
    /// </summary>
    public void StopLastVoiceSound()
    {
        // -1 means no walking sound is tracked; resetting it afterwards makes repeated calls do
        // nothing.
        if (mLastVoiceSoundID != -1)
        {
            Common.StopSoundEffect(mLastVoiceSoundID);
        }
        mLastVoiceSoundID = -1;
    }

    /// <summary>
    /// 换装类型转换
    /// </summary>
    /// <param name="type">换装类型</param>
    /// <returns>换装类型</returns>
    static public E_DressUpType ConversionDressUpToEnum(string type)
    {
        // Enum.Parse is case-sensitive and throws ArgumentException for unknown names; a numeric
        // string such as "3" also parses, here to Chest.
        return (E_DressUpType)Enum.Parse(typeof(E_DressUpType), type);
    }

    static public string ConversionDressUpToString(E_DressUpType type)
    {
        // These names, such as "Hair_M", serve as keys in progress data, default templates and the
        // plist.
        return type.ToString();
    }
}
