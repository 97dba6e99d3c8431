// Stand-in for the ESP server, which is not part of this repository: serves one EspService over
// SOAP at /WatcherService.
using System;
using System.IO;
using System.Text.Json;
using EspContracts.Interface.WcfServerInterfaces;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.DependencyInjection;
using SoapCore;

namespace EspServer
{
	public static class Program
	{
		public static WebApplication Create(string url, EspData data)
		{
			var builder = WebApplication.CreateBuilder();
			builder.WebHost.UseUrls(url);
			builder.Services.AddSoapCore();
			builder.Services.AddSingleton<IEspService>(new EspService(data));
			var app = builder.Build();
			((IApplicationBuilder)app).UseSoapEndpoint<IEspService>("/WatcherService", new SoapEncoderOptions(), SoapSerializer.DataContractSerializer);
			return app;
		}

		public static void Main(string[] args)
		{
			var url = args.Length > 0 ? args[0] : "http://localhost:63002";
			var file = args.Length > 1 ? args[1] : Path.Combine(AppContext.BaseDirectory, "seed.json");
			var app = Create(url, JsonSerializer.Deserialize<EspData>(File.ReadAllText(file)));
			Console.WriteLine("ESP stand-in server: " + url.TrimEnd('/') + "/WatcherService");
			app.Run();
		}
	}
}
