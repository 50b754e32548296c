/*
 * Parses the Senders setting into senders and doctors and hands out session tokens, which stay
 * pending while a two-factor code is configured. Each document query rescans the data folder but
 * keeps files already seen, with the ids they were first given. Preparations and lab order ids are
 * numbered in memory only.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using fenlaNex.Core.Common.PrintedDocument;
using Newtonsoft.Json.Linq;

namespace LabServer
{
    /// <summary>
    /// What the server knows: the configured user and senders, the sessions it handed out, and what it was
    /// sent (prepared orders, export documents, signing feedback). Data-box messages, SoldaVia documents and
    /// print documents are the files of the data folder; a data-box message moves to "exported/" once fetched.
    /// All members lock on this object.
    /// </summary>
    public class LabState
    {
        public class Session { public string Token; public bool SecondFactorPending; public string PushConnectionId; }
        public class Doctor { public string Id, Name; }
        public class Sender { public int Id; public string Name; public List<Doctor> Doctors = new List<Doctor>(); }
        public class SoldaviaDocument { public int Id, SenderId; public string Path; public DateTime Created; public SigningStatus Status = SigningStatus.Unsigned; public string KvConnectAddress, KimAddress; }
        public class PrintDocument { public string Id, TypeId, TypeName, Path; public bool Printed; }
        public class Preparation
        {
            public int Id;
            public string Kind; // "Order" or "Screening"
            public JObject Request; // the OrderPrepareRequest, or for screening the ScreeningPrepareItem
            public Sender Sender; public Doctor Doctor;
            public string PushConnectionId;
            public DateTime Created = DateTime.Now;
            public DateTime? Sent;
            public List<int> LabOrderIds = new List<int>();
            public JArray Orders => Kind == "Order" ? (JArray)Request["Orders"] : new JArray(new JObject { ["Patient"] = Request });
        }
        public class ExportDocument { public int LabOrderId; public string Title, Path; public DateTime? TimeStamp; }

        private readonly Settings settings;
        public string DataFolder { get; }
        public List<Sender> Senders { get; } = new List<Sender>();
        private readonly Dictionary<string, Session> sessions = new Dictionary<string, Session>();
        private readonly Dictionary<string, SoldaviaDocument> soldaviaDocuments = new Dictionary<string, SoldaviaDocument>(StringComparer.Ordinal);
        private readonly Dictionary<string, PrintDocument> printDocuments = new Dictionary<string, PrintDocument>(StringComparer.Ordinal);
        public List<Preparation> Preparations { get; } = new List<Preparation>();
        public List<ExportDocument> ExportDocuments { get; } = new List<ExportDocument>();
        private int nextLabOrderId = 1000;

        public LabState(Settings settings)
        {
            this.settings = settings;
            DataFolder = Path.GetFullPath(string.IsNullOrEmpty(settings.DataFolder) ? Path.Combine(Path.GetTempPath(), "fenlanex-labdata") : settings.DataFolder);
            Directory.CreateDirectory(DataFolder);
            // "100=Praxis:1 Dr. A,2 Dr. B;200=MVZ"
            foreach (string entry in settings.Senders.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] idAndRest = entry.Split(new[] { '=' }, 2);
                string[] nameAndDoctors = idAndRest[1].Split(new[] { ':' }, 2);
                var sender = new Sender { Id = int.Parse(idAndRest[0].Trim()), Name = nameAndDoctors[0].Trim() };
                if (nameAndDoctors.Length > 1)
                    foreach (string doctor in nameAndDoctors[1].Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        string[] idAndName = doctor.Trim().Split(new[] { ' ' }, 2);
                        sender.Doctors.Add(new Doctor { Id = idAndName[0], Name = idAndName.Length > 1 ? idAndName[1] : idAndName[0] });
                    }
                Senders.Add(sender);
            }
        }

        #region Login

        public enum LoginResult { Success, SecondFactorRequired, Invalid }

        public LoginResult Login(string username, string password, string pushConnectionId, out string token)
        {
            token = null;
            if (username != settings.Username || password != settings.Password)
                return LoginResult.Invalid;
            lock (this)
            {
                var session = new Session { Token = Guid.NewGuid().ToString("N"), SecondFactorPending = !string.IsNullOrEmpty(settings.TwoFactorCode), PushConnectionId = pushConnectionId };
                sessions[session.Token] = session;
                token = session.Token;
                return session.SecondFactorPending ? LoginResult.SecondFactorRequired : LoginResult.Success;
            }
        }

        /// <summary>200 accepted, 401 unknown token, 403 wrong code, 409 no second factor configured.</summary>
        public int SecondFactor(string token, string code)
        {
            lock (this)
            {
                if (token == null || !sessions.TryGetValue(token, out Session session)) return 401;
                if (string.IsNullOrEmpty(settings.TwoFactorCode)) return 409;
                if (code != settings.TwoFactorCode) return 403;
                session.SecondFactorPending = false;
                return 200;
            }
        }

        /// <summary>The fully logged-in session of a token, or null.</summary>
        public Session GetSession(string token)
        {
            lock (this)
                return token != null && sessions.TryGetValue(token, out Session session) && !session.SecondFactorPending ? session : null;
        }

        public void Logout(string token)
        {
            lock (this)
                if (token != null) sessions.Remove(token);
        }

        #endregion

        #region Data boxes (DataBox/<id>_<name>/<message files>)

        public class DataBox { public int Id; public string Name, Folder; }

        public List<DataBox> GetDataBoxes()
        {
            string root = Path.Combine(DataFolder, "DataBox");
            if (!Directory.Exists(root)) return new List<DataBox>();
            return Directory.GetDirectories(root)
                .Select(folder => new { folder, parts = Path.GetFileName(folder).Split(new[] { '_' }, 2) })
                .Where(x => x.parts.Length == 2 && int.TryParse(x.parts[0], out _))
                .Select(x => new DataBox { Id = int.Parse(x.parts[0]), Name = x.parts[1], Folder = x.folder })
                .OrderBy(x => x.Id).ToList();
        }

        /// <summary>Files of the box not fetched yet, in name order.</summary>
        public string[] GetMessageFiles(DataBox box) => Directory.GetFiles(box.Folder).OrderBy(f => f, StringComparer.Ordinal).ToArray();

        /// <summary>Marks a message as fetched by moving it into the box's "exported" folder.</summary>
        public void MarkExported(DataBox box, string file)
        {
            lock (this)
            {
                string exported = Path.Combine(box.Folder, "exported");
                Directory.CreateDirectory(exported);
                string target = Path.Combine(exported, Path.GetFileName(file));
                if (File.Exists(target)) File.Delete(target);
                File.Move(file, target);
            }
        }

        #endregion

        #region SoldaVia documents (Soldavia/<senderId>/<file>.pdf, optional <file>.pdf.json with KvConnectAddress/KimAddress)

        public List<SoldaviaDocument> GetSoldaviaDocuments()
        {
            lock (this)
            {
                string root = Path.Combine(DataFolder, "Soldavia");
                if (Directory.Exists(root))
                    foreach (string folder in Directory.GetDirectories(root))
                        if (int.TryParse(Path.GetFileName(folder), out int senderId))
                            foreach (string file in Directory.GetFiles(folder, "*.pdf").OrderBy(f => f, StringComparer.Ordinal))
                                if (!soldaviaDocuments.ContainsKey(file))
                                {
                                    var document = new SoldaviaDocument { Id = soldaviaDocuments.Count + 1, SenderId = senderId, Path = file, Created = File.GetLastWriteTime(file) };
                                    if (File.Exists(file + ".json"))
                                        Newtonsoft.Json.JsonConvert.PopulateObject(File.ReadAllText(file + ".json"), document);
                                    soldaviaDocuments[file] = document;
                                }
                return soldaviaDocuments.Values.ToList();
            }
        }

        #endregion

        #region Print documents (Print/<documentTypeId>_<type name>/<file>)

        public List<PrintDocument> GetPrintDocuments()
        {
            lock (this)
            {
                foreach (var type in GetDocumentTypes())
                    foreach (string file in Directory.GetFiles(type.Folder).OrderBy(f => f, StringComparer.Ordinal))
                        if (!printDocuments.ContainsKey(file))
                            printDocuments[file] = new PrintDocument { Id = "doc-" + (printDocuments.Count + 1), TypeId = type.Id, TypeName = type.Name, Path = file };
                return printDocuments.Values.ToList();
            }
        }

        public class DocumentType { public string Id, Name, Folder; }

        public List<DocumentType> GetDocumentTypes()
        {
            string root = Path.Combine(DataFolder, "Print");
            if (!Directory.Exists(root)) return new List<DocumentType>();
            return Directory.GetDirectories(root)
                .Select(folder => new { folder, parts = Path.GetFileName(folder).Split(new[] { '_' }, 2) })
                .Where(x => x.parts.Length == 2)
                .Select(x => new DocumentType { Id = x.parts[0], Name = x.parts[1], Folder = x.folder }).ToList();
        }

        #endregion

        #region Orders

        public Preparation AddPreparation(string kind, JObject request, Sender sender, Doctor doctor, string pushConnectionId)
        {
            lock (this)
            {
                var preparation = new Preparation { Id = Preparations.Count + 1, Kind = kind, Request = request, Sender = sender, Doctor = doctor, PushConnectionId = pushConnectionId };
                Preparations.Add(preparation);
                return preparation;
            }
        }

        public Preparation GetPreparation(int id)
        {
            lock (this)
                return Preparations.FirstOrDefault(p => p.Id == id);
        }

        /// <summary>Marks the order as sent to the lab; each patient order gets a lab order id.</summary>
        public bool Send(Preparation preparation)
        {
            lock (this)
            {
                if (preparation.Sent != null) return false;
                preparation.Sent = DateTime.Now;
                foreach (var _ in preparation.Orders) preparation.LabOrderIds.Add(nextLabOrderId++);
                return true;
            }
        }

        /// <summary>Preparations whose patient matches the filter by id, or by last name, first name and birth date.</summary>
        public List<Preparation> FindByPatient(JObject filter)
        {
            lock (this)
                return Preparations.Where(p => p.Orders.Any(o => Matches((JObject)o["Patient"], filter))).ToList();
        }

        private static bool Matches(JObject patient, JObject filter)
        {
            if (patient == null) return false;
            string id = (string)filter["Id"];
            if (!string.IsNullOrEmpty(id)) return id == (string)patient["ExternalPatientId"];
            string Date(JToken t) => t == null || t.Type == JTokenType.Null ? null : (t.Type == JTokenType.Date ? (DateTime)t : DateTime.Parse((string)t)).ToString("yyyy-MM-dd");
            return string.Equals((string)filter["Lastname"], (string)patient["Lastname"], StringComparison.OrdinalIgnoreCase)
                && string.Equals((string)filter["Firstname"], (string)patient["Firstname"], StringComparison.OrdinalIgnoreCase)
                && Date(filter["DateOfBirth"]) == Date(patient["DateOfBirth"]);
        }

        public void AddExportDocument(ExportDocument document)
        {
            lock (this)
                ExportDocuments.Add(document);
        }

        #endregion
    }
}
