namespace Production {
    /// <summary>
    /// The raw-materials list form's DataSet has the shape of dsExport: the catalogue (SprTovar)
    /// and the enterprise's list (tbProd, filled from tbSyrie).
    /// </summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public class dsExportRawMaterials : dsExport {
    }
}
