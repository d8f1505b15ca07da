/*
 * Wraps a Crawler that gathers articles from one site. Initialize must run before Collect or
 * StopCollecting, because both use the crawler it creates. Initialize copies Quantity, SiteUri,
 * UrlMd5List and WebPageAccessor into the new crawler at that moment. Reassigning these properties
 * afterwards does not affect the crawler already built; only another Initialize call picks them
 * up.
 */
using System;
using System.Collections.Generic;
using Renretro.Spider;
using Renretro.HtmlParse;

namespace Renretro.Collection
{
    public class Collector
    {
        private Crawler crawler;
        private int quantity=10;
        public bool Enabled
        {
            // Reports false before Initialize, when no crawler exists yet.
            get { return crawler!=null?crawler.Enabled:false; }
        }
        public int Quantity
        {
            get { return quantity; }
            set { quantity = value; }
        }
        public List<string> UrlMd5List{ get; set; }        
        public Uri SiteUri{get;set;}
        public WebPageAccessor WebPageAccessor { get; set; }

        /// <summary>
        /// 采集器初始化
        /// </summary>
        public void Initialize()
        {
            crawler=new Crawler();
            //采集文章的数量
            crawler.Quantity = this.quantity;

            //初始化url过滤器
            List<Uri> seeds = new  List<Uri>();
            // The same one-entry list serves as both the crawl seeds and the filtrator's site
            // list.
            seeds.Add(this.SiteUri);

            Spider.Filtrator filtrator= Factory.CreatFiltrator(Factory.Strategy.BySite, this.UrlMd5List);
            filtrator.SiteList = seeds;

            crawler.Filtrator = filtrator;
            crawler.Seeds = seeds;
            crawler.WebPageAccessor = this.WebPageAccessor;
        }

        /// <summary>
        /// 开始采集文章
        /// </summary>
        public void Collect()
        {
            //开始采集文章
            crawler.Crawl();            
        }

        /// <summary>
        /// 停止采集
        /// </summary>
        public void StopCollecting()
        {
            this.crawler.StopCrawling();            
        }
    }
}
