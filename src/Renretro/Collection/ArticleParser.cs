/*
 * Extracts an article from a downloaded page. ParsePage takes the first match of TitlePattern as
 * the title and the first match of ContentPattern as the body. ParseContent then cleans the body.
 * Both patterns must be set, since Regex.Match throws on a null pattern.
 */
using System;
using Renretro.HtmlParse;
using System.Text.RegularExpressions ;

namespace Renretro.Collection
{
    public class ArticleParser
    {
        public string TitlePattern { get; set; }
        public string ContentPattern { get; set; }

        /// <summary>
        /// 解析页面
        /// </summary>
        public Article ParsePage(WebPage webPage)
        {
            Article article = new Article();

            //解析出文章的标题
            article.Title = Regex.Match(webPage.HtmlSource, this.TitlePattern).Value.Trim();

            //解析出文章内容
            string content = Regex.Match(webPage.HtmlSource, this.ContentPattern).Value.Trim();
            // When ContentPattern finds nothing, the match value is an empty string, so the
            // cleanup runs on "" and Content ends up empty.
            content = ParseContent(content);
            article.Content = content.Trim();
            return article;
        }

        private string ParseContent(string source)
        {
            //去除下载地址
            source = Regex.Replace(source, "<a[^>]*>", "",RegexOptions.IgnoreCase);
            // Only the tags are removed; the link text that sat between <a> and </a> stays in the
            // content.
            source = Regex.Replace(source, "</a>", "", RegexOptions.IgnoreCase);
            source = Regex.Replace(source, "<p[^>]*>", "", RegexOptions.IgnoreCase);
            source = Regex.Replace(source, "</p>", "", RegexOptions.IgnoreCase);

            // The match is lazy, so each watermark span is removed up to its own </span> and the
            // text after it stays.
            source = Regex.Replace(source, "<span class=\"watermark\"[\\s\\S]*?</span>|<span class=watermark[\\s\\S]*?</span>", "", RegexOptions.IgnoreCase);

            // Swaps every occurrence of one fixed phrase for another, after all tag removal.
            source = Regex.Replace(source, "捧腹", "示例站", RegexOptions.IgnoreCase);
            return source;
        }
    }
}
