/*
 * Pairs command text with a DataCommandType that says how the text is run.
 */
namespace Jalvorio.Oblenex.Common.Types
{
    public class AvilysSqlCommand 
    {
        private string commandText;
        private DataCommandType commandType;

        /// <summary>
        /// The type is set to Query and the text is left null. Query is also member 0 of
        /// DataCommandType, so it matches the enum's default.
        /// </summary>
        public AvilysSqlCommand()
        { commandType = DataCommandType.Query; }

        public AvilysSqlCommand(string commandText, DataCommandType commandType)
        {
            this.commandText = commandText;
            this.commandType = commandType;
        }

        public string CommandText 
        { 
            get 
            { return commandText; } 
            set
            { commandText = value; }
        }

        public DataCommandType CommandType 
        {
            get 
            { return commandType; } 
            set 
            { commandType = value; }
        }
    }
}
