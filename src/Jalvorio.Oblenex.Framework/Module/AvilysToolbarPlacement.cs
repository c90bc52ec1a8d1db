/*
 * Root of the toolbar placement chain. The constructor creates a ButtonPlacement, which creates
 * its container, bar and tab placements, so a new instance has the whole chain non-null.
 */
using System.Windows.Forms;
using Jalvorio.Oblenex.Common.Interfaces;
using Jalvorio.Oblenex.Common.Types;

namespace Jalvorio.Oblenex.Module
{
	public class AvilysToolbarPlacement : IAvilysToolbarPlacement
	{
		public AvilysToolbarPlacement()
		{
			this.ButtonPlacement = new ButtonPlacement();
		}

		private IButtonPlacement _ButtonPlacement;
		public IButtonPlacement ButtonPlacement
		{
			get { return _ButtonPlacement; }
			set { _ButtonPlacement = value; }
		}
	}
}
