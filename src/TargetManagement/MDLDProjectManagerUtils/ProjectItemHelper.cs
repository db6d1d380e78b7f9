/*
 * Maps a navigator item onto an internal item type and answers questions about that type from a
 * per-type configuration table. Initialize, run by the constructors, fills a table indexed by
 * MdldItemType. Each entry holds the type's navigator type, flags, target component, file
 * extension, icons, linkable child type and export setting. DetectInternalType chooses a lookup by
 * the item's navigator type: files by extension; folders by user data, then high flag bits, then
 * first target component; other items by navigator type plus flags. IsExportable and
 * AcceptsLinkOfType read the entry of the detected type, so the table has to be filled before
 * detection or those queries run.
 */
using System;
using torneTec.MDLDProjectManagerInternalLib;
using System.IO;
using torneTec.ProjectExperimentInternalLib5;

namespace torneTec.MDLDProjectManagerUtils
{
  public partial class ProjectItemHelper
  {
    partial class ProjectItemCfg
    {
      /// <summary>
      /// Builds a placeholder entry that sets only the internal type. Every other field keeps its
      /// declared default: invalid content and linkable types, no icon, zero flags and ids, not
      /// exportable.
      /// </summary>
      public ProjectItemCfg(MdldItemType internalItemType)
      {
        this.internalItemType = internalItemType;
      }

      /// <summary>
      /// Builds a full entry. Both empty-string settings and the linked icons are taken as given,
      /// apart from the icon fallback below.
      /// </summary>
      public ProjectItemCfg(MdldItemType internalItemType, ItemType navigatorItemType,
        DSExperimentContentType experimentContentType, MdldIconIndex iconIndex, bool isLinkable,
        MdldItemType linkableInternalItemType, string targetComponent, int navigatorItemFlags,
        long roleInExperimentId, long reportingFormatId, string fileExtension,
        MdldIconIndex iconIndexLinked, MdldIconIndex iconIndexMultiLinked, bool isExportable)
        : this(internalItemType)
      {
        this.navigatorItemType = navigatorItemType;
        this.experimentContentType = experimentContentType;
        this.iconIndex = iconIndex;
        this.isLinkable = isLinkable;
        this.linkableInternalItemType = linkableInternalItemType;
        this.targetComponent = targetComponent;
        this.navigatorItemFlags = navigatorItemFlags;
        this.roleInExperimentId = roleInExperimentId;
        this.reportingFormatId = reportingFormatId;
        this.fileExtension = fileExtension;

        // A linked or multi-linked icon of miNone falls back to the base icon. For example, the
        // miParameterSet entry keeps miParameterSetReferenced for both. Entries that pass miNone,
        // such as miInstrument, show miInstrumentation whether linked or not.
        this.iconIndexLinked = iconIndexLinked != MdldIconIndex.miNone ? iconIndexLinked : iconIndex;
        this.iconIndexMultiLinked = iconIndexMultiLinked != MdldIconIndex.miNone ? iconIndexMultiLinked : iconIndex;
        this.isExportable = isExportable;
      }

      public ItemType NavigatorItemType { get { return this.navigatorItemType; } }
      public MdldItemType InternalItemType { get { return this.internalItemType; } }
      public string FileExtension { get { return this.fileExtension; } }
      public int NavigatorItemFlags { get { return this.navigatorItemFlags; } }
      public string TargetComponent { get { return this.targetComponent; } }
      public bool IsExportable { get { return isExportable; } }
      public MdldItemType LinkableInternalItemType { get { return this.linkableInternalItemType; } }



      private ItemType          navigatorItemType;
      private MdldItemType      internalItemType = MdldItemType.miInvalid;
      private DSExperimentContentType experimentContentType = DSExperimentContentType.te_ctInvalid;
      private MdldIconIndex     iconIndex = MdldIconIndex.miNone;
      private bool              isExportable;
      private bool              isLinkable;
      private MdldItemType      linkableInternalItemType = MdldItemType.miInvalid;
      private string            targetComponent = "";
      private int               navigatorItemFlags;
      private long              roleInExperimentId;
      private long              reportingFormatId;
      private string            fileExtension = "";
      private MdldIconIndex     iconIndexLinked = MdldIconIndex.miNone;
      private MdldIconIndex     iconIndexMultiLinked = MdldIconIndex.miNone;
    }

    /// <summary>
    /// Fixed-size table of entries with one slot per MdldItemType value below miCount, addressed by
    /// the enum cast to int.
    /// </summary>
    class ProjectItemCfgs
    {
      /// <summary>
      /// No range check of its own: an index outside 0..miCount-1 makes the array throw
      /// IndexOutOfRangeException.
      /// </summary>
      public ProjectItemCfg this[int index]
      {
        get { return this.projectItemCfgs[index]; }
        set { this.projectItemCfgs[index] = value; }
      }

      /// <summary>
      /// The lookup loops read NavigatorItemType from each slot from 0 up to miCount, so each of
      /// these slots must hold an entry before any lookup runs.
      /// </summary>
      ProjectItemCfg[] projectItemCfgs = new ProjectItemCfg[(int) MdldItemType.miCount];
    }

    /// <summary>
    /// The type chosen by DetectInternalType. It stays at the enum's default when the parameterless
    /// constructor is used.
    /// </summary>
    MdldItemType internalItemType;
    ProjectItemCfgs projectItemCfgs = new ProjectItemCfgs();
    bool projectItemCfgsInitialized = false;

    /// <summary>
    /// Flag bits all lie in the upper 16 bits. The lookups mask item and entry flags with
    /// 0xFFFF0000, so only these bits take part in matching, and low bits such as 0x100 in the
    /// table are ignored there.
    /// </summary>
    enum MdldItemFlag : int
    {
      ParSetTopLevel = 0x00010000,
      ParRecord = 0x00020000,
      Active = 0x00040000,
      ParSubSet = 0x00080000,
      ParFile = 0x00100000,
      ComponentRoot = 0x00200000,
      ParSets = 0x00800000,
      PoolItem = 0x01000000,
      PoolRoot = 0x02000000,
      StructureFile = 0x04000000
    }

    public MdldItemType InternalItemType
    {
      get
      {
        return this.internalItemType;
      }

      protected set
      {
        this.internalItemType = value;
      }
    }
    
    /// <summary>
    /// The range check runs first because &amp;&amp; short-circuits. This keeps miInvalid, or any
    /// value outside the table, from being used as an index.
    /// </summary>
    public bool IsExportable
    {
      get
      {
        return MdldItemType.miInvalid < InternalItemType && InternalItemType < MdldItemType.miCount &&
          this.projectItemCfgs[(int) InternalItemType].IsExportable;
      }
    }

    /// <summary>
    /// True only when the detected type's entry names the given type as its linkable child. For
    /// example, a miModel folder accepts miParameterSet, and a miTrafficController folder accepts
    /// miPlotter. An out-of-range detected type gives false.
    /// </summary>
    public bool AcceptsLinkOfType(MdldItemType internalItemType)
    {
      bool retVal = false;

      if(MdldItemType.miInvalid < InternalItemType && InternalItemType < MdldItemType.miCount)
      {
        retVal = (projectItemCfgs[(int)InternalItemType].LinkableInternalItemType == internalItemType);
      }

      return retVal;
    }
    

    /// <summary>
    /// Set to true at the end of Initialize. The protected setter lets derived code clear or set
    /// it.
    /// </summary>
    protected bool ProjectItemCfgsInitialized
    {
      get
      {
        return projectItemCfgsInitialized;
      }

      set
      {
        this.projectItemCfgsInitialized = value;
      }
    }

    public ProjectItemHelper()
    {
      this.Initialize();
    }

    /// <summary>
    /// Initialize has to run before DetectInternalType, because every detection path scans the
    /// table that Initialize fills.
    /// </summary>
    public ProjectItemHelper(IDSNavigatorItem item)
    {
      this.Initialize();

      this.DetectInternalType(item);
    }

    /// <summary>
    /// Fills the table slot by slot. Slots for types not listed here keep whatever the array holds.
    /// </summary>
    protected void Initialize()
    {
      string projExpFolderTargetsNone = "";
      string projExpFolderTargetsCDecl = "cdc";
      string projExpFolderTargetsDllLayout = "lay";
      string projExpFolderTargetsDllMaterials = "mat";
      string projExpFolderTargetsMDLDModel = "mdl";
      string projExpFolderTargetsSDF = "sdf";
      string projExpFileContentGeneric = "xml";

      string managerUIDataPool = "dataPool";
      string managerUIManeuverEditor = "maneuvereditor";
      string managerUIParametrization = "mdldparameterization";
      string managerUITrafficEditor = "trafficeditor";
      string managerUIRoadGenerator = "roadgenerator";
      string managerUIPlotManagerDiagram = "plotmanager";

      // Arguments follow the full constructor's order: internal type, navigator type, content
      // type, icon, linkable, linkable child type, target component, flags, role id, reporting id,
      // extension, linked icon, multi-linked icon, exportable. The component root is the only
      // folder entry here carrying PoolRoot, so folder flags PoolItem|PoolRoot resolve to it.
      this.projectItemCfgs[(int) MdldItemType.miComponentRoot] = new ProjectItemCfg(MdldItemType.miComponentRoot, ItemType.idtFolder, DSExperimentContentType.te_ctInvalid, MdldIconIndex.miRccComponent, false, MdldItemType.miInvalid, managerUIDataPool, (int)(MdldItemFlag.PoolItem | MdldItemFlag.PoolRoot), 0, 0, projExpFolderTargetsNone, MdldIconIndex.miNone, MdldIconIndex.miNone, true);
      // Uses the folder-targets string constant as its target component, so the folder-target
      // lookup matches it by that value.
      this.projectItemCfgs[(int) MdldItemType.miFolder] = new ProjectItemCfg(MdldItemType.miFolder, ItemType.idtFolder, DSExperimentContentType.te_ctInvalid, MdldIconIndex.miRccComponent, false, MdldItemType.miInvalid, projExpFolderTargetsNone, (int)MdldItemFlag.PoolItem, 0, 0, projExpFolderTargetsNone, MdldIconIndex.miNone, MdldIconIndex.miNone, true);
      // Placeholder entries like this one keep the placeholder defaults.
      this.projectItemCfgs[(int) MdldItemType.miForm] = new ProjectItemCfg(MdldItemType.miForm);
      this.projectItemCfgs[(int) MdldItemType.miStructureFile] = new ProjectItemCfg(MdldItemType.miStructureFile, ItemType.idtManeuverSequence, DSExperimentContentType.te_ctManeuverSequence, MdldIconIndex.miManeuverAutoMode, true, MdldItemType.miInvalid, projExpFolderTargetsNone, (int)MdldItemFlag.PoolItem, -1, -1, projExpFileContentGeneric, MdldIconIndex.miNone, MdldIconIndex.miNone, true);
      this.projectItemCfgs[(int) MdldItemType.miParameterSet] = new ProjectItemCfg(MdldItemType.miParameterSet, ItemType.idtParameterSet, DSExperimentContentType.te_ctParameterSet, MdldIconIndex.miParameterSetClosed, true, MdldItemType.miInvalid, projExpFolderTargetsNone, (int)MdldItemFlag.PoolItem, 0, 0, projExpFileContentGeneric, MdldIconIndex.miParameterSetReferenced, MdldIconIndex.miParameterSetReferenced, true);
      this.projectItemCfgs[(int) MdldItemType.miInstrument] = new ProjectItemCfg(MdldItemType.miInstrument, ItemType.idtInstrument, DSExperimentContentType.te_ctInstrument, MdldIconIndex.miInstrumentation, true, MdldItemType.miInvalid, projExpFolderTargetsNone, (int)MdldItemFlag.PoolItem, -1, -1, projExpFileContentGeneric, MdldIconIndex.miNone, MdldIconIndex.miNone, true);
      this.projectItemCfgs[(int) MdldItemType.miPlotter] = new ProjectItemCfg(MdldItemType.miPlotter, ItemType.idtPlotterWindow, DSExperimentContentType.te_ctPlotterWindow, MdldIconIndex.miPlotWindow, true, MdldItemType.miInvalid, projExpFolderTargetsNone, (int)MdldItemFlag.PoolItem, -1, -1, projExpFileContentGeneric, MdldIconIndex.miNone, MdldIconIndex.miNone, true);
      this.projectItemCfgs[(int) MdldItemType.miPlotManager] = new ProjectItemCfg(MdldItemType.miPlotManager, ItemType.idtPlotManager, DSExperimentContentType.te_ctPlotManager, MdldIconIndex.miPlotManager, false, MdldItemType.miInvalid, projExpFolderTargetsNone, (int)MdldItemFlag.PoolItem, 0, 0, projExpFileContentGeneric, MdldIconIndex.miNone, MdldIconIndex.miNone, true);
      this.projectItemCfgs[(int) MdldItemType.miRttcoCompensation] = new ProjectItemCfg(MdldItemType.miRttcoCompensation, ItemType.idtRttCompensation, DSExperimentContentType.te_ctRttCompensation, MdldIconIndex.miRttCompensation, false, MdldItemType.miInvalid, projExpFolderTargetsNone, (int)MdldItemFlag.PoolItem, -1, -1, projExpFileContentGeneric, MdldIconIndex.miNone, MdldIconIndex.miNone, true);
      this.projectItemCfgs[(int) MdldItemType.miLayoutVisualization] = new ProjectItemCfg(MdldItemType.miLayoutVisualization, ItemType.idtLayoutVisualization, DSExperimentContentType.te_ctLayoutVisualization, MdldIconIndex.miLayoutVisualization, false, MdldItemType.miInvalid, projExpFolderTargetsNone, (int)MdldItemFlag.PoolItem, -1, -1, projExpFolderTargetsDllLayout, MdldIconIndex.miNone, MdldIconIndex.miNone, true);
      this.projectItemCfgs[(int) MdldItemType.miTestbench] = new ProjectItemCfg(MdldItemType.miTestbench, ItemType.idtTestbench, DSExperimentContentType.te_ctTestbench, MdldIconIndex.miTestbench, false, MdldItemType.miInvalid, projExpFolderTargetsNone, (int)MdldItemFlag.PoolItem, -1, -1, projExpFolderTargetsDllMaterials, MdldIconIndex.miNone, MdldIconIndex.miNone, true);
      this.projectItemCfgs[(int) MdldItemType.miBitstreamAnalysis] = new ProjectItemCfg(MdldItemType.miBitstreamAnalysis, ItemType.idtBitstreamAnalysis, DSExperimentContentType.te_ctBitstreamAnalysis, MdldIconIndex.miBitstreamAnalysis, false, MdldItemType.miInvalid, projExpFolderTargetsNone, (int)MdldItemFlag.PoolItem, -1, -1, projExpFileContentGeneric, MdldIconIndex.miNone, MdldIconIndex.miNone, true);
      this.projectItemCfgs[(int) MdldItemType.miResults] = new ProjectItemCfg(MdldItemType.miResults, ItemType.idtResults, DSExperimentContentType.te_ctResults, MdldIconIndex.miReport, false, MdldItemType.miInvalid, projExpFolderTargetsNone, (int)MdldItemFlag.PoolItem, -1, -1, projExpFileContentGeneric, MdldIconIndex.miNone, MdldIconIndex.miNone, true);
      this.projectItemCfgs[(int) MdldItemType.miModelParameterization] = new ProjectItemCfg(MdldItemType.miModelParameterization, ItemType.idtFile, DSExperimentContentType.te_ctModelParameterization, MdldIconIndex.miLayoutVisualization, false, MdldItemType.miInvalid, projExpFolderTargetsNone, (int)MdldItemFlag.PoolItem, 0, 0, projExpFolderTargetsCDecl, MdldIconIndex.miNone, MdldIconIndex.miNone, true);
      // This placeholder is replaced further down. The later assignment wins, so reordering these
      // statements changes the table.
      this.projectItemCfgs[(int) MdldItemType.miModelParameters] = new ProjectItemCfg(MdldItemType.miModelParameters);
      this.projectItemCfgs[(int) MdldItemType.miParameterSetSubFile] = new ProjectItemCfg(MdldItemType.miParameterSetSubFile);
      this.projectItemCfgs[(int) MdldItemType.miPhotoPackage] = new ProjectItemCfg(MdldItemType.miPhotoPackage);

      // These folder entries name a linkable child type and a target component string.
      // GetInternalTypeFromFolderTargets compares that string against the first segment of a
      // folder's targets; for example, targets starting with maneuvereditor resolve to miManeuver.
      this.projectItemCfgs[(int) MdldItemType.miManeuver] = new ProjectItemCfg(MdldItemType.miManeuver, ItemType.idtFolder, DSExperimentContentType.te_ctInvalid, MdldIconIndex.miManeuverAutoMode, false, MdldItemType.miStructureFile, managerUIManeuverEditor, 0, 0, 0, projExpFolderTargetsNone);
      this.projectItemCfgs[(int) MdldItemType.miComponentXML] = new ProjectItemCfg(MdldItemType.miComponentXML);
      // The flag value here is 0x00800100. After the 0xFFFF0000 mask only ParSets (0x00800000) is
      // left for matching.
      this.projectItemCfgs[(int) MdldItemType.miModel] = new ProjectItemCfg(MdldItemType.miModel, ItemType.idtFolder, DSExperimentContentType.te_ctInvalid, MdldIconIndex.miModel, false, MdldItemType.miParameterSet, managerUIParametrization, ((int)MdldItemFlag.ParSets|0x100), 0, 0, projExpFolderTargetsNone);
      this.projectItemCfgs[(int) MdldItemType.miRoadNetwork] = new ProjectItemCfg(MdldItemType.miRoadNetwork, ItemType.idtFolder, DSExperimentContentType.te_ctInvalid, MdldIconIndex.miInstrumentation, false, MdldItemType.miInstrument, managerUIRoadGenerator, 0x100, 0, 0, projExpFolderTargetsNone);
      this.projectItemCfgs[(int) MdldItemType.miTrafficController] = new ProjectItemCfg(MdldItemType.miTrafficController, ItemType.idtFolder, DSExperimentContentType.te_ctInvalid, MdldIconIndex.miPlotWindow, false, MdldItemType.miPlotter, managerUITrafficEditor, 0x100, 0, 0, projExpFolderTargetsNone);
      this.projectItemCfgs[(int) MdldItemType.miScript] = new ProjectItemCfg(MdldItemType.miScript, ItemType.idtScript, DSExperimentContentType.te_ctInvalid, MdldIconIndex.miScript, false, MdldItemType.miInvalid, projExpFolderTargetsNone, 0x100, 0, 0, projExpFolderTargetsNone);
      this.projectItemCfgs[(int) MdldItemType.miPlotterPlotManager] = new ProjectItemCfg(MdldItemType.miPlotterPlotManager, ItemType.idtFolder, DSExperimentContentType.te_ctInvalid, MdldIconIndex.miPlotManagerDiagram, false, MdldItemType.miRttcoCompensation, managerUIPlotManagerDiagram, 0x100, 0, 0, projExpFolderTargetsNone);
      this.projectItemCfgs[(int) MdldItemType.miLayoutVisualizationData] = new ProjectItemCfg(MdldItemType.miLayoutVisualizationData, ItemType.idtFolder, DSExperimentContentType.te_ctInvalid, MdldIconIndex.miLayoutVisualizationFolder, false, MdldItemType.miLayoutVisualization, projExpFolderTargetsNone, 0x100, 0, 0, projExpFolderTargetsNone);
      this.projectItemCfgs[(int) MdldItemType.miTestbenchData] = new ProjectItemCfg(MdldItemType.miTestbenchData, ItemType.idtFolder, DSExperimentContentType.te_ctInvalid, MdldIconIndex.miTestbenchFolder, false, MdldItemType.miTestbench, projExpFolderTargetsNone, 0x100, 0, 0, projExpFolderTargetsNone);
      this.projectItemCfgs[(int) MdldItemType.miBitstreamAnalysisData] = new ProjectItemCfg(MdldItemType.miBitstreamAnalysisData, ItemType.idtFolder, DSExperimentContentType.te_ctInvalid, MdldIconIndex.miBitstreamAnalysisFolder, false, MdldItemType.miBitstreamAnalysis, projExpFolderTargetsNone, 0x100, 0, 0, projExpFolderTargetsNone);
      this.projectItemCfgs[(int) MdldItemType.miResultsData] = new ProjectItemCfg(MdldItemType.miResultsData, ItemType.idtFolder, DSExperimentContentType.te_ctInvalid, MdldIconIndex.miReportFolder, false, MdldItemType.miResults, projExpFolderTargetsNone, 0x100, 0, 0, projExpFolderTargetsNone);

      // File entries are found by GetInternalTypeFromFileExtension through their extension string.
      this.projectItemCfgs[(int) MdldItemType.miMdlGenericFile] = new ProjectItemCfg(MdldItemType.miMdlGenericFile, ItemType.idtFile, DSExperimentContentType.te_ctInvalid, MdldIconIndex.miMdl, false, MdldItemType.miInvalid, projExpFolderTargetsNone, 0, 0, 0, projExpFolderTargetsMDLDModel);
      this.projectItemCfgs[(int) MdldItemType.miSdfFile] = new ProjectItemCfg(MdldItemType.miSdfFile, ItemType.idtFile, DSExperimentContentType.te_ctInvalid, MdldIconIndex.miSdf, false, MdldItemType.miInvalid, projExpFolderTargetsNone, 0, 0, 0, projExpFolderTargetsSDF);
      // This entry shares its extension with miSdfFile. The extension lookup returns whichever of
      // the two has the lower enum index, so the other is never reached by extension.
      this.projectItemCfgs[(int) MdldItemType.miSdfArchiveFile] = new ProjectItemCfg(MdldItemType.miSdfArchiveFile, ItemType.idtFile, DSExperimentContentType.te_ctInvalid, MdldIconIndex.miSdf, false, MdldItemType.miInvalid, projExpFolderTargetsNone, 0, 0, 0, projExpFolderTargetsSDF);

      // Replaces the placeholder set earlier. For idtDataSet items,
      // GetInternalTypeFromNavigatorItemType tells these three data-set entries apart by their
      // distinct high flags: ParSetTopLevel, ParSubSet and ParRecord.
      this.projectItemCfgs[(int) MdldItemType.miModelParameters] = new ProjectItemCfg(MdldItemType.miModelParameters, ItemType.idtDataSet, DSExperimentContentType.te_ctInvalid, MdldIconIndex.miParameterSetOpen, false, MdldItemType.miInvalid, projExpFolderTargetsNone, (int)MdldItemFlag.ParSetTopLevel, 0, 0, projExpFolderTargetsNone);
      this.projectItemCfgs[(int) MdldItemType.miParameterSubSet] = new ProjectItemCfg(MdldItemType.miParameterSubSet, ItemType.idtDataSet, DSExperimentContentType.te_ctInvalid, MdldIconIndex.miParameterSetOpen, false, MdldItemType.miInvalid, projExpFolderTargetsNone, (int)MdldItemFlag.ParSubSet, 0, 0, projExpFolderTargetsNone);
      this.projectItemCfgs[(int) MdldItemType.miParameterSetSubFile] = new ProjectItemCfg(MdldItemType.miParameterSetSubFile, ItemType.idtDataSet, DSExperimentContentType.te_ctInvalid, MdldIconIndex.miParameterSetClosed, false, MdldItemType.miParameterSet, projExpFolderTargetsNone, (int)MdldItemFlag.ParRecord, 0, 0, projExpFolderTargetsNone);

      // Set only after every slot above is assigned, so true means the table is filled.
      this.projectItemCfgsInitialized = true;
    }

    /// <summary>
    /// Files and folders get their own chains of lookups. Every other navigator type is matched on
    /// navigator type and flags together.
    /// </summary>
    protected void DetectInternalType(IDSNavigatorItem item)
    {
      ItemType itemType = (ItemType) item.Type;

      switch(itemType)
      {
        case ItemType.idtFile:
          // Only the name's extension is used, for example "car.mdl" gives "mdl" and so
          // miMdlGenericFile.
          this.InternalItemType = GetInternalTypeFromFileExtension(item.Name);
          break;
        case ItemType.idtFolder:
          // the internal type of the user data long is crucial it should be such a value
          this.InternalItemType = GetInternalTypeFromFolderUserDataLong(item.UserDataLong);

          // Each fallback runs only while the result is still miInvalid. Reordering the three
          // steps can change which type a folder gets.
          if (this.InternalItemType == MdldItemType.miInvalid)
          {
            // try to use the flags to evaluate internal type
            this.InternalItemType = GetInternalTypeFromFolderFlags(item.Flags);

            if (this.InternalItemType == MdldItemType.miInvalid)
            {
              // still no clue. What's about the target?
              IDSNavigatorItem2 item2 = item as IDSNavigatorItem2;
              // Only the first ';'-separated segment of the targets string is compared.
              this.InternalItemType = GetInternalTypeFromFolderTargets(item2.Targets);
            }
          }

          break;
        default:
          this.InternalItemType = GetInternalTypeFromNavigatorItemType(itemType, (ItemFlags)item.Flags);
          break;
      }
    }

    /// <summary>
    /// Scans the table in enum order and stops at the first file entry whose extension equals the
    /// name's extension. If none matches, the result is miInvalid.
    /// </summary>
    protected MdldItemType GetInternalTypeFromFileExtension(string fileName)
    {
      int i = 0;
      // Path.GetExtension keeps the leading dot, for example ".sdf". TrimStart removes it so the
      // result compares with stored extensions such as "sdf".
      string itemFileExtension = Path.GetExtension(fileName).TrimStart('.');
      MdldItemType internalItemType = MdldItemType.miInvalid;

      while (internalItemType == MdldItemType.miInvalid && i < (int)MdldItemType.miCount)
      {
        if (this.projectItemCfgs[i].NavigatorItemType == ItemType.idtFile &&
          this.projectItemCfgs[i].FileExtension == itemFileExtension)
        {
          internalItemType = this.projectItemCfgs[i].InternalItemType;
        }
        i++;
      }

      return internalItemType;
    }

    /// <summary>
    /// Matches the first folder entry whose high flags contain every high flag set on the item. For
    /// example, PoolItem|PoolRoot matches miComponentRoot, but not miFolder, which has PoolItem
    /// alone.
    /// </summary>
    protected MdldItemType GetInternalTypeFromFolderFlags(int flags)
    {
      // Only the upper 16 bits are kept. unchecked is needed because 0xFFFF0000 does not fit a
      // positive int.
      int itemFlags = flags & unchecked((int)0xFFFF0000);
      MdldItemType internalItemType = MdldItemType.miInvalid;

      // With no high bits set every entry would contain them, so the method returns miInvalid
      // instead of matching the first folder entry.
      if (itemFlags != 0)
      {
        for (int i = 0; internalItemType == MdldItemType.miInvalid && i < (int)MdldItemType.miCount; i++)
        {
          if (this.projectItemCfgs[i].NavigatorItemType == ItemType.idtFolder &&
            (this.projectItemCfgs[i].NavigatorItemFlags & itemFlags) == itemFlags)
          {
            internalItemType = this.projectItemCfgs[i].InternalItemType;
          }
        }
      }

      return internalItemType;
    }

    /// <summary>
    /// Takes the folder's user data as an MdldItemType value when it lies strictly between
    /// miComponentRoot and miCount. miComponentRoot itself and anything below it give miInvalid.
    /// The component root is therefore found through its flags or its target instead.
    /// </summary>
    protected MdldItemType GetInternalTypeFromFolderUserDataLong(int userDataLong)
    {
      MdldItemType internalItemType = MdldItemType.miInvalid;

      if (MdldItemType.miComponentRoot < (MdldItemType)userDataLong && (MdldItemType)userDataLong < MdldItemType.miCount)
      {
        internalItemType = (MdldItemType)userDataLong;
      }

      return internalItemType;
    }

    /// <summary>
    /// Picks the first folder entry, in enum order, whose target component equals the text before
    /// the first ';'. For example, "plotmanager;more" gives miPlotterPlotManager.
    /// </summary>
    protected MdldItemType GetInternalTypeFromFolderTargets(string folderTargets)
    {
      char[] charSeps = new char[] { ';' };
      int i = 0;
      // Split always returns at least one element, so index 0 exists even when the string has no
      // ';'.
      string targetComponent = folderTargets.Split(charSeps)[0];
      MdldItemType internalItemType = MdldItemType.miInvalid;

      while (internalItemType == MdldItemType.miInvalid && i < (int)MdldItemType.miCount)
      {
        if (this.projectItemCfgs[i].NavigatorItemType == ItemType.idtFolder &&
          this.projectItemCfgs[i].TargetComponent == targetComponent)
        {
          internalItemType = this.projectItemCfgs[i].InternalItemType;
        }
        i++;
      }

      return internalItemType;
    }

    /// <summary>
    /// The containment here runs the other way from the folder-flag lookup. An entry matches when
    /// all of its own high flags are set on the item, so an entry with no high flags matches any
    /// flags of its navigator type. For example, an idtDataSet item with ParRecord set skips the
    /// ParSetTopLevel and ParSubSet entries and resolves to miParameterSetSubFile.
    /// </summary>
    protected MdldItemType GetInternalTypeFromNavigatorItemType(ItemType itemType, ItemFlags itemFlags)
    {
      MdldItemType internalItemType = MdldItemType.miInvalid;

      for (int i = 0; internalItemType == MdldItemType.miInvalid && i < (int)MdldItemType.miCount; ++i)
      {
        // The item's masked flags are the same on every pass. Only the entry's flags change from
        // one iteration to the next.
        int maskedItemFlags = (int) itemFlags & unchecked((int)0xFFFF0000);
        int maskedCfgFlags = this.projectItemCfgs[i].NavigatorItemFlags & unchecked((int)0xFFFF0000);

        if (this.projectItemCfgs[i].NavigatorItemType == itemType && (maskedCfgFlags & maskedItemFlags) == maskedCfgFlags)
        {
          internalItemType = this.projectItemCfgs[i].InternalItemType;
        }
      }

      return internalItemType;
    }

  }
}
