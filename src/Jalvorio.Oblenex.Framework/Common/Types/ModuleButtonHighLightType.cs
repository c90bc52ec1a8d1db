/*
 * Module button highlight kinds; None is 0 and therefore the default.
 */
namespace Jalvorio.Oblenex.Common.Types
{
    public enum ModuleButtonHighLightType
    {
        None=0,
        NewModule,
        NotSignedModule
    }
}
