namespace SHDocVw
{
    using System.Collections;
    using System.Runtime.InteropServices;

    // The declared interfaces of the Internet Explorer automation library (shdocvw.dll) that
    // InternetExplorerBrowser uses. They work only where Internet Explorer is installed; elsewhere
    // creating ShellWindows fails and the browser path through Process.Start is taken.

    [ComImport, Guid("EAB22AC1-30C1-11CF-A7EB-0000C05BAE0B"), TypeIdentifier]
    public interface IWebBrowser
    {
    }

    [ComImport, Guid("D30C1661-CDAF-11D0-8A3E-00C04FC9E26E"), CoClass(typeof(InternetExplorerClass))]
    public interface InternetExplorer : IWebBrowser2
    {
    }

    [ComImport, Guid("0002DF01-0000-0000-C000-000000000046"), ClassInterface(ClassInterfaceType.None)]
    public class InternetExplorerClass
    {
    }

    [ComImport, Guid("85CB6900-4D95-11CF-960C-0080C7F4EE85"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IShellWindows : IEnumerable
    {
        [DispId(-4)]
        new IEnumerator GetEnumerator();
    }

    [ComImport, Guid("85CB6900-4D95-11CF-960C-0080C7F4EE85"), CoClass(typeof(ShellWindowsClass))]
    public interface ShellWindows : IShellWindows
    {
    }

    [ComImport, Guid("9BA05972-F6A8-11CF-A442-00A0C90A8F39"), ClassInterface(ClassInterfaceType.None)]
    public class ShellWindowsClass
    {
    }
}
