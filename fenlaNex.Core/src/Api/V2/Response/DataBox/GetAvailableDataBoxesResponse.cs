namespace fenlaNex.Core.Api.V2.Response.DataBox
{
    /// <summary>
    /// Message used as response in context of GetAvailableDataBoxes
    /// </summary>
    public class GetAvailableDataBoxesResponse
    {
        /// <summary>
        /// The data boxes.
        /// </summary>
        public GetAvailableDataBoxesEntry[] Entries { get; set; }

        /// <summary>
        /// Class for entries of databoxes
        /// </summary>
        public class GetAvailableDataBoxesEntry
        {
            /// <summary>
            /// Gets or sets the identifier.
            /// </summary>
            /// <value>
            /// The identifier.
            /// </value>
            public int Id { get; set; }

            /// <summary>
            /// Gets or sets the name.
            /// </summary>
            /// <value>
            /// The name.
            /// </value>
            public string Name { get; set; }

            /// <summary>
            /// Gets or sets the filename.
            /// </summary>
            /// <value>
            /// The filename.
            /// </value>
            public string Filename { get; set; }

            /// <summary>
            /// Gets or sets the hours to add to a message before marking it as read during archive export.
            /// </summary>
            /// <value>
            /// The mark as read time shift.
            /// </value>
            public int MarkAsReadTimeShift { get; set; }
        }
    }
}
