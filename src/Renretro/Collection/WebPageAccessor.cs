/*
 * Acts as the crawler's page store, turning saved pages into articles and forwarding URLs to an
 * IArticleAccess. A page is parsed only when its URI matches one of ContentPageUrlPatterns. A URL
 * is stored only when it matches one of PageUrlPatterns; all others are dropped.
 */
using System;
using System.Collections.Generic;
using Renretro.Spider;
using Renretro.HtmlParse;

namespace Renretro.Collection
{
    public class WebPageAccessor:IWebPageAccess
    {
        public IArticleAccess ArticleAccessor { get; set; }
        public string TitlePattern { get; set; }
        public string ContentPattern { get; set; }
        public List<string> ContentPageUrlPatterns { get; set ; }
        public List<string> PageUrlPatterns { get; set; }
        void IWebPageAccess.SaveWebPage(WebPage webPage)
        {
            Filtrator filtrator = new Filtrator();
            filtrator.Patterns = this.ContentPageUrlPatterns;

            // Filter returns false on a match, so the negation selects matching pages. Example:
            // pattern "/joke/\d+" with URI .../joke/42 makes Filter return false, so the page is
            // parsed.
            if (!filtrator.Filter(webPage.Uri))
            {
                ArticleParser pageparser = new ArticleParser();
                pageparser.TitlePattern = this.TitlePattern;
                pageparser.ContentPattern = this.ContentPattern;

                Article article=pageparser.ParsePage(webPage);

                // An article with an empty title or empty content is not saved, since a pattern
                // that fails to match yields "".
                if (article.Title != "" && article.Content != "")
                {
                    this.ArticleAccessor.SaveArticle(article);
                }
            }
        }

        void IWebPageAccess.SaveUrl(Uri uri)
        {
            Filtrator filtrator = new Filtrator();
            filtrator.Patterns = this.PageUrlPatterns;

            if (!filtrator.Filter(uri))
            {
                //保存 url
                this.ArticleAccessor.SaveUrl(uri);
            }
        }

        Uri IWebPageAccess.GetAvailableUrl()
        {
            return this.ArticleAccessor.GetAvailableUrl();
        }
    }
}
