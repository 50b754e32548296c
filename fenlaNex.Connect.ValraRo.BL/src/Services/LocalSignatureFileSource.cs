/*
 * Supplies a signature input from a file on disk: CopyContentTo streams the file at FilePath into
 * the caller's stream and returns false instead of throwing when the file is absent, and ToString
 * shows Name.
 */
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace fenlaNex.Connect.ValraRo.BL.Services
{
    public class LocalSignatureFileSource : ISignatureFileSource
    {
        public string FilePath { get; }
        public string Name { get; }
        public string SoldaViaType { get; set; }

        public LocalSignatureFileSource(string filePath, string name)
        {
            FilePath = filePath ?? throw new ArgumentNullException(nameof(filePath));
            Name = name ?? throw new ArgumentNullException(nameof(name));
        }

        public async Task<bool> CopyContentTo(Stream destinationStream, CancellationToken cancellationToken = default)
        {
            if (File.Exists(FilePath))
            {
                // FileShare.ReadWrite lets the copy run while another process still has the file
                // open for writing.
                using (var fs = File.Open(FilePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    await fs.CopyToAsync(destinationStream, 81920, cancellationToken);
                }
                return true;
            }
            return false;
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
