// Stand-ins for Unity's small enums: SendMessageOptions, Space, UserAuthorization, SystemLanguage.
namespace UnityEngine
{
    public enum SendMessageOptions
    {
        RequireReceiver,
        DontRequireReceiver
    }

    public enum Space
    {
        World,
        Self
    }

    public enum UserAuthorization
    {
        WebCam = 1
    }

    public enum SystemLanguage
    {
        Chinese = 6,
        English = 10
    }
}
