using System;
using System.Collections.Generic;
using Jalvorio.Oblenex.Common.Types;

namespace Jalvorio.Oblenex.Common.Interfaces
{
    /// <summary>
    /// Identity and description of a module, and the database updates it needs.
    /// </summary>
    public interface IAvilysModuleInfo
    {
        Guid Id { get; set; }
        string Title { get; set; }
        string Product { get; set; }
        string Company { get; set; }
        string Copyright { get; set; }
        string Trademark { get; set; }
        bool NeedsDatabase { get; set; }
        List<Developer> Developers { get; }
        List<IAvilysDbUpdate> DbUpdate { get; }
    }
}
