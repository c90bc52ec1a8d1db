/*
 * Holds a developer's name, title and country and formats them into one display string.
 */
using System;

namespace Jalvorio.Oblenex.Common.Types
{
    public class Developer
    {
        private string devName;
        private string devTitle;
        private string devCountry;

        public Developer()
        { }

        public Developer(string devName, string devTitle, string devCountry)
        {
            this.devName = devName;
            this.devTitle = devTitle;
            this.devCountry = devCountry;
        }

        public string DevName
        {
            get { return devName; }
            set { devName = value; }
        }

        public string DevTitle
        {
            get { return devTitle; }
            set { devTitle = value; }
        }

        public string DevCountry
        {
            get { return devCountry; }
            set { devCountry = value; }
        }

        /// <summary>
        /// Starts with the trimmed name. It appends " - title" only when both the name and the
        /// title are non-empty, then " (country)" when the country is non-empty. For example, A,
        /// Lead, NZ gives "A - Lead (NZ)", and an empty name with country NZ gives " (NZ)". A null
        /// name makes Trim throw.
        /// </summary>
        public override string ToString()
        {
            string result = devName.Trim();
            if (result != "" && devTitle != "")
            { result = result + " - " + devTitle; };
            if (devCountry != "")
            { result = result + " (" + devCountry + ")"; }

            return result;
        }
    }
}
