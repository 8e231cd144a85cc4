using System;
using System.Collections.Generic;
using System.Diagnostics;

/// <summary>
/// The web search engines ("网络搜索" types): their names for the menus and the settings, and the
/// search URLs each one opens for a keyword.
/// </summary>
internal static class CategoryCatalog
{
    internal class WebSearchEngine
    {
        internal string Name;

        /// <summary>
        /// One URL per page the engine opens; {0} takes the URL-encoded keyword.
        /// </summary>
        internal string[] UrlFormats;

        internal WebSearchEngine(string name, params string[] urlFormats)
        {
            Name = name;
            UrlFormats = urlFormats;
        }
    }

    // Sites without a search page of their own are searched through Baidu, restricted to the site.
    private const string Baidu = "https://www.baidu.com/s?wd=";
    private const string Speeches = Baidu + "site%3Ajhsjk.people.cn%20";
    private const string PolicyDocuments = Baidu + "site%3Awww.gov.cn%20inurl%3Azhengce%20";
    private const string AllWeb = Baidu + "{0}";
    private const string GovernmentSites = Baidu + "site%3Agov.cn%20{0}";
    private const string PeopleCN = Baidu + "site%3Apeople.com.cn%20{0}";
    private const string Xinhuanet = Baidu + "site%3Axinhuanet.com%20{0}";
    private const string QSTheory = Baidu + "site%3Aqstheory.cn%20{0}";
    private const string BaiduNews = "https://www.baidu.com/s?tn=news&wd={0}";
    private const string WeChatArticles = "https://weixin.sogou.com/weixin?type=2&query={0}";

    /// <summary>
    /// The engines in menu order. An entry with the name "" is a menu separator. "多渠道搜索" opens
    /// one page per channel; the settings' default is "搜索政府网站".
    /// </summary>
    internal static readonly List<WebSearchEngine> WebSearchTypesList = new List<WebSearchEngine>
    {
        new WebSearchEngine("搜索全网", AllWeb),
        new WebSearchEngine(""),
        new WebSearchEngine("搜索重要讲话(标题)", Speeches + "intitle%3A{0}"),
        new WebSearchEngine("搜索重要讲话(内容)", Speeches + "{0}"),
        new WebSearchEngine("搜索政府网站", GovernmentSites),
        new WebSearchEngine("搜索政策文件(标题)", PolicyDocuments + "intitle%3A{0}"),
        new WebSearchEngine("搜索政策文件(正文)", PolicyDocuments + "{0}"),
        new WebSearchEngine("搜索人民网", PeopleCN),
        new WebSearchEngine("搜索评论文章", Baidu + "site%3Aopinion.people.com.cn%20{0}"),
        new WebSearchEngine("搜索新华网", Xinhuanet),
        new WebSearchEngine("搜索求是网", QSTheory),
        new WebSearchEngine("搜索半月谈", Baidu + "site%3Abanyuetan.org%20{0}"),
        new WebSearchEngine("搜索百度新闻", BaiduNews),
        new WebSearchEngine("搜索微信文章", WeChatArticles),
        new WebSearchEngine(""),
        new WebSearchEngine("多渠道搜索", GovernmentSites, PeopleCN, Xinhuanet, QSTheory, BaiduNews, WeChatArticles),
    };

    /// <summary>
    /// Engine names in menu order, "" for each separator.
    /// </summary>
    internal static List<string> GetWebSearchTypeNames()
    {
        return WebSearchTypesList.ConvertAll(engine => engine.Name);
    }

    /// <summary>
    /// One search URL for each page the engine opens. An empty or unknown name takes the default
    /// engine of the settings, and the first engine when that is unknown too.
    /// </summary>
    internal static List<string> GenerateSearchEngineUrl(string name, string keyword)
    {
        WebSearchEngine engine = WebSearchTypesList.Find(e => !string.IsNullOrEmpty(name) && e.Name == name)
                                 ?? WebSearchTypesList.Find(e => e.Name == AppSettings.Current.DefaultWebSearchTypeName)
                                 ?? WebSearchTypesList[0];
        string encodedKeyword = Uri.EscapeDataString(keyword);
        List<string> urls = new List<string>();
        foreach (string urlFormat in engine.UrlFormats)
        {
            urls.Add(string.Format(urlFormat, encodedKeyword));
        }
        return urls;
    }

    /// <summary>
    /// Opens the engine's search pages for the keyword in the outside browser.
    /// </summary>
    internal static void ExecuteWebSearch(string name, string keyword)
    {
        foreach (string url in GenerateSearchEngineUrl(name, keyword))
        {
            OpenUrl(url);
        }
    }

    /// <summary>
    /// Opens the URL in the outside (default) browser. Mono cannot hand a URL to the shell
    /// (Process.Start(url) throws "Cannot find the specified file"), so on Unix it goes to xdg-open.
    /// </summary>
    internal static void OpenUrl(string url)
    {
        if (Environment.OSVersion.Platform == PlatformID.Unix)
            Process.Start("xdg-open", "\"" + url + "\"");
        else
            Process.Start(url);
    }
}
