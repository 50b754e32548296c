/*
 * Internal delegate type for a handler that receives one XdtLine, the LdtReader and an
 * OrderPrepare.
 */
using fenlaNex.Connect.Xdt.Infrastructure;
using fenlaNex.Core.Api.V2.Request.Order.Prepare;

namespace fenlaNex.Connect.LDT.BL.Processing
{
    internal delegate void LdtFieldProcessor(XdtLine line, LdtReader reader, OrderPrepare result);
}
