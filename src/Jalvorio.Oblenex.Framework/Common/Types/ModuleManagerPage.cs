/*
 * Module manager pages; None is 0 and therefore the default.
 */
namespace Jalvorio.Oblenex.Common.Types
{
    public enum ModuleManagerPage
    {
        None = 0,
        UpdatePage = 1,
        GetModulePage = 2,
        GetLicensePage = 3
    }
}
