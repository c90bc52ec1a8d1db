/*
 * Desktop UI parameters for a module: the form-related settings object plus the translator used
 * for multi-language text. The object can be filled through either the parameterless constructor
 * or the two-argument one. Nothing is validated, and either reference may stay null.
 */
using Jalvorio.Oblenex.Common.Interfaces;

namespace Jalvorio.Oblenex.Module
{
    public class ModuleUiParams : IModuleUiParams, IModuleUiParamsBase
    {
        private IAvilysUiSettings uiSettings;

        public IAvilysUiSettings UiSettings
        {
            get
            {
                return this.uiSettings;
            }
            set
            {
                this.uiSettings = value;
            }
        }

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

        public ModuleUiParams()
        {
        }

        public ModuleUiParams(IAvilysUiSettings uiSettings, IAvilysMultiLanguage translator)
        {
            this.uiSettings = uiSettings;
            this.translator = translator;
        }
    }
}
