// The alarm lists' catalogue of ADM alarms (descriptions and reasons by region and alarm):
// AlarmLists.Diagnostics.Files, "diagnostics.xml".
[assembly: BrinoLin.Infrastructure.Localization.EmbeddedResX("Briririx.Adm.Controls.AlarmLists.Diagnostics.Files.resources")]
