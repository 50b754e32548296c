/*
 * Handler signature taking one line, its reader and the OrderPrepare result object.
 */
using fenlaNex.Connect.Xdt.Infrastructure;
using fenlaNex.Core.Api.V2.Request.Order.Prepare;

namespace fenlaNex.Connect.LDT.BL.Processing
{
    internal delegate void LdtFieldProcessor(XdtLine line, LdtReader reader, OrderPrepare result);
}
