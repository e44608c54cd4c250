// Stands in for the Prime31 and TapjoyUnity plugins, which the scripts import but never use: only
// their namespaces are needed.
namespace Prime31
{
    internal class Unused
    {
    }
}

namespace TapjoyUnity
{
    internal class Unused
    {
    }
}
