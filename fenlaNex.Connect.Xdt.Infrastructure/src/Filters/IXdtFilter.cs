/*
 * Contract for a filter that rewrites a list of XDT lines in place.
 */
using System.Collections.Generic;

namespace fenlaNex.Connect.Xdt.Infrastructure.Filters
{
    public interface IXdtFilter
    {
        void ApplyFilter(List<XdtLine> lines);
    }
}
