// Plain stand-in of the Unity engine (written from the callers in src/): namespaces that src/ imports but takes nothing from; a namespace exists in a compiled assembly only through a type in it.
namespace UnityEngine.Assertions
{
    static class Namespace
    {
    }
}

namespace UnityEngine.Timeline
{
    static class Namespace
    {
    }
}

namespace UnityEngine.Playables
{
    static class Namespace
    {
    }
}

namespace UnityEngine.Animations
{
    static class Namespace
    {
    }
}

namespace UnityEngine.SocialPlatforms
{
    static class Namespace
    {
    }
}
