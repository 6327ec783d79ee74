// Stand-in for the food2fork web API (http://food2fork.com/api), whose service no longer exists.
// It answers the two calls the app makes, search and get, from recipes.json beside it, on a
// loopback address given with --urls. The app's URLs stay as written: a proxy setting
// (http_proxy, or HttpClient.DefaultProxy) sends them here, and Kestrel answers them by path.
using System.Text.Json;

namespace Food2Fork
{
    record Recipe(string recipe_id, string title, string publisher, string publisher_url,
        string image_url, string source_url, string f2f_url, List<string> ingredients);

    public static class Food2ForkServer
    {
        public static WebApplication Create(string[] args)
        {
            var app = WebApplication.CreateBuilder(args).Build();
            var all = JsonSerializer.Deserialize<List<Recipe>>(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "recipes.json")))!;

            // Each recipe whose title or ingredients hold the query, case ignored, without its
            // ingredients, as the search API lists them.
            app.MapGet("/api/search", (string? q) => new
            {
                recipes = all
                    .Where(r => r.title.Contains(q ?? "", StringComparison.OrdinalIgnoreCase)
                        || r.ingredients.Any(i => i.Contains(q ?? "", StringComparison.OrdinalIgnoreCase)))
                    .Select(r => new { r.recipe_id, r.title, r.publisher, r.publisher_url, r.image_url, r.source_url, r.f2f_url })
            });

            app.MapGet("/api/get", (string? rId) =>
                all.FirstOrDefault(r => r.recipe_id == rId) is Recipe recipe
                    ? Results.Ok(new { recipe })
                    : Results.NotFound());
            return app;
        }

        static void Main(string[] args) => Create(args).Run();
    }
}
