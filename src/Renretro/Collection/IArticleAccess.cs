using System;

namespace Renretro.Collection
{
    /// <summary>
    /// Pluggable store. Updater calls it from pool threads, so implementations must handle
    /// concurrent SaveArticle calls.
    /// </summary>
    public interface IArticleAccess
    {
        void SaveArticle(Article article);
        
        /// <summary>
        /// 获取可用url
        /// </summary>
        Uri GetAvailableUrl();

        /// <summary>
        /// 保存文章url
        /// </summary>
        void SaveUrl(Uri uri);

        /// <summary>
        /// 判断url是否可用
        /// </summary>
        bool IsUrlAvailable(Uri url);

        /// <summary>
        /// 将url设为不可用
        /// </summary>
        /// <param name="url"></param>
        void SetUrlUnavailable(Uri url); 
    }
}
