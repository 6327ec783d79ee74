namespace FoodFactsAndRecipes
{
    /// <summary>
    /// Hands a message to the platform's share sheet; each platform registers its own with
    /// DependencyService.
    /// </summary>
    public interface IShare
    {
        void Show(string title, string message, string filePath);
    }
}
