/*
 * Integration tests that host the application in memory with WebApplicationFactory and call the
 * public template listing over HTTP. Each listing is reduced to a compact string of returned names
 * and the total count. The tests cover the route with and without an "api/" prefix, the type
 * filter, descending sort and paging, and scoping by the ApplicationId header. They also cover a
 * JSON name filter, a malformed filter and Swagger availability per environment.
 */
using System.Net;
using System.Net.Http.Json;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.Testing;
using GALREVAN.Framework.ApiUtils.Responses;
using GALREVAN.PIM.Business.Models;
using Xunit;

namespace GALREVAN.TraceabilityPimPublic.Apis.Tests;

public class PublicProductTemplateTests
{
    private const string Url = "v1/product-template/public?";
    private readonly WebApplicationFactory<Program> _factory = new();

    private async Task<string> ListAsync(string url, string applicationId = null)
    {
        var client = _factory.CreateClient();
        client.DefaultRequestHeaders.Add("ApplicationId", applicationId);
        var result = await client.GetFromJsonAsync<ResponsePagination<ProductTemplateViewModel>>(url);
        // For example, "Paper label of 2" means one item on this page out of two matches.
        return string.Join(", ", result.Items.Select(x => x.Name)) + " of " + result.TotalItems;
    }

    [Theory]
    [InlineData("")]
    [InlineData("api/")]
    public async Task RootScopeListsOfTypeSortedAndPaged(string prefix)
    {
        // Two Packaging templates match; sorted by name descending with size 1, page 1 holds Paper
        // label and page 2 Glass bottle.
        var url = prefix + Url + "type=Packaging&sort=-name&size=1&page=";
        Assert.Equal("Paper label of 2", await ListAsync(url + 1));
        Assert.Equal("Glass bottle of 2", await ListAsync(url + 2));
    }

    [Fact]
    public async Task ApplicationIdHeaderScopesToItAndItsChildren()
    {
        // With this header, only that application's templates and its children's are listed,
        // sorted ascending by name.
        Assert.Equal("Honey, Paper label of 2", await ListAsync(Url + "sort=name", "20000000-0000-0000-0000-000000000000"));
    }

    [Fact]
    public async Task FilterSelectsByNameNullListsAllMalformedIsBadRequest()
    {
        Assert.Equal("Paper label of 1", await ListAsync(Url + "filter={\"Name\":\"LABEL\"}"));
        // filter=null applies no filter, so all three templates are listed.
        Assert.Equal("Glass bottle, Paper label, Honey of 3", await ListAsync(Url + "filter=null"));
        // A truncated JSON filter must produce 400.
        Assert.Equal(HttpStatusCode.BadRequest, (await _factory.CreateClient().GetAsync(Url + "filter={")).StatusCode);
    }

    [Theory]
    [InlineData("Development", HttpStatusCode.OK)]
    [InlineData("Production", HttpStatusCode.NotFound)]
    public async Task SwaggerIsServedInDevelopmentOnly(string environment, HttpStatusCode expected)
    {
        // Each case runs the host under the given environment name.
        var client = _factory.WithWebHostBuilder(b => b.UseEnvironment(environment)).CreateClient();
        Assert.Equal(expected, (await client.GetAsync("swagger/v1/swagger.json")).StatusCode);
        Assert.Equal(expected, (await client.GetAsync("swagger/index.html")).StatusCode);
    }
}
