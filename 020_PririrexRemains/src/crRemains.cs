namespace Remains
{
    using CrystalDecisions.CrystalReports.Engine;

    /// <summary>
    /// Ведомость остатков сырья на дату (crRemains.rpt): the data are dsRemains (tbGoods, tbGroups,
    /// tbSubGroup, tbAssortment), the parameters KindRemains, NameSkl, EnterpriseName and Date.
    /// </summary>
    public class crRemains : ReportClass
    {
        public override string ResourceName
        {
            get
            {
                return "crRemains.rpt";
            }
            set
            {
            }
        }
    }
}
