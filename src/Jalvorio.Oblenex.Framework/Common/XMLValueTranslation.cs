/*
 * Holds one language and value pair that is serialized as a translation element, with a copy
 * constructor that duplicates an existing pair.
 */
using System;
using System.Xml.Serialization;

namespace Jalvorio.Oblenex.Common {
    [Serializable]
    [XmlType("translation")]
    public class XMLValueTranslation {
        private string language;
        private string translationValue;

        [XmlElement("translationlanguage")]
        public string Language {
            get { return language; }
            set { language = value; }
        }

        [XmlElement("translationvalue")]
        public string TranslationValue {
            get { return translationValue; }
            set { translationValue = value; }
        }

        /// <summary>
        /// XmlSerializer needs this parameterless constructor; empty strings keep both properties
        /// non-null when an element is absent.
        /// </summary>
        public XMLValueTranslation() {
            language = "";
            translationValue = "";
        }

        /// <summary>
        /// Copies both fields from the source.
        /// </summary>
        public XMLValueTranslation(XMLValueTranslation translation) {
            this.language = translation.language;
            this.translationValue = translation.translationValue;
        }
    }
}
