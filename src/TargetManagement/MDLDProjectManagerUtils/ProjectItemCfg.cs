/*
 * Adds an eleven-argument constructor to the nested ProjectItemCfg. It passes its settings, in the
 * same order, to the fourteen-argument constructor, with miNone for both extra icon indices and
 * false for the last flag.
 */
using torneTec.MDLDProjectManagerInternalLib;
using torneTec.ProjectExperimentInternalLib5;

namespace torneTec.MDLDProjectManagerUtils
{
  public partial class ProjectItemHelper
  {
    partial class ProjectItemCfg
    {
      /// <summary>
      /// Callers that need a second or third icon, or the last flag set to true, must call the
      /// fourteen-argument form directly.
      /// </summary>
      public ProjectItemCfg(MdldItemType internalItemType, ItemType navigatorItemType,
        DSExperimentContentType experimentContentType, MdldIconIndex iconIndex, bool isLinkable,
        MdldItemType linkableInternalItemType, string targetComponent, int navigatorItemFlags,
        long roleInExperimentId, long reportingFormatId, string fileExtension)
        : this(internalItemType, navigatorItemType, experimentContentType, iconIndex, isLinkable,
          linkableInternalItemType, targetComponent, navigatorItemFlags, roleInExperimentId,
          reportingFormatId, fileExtension, MdldIconIndex.miNone, MdldIconIndex.miNone, false)
      {
      }
    }
  }
}
