namespace Zenlabex.Client.Update
{
    /// <summary>
    /// Stellt den Prozess der Akzeptanz einer neuen Ereignisbehandlungsroutine dar.
    /// </summary>
    /// <param name="sender">Das Quelloberjekt.</param>
    /// <param name="args">Die Ereignisargumente.</param>
    public delegate void DownloadingFileEventHandler(object sender, DownloadingFileEventArgs args);
}
