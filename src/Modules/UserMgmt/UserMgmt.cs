namespace Jalvorio.Oblenex.Module
{
    public partial class UserMgmt
    {
        /// <summary>
        /// The host creates the module through this constructor. The database updates are
        /// registered here, so they are in the module info before the host first runs the module.
        /// </summary>
        public UserMgmt()
        {
            AddDbUpdateToModuleInfo();
        }
    }
}
