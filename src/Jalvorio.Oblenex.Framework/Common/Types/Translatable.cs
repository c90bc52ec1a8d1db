/*
 * Marker attribute with no data, so readers can only test for its presence.
 */
using System;

namespace Jalvorio.Oblenex.Common.Types
{
    public class Translatable : Attribute
    {
        public Translatable()
        { }
    }
}
