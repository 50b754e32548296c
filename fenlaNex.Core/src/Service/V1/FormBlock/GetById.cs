/*
 * Defines the token-authenticated request for one form block and the response carrying its
 * FormBlockInfo, which the block create message also uses. A block holds its FormId, its Order and
 * Column, and nested ColorInfo and FontInfo objects. Status is Success or FormBlockNotFound.
 */
using fenlaNex.Core.Common.FormBlock;
using fenlaNex.Core.Service.V1.Common;

namespace fenlaNex.Core.Service.V1.FormBlock
{
    public class GetByIdRequest : INeedTokenRequest
    {
        public string Token { get; set; }
        public int FormBlockId { get; set; }
    }

    public class GetByIdResponse : IStatusCodeResponse<GetByIdResponse.StatusCode>
    {
        public StatusCode Status { get; set; }
        public string StatusDescription { get; set; }
        public FormBlockInfo FormBlock { get; set; }

        public class FormBlockInfo
        {
            public int Id { get; set; }
            public int FormId { get; set; }
            public string Name { get; set; }
            public ColorInfo Colors { get; set; }
            public FontInfo Fonts { get; set; }
            public int Order { get; set; }
            public int Column { get; set; }
        }

        public class ColorInfo
        {
            public string HeaderColorAsHex { get; set; }
            public string ContentColorAsHex { get; set; }
            public string RequestHintColor { get; set; }
        }

        /// <summary>
        /// FontInfo has its own HeaderColorAsHex and ContentColorAsHex, separate from the
        /// same-named ColorInfo properties, so each value must be set on its own object.
        /// </summary>
        public class FontInfo
        {
            public string HeaderColorAsHex { get; set; }
            public string ContentColorAsHex { get; set; }
            public FontStyle HeaderStyle { get; set; }
            public FontStyle ContentStyle { get; set; }
        }

        public enum StatusCode
        {
            Success,
            FormBlockNotFound,
        }
    }
}
