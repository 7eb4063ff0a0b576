/*
 * Serves paged template listings from the "ProductTemplates" configuration section. GetAllAsync
 * keeps templates whose ApplicationId is in the given list and that pass the optional filters:
 * exact type and case-insensitive name substring. If requested, it orders them by a named
 * property, then cuts out one page while reporting the total match count.
 */
using GALREVAN.Framework.ApiUtils.Responses;
using GALREVAN.PIM.Business.Models;

namespace GALREVAN.PIM.Business;

public interface IProductTemplateService
{
    Task<ResponsePagination<ProductTemplateViewModel>> GetAllAsync(List<Guid> applicationIds, ProductTemplateQueryModel query);
}

public class ProductTemplateService : IProductTemplateService
{
    private readonly IConfiguration _configuration;

    public ProductTemplateService(IConfiguration configuration)
    {
        _configuration = configuration;
    }

    public Task<ResponsePagination<ProductTemplateViewModel>> GetAllAsync(List<Guid> applicationIds, ProductTemplateQueryModel query)
    {
        // An empty applicationIds list matches no templates.
        var templates = _configuration.GetSection("ProductTemplates").Get<List<ProductTemplateViewModel>>()
            .Where(x => applicationIds.Contains(x.ApplicationId)
                && (string.IsNullOrEmpty(query.Type) || x.Type == query.Type)
                && (string.IsNullOrEmpty(query.Name) || x.Name.Contains(query.Name, StringComparison.OrdinalIgnoreCase)));
        if (!string.IsNullOrEmpty(query.Sort))
        {
            // Matches the property name case-insensitively after stripping '-', so "-name" sorts
            // by Name descending; an unknown name makes First throw.
            var property = typeof(ProductTemplateViewModel).GetProperties()
                .First(x => x.Name.Equals(query.Sort.TrimStart('-'), StringComparison.OrdinalIgnoreCase));
            templates = query.Sort.StartsWith('-') ? templates.OrderByDescending(property.GetValue) : templates.OrderBy(property.GetValue);
        }
        // Materialized once, so the count and the page slice come from the same matches.
        var matches = templates.ToList();
        // Pages are 1-based: page 2 with size 1 skips one match and takes one; TotalItems counts
        // every match, not just the page.
        return Task.FromResult(new ResponsePagination<ProductTemplateViewModel>
        {
            Items = matches.Skip((query.CurrentPage - 1) * query.PageSize).Take(query.PageSize).ToList(),
            TotalItems = matches.Count,
            CurrentPage = query.CurrentPage,
            PageSize = query.PageSize
        });
    }
}
