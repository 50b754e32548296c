/*
 * Checks a signature given only as its bytes.
 */
namespace Telvenor.Core.Service
{
    public interface IVerifyService
    {
        bool Verify(byte[] signature);
    }
}
