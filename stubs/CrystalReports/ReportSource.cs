// Stand-in for Crystal Reports' report-source types (CrystalDecisions.ReportSource) that the
// generated Cached* report components implement and read. Also the namespace Crystal, which
// 001 names in a using without using a type from it.
using System;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;

namespace CrystalDecisions.ReportSource
{
    public interface ICachedReport
    {
        bool IsCacheable { get; set; }

        bool ShareDBLogonInfo { get; set; }

        TimeSpan CacheTimeOut { get; set; }

        ReportDocument CreateReport();

        string GetCustomizedCacheKey(RequestContext request);
    }

    public static class CachedReportConstants
    {
        public static readonly TimeSpan DEFAULT_TIMEOUT = TimeSpan.FromHours(1);
    }
}

namespace Crystal
{
    internal static class Marker { }
}
