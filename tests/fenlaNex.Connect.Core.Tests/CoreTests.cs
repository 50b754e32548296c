/*
 * Unit tests for three core services. The first checks the licence check on component keys,
 * including a key placed on an abstract base class. The second checks that the diagnosis filter
 * combines code and text lines into one offered entry and writes it back. The third checks that
 * the encoding service takes the code page from the encoding lines and fails on unknown or missing
 * ones.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using fenlaNex.Connect.Core;
using fenlaNex.Connect.Core.Export;
using fenlaNex.Connect.Xdt.Infrastructure;
using fenlaNex.Connect.Xdt.Infrastructure.Filters;
using fenlaNex.Connect.Xdt.Infrastructure.Services;
using log4net;
using Xunit;

namespace fenlaNex.Connect.Core.Tests
{
    public class CoreTests
    {
        /// <summary>
        /// The key sits on the abstract base only; LicensedPlugin has to inherit it for the check
        /// to find it.
        /// </summary>
        [Component("gdt_import")]
        private abstract class LicensedBase : DefaultExportPlugin { }

        private class LicensedPlugin : LicensedBase { }

        [Fact]
        public void ComponentKeyIsReadThroughTheSubclassAndCheckedAgainstTheLicence()
        {
            var plugin = new LicensedPlugin();
            Assert.True(new TestInvoker("gdt_import").IsComponentAllowed(plugin));
            Assert.False(new TestInvoker("ldt_import").IsComponentAllowed(plugin));
            // The default plugins carry no key and are always allowed.
            Assert.True(new TestInvoker().IsComponentAllowed(new DefaultExportPlugin()));
            // The licence holds the key in upper case; the lower-case key passes only when the
            // second argument is true.
            Assert.True(new TestInvoker("FENLANEX_DATABOX_LDT3").IsComponentAllowed("fenlanex_databox_ldt3", true));
            Assert.False(new TestInvoker("FENLANEX_DATABOX_LDT3").IsComponentAllowed("fenlanex_databox_ldt3", false));
        }

        [Fact]
        public void DiagnosisFilterMergesLongNameAndCodeIntoOneSelectableList()
        {
            var lines = new List<XdtLine> { new XdtLine("3101", "Muster"), new XdtLine("6001", "E11.9"), new XdtLine("6000", "Diabetes"), new XdtLine("8402", "X") };
            var filter = new ChangeDiagnosisFilter();
            List<string> offered = null;
            // The event is raised inside ApplyFilter; if it were not, offered would stay null and
            // Assert.Single would fail.
            filter.DiagnosesDetermined += (sender, args) => offered = args.Diagnoses.ToList();
            filter.ApplyFilter(lines);
            Assert.Single(offered);
            // The code from 6001 and the text from 6000 end up together in one 4207 line of the
            // same list.
            Assert.Contains(lines, line => line.Field == "4207" && line.Value.Contains("E11.9") && line.Value.Contains("Diabetes"));
        }

        [Fact]
        public void EncodingIsTakenFromTheLastDeclarationAndUnknownCodesFail()
        {
            var service = new EncodingService(LogManager.GetLogger(typeof(CoreTests)));
            var lines = new[] { new XdtLine("9206", "1"), new XdtLine("9206", "2") };
            // Two encoding lines are given; the result is 437, the code page of the last one, "2".
            Assert.True(service.TryGetEncoding(() => lines, XdtEncodingMapping.Gdt, out Encoding encoding));
            Assert.Equal(437, encoding.CodePage);
            // For GDT, a 9106 line with "4" yields no encoding, and an LDT file without any
            // encoding line fails as well.
            Assert.False(service.TryGetEncoding(() => new[] { new XdtLine("9106", "4") }, XdtEncodingMapping.Gdt, out encoding));
            Assert.False(service.TryGetEncoding(() => new[] { new XdtLine("3101", "x") }, XdtEncodingMapping.Ldt, out encoding));
        }
    }
}
