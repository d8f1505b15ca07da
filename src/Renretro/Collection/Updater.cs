using System;
using System.Collections.Generic;
using System.Threading;
using Renretro.HtmlParse;
using Renretro.Spider;

namespace Renretro.Collection
{
    public class Updater
    {
        /// <summary>
        /// 目标站点
        /// </summary>
        public Site TargetSite { get; set; }
        public List<string> UrlMd5List { get; set; }
        public IArticleAccess ArticleAccessor { get; set; }

        /// <summary>
        /// 更新文章；开启文章抓取线程
        /// </summary>
        public int Update()
        {
            int count = 0;
            Spider.Filtrator filtrator = Factory.CreatFiltrator(Factory.Strategy.ByCount, UrlMd5List);

            //获取文章url
            var urls = this.GetArticleUrlList(this.TargetSite.ListPage.Url);

            foreach (var url in urls)
            {
                bool available = false;
                // Each URL either gets its availability from the store, or is first saved and then
                // marked unavailable. Either way it is queued.
                if (!filtrator.Filter(url))
                {
                    available = this.ArticleAccessor.IsUrlAvailable(url);
                }
                else
                {
                    // Save must come before SetUrlUnavailable so the store has the URL to mark.
                    available = true;
                    this.ArticleAccessor.SaveUrl(url);
                    this.ArticleAccessor.SetUrlUnavailable(url);
                }
                if (available)
                {
                    //抓取文章
                    ThreadPool.QueueUserWorkItem(GetArticle, url);
                    count++;
                }
            }
            return count;
        }

        /// <summary>
        /// 获取文章的url列表
        /// </summary>
        private List<Uri> GetArticleUrlList(Uri listUrl)
        {
            WebPage webPage = HtmlDownloader.GetWebPage(listUrl);
            ListPageParser listPageParser = new ListPageParser();
            listPageParser.ArticleUrlPattern = this.TargetSite.ListPage.ArticleUrlPattern;
            return listPageParser.ParseListPage(webPage);
        }

        /// <summary>
        /// Runs on a ThreadPool thread, so the store must accept calls from several threads. Unlike
        /// SaveWebPage, it saves even when title or content is empty. A page that fails to download,
        /// parse or store is skipped: an exception left to a pool thread would end the process.
        /// </summary>
        private void GetArticle(object url)
        {
            try
            {
            WebPage webPage = HtmlDownloader.GetWebPage((Uri)url);

            ArticleParser articleParser = new ArticleParser();
            articleParser.TitlePattern = this.TargetSite.ListPage.TitlePattern;
            articleParser.ContentPattern = this.TargetSite.ListPage.ContentPattern;

            Article article = articleParser.ParsePage(webPage);
            this.ArticleAccessor.SaveArticle(article);
            }
            catch (Exception)
            {
            }
        }
    }
}
