namespace Jalvorio.Oblenex.Common.Interfaces
{
    /// <summary>
    /// A module's user or general settings (AvilysSettingsBase); callers cast to the class.
    /// </summary>
    public interface IAvilysSettingsBase
    {
    }

    /// <summary>
    /// The result code of a failed data operation (AvilysDataException).
    /// </summary>
    public interface IAvilysDataException
    {
    }
}
