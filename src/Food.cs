using System.Collections.Generic;

namespace FoodFactsAndRecipes.Food
{
    /// <summary>
    /// One result of the food2fork search API.
    /// </summary>
    public class Recipe
    {
        public string publisher { get; set; }
        public string f2f_url { get; set; }
        public string title { get; set; }
        public string source_url { get; set; }
        public string recipe_id { get; set; }
        public string image_url { get; set; }
        public string publisher_url { get; set; }
    }

    /// <summary>
    /// The food2fork search API's answer: {"recipes":[...]}.
    /// </summary>
    public class RootObject
    {
        public List<Recipe> recipes { get; set; }
    }
}
