using System;
using System.Data;

namespace IXTEREN.WareHouse.Produce {
    /// <summary>
    /// The product dialog of _Produce is the product dialog Production.ChangeSyrie: when adding,
    /// the varieties and the name may be entered (_Produce locks the name itself for a product
    /// node of the tree).
    /// </summary>
    public class ChangeProduce : Production.ChangeSyrie {
        public ChangeProduce(dsSyrie ds, DataRowView drv, bool bAddNew)
            : base(ds, WithGroup(drv), bAddNew, true) {
        }

        /// <summary>
        /// _Produce gives a new product its group only after making the dialog, which reads the
        /// group at once; until then it is group 0, for which neither fat nor moisture is edited.
        /// </summary>
        static DataRowView WithGroup(DataRowView drv) {
            if (drv["KodGr"] == DBNull.Value)
                drv["KodGr"] = 0;
            return drv;
        }
    }
}
