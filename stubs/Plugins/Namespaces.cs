// Plain stand-in of outside namespaces that src/ only imports (tool add-ons and sibling projects): nothing is taken from them; a namespace exists in a compiled assembly only through a type in it.
namespace QuickEngine.Extensions
{
    static class Namespace
    {
    }
}

namespace QuickUnityXrayEditorTools
{
    static class Namespace
    {
    }
}

namespace Renrebex.LogAnalytics.Settings
{
    static class Namespace
    {
    }
}

namespace logicetc.Entitas.Unity.EntityViewGeneration.Components
{
    static class Namespace
    {
    }
}

namespace OneSceneGame.ViewV2
{
    static class Namespace
    {
    }
}

namespace OneSceneGame.iOS
{
    static class Namespace
    {
    }
}

namespace o7
{
    static class Namespace
    {
    }
}

namespace o7.enums
{
    static class Namespace
    {
    }
}

namespace O7.Core
{
    static class Namespace
    {
    }
}

namespace Com.Selrolor.Sdk
{
    static class Namespace
    {
    }
}
