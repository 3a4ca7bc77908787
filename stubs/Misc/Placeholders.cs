// Stand-ins for the SimpleJSON and WellFired namespaces, which src only imports (using) and never
// uses. A namespace exists in C# only if it holds a type, so each holds one empty placeholder.
namespace SimpleJSON
{
    // Placeholder only: makes the namespace exist.
    internal class NamespacePlaceholder
    {
    }
}

namespace WellFired
{
    // Placeholder only: makes the namespace exist.
    internal class NamespacePlaceholder
    {
    }
}
