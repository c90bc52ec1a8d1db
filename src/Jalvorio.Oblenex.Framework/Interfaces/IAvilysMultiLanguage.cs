using System;
using Jalvorio.Oblenex.Common.Types;

namespace Jalvorio.Oblenex.Common.Interfaces
{
    /// <summary>
    /// The translator the host hands to the modules.
    /// </summary>
    public interface IAvilysMultiLanguage
    {
        event LanguageChangedEventHandler LanguageChanged;

        string DefaultLanguage { get; }
        /// <summary>
        /// Modules can set only the selected language. The default language is read-only to them.
        /// </summary>
        string SelectedLanguage { get; set; }

        string Translate(Type owner, string key);
        string Translate(Type owner, string key, string defaultValue, bool notUsed);

        void RegisterForm(System.Windows.Forms.Form form);
    }
}
