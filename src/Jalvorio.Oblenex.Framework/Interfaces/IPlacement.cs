using System.Drawing;
using Jalvorio.Oblenex.Common.Types;

namespace Jalvorio.Oblenex.Common.Interfaces
{
    /// <summary>
    /// Where a module's button sits on the host's toolbar: button, in a container, on a bar, on a tab.
    /// </summary>
    public interface IAvilysToolbarPlacement
    {
        /// <summary>
        /// Each level holds the next as a property, so a full placement is one chain: button,
        /// container, bar, tab.
        /// </summary>
        IButtonPlacement ButtonPlacement { get; set; }
    }

    public interface IButtonPlacement
    {
        string ButtonName { get; set; }
        string ButtonText { get; set; }
        string ButtonToolTip { get; set; }
        int ButtonIndex { get; set; }
        int ButtonWidth { get; set; }
        int ButtonHeight { get; set; }
        Image ButtonImage { get; set; }
        /// <summary>
        /// The parent button is referenced by name, so renaming a button means updating every
        /// ButtonParentButtonName that points to it.
        /// </summary>
        string ButtonParentButtonName { get; set; }
        ButtonItemType ButtonType { get; set; }
        IContainerPlacement ContainerPlacement { get; set; }
    }

    public interface IContainerPlacement
    {
        string ContainerName { get; set; }
        int ContainerIndex { get; set; }
        myLayoutOrientation ContainerLayoutOrientation { get; set; }
        IBarPlacement BarPlacement { get; set; }
    }

    public interface IBarPlacement
    {
        string BarName { get; set; }
        string BarText { get; set; }
        int BarIndex { get; set; }
        int BarMaxWidth { get; set; }
        int BarMaxHeight { get; set; }
        ITabPlacement TabPlacement { get; set; }
    }

    public interface ITabPlacement
    {
        string TabName { get; set; }
        string TabText { get; set; }
        int TabIndex { get; set; }
    }
}
