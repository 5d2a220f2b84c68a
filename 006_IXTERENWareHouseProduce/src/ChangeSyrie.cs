using System.Data;

namespace IXTEREN.WareHouse.Produce {
    /// <summary>
    /// The raw-material edit dialog is the product dialog Production.ChangeSyrie: new items must
    /// get a markup sign, and a fixed calculation price cannot be changed.
    /// </summary>
    public class ChangeSyrie : Production.ChangeSyrie {
        public ChangeSyrie(dsSyrie ds, DataRowView drv, bool bAddNew, bool bThirdLevel, bool calcPriceFix, bool isNew)
            : base(ds, drv, bAddNew, bThirdLevel) {
            IsNew = isNew;
            dbCenO.Enabled = !calcPriceFix;
            this.Text = bAddNew ? "Добавление сырья" : "Изменение сырья";
        }
    }
}
