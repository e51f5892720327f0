// Stand-in for the backend's web services that the app's proxies call: ImportService.asmx and
// ExportService.asmx, SOAP 1.1 document/literal (XmlSerializer), namespace http://tempuri.org/.
// Start: dotnet WebServices.dll --urls http://127.0.0.1:PORT
using SoapCore;
using WebServices;

var builder = WebApplication.CreateBuilder(args);
builder.Logging.AddFilter("Microsoft.AspNetCore", LogLevel.Warning);
builder.Services.AddSoapCore();
builder.Services.AddSingleton(Almacen.Cargar(Path.Combine(AppContext.BaseDirectory, "semilla.json")));
builder.Services.AddSingleton<IImportService, ServicioImportacion>();
builder.Services.AddSingleton<IExportService, ServicioExportacion>();

var app = builder.Build();
IApplicationBuilder tuberia = app;
tuberia.UseSoapEndpoint<IImportService>(o => Opciones(o, "/ImportService.asmx"));
tuberia.UseSoapEndpoint<IExportService>(o => Opciones(o, "/ExportService.asmx"));
app.Run();

static void Opciones(SoapCoreOptions o, string ruta)
{
    o.Path = ruta;
    o.SoapSerializer = SoapSerializer.XmlSerializer;
    o.EncoderOptions = new[] { new SoapEncoderOptions() };
    o.IndentXml = false;
}
