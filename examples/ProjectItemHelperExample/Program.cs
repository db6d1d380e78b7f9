/*
 * Builds four sample navigator items: an .mdl file, a folder targeting
 * "mdldparameterization;vehicle", a parameter set with flag 0x01000000, and a text file. It wraps
 * each one in a ProjectItemHelper and prints the item's internal type, whether it is exportable,
 * and whether it accepts a parameter-set link.
 */
using System;
using torneTec.MDLDProjectManagerInternalLib;
using torneTec.MDLDProjectManagerUtils;
using torneTec.ProjectExperimentInternalLib5;

namespace ProjectItemHelperExample
{
  class Program
  {
    static void Main()
    {
      DSNavigatorItem[] items = new DSNavigatorItem[]
      {
        new DSNavigatorItem { Type = (int)ItemType.idtFile, Name = "vehicle.mdl" },
        new DSNavigatorItem { Type = (int)ItemType.idtFolder, Name = "Vehicle model", Targets = "mdldparameterization;vehicle" },
        new DSNavigatorItem { Type = (int)ItemType.idtParameterSet, Name = "Default parameters", Flags = 0x01000000 },
        new DSNavigatorItem { Type = (int)ItemType.idtFile, Name = "notes.txt" }
      };

      foreach (DSNavigatorItem item in items)
      {
        ProjectItemHelper helper = new ProjectItemHelper(item);
        Console.WriteLine("{0}: {1}, exportable: {2}, accepts a parameter set: {3}", item.Name,
          helper.InternalItemType, helper.IsExportable, helper.AcceptsLinkOfType(MdldItemType.miParameterSet));
      }
    }
  }
}
