namespace Jalvorio.Oblenex.Common.Types
{
    /// <summary>
    /// Specifies a message's location
    /// </summary>
    public enum MessageLocation
    {
        /// <summary>
        /// Queue is 0 and the default.
        /// </summary>
        Queue = 0,
        Archive
    }
}
