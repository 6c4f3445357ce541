// Stand-in of Xamarin.Mac's AppKit namespace: only what SRTAPP2 calls. A text-mode host, not the macOS UI:
// windows print their web views as text, buttons and links are chosen by number, panels read a path from standard input.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using CoreAnimation;
using CoreGraphics;
using Foundation;
using WebKit;

namespace AppKit
{
	public enum NSAlertStyle
	{
		Warning,
		Informational,
		Critical
	}

	public enum NSModalResponse : long
	{
		Cancel = 0,
		OK = 1
	}

	public enum NSUnderlineStyle
	{
		None
	}

	public enum NSViewLayerContentsRedrawPolicy
	{
		Never,
		OnSetNeedsDisplay
	}

	public enum NSPrintingPaginationMode
	{
		Automatic,
		Fit,
		Clip
	}

	public class NSColor : NSObject
	{
		public static NSColor White { get; } = new NSColor();
		public static NSColor Red { get; } = new NSColor();
		public static NSColor LightGray { get; } = new NSColor();

		public static NSColor FromDeviceRgba(float red, float green, float blue, float alpha)
		{
			// The four components are ignored and a plain color is returned, where Xamarin.Mac
			// gives a color with these red, green, blue and alpha values.
			return new NSColor();
		}

		public CGColor CGColor { get; } = new CGColor();
	}

	public class NSFont : NSObject
	{
		public static NSFont FromFontName(string fontName, float fontSize)
		{
			// The name and size are ignored here, where Xamarin.Mac looks the font up by name and
			// returns it at that size.
			return new NSFont();
		}
	}

	public class NSView : NSObject
	{
		public NSView()
		{
		}

		public NSView(IntPtr handle) : base(handle)
		{
		}

		public CGRect Frame { get; set; }
		public bool WantsLayer { get; set; }
		public CALayer Layer { get; } = new CALayer();
		public NSViewLayerContentsRedrawPolicy LayerContentsRedrawPolicy { get; set; }
		public NSWindow Window { get; internal set; }
	}

	public class NSButton : NSView
	{
		public NSButton()
		{
		}

		public NSButton(IntPtr handle) : base(handle)
		{
		}

		public NSButton(CGRect frameRect)
		{
			Frame = frameRect;
		}

		public string Title { get; set; } = "";
		public bool Highlighted { get; set; }
		public bool Enabled { get; set; } = true;

		// the title shows the text of the attributed title
		public NSAttributedString AttributedTitle
		{
			get { return new NSAttributedString(Title); }
			set { Title = value.Value; }
		}

		public virtual void DrawRect(CGRect dirtyRect)
		{
		}
	}

	public class NSWindow : NSObject
	{
		NSViewController vcContent;

		public NSWindow(IntPtr handle) : base(handle)
		{
		}

		// the window shows this controller next
		public NSViewController ContentViewController
		{
			get { return vcContent; }
			set
			{
				vcContent = value;
				value.View.Window = this;
			}
		}
	}

	public class NSViewController : NSObject
	{
		NSView view;
		internal NSStoryboard Storyboard;
		internal XElement Scene;
		internal readonly List<(XElement Element, NSView View)> Elements = new List<(XElement Element, NSView View)>();

		public NSViewController(IntPtr handle) : base(handle)
		{
		}

		// the view loads on first access: outlets connected to the scene's elements, then ViewDidLoad
		public NSView View
		{
			get
			{
				if (view == null)
				{
					view = new NSView();
					Storyboard?.LoadView(this);
					ViewDidLoad();
				}
				return view;
			}
		}

		public virtual NSObject RepresentedObject { get; set; }

		public virtual void ViewDidLoad()
		{
		}

		public virtual void ViewWillAppear()
		{
		}

		public virtual bool ShouldPerformSegue(string identifier, NSObject sender)
		{
			return true;
		}

		public virtual void PrepareForSegue(NSStoryboardSegue segue, NSObject sender)
		{
		}

		public void PerformSegue(string identifier, NSObject sender)
		{
			Storyboard.PerformSegue(this, Scene.Descendants("segue").First(s => (string)s.Attribute("identifier") == identifier), sender);
		}

		/// <summary>
		/// Empty in this stub, where AppKit removes the controller from its parent's child
		/// controllers.
		/// </summary>
		public void RemoveFromParentViewController()
		{
		}
	}

	public class NSStoryboardSegue : NSObject
	{
		public NSStoryboardSegue()
		{
		}

		public NSStoryboardSegue(string identifier, NSObject sourceController, NSObject destinationController)
		{
			Identifier = identifier;
			SourceController = sourceController;
			DestinationController = destinationController;
		}

		public NSStoryboardSegue(IntPtr handle) : base(handle)
		{
		}

		public NSStoryboardSegue(NSObjectFlag x) : base(x)
		{
		}

		public string Identifier { get; }
		public NSObject SourceController { get; }
		public NSObject DestinationController { get; }

		/// <summary>
		/// Empty in this stub, so a segue changes nothing on screen unless a subclass overrides
		/// Perform, where AppKit presents the destination as the segue's kind says.
		/// </summary>
		public virtual void Perform()
		{
		}
	}

	public class NSAlert : NSObject
	{
		public NSAlertStyle AlertStyle { get; set; }
		public string MessageText { get; set; }
		public string InformativeText { get; set; }

		public nint RunModal()
		{
			Console.WriteLine("*** " + MessageText + " ***");
			Console.WriteLine(InformativeText);
			// Returns a fixed 1 at once, where AppKit shows a modal alert and waits for a button
			// to be clicked.
			return 1;
		}
	}

	public class NSSavePanel : NSObject
	{
		public string Title { get; set; }
		public string[] AllowedFileTypes { get; set; }
		public NSUrl Url { get; private set; }

		// reads a path: an empty line or the end of input is Cancel
		public nint RunModal()
		{
			Console.Write(Title + ": ");
			string strPath = Console.ReadLine();
			Console.WriteLine();
			if (string.IsNullOrWhiteSpace(strPath))
			{
				return (nint)(long)NSModalResponse.Cancel;
			}
			// AllowedFileTypes is not checked and the text becomes the URL as typed, where the
			// real panel allows only the listed file types.
			Url = new NSUrl(strPath.Trim());
			return (nint)(long)NSModalResponse.OK;
		}
	}

	public class NSOpenPanel : NSSavePanel
	{
		public static NSOpenPanel OpenPanel
		{
			get { return new NSOpenPanel(); }
		}

		public bool CanChooseFiles { get; set; }
		public bool CanChooseDirectories { get; set; }
		public bool AllowsMultipleSelection { get; set; }
	}

	public class NSWorkspace : NSObject
	{
		public static NSWorkspace SharedWorkspace { get; } = new NSWorkspace();

		public bool OpenUrl(NSUrl url)
		{
			// Only prints the address and always returns true, where AppKit opens the URL in its
			// default application.
			Console.WriteLine("Opening in the browser: " + url.AbsoluteString);
			return true;
		}
	}

	public class NSPrintInfo : NSObject
	{
		public NSPrintingPaginationMode HorizontalPagination { get; set; }
		public NSPrintingPaginationMode VerticalPagination { get; set; }
		public bool VerticallyCentered { get; set; }
		public bool HorizontallyCentered { get; set; }
		public float LeftMargin { get; set; }
		public float RightMargin { get; set; }
		public float TopMargin { get; set; }
		public float BottomMargin { get; set; }
	}

	public class NSPrintOperation : NSObject
	{
		readonly WKWebView wvPrinted;

		internal NSPrintOperation(WKWebView webView)
		{
			wvPrinted = webView;
		}

		public bool ShowsPrintPanel { get; set; }
		public bool ShowsProgressPanel { get; set; }

		// prints the web view's text to standard output as the printed page
		public void RunOperationModal(NSWindow docWindow, NSObject del, ObjCRuntime.Selector didRunSelector, IntPtr contextInfo)
		{
			// The print info, panels, delegate and selector are ignored and the selector is never
			// called, where AppKit runs the print job and then calls the delegate's selector.
			Console.WriteLine("----- printed page -----");
			Console.WriteLine(wvPrinted.Text);
			Console.WriteLine("----- end of page -----");
		}
	}

	public class NSApplication : NSObject
	{
		bool blnTerminated;

		public static NSApplication SharedApplication { get; private set; }

		public static void Init()
		{
			SharedApplication = new NSApplication();
		}

		public void Terminate(NSObject sender)
		{
			// Only sets a flag that ends the loop in Main after the current choice, where AppKit
			// asks the delegate and then ends the process.
			blnTerminated = true;
		}

		// opens the storyboard's initial window and runs it until the end of input or Terminate
		public static void Main(string[] args)
		{
			NSWindow window = NSStoryboard.FromInfoPlist(AppContext.BaseDirectory).InstantiateInitialWindow();
			NSViewController vcShown = null;
			while (!SharedApplication.blnTerminated)
			{
				NSViewController vcContent = window.ContentViewController;
				if (vcContent != vcShown)
				{
					vcShown = vcContent;
					vcContent.ViewWillAppear();
					foreach (NSButton button in vcContent.Elements.Select(e => e.View).OfType<NSButton>())
					{
						button.DrawRect(button.Frame);
					}
				}
				List<(string Title, Action Click)> aChoices = Show(vcContent);
				Console.Write("Choose a number: ");
				string strChoice = Console.ReadLine();
				Console.WriteLine();
				if (strChoice == null)
				{
					break;
				}
				if (int.TryParse(strChoice.Trim(), out int intChoice) && intChoice >= 1 && intChoice <= aChoices.Count)
				{
					aChoices[intChoice - 1].Click();
				}
			}
		}

		// prints the web views' text and numbers the buttons and links
		static List<(string Title, Action Click)> Show(NSViewController vcContent)
		{
			List<(string Title, Action Click)> aButtons = new List<(string Title, Action Click)>();
			List<(string Title, Action Click)> aLinks = new List<(string Title, Action Click)>();
			Console.WriteLine("==================================================");
			foreach ((XElement element, NSView view) in vcContent.Elements)
			{
				if (view is WKWebView webView)
				{
					Console.WriteLine(webView.Text);
					Console.WriteLine();
					aLinks.AddRange(webView.Links.Select(l => ("Link: " + l.Text + " (" + l.Href + ")", (Action)(() => webView.ActivateLink(l.Href)))));
				}
				else if (view is NSButton button)
				{
					aButtons.Add((button.Title.Replace("\n", " "), () => vcContent.Storyboard.Click(vcContent, element, button)));
				}
			}
			List<(string Title, Action Click)> aChoices = aButtons.Concat(aLinks).ToList();
			for (int intIndex = 0; intIndex < aChoices.Count; intIndex++)
			{
				Console.WriteLine((intIndex + 1) + ") " + aChoices[intIndex].Title);
			}
			return aChoices;
		}
	}
}
