/*
 * Describes the container that holds a button's bar: its name, index and layout orientation, plus
 * the bar placement. The constructor creates a BarPlacement, which creates its own TabPlacement,
 * so the rest of the chain exists as soon as the object is built.
 */
using System.Windows.Forms;
using Jalvorio.Oblenex.Common.Interfaces;
using Jalvorio.Oblenex.Common.Types;

namespace Jalvorio.Oblenex.Module
{
	public class ContainerPlacement : IContainerPlacement
	{
		public ContainerPlacement()
		{
			this.BarPlacement = new BarPlacement();
		}

		private string _ContainerName;
		public string ContainerName
		{ get { return _ContainerName; } set { _ContainerName = value; } }

		private int _ContainerIndex;
		public int ContainerIndex
		{ get { return _ContainerIndex; } set { _ContainerIndex = value; } }

		private myLayoutOrientation _ContainerLayoutOrientation;
		public myLayoutOrientation ContainerLayoutOrientation
		{ get { return _ContainerLayoutOrientation; } set { _ContainerLayoutOrientation = value; } }

		private IBarPlacement _BarPlacement;
		public IBarPlacement BarPlacement
		{ get { return _BarPlacement; } set { _BarPlacement = value; } }
	}
}
