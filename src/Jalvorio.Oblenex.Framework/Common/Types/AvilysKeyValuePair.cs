using System;

namespace Jalvorio.Oblenex.Common.Types
{
    /// <summary>
    /// Avilys key-value pair class
    /// </summary>
    [Serializable]
	public class AvilysKeyValuePair
	{

		/// <summary>
        /// Define default key-value properties
        /// </summary>
        private string myKey;
		private string myValue;

        /// <summary>
        /// Default constructor
        /// </summary>
        public AvilysKeyValuePair()
        {
            // Starting both fields empty, not null, lets readers of an unset pair skip null
            // checks; only a setter or the two-argument constructor can store null.
            myKey = string.Empty;
            myValue = string.Empty;
        }
		
		/// <summary>
        /// Gets or sets Key property
        /// </summary>
        public string Key
		{
			get
			{
				return myKey;
			}
			set
			{
				myKey = value;
			}
		}
		
		/// <summary>
        /// Gets or sets Value property
        /// </summary>
        public string Value
		{
			get
			{
				return myValue;
			}
			set
			{
				myValue = value;
			}
		}

		/// <summary>
		/// Class constructor
		/// </summary>
        public AvilysKeyValuePair(string key, string value)
		{
			// Null arguments pass through the setters unchanged.
			Key = key;
			Value = value;
		}
	}
}
