// Stand-in for the FastReport .NET report engine, written from its callers. Not the vendor's library.
namespace FastReport.Utils
{
    public enum UIStyle
    {
        Office2003,
        Office2007Black
    }
}
