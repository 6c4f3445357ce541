// Stand-in of Xamarin.Mac's Foundation namespace: only what SRTAPP2 calls, for the text-mode host.
using System;

namespace Foundation
{
	public class NSObjectFlag
	{
	}

	public class NSObject : IDisposable
	{
		public NSObject()
		{
		}

		/// <summary>
		/// The handle is ignored here, where Xamarin.Mac binds the object to that native handle.
		/// </summary>
		public NSObject(IntPtr handle)
		{
		}

		public NSObject(NSObjectFlag x)
		{
		}

		/// <summary>
		/// Empty in this stub, where Xamarin.Mac releases the native object.
		/// </summary>
		public void Dispose()
		{
		}
	}

	// the class name the storyboard uses for this type
	[AttributeUsage(AttributeTargets.Class)]
	public class RegisterAttribute : Attribute
	{
		public RegisterAttribute(string name) { Name = name; }
		public string Name { get; }
	}

	[AttributeUsage(AttributeTargets.Constructor | AttributeTargets.Method | AttributeTargets.Property)]
	public class ExportAttribute : Attribute
	{
		public ExportAttribute(string selector) { Selector = selector; }
		public string Selector { get; }
	}

	[AttributeUsage(AttributeTargets.Property)]
	public class OutletAttribute : Attribute
	{
	}

	// a method the storyboard's action connections call by this selector
	[AttributeUsage(AttributeTargets.Method)]
	public class ActionAttribute : Attribute
	{
		public ActionAttribute(string selector) { Selector = selector; }
		public string Selector { get; }
	}

	public class NSUrl : NSObject
	{
		public NSUrl(string urlString) { AbsoluteString = urlString; }
		public string AbsoluteString { get; }
		public string Path
		{
			get { return Uri.TryCreate(AbsoluteString, UriKind.Absolute, out Uri uri) ? uri.LocalPath : AbsoluteString; }
		}
	}

	public class NSUrlRequest : NSObject
	{
		public NSUrlRequest(NSUrl url) { Url = url; }
		public NSUrl Url { get; }
	}

	public class NSAttributedString : NSObject
	{
		public NSAttributedString(string str, AppKit.NSFont font = null, AppKit.NSColor foregroundColor = null, AppKit.NSColor backgroundColor = null,
			AppKit.NSColor strokeColor = null, AppKit.NSColor underlineColor = null, NSObject paragraphStyle = null,
			AppKit.NSUnderlineStyle underlineStyle = AppKit.NSUnderlineStyle.None, AppKit.NSUnderlineStyle strikethroughStyle = AppKit.NSUnderlineStyle.None,
			NSObject shadow = null, float strokeWidth = 0, AppKit.NSColor strikethroughColor = null, NSObject link = null, bool verticalGlyphForm = false)
		{
			Value = str;
		}

		public string Value { get; }
	}
}
