// The shared project builder's embedded files (ADM bitmap, dip switch template, tree icons), which the
// DTM registers with its resource manager under "ProjectBuilder.EmbeddedFiles".
using BrinoLin.Infrastructure.Localization;

[assembly: EmbeddedResX("ProjectBuilder.EmbeddedFiles.resources")]
