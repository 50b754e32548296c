/*
 * Pairs a readable stream of LDT data with its file name.
 */
using System.IO;

namespace fenlaNex.Connect.fenlaNex.Databox.BL.Processing.Merge;
public interface ILdtSource
{
    Stream Data { get; }

    string Filename { get; }
}
