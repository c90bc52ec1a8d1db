/*
 * Web UI parameters for a module, pairing the page-and-theme settings with a translator. It
 * mirrors the desktop ModuleUiParams but takes the web settings type, and both constructors store
 * their values without checks.
 */
using Jalvorio.Oblenex.Common.Interfaces;

namespace Jalvorio.Oblenex.Module
{
	public class WebModuleUiParams : IWebModuleUiParams, IModuleUiParamsBase
	{
		private IAvilysWebUiSettings uiSettings;
		public IAvilysWebUiSettings UiSettings
		{
			get
			{
				return uiSettings;
			}
			set
			{
				uiSettings = value;
			}
		}

		private IAvilysMultiLanguage translator;
		public IAvilysMultiLanguage Translator
		{
			get
			{
				return translator;
			}
			set
			{
				translator = value;
			}
		}

		public WebModuleUiParams()
		{
		}

		public WebModuleUiParams(IAvilysWebUiSettings uiSettings, IAvilysMultiLanguage translator)
		{
			this.uiSettings = uiSettings;
			this.translator = translator;
		}
	}
}
