/*
 * Draws a layer-backed button whose background follows its highlighted and enabled state, with a
 * fixed title colour and rounded corners reapplied on every draw. Every constructor runs the same
 * setup, so the layer exists before drawing.
 */
using AppKit;
using Foundation;
using System;
using System.Linq;
using CoreAnimation;
using CoreGraphics;

namespace SRTAPP2 {
	/// <summary>
	/// A custom rounded NS Button
	/// </summary>
	[Register("NSRoundedButton")]
    public partial class NSRoundedButton : NSButton {

        private NSColor bgColor = NSColor.FromDeviceRgba(83, 149, 54, 255);
        private NSColor SelectedColor = NSColor.FromDeviceRgba(112, 48, 160, 255);
        private NSColor DisabledColor = NSColor.LightGray;
        private NSColor foreColor = NSColor.White;
        private float cornerRadius = 30;

        public NSRoundedButton() {
            Initialize();
        }

		// Called when created from unmanaged code
		public NSRoundedButton (IntPtr handle) : base (handle)
		{
            Initialize();
		}
		
		// Called when created with a frame
		[Export ("initWithFrame:")]
		public NSRoundedButton (CoreGraphics.CGRect frameRect) : base (frameRect)
		{
            Initialize();
		}

        /// <summary>
        /// Turning on the layer is what gives configure and SetBgColor a Layer to use, and the
        /// redraw policy makes DrawRect run again after a display request.
        /// </summary>
        void Initialize() {
            WantsLayer = true;
            LayerContentsRedrawPolicy = NSViewLayerContentsRedrawPolicy.OnSetNeedsDisplay;
        }

        public override void DrawRect(CGRect dirtyRect) {
            base.DrawRect(dirtyRect);
            configure();
        }

        void configure() {
            
            if (!Highlighted) {
                Layer.BackgroundColor = bgColor.CGColor;
            } else {
                Layer.BackgroundColor = SelectedColor.CGColor;
            }

            // This check comes last, so a disabled button shows the disabled colour even while it
            // is highlighted.
            if (!Enabled) {
                Layer.BackgroundColor = DisabledColor.CGColor;
            }
            this.AttributedTitle = new NSAttributedString(this.Title, foregroundColor: foreColor);
			this.Layer.CornerRadius = cornerRadius;
        }

        public NSColor SetBgColor {
            // Storing the colour in bgColor keeps the next draw from switching the background back
            // to the old colour.
            set {
                bgColor = value;
                Layer.BackgroundColor = value.CGColor;
            }
        }

    }
} 
