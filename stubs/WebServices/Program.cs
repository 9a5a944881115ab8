// Stands in for the servers the game talks to: the spreadsheet web service that
// RefreshGoogleData calls (GET /exec) and the ad server LORRIFENPlugin reads (any *.json path on any host,
// reached through http_proxy, plus its image files from ads/).
using System.Text.Json;

var app = WebApplication.CreateBuilder(new WebApplicationOptions { Args = args, ContentRootPath = AppContext.BaseDirectory }).Build();
var cfg = app.Configuration;
string dataFolder = Path.GetFullPath(cfg["DataFolder"] is { Length: > 0 } d ? d : Path.Combine(AppContext.BaseDirectory, "Data"));
string adsFolder = Path.Combine(AppContext.BaseDirectory, "ads");

app.Use(async (ctx, next) => {
	await next();
	app.Logger.LogInformation("{Method} {Host}{Path}{Query} -> {Status}", ctx.Request.Method, ctx.Request.Host, ctx.Request.Path, ctx.Request.QueryString, ctx.Response.StatusCode);
});

// Sheet service: /exec?ssid=..&sheet=NAME&pass=P&action=GetData answers DataFolder/NAME.json.
app.MapGet("/exec", (string? sheet, string? pass, string? action) => {
	if (pass != (cfg["SheetPassword"] ?? "passcodehere"))
		return Results.Text("Wrong password.", statusCode: 403);
	if (action != "GetData")
		return Results.Text("Unknown action: " + action, statusCode: 400);
	string file = Path.Combine(dataFolder, sheet + ".json");
	if (string.IsNullOrEmpty(sheet) || Path.GetFileName(sheet) != sheet || !File.Exists(file))
		return Results.Text("Unknown sheet: " + sheet, statusCode: 404);
	return Results.Bytes(File.ReadAllBytes(file), "application/json");
});

// Ad server: any *.json path answers the settings document; other paths answer files from ads/.
app.MapGet("/{**path}", (HttpRequest req) => {
	string path = req.Path.Value ?? "";
	string Url(string name) => $"{req.Scheme}://{req.Host}/{name}";
	if (path.EndsWith(".json", StringComparison.OrdinalIgnoreCase))
		return Results.Json(new { Settings = new {
			enable = cfg.GetValue("AdEnabled", true),
			img = Url(cfg["AdImage"] ?? "ad.png"),
			link = cfg["AdLink"] ?? "http://www.example.com/",
			invalid_image = Url("invalid.png"),
		} }, JsonSerializerOptions.Default);
	string file = Path.Combine(adsFolder, Path.GetFileName(path));
	return File.Exists(file) ? Results.File(file, "image/png") : Results.Text("Not found: " + path, statusCode: 404);
});

app.Run();
