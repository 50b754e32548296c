using System.IO;
using Org.BouncyCastle.Cms;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Operators;
using Telvenor.Core.Service;

namespace Telvenor.Core.Security.Service
{
    /// <summary>
    /// BouncyCastle signature factory whose signatures come from an ISignaturService (e.g. the QES app of a card):
    /// the bytes to sign are collected and handed to GenerateSignature, which hashes and signs them itself.
    /// </summary>
    public class SignaturFactoryService : ISignatureFactory
    {
        private readonly ISignaturService signaturService;

        public SignaturFactoryService(ISignaturService signaturService)
        {
            this.signaturService = signaturService;
        }

        public object AlgorithmDetails => new DefaultSignatureAlgorithmIdentifierFinder().Find(signaturService.AlgorithmName);

        public IStreamCalculator<IBlockResult> CreateCalculator() => new Calculator(signaturService);

        private class Calculator : IStreamCalculator<IBlockResult>
        {
            private readonly ISignaturService signaturService;
            private readonly MemoryStream data = new MemoryStream();

            public Calculator(ISignaturService signaturService)
            {
                this.signaturService = signaturService;
            }

            public Stream Stream => data;

            public IBlockResult GetResult() => new SimpleBlockResult(signaturService.GenerateSignature(new MemoryStream(data.ToArray())));
        }
    }
}
