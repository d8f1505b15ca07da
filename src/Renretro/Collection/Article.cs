/*
 * Holds one article's title and body text as parsed from a page.
 */
namespace Renretro.Collection
{
    public class Article
    {
        public string Title { get; set; }
        public string Content { get; set; }
    }
}
