/*
 * Serves a public, versioned read endpoint that lists product templates for an application
 * together with the applications listed under it. Query-string values are merged into a filter
 * model read from the filter JSON. The application id handed in by the base class's
 * ExecuteFunction falls back to a configured root id. The resulting id list and filter go to the
 * product template service, and its result is returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text.Json;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using GALREVAN.Framework.ApiUtils.Controllers;
using GALREVAN.Framework.ApiUtils.Responses;
using GALREVAN.Framework.ApiUtils.Utils;
using GALREVAN.Identity.Business;
using GALREVAN.PIM.Business;
using GALREVAN.PIM.Business.Models;
using GALREVAN.ProductTraceability.Business.Constants.ApplicationRoot;

namespace GALREVAN.TraceabilityPimPublic.Apis.Controllers
{
    [ApiVersion("1.0")]
    [Route("v{api-version:apiVersion}/product-template/public")]
    [Route("api/v{api-version:apiVersion}/product-template/public")]
    [ApiController]
    public class PublicProductTemplateController : ApiControllerBase
    {
        private readonly IProductTemplateService _productTemplateService;
        /// <summary>
        /// Configured root whose ApplicationIdRoot is used as the application when none is supplied
        /// to the action.
        /// </summary>
        private readonly ApplicationRoot _applicationRoot;
        private readonly IApplicationService _applicationService;
        private readonly IHostEnvironment _hostEnvironment;
        public PublicProductTemplateController(
            IProductTemplateService productTemplateService,
            ILogger<PublicProductTemplateController> logger,
            IHttpRequestHelper httpRequestHelper,
            IApplicationService applicationService,
            ApplicationRoot applicationRoot,
            IHostEnvironment hostEnvironment) : base(httpRequestHelper, logger)
        {
            _productTemplateService = productTemplateService;
            _applicationRoot = applicationRoot;
            _applicationService = applicationService;
            _hostEnvironment = hostEnvironment;
        }


        /// <summary>
        /// Get all
        /// </summary>
        [HttpGet]
        [ProducesResponseType(typeof(ResponsePagination<ProductTemplateViewModel>), (int)HttpStatusCode.OK)]
        public async Task<IActionResult> GetAll(
            [FromQuery] string type,
            [FromQuery] int page = 1,
            [FromQuery] int size = 20,
            [FromQuery] string sort = "",
            [FromQuery] string filter = "{ }")
            => await this.ExecuteFunction(async applicationId =>
            {
                // A filter that is the JSON literal null is taken as an empty filter; malformed JSON
                // throws a JsonException.
                var filterObject = JsonSerializer.Deserialize<ProductTemplateQueryModel>(filter) ?? new ProductTemplateQueryModel();
                // Paging, sort and type from the query string overwrite whatever the filter JSON
                // set for these properties, so a request with no query values asks for page 1 with
                // 20 items.
                filterObject.PageSize = size;
                filterObject.CurrentPage = page;
                filterObject.Sort = sort;
                filterObject.Type = type;
                // A null applicationId falls back to the configured root id, so every request
                // resolves to some application.
                var appId = applicationId ?? _applicationRoot.ApplicationIdRoot;
                var listAppIds = new List<Guid>();
                var listApplication = await _applicationService.ListByParentAsync(appId);
                // A null or empty child list leaves listAppIds empty, so only appId is queried.
                if (listApplication != null && listApplication.Count > 0)
                {
                    listAppIds = listApplication.Select(x => x.Id).ToList();
                }
                // The application itself is appended after its children, so with two children the
                // service receives three ids, the children first.
                listAppIds.Add(appId);
                return await _productTemplateService.GetAllAsync(listAppIds, filterObject);
            });
    }
}
