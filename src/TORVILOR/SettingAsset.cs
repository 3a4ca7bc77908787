// The build's settings asset, in its plainest form: the language the build is made for (English
// unless set; set SettingReader.ScriptableObject.Language to SystemLanguage.Chinese for the
// Chinese build, before the strings are first read).
using UnityEngine;

namespace TORVILOR
{
    public class SettingAsset
    {
        public SystemLanguage Language = SystemLanguage.English;
    }

    // The reader of the build's settings asset.
    public class SettingReader : IScriptableObjectReader<SettingReader, SettingAsset>
    {
    }
}
