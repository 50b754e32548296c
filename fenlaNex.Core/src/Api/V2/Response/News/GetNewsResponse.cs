using System;
using System.Collections.Generic;
using fenlaNex.Core.Api.V2.Request.News;

namespace fenlaNex.Core.Api.V2.Response.News
{
    /// <summary>
    /// Response Message for getting news.
    /// </summary>
    public class GetNewsResponse
    {
        /// <summary>
        /// The Id of the laboratory for which the news are requestet. Is null if the news are requestet for all laboratories.
        /// </summary>
        public int? LaboratoryId { get; set; }

        /// <summary>
        /// A flag indication that all/most news has the same <i>Created</i> and <i>CreatedBy</i>. Each <see cref="News"/> object has a <i>Created</i> and a <i>CreatedBy</i> property indicating when the "news" was saved to the database and who (which employee of the lab) did this. In this case `==AdditionalNewsInformation.Creation==` is set so the property <i>createdBy</i> for each news is null. This significantly reduces the response data volume. Instead it is indicating here that the news were all created at datetime X (with "X" being this property's <i>Created</i> value) by user Y (with Y being this property's <i>CreatedBy</i> value).
        /// </summary>
        public AdditionalNewsInformationMask AdditionalInformation { get; set; }

        /// <summary>
        /// The Name of the laboratory. Only filled if this was submitted by the client in the <i>GetNews</i> request.
        /// </summary>
        public string LaboratoryName { get; set; }

        /// <summary>
        /// Contains all news for the consumed Fenlanex instance is the user has rights for.
        /// </summary>
        public IEnumerable<NewsEntry> News { get; set; }
    }

    /// <summary>
    /// The result info.
    /// </summary>
    public class NewsEntry
    {
        /// <summary>
        /// Backing field for Teaser. Null or empty counts as "not set", so the getter falls back to
        /// Content. For "Title\nBody" it returns "Title". If the first newline is at index 0 or 1,
        /// as in "A\nB", or there is no newline, it returns all of Content. A null Content gives
        /// null.
        /// </summary>
        private string _teaser = string.Empty;

        /// <summary>
        /// Id of the news
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// The title.
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// The Teaser of the news. If it is not set in the Backend, it will be the first line of the <see cref="Content"/>.
        /// </summary>
        public string Teaser { get => string.IsNullOrEmpty(_teaser) ? Content?.IndexOf('\n') > 1 ? Content.Substring(0, Content.IndexOf('\n')) : Content : _teaser; set => _teaser = value; }

        /// <summary>
        /// The Content of the news in markdown. For emphasized text the markdown-element "==" is used around the text. 
        /// <example>
        /// e.g. "==Emphasized==" is for **Emphasized**.
        /// </example>
        /// For a linebreak <br/> the following variant is used instead of a single ENTER-key press: 
        /// <example>
        /// e.g. "first line[space][space][enter]second line"
        /// </example>
        /// For better understanding the term ENTER-key is used as "new-line" char through out the documentation.
        /// </summary>
        public string Content { get; set; }

        /// <summary>
        /// The importance level of the news. Depending on the client this needs to be displayed different.<i>High</i> always needs to be displayed directly in any client.
        /// </summary>
        public NewsImportance Importance { get; set; }

        /// <summary>
        /// Saves the UTC time the news was created. Is always set.
        /// </summary>
        public DateTime Created { get; set; }

        /// <summary>
        /// Contains an ID and name of the employee that created the news in the database.
        /// </summary>
        public NewsUser CreatedBy { get; set; }

        /// <summary>
        /// Saves the UTC time the news was last modified. Dependent if the news was ever modified before.
        /// </summary>
        public DateTime? Modified { get; set; }

        /// <summary>
        /// Contains an ID and name of the employee that changed the news last in the database. False if the news was never changed. Detecting if a news was changed can be seen by evaluating the <i>Modified</i> property. Once not <c>null</c>, is the news changed before.
        /// </summary>
        public NewsUser ModifiedBy { get; set; }
        
        /// <summary>
        /// Indicates wether the <see cref="Content"/> is a formatted markdown string or not.
        /// </summary>
        public bool IsContentFormatted { get; set; }
    }

    /// <summary>
    /// Class for deserialization of Newsuser
    /// </summary>
    public class NewsUser
    {
        /// <summary>
        /// Id of the user
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// The fullname of the uzer
        /// </summary>
        public string Fullname { get; set; }
    }
}
