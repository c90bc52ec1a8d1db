/*
 * Describes a single toolbar button and where it goes: name, caption, tooltip, order index, size,
 * an image given either as an Image object or as a URL, the name of a parent button, its item
 * type, and the container it belongs to. It is the second link of the placement chain. Its
 * constructor creates a ContainerPlacement, which creates a BarPlacement, which creates a
 * TabPlacement. Because of this, setting
 * button.ContainerPlacement.BarPlacement.TabPlacement.TabName works on a fresh instance without
 * null checks.
 */
using System.Drawing;
using System.Windows.Forms;
using Jalvorio.Oblenex.Common.Interfaces;
using Jalvorio.Oblenex.Common.Types;

namespace Jalvorio.Oblenex.Module
{
	public class ButtonPlacement : IButtonPlacement
	{
		public ButtonPlacement()
		{
			this.ContainerPlacement = new ContainerPlacement();
		}
		private string _ButtonName;
		public string ButtonName
		{ get { return _ButtonName; } set { _ButtonName = value; } }

		private string _ButtonText;
		public string ButtonText
		{ get { return _ButtonText; } set { _ButtonText = value; } }

		private string _ButtonToolTip;
		public string ButtonToolTip
		{ get { return _ButtonToolTip; } set { _ButtonToolTip = value; } }

		private int _ButtonIndex;
		public int ButtonIndex
		{ get { return _ButtonIndex; } set { _ButtonIndex = value; } }

		private int _ButtonWidth;
		public int ButtonWidth
		{ get { return _ButtonWidth; } set { _ButtonWidth = value; } }

		private int _ButtonHeight;
		public int ButtonHeight
		{ get { return _ButtonHeight; } set { _ButtonHeight = value; } }

		private Image _ButtonImage;
		public Image ButtonImage
		{ get { return _ButtonImage; } set { _ButtonImage = value; } }

		private string _ButtonImageUrl;
		public string ButtonImageUrl
		{ get { return _ButtonImageUrl; } set { _ButtonImageUrl = value; } }

		/// <summary>
		/// Holds a name, not a reference, and nothing here resolves it to another ButtonPlacement.
		/// </summary>
		private string _ButtonParentButtonName;
		public string ButtonParentButtonName
		{ get { return _ButtonParentButtonName; } set { _ButtonParentButtonName = value; } }

		private ButtonItemType _ButtonType;
		public ButtonItemType ButtonType
		{ get { return _ButtonType; } set { _ButtonType = value; } }

		private IContainerPlacement _ContainerPlacement;
		public IContainerPlacement ContainerPlacement
		{ get { return _ContainerPlacement; } set { _ContainerPlacement = value; } }
	}
}
