using System.Data;

namespace IXTEREN.WareHouse.Produce {
    /// <summary>
    /// The product dialog of _Produce is the product dialog Production.ChangeSyrie: when adding,
    /// the varieties and the name may be entered (_Produce locks the name itself for a product
    /// node of the tree).
    /// </summary>
    public class ChangeProduce : Production.ChangeSyrie {
        public ChangeProduce(dsSyrie ds, DataRowView drv, bool bAddNew)
            : base(ds, drv, bAddNew, true) {
        }
    }
}
