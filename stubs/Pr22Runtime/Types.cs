// Stand-in for the Passport Reader SDK's classes that Pr22 lacks (see Prins.cs): only the members its own
// classes and fenlaNex.Connect.ManualDataInput.BL call. Numbers of enum members are this stand-in's own.
using System;
using System.Collections.Generic;
using System.Text;
using Pr22.Exceptions;
using Pr22.Prins;
using Pr22.Util;

namespace Pr22.Exceptions
{
    public enum ErrorCodes
    {
        ENOERR = 0, NoError = ENOERR,
        ENOENT = 2, ENOMEM = 12, EACCES = 13, EFAULT = 14, EBUSY = 16, EEXIST = 17, ENODEV = 19, EINVAL = 22,
        ERANGE = 34, EDATA = 61, ECOMM = 70, ETIMEDOUT = 110,
        EINVIMG = 0x8000, EINVFUNC, EHWKEY, EVERSION, EASSERT, EDISCON, EIMGPROC, EAUTH,
        EOPEN = 0x8008, ECREAT, EREAD, EWRITE, EFILE,
        ECAPTURE = 0x8010, EWEAKDEV, CERT_EXPIRED, CERT_REVOKED, ECHECK
    }
}

namespace Pr22.Events
{
    /// <summary>Event ids of the runtime's callback; ScanFinished and ScanStarted are the ids DocumentReaderDevice writes as numbers.</summary>
    public enum Event
    {
        ScanFinished = 1, ImageScanned = 2, ScanStarted = 3, DocFrameFound = 4, PreviewCaptured = 5, PresenceDetection = 6,
        Button = 7, Power = 8, Connection = 9, AuthBegin = 10, AuthWaitForInput = 11, AuthFinished = 12, ReadBegin = 13,
        ReadFinished = 14, FileChecked = 15, DeviceUpdate = 16
    }
}

namespace Pr22
{
    public enum EngineLicense { Unknown = 0 }

    /// <summary>The device's peripherals; the simulated reader has none besides its scanner.</summary>
    public class Peripherals : IDisposable
    {
        private readonly gxModule ApiHandle;

        internal Peripherals(gxModule handle)
        {
            ApiHandle = handle;
        }

        public void Dispose()
        {
        }

        public override string ToString() => ApiHandle.GetProperty("device");
    }
}

namespace Pr22.Imaging
{
    public enum Light { Off = 0, White = 1, Infra = 2, UV = 3 }

    public enum PagePosition { Next = 0, Current = 1, First = 2 }

    /// <summary>One image of a scanned page. The simulated reader takes no pictures, so there is nothing to read from it.</summary>
    public class DocImage
    {
        internal DocImage(gxModule handle, Variant image, int page)
        {
        }

        public RawImage GenerateLatentImage(string decodingParams) => throw new InvalidFunction("[pr22] The simulated reader has no images.");

        public Processing.Document ReadField(Variant readingParams) => throw new InvalidFunction("[pr22] The simulated reader has no images.");
    }
}

namespace Pr22.Task
{
    /// <summary>Which lights to scan with; a negative light id removes that light.</summary>
    public class DocScannerTask
    {
        internal readonly List<int> Lights = new List<int>();

        public int ObjectWindow { get; set; } = -1;

        public DocScannerTask Add(Imaging.Light light)
        {
            Lights.Add((int)light);
            return this;
        }

        public DocScannerTask Del(Imaging.Light light)
        {
            Lights.Add(-(int)light);
            return this;
        }
    }
}

namespace Pr22.Processing
{
    /// <summary>Field groups; a field code is the source plus the field id (see FieldReference).</summary>
    public enum FieldSource { All = 0, Mrz = 1000, Viz = 2000, Barcode = 3000, MagStripe = 4000, ECard = 0x400000 }

    public enum FieldId
    {
        All = 0, CompositeMrz = 1,
        DocumentCodeAnalyzed = 100, DocumentNumber = 101, PrimaryId = 102, SecondaryId = 103, Firstname = 104,
        Honorific = 105, Sex = 106, DateOfBirth = 107, ResidenceAddress = 108, Nationality = 109, DateOfExpiry = 110,
        Authenticity = 500, Face = 600, Fingerprint = 601, Iris = 602, Signature = 603,
        B900 = 0x460000, CompositeVizAuth = 0x460001, DullCheck = 0x460002, SecurityFibres = 0x460003
    }

    public enum Status { Ok = 0, Warning = 1, Error = 2 }

    public enum Checking { Unknown = 0 }

    /// <summary>Bytes with an optional comment (for example the name of the card file they come from).</summary>
    public class BinData
    {
        public BinData() : this(new byte[0])
        {
        }

        public BinData(byte[] data, string comment = "")
        {
            RawData = data;
            Comment = comment;
        }

        public byte[] RawData { get; }

        public string Comment { get; }

        public byte[] ToByteArray() => RawData;

        public override string ToString() => Encoding.UTF8.GetString(RawData);
    }

    /// <summary>The result of an analysis: its fields are children of the root, each found by its field code.</summary>
    public class Document : IDisposable
    {
        private readonly gxModule ApiHandle;
        private readonly Variant Root;

        internal Document(gxModule handle, Variant root)
        {
            ApiHandle = handle;
            Root = root;
        }

        public Field GetField(FieldSource source, FieldId id)
        {
            var reference = new FieldReference(source, id);
            return new Field(ApiHandle, Root.GetChild(reference.Code, reference.Index), reference, Root);
        }

        public void Dispose() => Root.Leave();
    }
}

namespace Pr22.ECardHandling
{
    /// <summary>A file of an electronic card; ids 0 to 49 are data groups.</summary>
    public struct File
    {
        public enum Known { All = 100, Selected = 101, Unknown = 200 }

        public readonly int Id;

        public File(int id)
        {
            Id = id;
        }

        public static File DG(int number) => new File(number);

        public override string ToString() => Enum.IsDefined(typeof(Known), Id) ? ((Known)Id).ToString() : Id < 50 ? "DG" + Id : Id.ToString();
    }

    public enum AuthProcess { None = 0, InitTerminal = 1, CompleteTerminal = 2 }

    public enum AuthLevel { Min = 0, Opt = 1, Max = 2 }

    public enum Application { None = 0 }

    public class Certificates : IDisposable
    {
        public enum Scope { Global, DocumentReader, CardReader, Card }

        internal Certificates(gxModule handle, Scope scope, string owner)
        {
        }

        public void Dispose()
        {
        }
    }
}
