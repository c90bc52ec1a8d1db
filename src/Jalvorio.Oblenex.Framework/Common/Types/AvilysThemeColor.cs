/*
 * One numeric color per AvilysTheme name except NoTheme.
 */
namespace Jalvorio.Oblenex.Common.Types
{
    public enum AvilysThemeColor
    {
        /// <summary>
        /// These values do not line up with AvilysTheme's ordinals, so mapping must go by name.
        /// Some members share a value, such as Windows7Blue and VisualStudio2010Blue.
        /// </summary>
        Office2007Blue = 0xefddce,
        Office2007Silver = 0xe2e1e0,
        Office2007Black = 0xb4b4b4,
        Office2007VistaGlass = 0x928978,
        Office2010Silver = 0xe6e6e6,
        Office2010Blue = 0xe6cebb,
        Office2010Black = 0x959595,
        Windows7Blue = 0xf5e9df,
        VisualStudio2010Blue = 0xf5e9df,
        Metro = 0xe6e6e6,
        Office2013 = 0xe6e6e6,
        OfficeMobile2014 = 0xe6cebb,
        VisualStudio2012Dark = 0x959595,
        VisualStudio2012Light = 0xe6e6e6
    }
}
