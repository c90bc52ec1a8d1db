/*
 * Defines a settings type that adds no members to AvilysSettingsBase.
 */
namespace Jalvorio.Oblenex.Common.Settings
{
    public class AvilysModuleGeneralSettings : AvilysSettingsBase
    {
        public AvilysModuleGeneralSettings()
        {
        }
    }
}
