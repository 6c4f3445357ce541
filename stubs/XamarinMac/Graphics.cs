// Stand-in of Xamarin.Mac's CoreGraphics, CoreAnimation and ObjCRuntime namespaces: only what SRTAPP2 calls; nothing is drawn in text mode.
namespace CoreGraphics
{
	public struct CGRect
	{
	}

	public class CGColor
	{
	}
}

namespace CoreAnimation
{
	public class CALayer
	{
		public CoreGraphics.CGColor BackgroundColor { get; set; }
		public CoreGraphics.CGColor BorderColor { get; set; }
		public float BorderWidth { get; set; }
		public float CornerRadius { get; set; }
	}
}

namespace ObjCRuntime
{
	public class Selector
	{
		public Selector(string name) { Name = name; }
		public string Name { get; }
	}
}
