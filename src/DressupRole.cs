// The dress-up that PrincessRole and HorseRole share, on top of PrinceRole (role key, Create /
// Replace, the Super* life cycle, shadow and voice). T is the role's slot enum, whose names are
// the DressupTemplate Types of its items. Each slot wears one DressupTemplate item, or the
// role's DefaultDressupTemplate entry ("<role>:<slot>") when it has none, and the choice is saved
// through GameProgressData, so a new role of the same key puts it back on. How a ResName is worn:
// a path with "/Prefab/" is a piece put on the slot's object (bound to the bones under BonesRoot
// when that is set, as P003Scene binds the mane), other paths are a material (".../Materials/...")
// or texture of the slot's object, and a bare name is a piece of the model switched on. The
// slot's object is the child named like the slot (e.g. "Horsetail", "Eyelash").
using System;
using System.Collections.Generic;
using UnityEngine;

public class DressupRole<T> : PrinceRole where T : struct, Enum
{
    /// <summary>
    /// The object of each slot, which takes its materials and pieces (null when the model has
    /// none).
    /// </summary>
    protected Dictionary<T, GameObject> mLocationMaterialsObject = new Dictionary<T, GameObject>();

    /// <summary>
    /// What each slot wears: the item key, or the default's key.
    /// </summary>
    protected new Dictionary<T, string> mCurrentDresses = new Dictionary<T, string>();

    /// <summary>
    /// The pieces each slot shows; the ones in mCopies were made for it and are destroyed when
    /// it changes, the others belong to the model and are switched off.
    /// </summary>
    protected Dictionary<T, List<GameObject>> mPieces = new Dictionary<T, List<GameObject>>();
    protected List<GameObject> mCopies = new List<GameObject>();

    /// <summary>
    /// The skeleton that put-on pieces are bound to; set before SuperAwake.
    /// </summary>
    public GameObject BonesRoot { get; set; }

    protected override void SuperAwake()
    {
        NeedVoice = true;
        foreach (T type in Enum.GetValues<T>())
        {
            mCurrentDresses[type] = string.Empty;
            mPieces[type] = new List<GameObject>();
            mLocationMaterialsObject[type] = WJUtils.FindGameObjectByNameInAllChildren(gameObject, type.ToString());
        }
        foreach (T type in Enum.GetValues<T>())
        {
            PutonDress(type, GameProgressData.Instance.QueryDress(RoleKey, type.ToString()), false, false);
        }
    }

    public new static T ConversionDressUpToEnum(string type)
    {
        return Enum.Parse<T>(type);
    }

    /// <summary>
    /// Puts the item on its slot (an empty or unknown key puts the default back), with its
    /// particles when asked, and saves the choice when isSave.
    /// </summary>
    public virtual void PutonDress(T dressType, string dressKey, bool isParticles = false, bool isSave = true)
    {
        RemoveDress(dressType);
        DressupTemplate tem = dressKey == string.Empty ? null : DressupTemplate.Tem(dressKey);
        if (tem == null)
        {
            dressKey = string.Empty;
            DefaultDressupTemplate def = DefaultDressupTemplate.Tem(RoleKey, dressType.ToString());
            if (def != null)
            {
                LoadDress(dressType, def.ResName);
            }
            mCurrentDresses[dressType] = def != null ? def.DressKey : string.Empty;
        }
        else
        {
            LoadDress(dressType, tem.ResName);
            if (isParticles)
            {
                ShowDressParticles(tem);
            }
            mCurrentDresses[dressType] = dressKey;
        }

        if (isSave)
        {
            GameProgressData.Instance.SetDress(RoleKey, dressType.ToString(), dressKey);
        }
    }

    public override void PutonDress(string dressTypeStr, string dressKey, bool isParticles = false)
    {
        PutonDress(ConversionDressUpToEnum(dressTypeStr), dressKey, isParticles);
    }

    /// <summary>
    /// Taking off puts the slot's default back on.
    /// </summary>
    public override void TakeoffDress(string dressTypeStr)
    {
        PutonDress(ConversionDressUpToEnum(dressTypeStr), string.Empty);
    }

    protected void RemoveDress(T dressType)
    {
        foreach (GameObject piece in mPieces[dressType])
        {
            if (mCopies.Remove(piece))
            {
                Destroy(piece);
            }
            else if (piece != null)
            {
                piece.SetActive(false);
            }
        }
        mPieces[dressType].Clear();
    }

    protected void LoadDress(T dressType, string resName)
    {
        GameObject location = mLocationMaterialsObject[dressType];
        foreach (string res in resName.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
        {
            if (res.Contains("/Prefab/"))
            {
                GameObject piece = WJUtils.InstantiatePrefab(res, location != null ? location : gameObject, true);
                if (BonesRoot != null)
                {
                    WJUtils.Skin2Skeleton(piece, BonesRoot.GetComponentsInChildren<Transform>());
                }
                mCopies.Add(piece);
                mPieces[dressType].Add(piece);
            }
            else if (!res.Contains("/"))
            {
                GameObject piece = WJUtils.FindGameObjectByNameInAllChildren(gameObject, res);
                if (piece != null)
                {
                    piece.SetActive(true);
                    mPieces[dressType].Add(piece);
                }
            }
            else if (location != null && res.Contains("/Materials/"))
            {
                location.renderer.material = Resources.Load<Material>(res);
            }
            else if (location != null)
            {
                location.renderer.material.mainTexture = Resources.Load<Texture>(res);
            }
        }
    }

    /// <summary>
    /// Each effect of the item plays for 5 s on the effect point of the same index.
    /// </summary>
    protected void ShowDressParticles(DressupTemplate tem)
    {
        if (tem.EffectName == string.Empty || tem.EffectPoint == string.Empty)
        {
            return;
        }
        string[] points = tem.EffectPoint.Split(',');
        string[] effects = tem.EffectName.Split(',');
        for (int i = 0; i < effects.Length && i < points.Length; i++)
        {
            if (!mEffectPoints.ContainsKey(points[i]))
            {
                mEffectPoints.Add(points[i], WJUtils.FindGameObjectByNameInAllChildren(gameObject, points[i]));
            }
            if (mEffectPoints[points[i]] != null)
            {
                Common.ShowParticles(effects[i], mEffectPoints[points[i]], 5f, true);
            }
        }
    }
}
