/*
 * Common contract for a named databox file that yields its bytes.
 */
namespace fenlaNex.Connect.fenlaNex.Databox.BL.Processing.Files;

public interface IDataboxMessageContent
{
    string Filename { get; }

    byte[] GetContent();
}
