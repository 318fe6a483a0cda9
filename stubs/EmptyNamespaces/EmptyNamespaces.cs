// Stands in for namespaces the game imports but does not use (Stores, PegasusLib, TapDAQNetwork, I2.Loc): plain, one placeholder each.
namespace Stores
{
    internal class Placeholder
    {
    }
}

namespace PegasusLib
{
    internal class Placeholder
    {
    }
}

namespace TapDAQNetwork
{
    internal class Placeholder
    {
    }
}

namespace I2.Loc
{
    internal class Placeholder
    {
    }
}
