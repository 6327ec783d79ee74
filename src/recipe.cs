using System.Collections.Generic;

namespace FoodFactsAndRecipes.recipe
{
    /// <summary>
    /// The recipe that the food2fork get API returns, with its ingredients.
    /// </summary>
    public class Recipe
    {
        public string image_url { get; set; }
        public string title { get; set; }
        public List<string> ingredients { get; set; }
    }

    /// <summary>
    /// The food2fork get API's answer: {"recipe":{...}}.
    /// </summary>
    public class RootObject
    {
        public Recipe recipe { get; set; }
    }
}
