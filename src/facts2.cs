/*
 * Data holder pairing an integer index with two strings, fullText and halfText.
 */
namespace FoodFactsAndRecipes
{
    public class facts2
    {
        public int index { get; set; }

        public string fullText { get; set; }

        public string halfText { get; set; }

    }
}
