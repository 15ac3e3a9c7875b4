// The AlvatecForPrm offline GUI's embedded files (device tree icons, PDF report template), which the
// DTM registers with its resource manager under "AlvatecForPrm.OfflineGui.EmbeddedFiles".
using BrinoLin.Infrastructure.Localization;

[assembly: EmbeddedResX("AlvatecForPrm.OfflineGui.EmbeddedFiles.resources")]
