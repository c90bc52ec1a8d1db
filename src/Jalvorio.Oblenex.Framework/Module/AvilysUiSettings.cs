/*
 * Holds the settings that describe how a desktop module shows its forms: start position, MDI
 * parent or owner form, taskbar visibility, window state, theme and theme colour, maximising over
 * the main menu, and showing instant help as tooltips. Each property only stores and returns its
 * backing field, with no checks. Nothing is applied to a form here; other code reads these values
 * when it creates windows.
 */
using System.Drawing;
using System.Windows.Forms;
using Jalvorio.Oblenex.Common.Interfaces;
using Jalvorio.Oblenex.Common.Types;

namespace Jalvorio.Oblenex.Module
{
	public class AvilysUiSettings : IAvilysUiSettings
	{
		private Point _StartupPos;
		public Point StartupPos
		{
			get { return _StartupPos; }
			set { _StartupPos = value; }
		}

		/// <summary>
		/// Null unless assigned, and nothing here stops MdiParent and OwnerForm from both being
		/// set.
		/// </summary>
		private Form _MdiParent;
		public Form MdiParent
		{
			get { return _MdiParent; }
			set { _MdiParent = value; }
		}

		private Form _OwnerForm;
		public Form OwnerForm
		{
			get { return _OwnerForm; }
			set { _OwnerForm = value; }
		}

		private bool _ShowFormsInTaskbar;
		public bool ShowFormsInTaskbar
		{
			get { return _ShowFormsInTaskbar; }
			set { _ShowFormsInTaskbar = value; }
		}

		private FormWindowState _WindowState;
		public FormWindowState WindowState
		{
			get { return _WindowState; }
			set { _WindowState = value; }
		}

		private bool _ApplyThemeToForms;
		public bool ApplyThemeToForms
		{
			get { return _ApplyThemeToForms; }
			set { _ApplyThemeToForms = value; }
		}

		private AvilysTheme _Theme;
		public AvilysTheme Theme
		{
			get { return _Theme; }
			set { _Theme = value; }
		}

		private Color _ThemeColor;
		public Color ThemeColor
		{
			get { return _ThemeColor; }
			set { _ThemeColor = value; }
		}

		private bool _MaximizeOverMainMenu;
		public bool MaximizeOverMainMenu
		{
			get { return _MaximizeOverMainMenu; }
			set { _MaximizeOverMainMenu = value; }
		}

		private bool _InstantHelpAsTooltip;
		public bool InstantHelpAsTooltip
		{
			get { return _InstantHelpAsTooltip; }
			set { _InstantHelpAsTooltip = value; }
		}
	}
}
