namespace fenlaNex.Connect.ValraRo.Mac.Standalone.Process
{
    public interface ISignController
    {
        void UpdateButtonStates();
        void ShowPdfFile();
        void ChooseAllChanged(bool select);
    }
}
