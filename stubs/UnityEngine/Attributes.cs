// Stand-ins for Unity's script attributes. RangeAttribute sits in UnityEngine so that [Range]
// binds to it rather than to System.Range. RequireComponent adds the named component first
// in AddComponent.
namespace UnityEngine
{
    [System.AttributeUsage(System.AttributeTargets.Field)]
    public class RangeAttribute : System.Attribute
    {
        public readonly float min;
        public readonly float max;

        public RangeAttribute(float min, float max)
        {
            this.min = min;
            this.max = max;
        }
    }

    [System.AttributeUsage(System.AttributeTargets.Field)]
    public class HideInInspector : System.Attribute
    {
    }

    [System.AttributeUsage(System.AttributeTargets.Class)]
    public class ExecuteInEditMode : System.Attribute
    {
    }

    [System.AttributeUsage(System.AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public class RequireComponent : System.Attribute
    {
        internal readonly System.Type mType;

        public RequireComponent(System.Type type)
        {
            mType = type;
        }
    }
}
