/*
 * Lists applications whose ParentId equals the given id. The full list is read from the
 * "Applications" configuration section on every call.
 */
namespace GALREVAN.Identity.Business;

public class Application
{
    public Guid Id { get; set; }
    public Guid? ParentId { get; set; }
}

public interface IApplicationService
{
    Task<List<Application>> ListByParentAsync(Guid parentId);
}

public class ApplicationService : IApplicationService
{
    private readonly IConfiguration _configuration;

    public ApplicationService(IConfiguration configuration)
    {
        _configuration = configuration;
    }

    /// <summary>
    /// Only direct children match, not deeper descendants; the task is already completed when
    /// returned.
    /// </summary>
    public Task<List<Application>> ListByParentAsync(Guid parentId)
        => Task.FromResult(_configuration.GetSection("Applications").Get<List<Application>>()
            .Where(x => x.ParentId == parentId).ToList());
}
