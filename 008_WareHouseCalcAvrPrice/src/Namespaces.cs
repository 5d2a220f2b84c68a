// Namespaces that CalcAvrPriseOfRemains.cs and calcWeightAvrPrise.cs name in their using lines;
// nothing of theirs is used.
namespace WareHouse.Base
{
}

namespace GeneralLibrary.SystemStructure
{
}
