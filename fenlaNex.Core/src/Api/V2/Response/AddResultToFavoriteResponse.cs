/*
 * Carries a single yes-or-no outcome of adding a result to favorites.
 */
namespace fenlaNex.Core.Api.V2.Response
{
	public class AddResultToFavoriteResponse
	{
		public bool Successful { get; set; }
	}
}
