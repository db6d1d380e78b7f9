/*
 * Tests ProjectItemHelper by building a DSNavigatorItem from a type, name, Flags, UserDataLong and
 * Targets, then checking the helper's InternalItemType, IsExportable and AcceptsLinkOfType. The
 * cases cover files by extension, folders by UserDataLong, flags and first target, and other
 * navigator types by flags. An item that is not recognised must yield miInvalid.
 */
using torneTec.MDLDProjectManagerInternalLib;
using torneTec.MDLDProjectManagerUtils;
using torneTec.ProjectExperimentInternalLib5;
using Xunit;

namespace torneTec.MDLDProjectManagerUtils.Tests
{
  public class ProjectItemHelperTests
  {
    [Fact]
    public void ClassifiesAnMdlFile()
    {
      Assert.Equal(MdldItemType.miMdlGenericFile, Classify(ItemType.idtFile, "vehicle.mdl", 0, 0, ""));
    }

    [Fact]
    public void ParameterSetPoolItemIsExportableAndModelFolderIsNot()
    {
      Assert.True(Helper(ItemType.idtParameterSet, "set", PoolItem, 0, "").IsExportable);
      Assert.False(Helper(ItemType.idtFolder, "model", 0, 0, "mdldparameterization").IsExportable);
    }

    [Fact]
    public void ModelFolderAcceptsParameterSetLinksOnly()
    {
      ProjectItemHelper helper = Helper(ItemType.idtFolder, "model", 0, 0, "mdldparameterization");

      Assert.True(helper.AcceptsLinkOfType(MdldItemType.miParameterSet));
      Assert.False(helper.AcceptsLinkOfType(MdldItemType.miInstrument));
    }

    [Fact]
    public void FileByExtension()
    {
      Assert.Equal(MdldItemType.miSdfFile, Classify(ItemType.idtFile, "road.sdf", 0, 0, ""));
      Assert.Equal(MdldItemType.miInvalid, Classify(ItemType.idtFile, "notes.txt", 0, 0, ""));
    }

    [Fact]
    public void FolderByUserDataLongAboveComponentRoot()
    {
      Assert.Equal(MdldItemType.miManeuver, Classify(ItemType.idtFolder, "f", 0, (int)MdldItemType.miManeuver, "trafficeditor"));
      // With UserDataLong set to miComponentRoot, the expected result is miTrafficController, the
      // same as the target alone gives, and not miComponentRoot itself.
      Assert.Equal(MdldItemType.miTrafficController, Classify(ItemType.idtFolder, "f", 0, (int)MdldItemType.miComponentRoot, "trafficeditor"));
    }

    [Fact]
    public void FolderByFlags()
    {
      // The ParSets flag and the trafficeditor target are both present, and the expected result is
      // miModel.
      Assert.Equal(MdldItemType.miModel, Classify(ItemType.idtFolder, "f", ParSets, 0, "trafficeditor"));
    }

    [Fact]
    public void FolderByFirstTarget()
    {
      // For "trafficeditor;x", the first entry gives miTrafficController.
      Assert.Equal(MdldItemType.miTrafficController, Classify(ItemType.idtFolder, "f", 0, 0, "trafficeditor;x"));
      Assert.Equal(MdldItemType.miInvalid, Classify(ItemType.idtFolder, "f", 0, 0, "unknown"));
    }

    [Fact]
    public void OtherItemsByNavigatorTypeAndFlags()
    {
      Assert.Equal(MdldItemType.miParameterSetSubFile, Classify(ItemType.idtDataSet, "d", ParRecord, 0, ""));
      // Without PoolItem, a parameter set is expected to be miInvalid, while the same type with
      // PoolItem is exportable.
      Assert.Equal(MdldItemType.miInvalid, Classify(ItemType.idtParameterSet, "set", 0, 0, ""));
    }

    [Fact]
    public void InvalidItemIsNotExportableAndAcceptsNoLink()
    {
      ProjectItemHelper helper = Helper(ItemType.idtFile, "notes.txt", 0, 0, "");

      Assert.False(helper.IsExportable);
      // An invalid item refuses even a link of type miInvalid.
      Assert.False(helper.AcceptsLinkOfType(MdldItemType.miInvalid));
    }

    /// <summary>
    /// Shorthand for tests that check only the classification.
    /// </summary>
    private static MdldItemType Classify(ItemType type, string name, int flags, int userDataLong, string targets)
    {
      return Helper(type, name, flags, userDataLong, targets).InternalItemType;
    }

    private static ProjectItemHelper Helper(ItemType type, string name, int flags, int userDataLong, string targets)
    {
      return new ProjectItemHelper(new DSNavigatorItem { Type = (int)type, Name = name, Flags = flags, UserDataLong = userDataLong, Targets = targets });
    }

    /// <summary>
    /// Flag bits that tests pass through DSNavigatorItem.Flags.
    /// </summary>
    private const int ParRecord = 0x00020000;
    private const int ParSets = 0x00800000;
    private const int PoolItem = 0x01000000;
  }
}
