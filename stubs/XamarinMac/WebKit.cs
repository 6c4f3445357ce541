// Stand-in of Xamarin.Mac's WebKit namespace: a web view that keeps the HTML it loads and shows it as text.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using AppKit;
using Foundation;

namespace WebKit
{
	public enum WKNavigationType
	{
		LinkActivated,
		Other
	}

	public enum WKNavigationActionPolicy
	{
		Cancel,
		Allow
	}

	public class WKNavigationAction : NSObject
	{
		public WKNavigationAction(WKNavigationType navigationType, NSUrlRequest request)
		{
			NavigationType = navigationType;
			Request = request;
		}

		public WKNavigationType NavigationType { get; }
		public NSUrlRequest Request { get; }
	}

	public class WKNavigationDelegate : NSObject
	{
		public virtual void DecidePolicy(WKWebView webView, WKNavigationAction navigationAction, Action<WKNavigationActionPolicy> decisionHandler)
		{
			decisionHandler(WKNavigationActionPolicy.Allow);
		}
	}

	public class WKWebView : NSView
	{
		string strHtml = "";

		public WKWebView(IntPtr handle) : base(handle)
		{
		}

		public WKNavigationDelegate NavigationDelegate { get; set; }

		public void LoadHtmlString(string htmlString, NSUrl baseUrl)
		{
			strHtml = htmlString;
		}

		public NSPrintOperation GetPrintOperation(NSPrintInfo printInfo)
		{
			return new NSPrintOperation(this);
		}

		// the page as text: blocks on their own lines, tags stripped
		internal string Text
		{
			get
			{
				string strText = Regex.Replace(strHtml, @"<head>.*?</head>", "", RegexOptions.Singleline | RegexOptions.IgnoreCase);
				strText = Regex.Replace(strText, @"<(br|/?p|/?h\d|li|/?ul|/?div)\b[^>]*>", "\n", RegexOptions.IgnoreCase);
				strText = WebUtility.HtmlDecode(Regex.Replace(strText, "<[^>]*>", ""));
				return string.Join("\n", strText.Split('\n').Select(l => l.Trim()).Where(l => l != ""));
			}
		}

		// the links of the page: their text and address
		internal IEnumerable<(string Text, string Href)> Links
		{
			get
			{
				return Regex.Matches(strHtml, @"<a\s[^>]*href=['""]([^'""]*)['""][^>]*>(.*?)</a>", RegexOptions.Singleline | RegexOptions.IgnoreCase)
					.Select(m => (WebUtility.HtmlDecode(Regex.Replace(m.Groups[2].Value, "<[^>]*>", "")), m.Groups[1].Value));
			}
		}

		// a click on a link: the navigation delegate decides what happens to it
		internal void ActivateLink(string strHref)
		{
			NavigationDelegate?.DecidePolicy(this, new WKNavigationAction(WKNavigationType.LinkActivated, new NSUrlRequest(new NSUrl(strHref))), policy => { });
		}
	}
}
