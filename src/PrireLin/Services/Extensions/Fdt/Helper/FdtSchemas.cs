namespace PrireLin.Services.Extensions.Fdt.Helper
{
    /// <summary>
    /// Marks the assembly that holds the FDT schemas shared by all protocols (embedded resources
    /// under PrireLin.Services.Extensions.Fdt.Resources, e.g. FDTDataTypesSchema.xml).
    /// </summary>
    public static class FdtSchemas
    {
    }
}
