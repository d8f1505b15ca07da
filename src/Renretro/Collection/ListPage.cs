/*
 * A downloaded page that also carries the article URLs found on it.
 */
using System;
using System.Collections.Generic;
using Renretro.HtmlParse;

namespace Renretro.Collection
{
    class ListPage:WebPage
    {
        private List<Uri> articleList;

        public List<Uri> ArticleUrlList
        {
            get { return articleList; }
            set { articleList = value; }
        }
    }
}
