/*
 * A transform plugin exported for composition that adds a Windows configuration dialog and
 * file-system access to the base plugin. Every file operation first expands environment variables
 * in the configured path, so paths like %userprofile%\x may be stored. The input path is treated
 * as a directory plus a file-name pattern and may match several files, while the output path
 * always yields exactly one. StartExecutableFile launches the configured program, inserting the
 * output path into its arguments.
 */
using System;
using System.ComponentModel.Composition;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using fenlaNex.Connect.Core;
using fenlaNex.Connect.Core.Transform;
using fenlaNex.Connect.SyneRio.BL.Transform;
using fenlaNex.Connect.SyneRio.Windows.Transform.Configuration;

namespace fenlaNex.Connect.SyneRio.Windows.Transform
{
    /// <summary>
    /// Exported under ITransformPlugin so a composition container can discover it.
    /// </summary>
    [Export(typeof(ITransformPlugin))]
    public class TransformPlugin : BL.Transform.TransformPlugin
    {
        public override bool ShowConfigureDialog()
        {
            using (ConfigurationForm form = new ConfigurationForm()
            {
                ExecutableFilePath = ExecutableFilePath,
                ExecutableFilePathArguments = ExecutableFilePathArguments,
                OutputFilePath = OutputFilePath,
                InputFilePath = InputFilePath,
                TestIdentField = TestIdentField,
                TestNameField = TestNameField
            })
            {
                // Settings are copied back only on OK; any other result leaves the plugin
                // unchanged and returns false.
                if (form.ShowDialog() == DialogResult.OK)
                {
                    ExecutableFilePath = form.ExecutableFilePath;
                    ExecutableFilePathArguments = form.ExecutableFilePathArguments;
                    OutputFilePath = form.OutputFilePath;
                    InputFilePath = form.InputFilePath;
                    TestIdentField = form.TestIdentField;
                    TestNameField = form.TestNameField;
                    return true;
                }
                return false;
            }
        }

        protected override void StartExecutableFile()
        {
            // An empty or whitespace path means no program is configured, so nothing runs and no
            // message is shown.
            if (!String.IsNullOrWhiteSpace(ExecutableFilePath))
            {
                if (!IsFileExisting(ExecutableFilePath))
                {
                    pluginInvoker.ShowMessage("Die auszuführende Anwendung für SyneRio ist nicht vorhanden!", PluginMessageType.Error);
                }
                else
                {
                    try
                    {
                        // Every "{0}" is replaced by the configured OutputFilePath, unexpanded; a
                        // null output path removes the placeholders.
                        string argumentsToServer = ExecutableFilePathArguments ?? "";
                        if (argumentsToServer.Length > 0)
                        {
                            argumentsToServer = argumentsToServer.Replace("{0}", OutputFilePath);
                        }
                        // A Win32Exception with native error code 1223 is swallowed silently;
                        // every other failure propagates to the caller.
                        Process.Start(ExecutableFilePath, argumentsToServer);
                    }
                    catch (System.ComponentModel.Win32Exception ex) when (ex.NativeErrorCode == 1223)
                    { }
                }
            }
        }

        /// <summary>
        /// All four helpers expand environment variables first, so callers can pass stored,
        /// unexpanded paths.
        /// </summary>
        protected override void CreateFolderStructureForFile(string filePath) => Directory.CreateDirectory(Path.GetDirectoryName(ResolveEnvironmentVariables(filePath)));
        protected override byte[] ReadAllBytesFromFile(string filePath) => File.ReadAllBytes(ResolveEnvironmentVariables(filePath));
        protected override void DeleteFile(string filePath) => File.Delete(ResolveEnvironmentVariables(filePath));
        protected override bool IsFileExisting(string filePath) => File.Exists(ResolveEnvironmentVariables(filePath));

        /// <summary>
        /// The file-name part is used as a search pattern, so "%temp%\*.xml" returns every matching
        /// file in that folder only; a missing folder makes Directory.GetFiles throw.
        /// </summary>
        protected override string[] GetAbsoluteFilePathFromInputFilePath(string filePath)
        {
            Debug.Assert(filePath != null);
            var absolutePath = ResolveEnvironmentVariables(filePath);
            var directoryName = Path.GetDirectoryName(absolutePath);
            var fileName = Path.GetFileName(absolutePath);
            return Directory.GetFiles(directoryName, fileName, SearchOption.TopDirectoryOnly);
        }

        /// <summary>
        /// Not searched: returns the expanded path as a single element, whether or not the file
        /// exists.
        /// </summary>
        protected override string[] GetAbsoluteFilePathFromOutputFilePath(string filePath)
        {
            Debug.Assert(filePath != null);
            return new[] { ResolveEnvironmentVariables(filePath) };
        }

        private String ResolveEnvironmentVariables(String filePath) => Environment.ExpandEnvironmentVariables(filePath);
    }
}
