/*
 * Web counterpart of the desktop UI settings, holding only the ASP.NET Page that a module renders
 * into and its theme, both stored without checks.
 */
using System.Web.UI;
using Jalvorio.Oblenex.Common.Interfaces;
using Jalvorio.Oblenex.Common.Types;

namespace Jalvorio.Oblenex.Module
{
	public class AvilysWebUiSettings : IAvilysWebUiSettings
	{
		private Page _Page;
		public Page Page
		{
			get { return _Page; }
			set { _Page = value; }
		}

		private AvilysTheme _Theme;
		public AvilysTheme Theme
		{
			get { return _Theme; }
			set { _Theme = value; }
		}
	}
}
