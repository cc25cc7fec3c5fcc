// Stands in for SimpleJSON and EasyMobile (not served by a registry): the game imports them and
// calls nothing, so each is an empty namespace.
namespace SimpleJSON
{
    internal class Unused { }
}

namespace EasyMobile
{
    internal class Unused { }
}
