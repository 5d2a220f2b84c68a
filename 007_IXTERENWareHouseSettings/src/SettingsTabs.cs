/*
 * Bit flags for settings tabs, each a distinct power of two; All combines every one of them.
 */
using System;

namespace IXTEREN.WareHouse.Settings
{
    [Flags]
    public enum SettingsTabs
    {
        Production = 0x01,
        Technolog = 0x02,
        Calculation = 0x04,
        Master = 0x08,
        Common = 0x10,
        DescribeSyrie = 0x20,
        All = Production | Technolog | Calculation | Master | Common | DescribeSyrie
    }
}
