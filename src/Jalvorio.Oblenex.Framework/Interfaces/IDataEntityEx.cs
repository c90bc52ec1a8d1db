namespace Jalvorio.Oblenex
{
    /// <summary>
    /// A record that saves itself (DataEntityEx): inserted while IsNew, updated otherwise.
    /// Declared in Jalvorio.Oblenex, where IPrivilege finds it without a using.
    /// </summary>
    public interface IDataEntityEx
    {
        bool IsNew { get; set; }
        void Save();
    }
}
