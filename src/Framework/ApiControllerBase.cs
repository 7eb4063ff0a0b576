/*
 * Base for API controllers: ExecuteFunction reads the ApplicationId header through the injected
 * helper and passes the Guid, or null, to the supplied function. It then returns the awaited
 * result as 200 OK.
 */
using Microsoft.AspNetCore.Mvc;
using GALREVAN.Framework.ApiUtils.Utils;

namespace GALREVAN.Framework.ApiUtils.Controllers;

public abstract class ApiControllerBase : ControllerBase
{
    private readonly IHttpRequestHelper _httpRequestHelper;
    private readonly ILogger _logger;

    protected ApiControllerBase(IHttpRequestHelper httpRequestHelper, ILogger logger)
    {
        _httpRequestHelper = httpRequestHelper;
        _logger = logger;
    }

    protected async Task<IActionResult> ExecuteFunction<T>(Func<Guid?, Task<T>> function)
    {
        try
        {
            return Ok(await function(_httpRequestHelper.GetApplicationId(Request)));
        }
        catch (Exception ex)
        {
            // Any exception is logged and answered with 400 and the exception's message, including
            // one thrown while reading the header.
            _logger.LogError(ex, "Request failed");
            return BadRequest(ex.Message);
        }
    }
}
