/*
 * Reads the ApplicationId request header as a Guid. It yields null when the header is missing or
 * not a valid Guid.
 */
namespace GALREVAN.Framework.ApiUtils.Utils;

public interface IHttpRequestHelper
{
    Guid? GetApplicationId(HttpRequest request);
}

public class HttpRequestHelper : IHttpRequestHelper
{
    public Guid? GetApplicationId(HttpRequest request)
        => Guid.TryParse(request.Headers["ApplicationId"], out var applicationId) ? applicationId : null;
}
