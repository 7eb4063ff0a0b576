/*
 * Configures and starts the web host that serves the API controllers, registering their
 * dependencies, binding the ApplicationRoot configuration section once as a shared instance, and
 * setting up the request pipeline.
 */
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using GALREVAN.Framework.ApiUtils.Utils;
using GALREVAN.Identity.Business;
using GALREVAN.PIM.Business;
using GALREVAN.ProductTraceability.Business.Constants.ApplicationRoot;

namespace GALREVAN.TraceabilityPimPublic.Apis;

public class Program
{
    public static void Main(string[] args)
    {
        var builder = WebApplication.CreateBuilder(args);

        // Add services to the container.
        builder.Services.AddControllers();
        builder.Services.AddApiVersioning();
        builder.Services.AddSingleton<IHttpRequestHelper, HttpRequestHelper>();
        builder.Services.AddScoped<IApplicationService, ApplicationService>();
        builder.Services.AddScoped<IProductTemplateService, ProductTemplateService>();
        // Bound once at startup, so the same ApplicationRoot instance is injected into every
        // controller for the life of the process.
        builder.Services.AddSingleton(builder.Configuration.GetSection("ApplicationRoot").Get<ApplicationRoot>());

        builder.Services.AddEndpointsApiExplorer();
        builder.Services.AddSwaggerGen();

        var app = builder.Build();

        // The Swagger document and UI are exposed only in the Development environment.
        if (app.Environment.IsDevelopment())
        {
            app.UseSwagger();
            app.UseSwaggerUI();
        }

        app.UseHttpsRedirection();

        app.UseAuthorization();

        app.MapControllers();

        app.Run();
    }
}
