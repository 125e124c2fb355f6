// Stand-in for the Vuplex web view's CanvasWebViewPrefab: once initialized (at its Start) the view shows
// what it was last given.
using UnityEngine;

namespace Vuplex.WebView
{
    public interface IWebView
    {
        bool IsInitialized { get; }
        void LoadUrl(string url);
        void LoadHtml(string html);
    }

    public class StandInWebView : IWebView
    {
        public bool IsInitialized { get; internal set; }
        public string Url { get; private set; }
        public string Html { get; private set; }

        public void LoadUrl(string url) => (Url, Html) = (url, null);
        public void LoadHtml(string html) => (Url, Html) = (null, html);
    }

    public class CanvasWebViewPrefab : MonoBehaviour
    {
        StandInWebView view = new StandInWebView();
        public IWebView WebView => view;

        void Start() => view.IsInitialized = true;
    }
}
