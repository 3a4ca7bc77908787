using System.Collections.Generic;
using System.Text;
#if  UNITY_EDITOR
using System;
using UnityEditor;
using UnityEngine;
using TORVILOR;
#endif

public class StoreTemplate
{
    public string key;

    public string Icon;

    public string IapId;

    protected static Dictionary<string , StoreTemplate> msData = new Dictionary<string , StoreTemplate>();
    protected static bool msIsInit = false ;

    public static List<StoreTemplate> Lis(
        params object[] keys
    )
    {
        Dic();

        string tKeyWithPrefix = string.Empty;
        
        foreach(var key in keys)
        {
            tKeyWithPrefix += key.ToString() + ":"; 
        }
        
        List<StoreTemplate> tTemplates = new List<StoreTemplate>();

        foreach 
        (
            var pair in msData
        )
        {
            if
            (
                 (
                     pair.Key.ToString() + ":"
                 ).StartsWith(tKeyWithPrefix)
            )
            {
                tTemplates.Add(pair.Value);
            }
        }
        
        return tTemplates;
    }


    public static Dictionary<string , StoreTemplate> Dic()
    {
        if(!msIsInit)
        {
            msIsInit = true;

StoreTemplate tTemplate ;

                            tTemplate = new StoreTemplate();
                            tTemplate.key = "GetAll";
                            tTemplate.Icon = "Store_GetAll";
                            tTemplate.IapId = "lb20170922prhgeteverything";
                            msData.Add(tTemplate.key , tTemplate);

                            tTemplate = new StoreTemplate();
                            tTemplate.key = "NoAds";
                            tTemplate.Icon = "Store_ads";
                            tTemplate.IapId = "lb20170922prhremoveads";
                            msData.Add(tTemplate.key , tTemplate);

                            tTemplate = new StoreTemplate();
                            tTemplate.key = "Spa";
                            tTemplate.Icon = "Store_Beauty";
                            tTemplate.IapId = "lb20170922prhunlockspa";
                            msData.Add(tTemplate.key , tTemplate);

                            tTemplate = new StoreTemplate();
                            tTemplate.key = "TakePhotos";
                            tTemplate.Icon = "Store_ManOutFit";
                            tTemplate.IapId = "lb20170922prhunlockphoto";
                            msData.Add(tTemplate.key , tTemplate);

                            tTemplate = new StoreTemplate();
                            tTemplate.key = "HorseDress";
                            tTemplate.Icon = "Store_Date";
                            tTemplate.IapId = "lb20170922prhunlockhorse";
                            msData.Add(tTemplate.key , tTemplate);

                            tTemplate = new StoreTemplate();
                            tTemplate.key = "HorseFood";
                            tTemplate.Icon = "Store_MakeUp";
                            tTemplate.IapId = "lb20170922prhunlockfood";
                            msData.Add(tTemplate.key , tTemplate);

                            tTemplate = new StoreTemplate();
                            tTemplate.key = "PrincessDress";
                            tTemplate.Icon = "Store_OutFit";
                            tTemplate.IapId = "lb20170922prhunlockdress";
                            msData.Add(tTemplate.key , tTemplate);

                            tTemplate = new StoreTemplate();
                            tTemplate.key = "Package_0";
                            tTemplate.Icon = "Store_Beauty";
                            tTemplate.IapId = "lb20170922prhbiggold";
                            msData.Add(tTemplate.key , tTemplate);

                            tTemplate = new StoreTemplate();
                            tTemplate.key = "Package_1";
                            tTemplate.Icon = "Store_Date";
                            tTemplate.IapId = "lb20170922prhmiddlegold";
                            msData.Add(tTemplate.key , tTemplate);

                            tTemplate = new StoreTemplate();
                            tTemplate.key = "Package_2";
                            tTemplate.Icon = "Store_Date";
                            tTemplate.IapId = "lb20170922prhsmallgold";
                            msData.Add(tTemplate.key , tTemplate);
        }

        return msData;

    }


    public static StoreTemplate Tem(
        params object[] keys
    )
    {
        Dic();

        StringBuilder tKeyWithPrefix = new StringBuilder(keys[0].ToString());

        if(keys.Length > 1)
        {
            for(int i = 1 ; i < keys.Length ; i ++)
            {
                tKeyWithPrefix.Append( ":" ).Append( keys[ i ].ToString() );
            }
        }

        StoreTemplate tData;

        if(msData.TryGetValue(tKeyWithPrefix.ToString() , out tData))
        {
            return tData;
        }

        return null;
    }
}
