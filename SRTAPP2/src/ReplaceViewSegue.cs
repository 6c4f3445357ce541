/*
 * A storyboard segue that puts the destination controller into the source's window as its content
 * and then detaches the source from its parent. Any error is shown to the user in an alert instead
 * of being thrown.
 */
using AppKit;
using Foundation;
using System;
using System.Linq;

namespace SRTAPP2 {
    [Register("ReplaceViewSegue")]
    public class ReplaceViewSegue : NSStoryboardSegue {
        public ReplaceViewSegue() : base() {
        }

        public ReplaceViewSegue(string identifier, NSObject sourceController, NSObject destinationController) : base(identifier, sourceController, destinationController) {
        }

        public ReplaceViewSegue(IntPtr handle) : base(handle) {
        }

        public ReplaceViewSegue(NSObjectFlag x) : base(x) {
        }

        public override void Perform() {

            try {                
                // Either cast gives null for an object that is not an NSViewController, so the
                // following lines throw and end in the catch.
                NSViewController source = SourceController as NSViewController;
                NSViewController destination = DestinationController as NSViewController;

                // Set previous view controler to new view controller 
                source.View.Window.ContentViewController = destination;
                // remove source view controller from its parent
                source.RemoveFromParentViewController();

            } catch (Exception ex) {
                // The exception's message is the alert's headline, and the fixed text is the
                // detail line.
                NSAlert alert = new NSAlert {
                    AlertStyle = NSAlertStyle.Informational,
                    InformativeText = "Error in perform seque",
                    MessageText = ex.Message
                };
                // RunModal blocks until the user closes the alert.
                alert.RunModal();
            }
        }
    }
}
