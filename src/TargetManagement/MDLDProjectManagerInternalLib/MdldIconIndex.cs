/*
 * Values for ProjectItemCfg's icon arguments, numbered in declaration order from miNone = 0, so
 * miParameterSetOpen is 22. Inserting a member renumbers every member after it.
 */
namespace torneTec.MDLDProjectManagerInternalLib
{
  public enum MdldIconIndex
  {
    miNone = 0,
    miRccComponent,
    miManeuverAutoMode,
    miParameterSetClosed,
    miParameterSetReferenced,
    miInstrumentation,
    miPlotWindow,
    miPlotManager,
    miRttCompensation,
    miLayoutVisualization,
    miTestbench,
    miBitstreamAnalysis,
    miReport,
    miModel,
    miScript,
    miPlotManagerDiagram,
    miLayoutVisualizationFolder,
    miTestbenchFolder,
    miBitstreamAnalysisFolder,
    miReportFolder,
    miMdl,
    miSdf,
    miParameterSetOpen
  }
}
