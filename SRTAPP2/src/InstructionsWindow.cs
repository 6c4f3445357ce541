using System;
using AppKit;
using Foundation;
using WebKit;

namespace SRTAPP2 {
	/// <summary>
	/// Essentially just a delegate class for action on the instructions window (redirect to default web browser)
	/// </summary>
	public class MyWebDelegate : WKNavigationDelegate {

		/// <summary>
		/// Only user-clicked links go to the default browser and are cancelled here. Every other
		/// navigation, including LoadHtmlString loads, is allowed so the page still renders.
		/// </summary>
		public override void DecidePolicy(WKWebView webView, WKNavigationAction navigationAction, System.Action<WKNavigationActionPolicy> decisionHandler) {
			
			if (navigationAction.NavigationType == WKNavigationType.LinkActivated) {
				NSUrl linkURL = navigationAction.Request.Url;
				NSWorkspace.SharedWorkspace.OpenUrl(linkURL);
				decisionHandler(WKNavigationActionPolicy.Cancel);
			} else {
				decisionHandler(WKNavigationActionPolicy.Allow);
			}
		}
	}

	/// <summary>
	/// The instructions window model
	/// </summary>
	[Register("InstructionsWindow")]
	public partial class InstructionsWindow : NSWindow {

		#region Constructors

		// Called when created from unmanaged code
		public InstructionsWindow (IntPtr handle) : base (handle)
		{
		}

		#endregion
	}
}
