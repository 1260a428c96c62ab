/*
 * Returns the student records cached in AppConfig when it holds at least one; otherwise it loads
 * the unit list. It also builds progress items for a mix number through UnitLoader.BuildUnitItems.
 */
namespace Catalog
{
    using AppCore;
    using App.Exam.Progress;
    using App.Exam.Records;
    using Units;
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;

    public class ItemSource
    {
        public List<StudentRecord> GetClassItems()
        {
            if ((AppConfig.GetRecords() == null) || (AppConfig.GetRecords().Count < 1))
            {
                return new UnitLoader().GetUnitList();
            }
            return AppConfig.GetRecords();
        }

        public static List<ProgressRecord> GetItemsForKind(int mixno)
        {
            return UnitLoader.BuildUnitItems(mixno);
        }
    }
}
