/*
 * Theme choices; NoTheme is the last member.
 */
namespace Jalvorio.Oblenex.Common.Types
{
    public enum AvilysTheme
    {
        Office2007Blue,
        Office2007Silver,
        Office2007Black,
        Office2007VistaGlass,
        Office2010Silver,
        Office2010Blue,
        Office2010Black,
        Windows7Blue,
        VisualStudio2010Blue,
        Metro,
        /// <summary>
        /// Office2013 is pinned to 9, the same value as Metro, so the two compare equal and the
        /// members after it continue from 10.
        /// </summary>
        Office2013 = 9,
        OfficeMobile2014,
        VisualStudio2012Dark,
        VisualStudio2012Light,
        // Passed by AvilysManager.ExecuteModule(string) when no theme is chosen.
        NoTheme
    }
}
