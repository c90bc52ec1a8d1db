/*
 * Last link of the placement chain: the tab that holds a bar, given by name, caption text and
 * index, all stored without checks.
 */
using Jalvorio.Oblenex.Common.Interfaces;

namespace Jalvorio.Oblenex.Module
{
	public class TabPlacement : ITabPlacement
	{
		private string _TabName;
		public string TabName
		{ get { return _TabName; } set { _TabName = value; } }

		private string _TabText;
		public string TabText
		{ get { return _TabText; } set { _TabText = value; } }

		private int _TabIndex;
		public int TabIndex
		{ get { return _TabIndex; } set { _TabIndex = value; } }
	}
}
