/*
 * Creates and checks signatures over stream data, naming the algorithm it uses.
 */
using System.IO;

namespace Telvenor.Core.Service
{
    public interface ISignaturService
    {
        string AlgorithmName { get; }

        byte[] GenerateSignature(Stream data);

        bool VerifySignature(byte[] signature, Stream data);
    }
}
