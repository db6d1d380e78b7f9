// Stand-in for the host program's type library torneTec.ProjectExperimentInternalLib5, which
// no registry serves. It holds only what the item helper uses, and a plain navigator item
// for callers outside the host program (the example and the tests) to hand in.
using System;

namespace torneTec.ProjectExperimentInternalLib5
{
  public enum ItemType
  {
    idtNone = 0,
    idtFolder,
    idtManeuverSequence,
    idtParameterSet,
    idtInstrument,
    idtPlotterWindow,
    idtPlotManager,
    idtRttCompensation,
    idtLayoutVisualization,
    idtTestbench,
    idtBitstreamAnalysis,
    idtResults,
    idtFile,
    idtScript,
    idtDataSet
  }

  public enum DSExperimentContentType
  {
    te_ctInvalid,
    te_ctManeuverSequence,
    te_ctParameterSet,
    te_ctInstrument,
    te_ctPlotterWindow,
    te_ctPlotManager,
    te_ctRttCompensation,
    te_ctLayoutVisualization,
    te_ctTestbench,
    te_ctBitstreamAnalysis,
    te_ctResults,
    te_ctModelParameterization
  }

  [Flags]
  public enum ItemFlags : int
  {
  }

  public interface IDSNavigatorItem
  {
    int Type { get; }
    string Name { get; }
    int Flags { get; }
    int UserDataLong { get; }
  }

  public interface IDSNavigatorItem2 : IDSNavigatorItem
  {
    string Targets { get; }
  }

  public class DSNavigatorItem : IDSNavigatorItem2
  {
    public int Type { get { return this.type; } set { this.type = value; } }
    public string Name { get { return this.name; } set { this.name = value; } }
    public int Flags { get { return this.flags; } set { this.flags = value; } }
    public int UserDataLong { get { return this.userDataLong; } set { this.userDataLong = value; } }
    public string Targets { get { return this.targets; } set { this.targets = value; } }

    private int type;
    private string name = "";
    private int flags;
    private int userDataLong;
    private string targets = "";
  }
}
