// Stand-in for the native "prapi" module and the passport reader itself (see Prins.cs): one simulated reader,
// "PR Simulated Reader", offered while the environment variable PR22_DOCUMENT_FILE names a text file.
// A document lies on the reader while that file exists (presence detection polls it). A scan reads the file:
// one field a line, "<FieldSource>.<FieldId>=<value>" (e.g. "Mrz.PrimaryId=MUSTERMANN", "\n" for a line
// break, "#" starts a comment); every scanned image of the page shows these fields, and an analysis returns
// the fields its task asks for.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using Pr22.Events;
using Pr22.Exceptions;
using Pr22.Processing;
using Pr22.Util;

namespace Pr22.Prins
{
    internal class SimulatedPrApi
    {
        public const string DeviceName = "PR Simulated Reader";
        public const string DocumentFileVariable = "PR22_DOCUMENT_FILE";
        private const int PageImageLight = -803209214;
        private const int ImageFields = 1;
        private const int FieldRaw = -805306365;

        public class Failure : Exception
        {
            public readonly ErrorCodes Code;

            public Failure(ErrorCodes code, string message) : base(message)
            {
                Code = code;
            }
        }

        private delegate void EventFunction(int eventid, int param1, int param2, IntPtr data);

        public readonly ConcurrentDictionary<string, string> Properties = new ConcurrentDictionary<string, string> { ["api_version"] = "2.2 (simulated)" };
        private readonly VariantNode root = new VariantNode(0, null);
        private readonly VariantNode pages = new VariantNode(1, null);
        private readonly Dictionary<int, (Thread thread, ManualResetEventSlim stop)> tasks = new Dictionary<int, (Thread, ManualResetEventSlim)>();
        private Delegate eventFunction;
        private string device;
        private int[] lights = new int[0];
        private int nextTask = 1;

        public SimulatedPrApi()
        {
            root.Children.Add(pages);
        }

        private static string DocumentFile => Environment.GetEnvironmentVariable(DocumentFileVariable);

        public object Call(int function, object parameters)
        {
            switch (function)
            {
                case (int)Api.PrApiGetDeviceList:
                    var list = (PR_PARM_PRAPI_GETDEVICELIST)parameters;
                    if (!string.IsNullOrEmpty(DocumentFile) && DeviceName.Contains(list.Filter.ToString()))
                    {
                        // One block: the pointer array, then the name it points to.
                        list.Devices = Marshal.AllocHGlobal(IntPtr.Size + (DeviceName.Length + 1) * 2);
                        IntPtr name = list.Devices + IntPtr.Size;
                        Marshal.Copy((DeviceName + "\0").ToCharArray(), 0, name, DeviceName.Length + 1);
                        Marshal.WriteIntPtr(list.Devices, name);
                        list.DevicesCount = 1;
                    }
                    return list;
                case (int)Api.PrApiSetEventFunction:
                    eventFunction = Marshal.GetDelegateForFunctionPointer(((PR_PARM_PRAPI_SETEVENTFUNCTION)parameters).Func, typeof(EventFunction));
                    return parameters;
                case (int)Api.PrApiUseDevice:
                    var use = (PR_PARM_PRAPI_USEDEVICE)parameters;
                    if (use.Mode == 0)
                    {
                        Close();
                    }
                    else if (use.Device.ToString() == DeviceName && !string.IsNullOrEmpty(DocumentFile))
                    {
                        device = DeviceName;
                        Properties["device"] = DeviceName;
                    }
                    else
                    {
                        throw new Failure(ErrorCodes.ENODEV, "[pr22] No such device: " + use.Device);
                    }
                    return parameters;
                case (int)Api.PrApiGetDeviceInfo:
                    RequireDevice();
                    var info = new VariantNode(0, null);
                    info.Items.Add(new VariantNode(0, device));
                    return new PR_PARM_PRAPI_GETDEVICEINFO { DevInfo = new Variant(info)._variant };
                case 0x2008C00F:
                    var start = (cmPROCESS)parameters;
                    RequireDevice();
                    if (start.ProcessId != (int)PDM.TASK.DETECT)
                    {
                        throw new Failure(ErrorCodes.EINVFUNC, "[pr22] The simulated reader only detects documents.");
                    }
                    // Presence comes from whether the document file exists, polled every 200 ms,
                    // not from reader sensors; an event is raised on each change, and the first
                    // poll always raises one because last starts null.
                    start.ProcessId = StartTask(stop =>
                    {
                        PresenceState? last = null;
                        do
                        {
                            var state = File.Exists(DocumentFile) ? PresenceState.Present : PresenceState.Empty;
                            if (state != last)
                            {
                                last = state;
                                Raise(Event.PresenceDetection, (int)state, 0);
                            }
                        }
                        while (!stop.Wait(200));
                    });
                    return start;
                case 0x2008C006:
                    var stopped = (cmPROCESS)parameters;
                    Task(stopped.ProcessId).stop.Set();
                    return stopped;
                case 0x2008C007:
                    var waited = (cmPROCESS)parameters;
                    Task(waited.ProcessId).thread.Join();
                    return waited;
                case 0x2008C005:
                    var state2 = (cmPROCESS)parameters;
                    state2.Status = Task(state2.ProcessId).thread.IsAlive ? 1 : 0;
                    return state2;
                case 0x20080041:
                    var mask = (PR_PARM_PRAPI_GETLIGHTMASK)parameters;
                    if (mask.LightId < 1 || mask.LightId > 3)
                    {
                        throw new Failure(ErrorCodes.EINVAL, "[pr22] The simulated reader has no light " + mask.LightId);
                    }
                    // A fixed mask instead of the hardware's: only the bit numbered by the light
                    // is set, so light 2 gives 4; lights outside 1 to 3 fail with EINVAL.
                    mask.LightMask = 1 << mask.LightId;
                    return mask;
                case 0x2008003E:
                    RequireDevice();
                    int bits = Marshal.ReadInt32(((PR_PARM_PRAPI_SETPAGELIGHT)parameters).Lights) & 0xFFFFFF;
                    lights = Enumerable.Range(1, 3).Where(light => (bits & (1 << light)) != 0).ToArray();
                    return parameters;
                case 0x2008000D:
                    RequireDevice();
                    // Nothing is captured: the page is built from the document file at once and
                    // ScanFinished carries its index; a missing file throws EDATA to the caller.
                    int page = ScanPage();
                    Raise(Event.ScanFinished, page, 0);
                    return null;
                case 0x2008000E:
                    RequireDevice();
                    var scan = (PR_PARM_PRAPI_SCAN_START)parameters;
                    scan.ReqId = StartTask(stop =>
                    {
                        // A fixed 300 ms pause stands in for scanning; a failure is reported
                        // through ScanFinished with the current page count and the error code
                        // instead of being thrown.
                        Thread.Sleep(300);
                        Raise(Event.ScanStarted, pages.Items.Count, 0);
                        try
                        {
                            Raise(Event.ScanFinished, ScanPage(), 0);
                        }
                        catch (Failure failure)
                        {
                            Raise(Event.ScanFinished, pages.Items.Count, (int)failure.Code);
                        }
                    });
                    return scan;
                case 0x20080071:
                    return new PR_PARM_PRAPI_GETDOCUMENTROOT_V { Document = new Variant(root)._variant };
                case 0x200800B8:
                    return Analyze((PR_PARM_PRAPI_ANALYZE)parameters);
                default:
                    throw new Failure(ErrorCodes.EINVFUNC, $"[pr22] The simulated reader does not offer call 0x{function:X8}.");
            }
        }

        /// <summary>Calls without a module: only freeing memory that a call handed out.</summary>
        public static object CallGlobal(int function, object parameters)
        {
            // Only a realloc to size zero, which frees a block this stub allocated, is served;
            // resizing and every other global call fail with EINVFUNC.
            if (function == (int)GX.GLOBALREALLOC && parameters is GX_PARM_GLOBALREALLOC realloc && realloc.Size == 0)
            {
                if (realloc.Buffer != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(realloc.Buffer);
                }
                return parameters;
            }
            throw new Failure(ErrorCodes.EINVFUNC, $"[pr22] The simulated runtime does not offer call 0x{function:X8}.");
        }

        public void Close()
        {
            List<(Thread thread, ManualResetEventSlim stop)> running;
            lock (tasks)
            {
                running = tasks.Values.ToList();
            }
            running.ForEach(task => task.stop.Set());
            device = null;
        }

        private void RequireDevice()
        {
            if (device == null)
            {
                throw new Failure(ErrorCodes.ENODEV, "[pr22] No device is in use.");
            }
        }

        private int StartTask(Action<ManualResetEventSlim> body)
        {
            var stop = new ManualResetEventSlim();
            var thread = new Thread(() => body(stop)) { IsBackground = true, Name = "Pr22 simulated reader" };
            lock (tasks)
            {
                tasks[nextTask] = (thread, stop);
                thread.Start();
                return nextTask++;
            }
        }

        private (Thread thread, ManualResetEventSlim stop) Task(int id)
        {
            lock (tasks)
            {
                return tasks.TryGetValue(id, out var task) ? task : throw new Failure(ErrorCodes.EINVAL, "[pr22] No such task: " + id);
            }
        }

        /// <summary>Adds a page with one image for each light; each image shows the fields of the document file.</summary>
        private int ScanPage()
        {
            string file = DocumentFile;
            if (!File.Exists(file))
            {
                throw new Failure(ErrorCodes.EDATA, "[pr22] No document on the reader.");
            }
            var fields = new VariantNode(ImageFields, null);
            foreach (var line in File.ReadAllLines(file).Select(l => l.Trim()).Where(l => l.Length > 0 && !l.StartsWith("#")))
            {
                int equals = line.IndexOf('=');
                string[] name = line.Substring(0, Math.Max(equals, 0)).Split('.');
                if (equals < 0 || name.Length != 2 || !Enum.TryParse(name[0], out FieldSource source) || !Enum.TryParse(name[1], out FieldId id))
                {
                    throw new Failure(ErrorCodes.EFILE, "[pr22] Not a field line: " + line);
                }
                var field = new VariantNode(new FieldReference(source, id).Code, null);
                field.Children.Add(new VariantNode(FieldRaw, line.Substring(equals + 1).Replace("\\n", "\n")));
                fields.Children.Add(field);
            }
            var page = new VariantNode(0, null);
            foreach (int light in lights)
            {
                var image = new VariantNode(0, null);
                // Images hold no pixels: each carries its light and the one shared fields node, so
                // all images of a page show the same fields.
                image.Children.Add(new VariantNode(PageImageLight, light));
                image.Children.Add(fields);
                page.Items.Add(image);
            }
            lock (pages)
            {
                pages.Items.Add(page);
                Properties["act_page"] = (pages.Items.Count - 1).ToString();
                return pages.Items.Count - 1;
            }
        }

        /// <summary>Task entries are field codes: 0 means every field, a source's code all fields of that source, a negative code removes.</summary>
        private object Analyze(PR_PARM_PRAPI_ANALYZE parameters)
        {
            var page = VariantNode.Resolve(parameters.Page._variant) ?? throw new Failure(ErrorCodes.EINVAL, "[pr22] (page)");
            var task = Enumerable.Range(0, parameters.Tasklen).Select(i => Marshal.ReadInt32(parameters.Task, i * 4)).ToList();
            // Nothing is recognised: fields are copied from the first fields node on the page, and
            // each is kept or dropped by running the task entries in order.
            bool Matches(int entry, int code) => entry == 0 || entry == code || (entry % 1000 == 0 && entry < 0x400000 && code / 1000 * 1000 == entry);
            var document = new VariantNode(0, null);
            var shown = page.Items.SelectMany(image => image.Children).FirstOrDefault(child => child.Id == ImageFields);
            foreach (var field in shown?.Children ?? new List<VariantNode>())
            {
                bool wanted = false;
                // A non-negative entry adds a matching field and a negative one removes it, so
                // with entries 0 then -c every field but those matching c is kept; entry 0 cannot
                // be negated.
                task.ForEach(entry => wanted = entry >= 0 ? wanted || Matches(entry, field.Id) : wanted && !Matches(-entry, field.Id));
                if (wanted)
                {
                    document.Children.Add(field.Copy());
                }
            }
            parameters.Doc = new Variant(document)._variant;
            return parameters;
        }

        private void Raise(Event id, int param1, int param2)
        {
            Properties.TryGetValue("event_filter", out var filter);
            if (eventFunction == null || (int.Parse(filter ?? "0") & (1 << (int)id)) == 0)
            {
                return;
            }
            try
            {
                eventFunction.DynamicInvoke((int)id, param1, param2, IntPtr.Zero);
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("Pr22 simulated reader: event handler failed: " + e.InnerException);
            }
        }
    }
}
