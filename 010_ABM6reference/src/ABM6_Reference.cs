// ABM6_Reference, ABM6_Reference.Defination, ABM6_Reference.DataLayer, ABM6_reference.Defination and
// ABM6_reference.DataLayer are other names under which callers name this part (using directives
// only); its types live in ABM6_reference.
// A namespace is only seen by other assemblies through a type in it, hence one internal type each.
namespace ABM6_Reference
{
    internal static class NamespaceOf_ABM6_reference { }
}

namespace ABM6_Reference.Defination
{
    internal static class NamespaceOf_ABM6_reference { }
}

namespace ABM6_Reference.DataLayer
{
    internal static class NamespaceOf_ABM6_reference { }
}

namespace ABM6_reference.Defination
{
    internal static class NamespaceOf_ABM6_reference { }
}

namespace ABM6_reference.DataLayer
{
    internal static class NamespaceOf_ABM6_reference { }
}
