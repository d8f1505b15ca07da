using System;
using System.Collections.Generic;
using Renretro.HtmlParse;
using System.Text.RegularExpressions;

namespace Renretro.Collection
{
    /// <summary>
    /// Picks article links out of a list page. ArticleUrlPattern must be set before parsing,
    /// because a null pattern makes Regex.IsMatch throw.
    /// </summary>
    class ListPageParser
    {
        public string ArticleUrlPattern { get; set; }

        public List<Uri> ParseListPage(WebPage webPage)
        {
            List<Uri> listUrl = new List<Uri>();

            List<Uri> urlList = HtmlParser.GetAnchors(webPage.HtmlSource, webPage.Uri);
            foreach (var url in urlList)
            {
                // Matching is case-sensitive and runs on the absolute form of each anchor,
                // resolved against the page address.
                if (Regex.IsMatch(url.AbsoluteUri, this.ArticleUrlPattern))
                {
                    listUrl.Add(url);
                }
            }
            return listUrl;
        }
    }
}
