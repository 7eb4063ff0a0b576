/*
 * Template data returned to callers, and the query inputs that ProductTemplateService.GetAllAsync
 * applies.
 */
namespace GALREVAN.PIM.Business.Models;

public class ProductTemplateViewModel
{
    public Guid Id { get; set; }
    public Guid ApplicationId { get; set; }
    public string Name { get; set; }
    public string Type { get; set; }
}

public class ProductTemplateQueryModel
{
    public int CurrentPage { get; set; }
    public int PageSize { get; set; }
    /// <summary>
    /// Names a template property; a leading '-' requests descending order.
    /// </summary>
    public string Sort { get; set; }
    public string Type { get; set; }
    public string Name { get; set; }
}
