using System.Reflection;
using BrinoLin.Infrastructure.Localization;

// The resource file of the control center's images and icons (resource namespace
// NorleRix.Icons), which Entry registers for the NorleRix resource manager.
[assembly: EmbeddedResX("NorleRix.Icons.resources")]

// Shown by the About box of the control center.
[assembly: AssemblyCopyright("Copyright © Dordevel+Quadalio")]
