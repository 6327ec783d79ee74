namespace FoodFactsAndRecipes
{
    /// <summary>
    /// Shows a full-screen ad; each platform registers its own with DependencyService.
    /// </summary>
    public interface IAdmobInterstitial
    {
        void Show(string adUnitId);
    }
}
