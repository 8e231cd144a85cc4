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

    /// <summary>
    /// The engines in menu order. An entry with the name "" is a menu separator. The first entry is
    /// the settings' default, "搜索政府网站".
    /// </summary>
    internal static readonly List<WebSearchEngine> WebSearchTypesList = new List<WebSearchEngine>
    {
        new WebSearchEngine("搜索政府网站", "https://www.baidu.com/s?wd=site%3Agov.cn%20{0}", "https://cn.bing.com/search?q=site%3Agov.cn%20{0}"),
        new WebSearchEngine(""),
        new WebSearchEngine("百度搜索", "https://www.baidu.com/s?wd={0}"),
        new WebSearchEngine("必应搜索", "https://cn.bing.com/search?q={0}"),
        new WebSearchEngine("搜狗搜索", "https://www.sogou.com/web?query={0}"),
        new WebSearchEngine("360搜索", "https://www.so.com/s?q={0}"),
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
