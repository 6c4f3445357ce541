// Stand-in of AppKit's storyboard loading: reads the Xcode storyboard XML that Info.plist names and makes its windows,
// controllers, views and segues from the classes registered under the storyboard's names.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Foundation;
using WebKit;

namespace AppKit
{
	internal class NSStoryboard
	{
		readonly XDocument xdocStoryboard;

		NSStoryboard(XDocument storyboard)
		{
			xdocStoryboard = storyboard;
		}

		// the storyboard named by NSMainStoryboardFile in the Info.plist of the program's folder
		internal static NSStoryboard FromInfoPlist(string strFolder)
		{
			// Reads the Info.plist and the storyboard's source XML from the program's folder,
			// where a real app loads the compiled storyboard from its bundle.
			XElement keyStoryboard = XDocument.Load(Path.Combine(strFolder, "Info.plist")).Descendants("key").First(k => k.Value == "NSMainStoryboardFile");
			string strName = ((XElement)keyStoryboard.NextNode).Value;
			return new NSStoryboard(XDocument.Load(Path.Combine(strFolder, strName + ".storyboard")));
		}

		XElement Find(string strID)
		{
			return xdocStoryboard.Descendants().First(e => (string)e.Attribute("id") == strID);
		}

		internal NSWindow InstantiateInitialWindow()
		{
			XElement windowController = Find((string)xdocStoryboard.Root.Attribute("initialViewController"));
			NSWindow window = (NSWindow)Create(windowController.Element("window"), typeof(NSWindow), IntPtr.Zero);
			XElement segueContent = windowController.Element("connections").Elements("segue").First(s => (string)s.Attribute("kind") == "relationship");
			window.ContentViewController = InstantiateController((string)segueContent.Attribute("destination"));
			return window;
		}

		NSViewController InstantiateController(string strID)
		{
			XElement scene = Find(strID);
			NSViewController controller = (NSViewController)Create(scene, typeof(NSViewController), IntPtr.Zero);
			controller.Storyboard = this;
			controller.Scene = scene;
			return controller;
		}

		// makes the scene's buttons and web views and connects the controller's outlets to them
		internal void LoadView(NSViewController controller)
		{
			// Only button and wkWebView elements become views here, where AppKit makes every view
			// in the scene; an outlet to any other element finds no match, and First throws.
			foreach (XElement element in controller.Scene.Element("view").Descendants().Where(e => e.Name == "button" || e.Name == "wkWebView"))
			{
				NSView view = (NSView)Create(element, element.Name == "button" ? typeof(NSButton) : typeof(WKWebView), IntPtr.Zero);
				if (view is NSButton button)
				{
					button.Title = (string)element.Element("buttonCell")?.Attribute("title") ?? "";
				}
				controller.Elements.Add((element, view));
			}
			foreach (XElement outlet in controller.Scene.Element("connections")?.Elements("outlet") ?? Enumerable.Empty<XElement>())
			{
				NSView view = controller.Elements.First(e => (string)e.Element.Attribute("id") == (string)outlet.Attribute("destination")).View;
				controller.GetType().GetProperty((string)outlet.Attribute("property"), BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(controller, view);
			}
		}

		// a click: the button's action connections call the controller, its segue connections ask it first
		internal void Click(NSViewController controller, XElement element, NSButton button)
		{
			foreach (XElement connection in element.Element("connections")?.Elements() ?? Enumerable.Empty<XElement>())
			{
				if (connection.Name == "action")
				{
					// The action always goes to the scene's controller, where AppKit sends it to
					// the target that the connection names.
					controller.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
						.First(m => m.GetCustomAttribute<ActionAttribute>()?.Selector == (string)connection.Attribute("selector"))
						.Invoke(controller, new object[] { button });
				}
				else if (connection.Name == "segue" && controller.ShouldPerformSegue((string)connection.Attribute("identifier"), button))
				{
					PerformSegue(controller, connection, button);
				}
			}
		}

		internal void PerformSegue(NSViewController source, XElement segueElement, NSObject sender)
		{
			NSViewController destination = InstantiateController((string)segueElement.Attribute("destination"));
			NSStoryboardSegue segue = (NSStoryboardSegue)Create(segueElement, typeof(NSStoryboardSegue), (string)segueElement.Attribute("identifier"), source, destination);
			source.PrepareForSegue(segue, sender);
			segue.Perform();
		}

		// an instance of the element's custom class where it has one, else of the default type
		static object Create(XElement element, Type typeDefault, params object[] aArguments)
		{
			string strClass = (string)element.Attribute("customClass");
			Type typeCreated = strClass == null ? typeDefault : AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic)
				.SelectMany(LoadableTypes).First(t => t.GetCustomAttribute<RegisterAttribute>(false)?.Name == strClass);
			return Activator.CreateInstance(typeCreated, aArguments);
		}

		static IEnumerable<Type> LoadableTypes(Assembly assembly)
		{
			try
			{
				return assembly.GetTypes();
			}
			catch (ReflectionTypeLoadException ex)
			{
				return ex.Types.Where(t => t != null);
			}
		}
	}
}
