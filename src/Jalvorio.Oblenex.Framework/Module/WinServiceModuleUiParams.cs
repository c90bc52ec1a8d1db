/*
 * UI parameters for a Windows service module. It holds no settings object, only the translator
 * used for multi-language text. The parameterless constructor leaves the translator null.
 */
using Jalvorio.Oblenex.Common.Interfaces;

namespace Jalvorio.Oblenex.Module
{
    public class WinServiceModuleUiParams : IWinServiceModuleUiParams, IModuleUiParamsBase
    {
        private IAvilysMultiLanguage translator;

        public IAvilysMultiLanguage Translator
        {
            get
            {
                return this.translator;
            }
            set
            {
                this.translator = value;
            }
        }

        public WinServiceModuleUiParams()
        {
        }

        public WinServiceModuleUiParams(IAvilysMultiLanguage translator)
        {
            this.translator = translator;
        }
    }
}
