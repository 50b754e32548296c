/*
 * Holds a filename and its bytes as given; GetContent returns the same array passed to the
 * constructor.
 */
namespace fenlaNex.Connect.fenlaNex.Databox.BL.Processing.Files;


public class RawDataboxMessageContent : IDataboxMessageContent
{
    public string Filename { get; private set; }

    public byte[] Content { get; private set; }

    public RawDataboxMessageContent(string filename, byte[] content)
    {
        Filename = filename;
        Content = content;
    }

    public byte[] GetContent()
    {
        return Content;
    }
}
