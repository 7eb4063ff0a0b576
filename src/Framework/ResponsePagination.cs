/*
 * One page of items, together with the total match count and the paging inputs.
 */
namespace GALREVAN.Framework.ApiUtils.Responses;

public class ResponsePagination<T>
{
    public List<T> Items { get; set; }
    public int TotalItems { get; set; }
    public int CurrentPage { get; set; }
    public int PageSize { get; set; }
}
