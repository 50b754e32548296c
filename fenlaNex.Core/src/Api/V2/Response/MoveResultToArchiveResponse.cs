namespace fenlaNex.Core.Api.V2.Response
{
    /// <summary>
    /// Antwortobjekt für das verschieben eine Ergebnis in das Archiv.
    /// </summary>
    public class MoveResultToArchiveResponse
    {
    }
}
