/*
 * Describes the bar a toolbar button sits on: its name, caption, position index, size limits and
 * the tab that holds the bar. The constructor creates an empty TabPlacement, so the chain below a
 * bar is not null at the start.
 */
using System.Windows.Forms;
using Jalvorio.Oblenex.Common.Interfaces;

namespace Jalvorio.Oblenex.Module
{
	public class BarPlacement : IBarPlacement
	{
		public BarPlacement()
		{
			this.TabPlacement = new TabPlacement();

			BarMaxHeight = 0;
			BarMaxWidth = 0;
		}

		private string _BarName;
		public string BarName
		{ get { return _BarName; } set { _BarName = value; } }

		private string _BarText;
		public string BarText
		{ get { return _BarText; } set { _BarText = value; } }

		private int _BarIndex;
		public int BarIndex
		{ get { return _BarIndex; } set { _BarIndex = value; } }

		private int _BarMaxWidth;
		public int BarMaxWidth
		{ get { return _BarMaxWidth; } set { _BarMaxWidth = value; } }

		private int _BarMaxHeight;
		public int BarMaxHeight
		{ get { return _BarMaxHeight; } set { _BarMaxHeight = value; } }

		private ITabPlacement _TabPlacement;
		public ITabPlacement TabPlacement
		{ get { return _TabPlacement; } set { _TabPlacement = value; } }
	}
}
