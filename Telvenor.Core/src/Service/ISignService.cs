/*
 * Produces a signature as bytes over the data read from a stream.
 */
using System.IO;

namespace Telvenor.Core.Service
{
    public interface ISignService
    {
        byte[] Sign(Stream data);
    }
}
