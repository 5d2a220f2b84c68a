// Namespaces that Inventory.cs names in its using lines; nothing of theirs is used.
namespace Pririrex.Util
{
}

namespace WareHouse.Common
{
}
