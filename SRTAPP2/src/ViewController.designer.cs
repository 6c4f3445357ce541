using Foundation;

namespace SRTAPP2
{
    partial class ViewController
    {
        [Outlet]
        AppKit.NSButton btnDownloadUpdate { get; set; }

        [Outlet]
        AppKit.NSButton btnErrorPrint { get; set; }

        [Outlet]
        AppKit.NSButton btnErrorReturn { get; set; }

        [Outlet]
        AppKit.NSButton btnExport { get; set; }

        [Outlet]
        AppKit.NSButton btnImport { get; set; }

        [Outlet]
        AppKit.NSButton btnOpen { get; set; }

        [Outlet]
        AppKit.NSButton btnStep2Return { get; set; }

        [Outlet]
        AppKit.NSButton btnVisualize { get; set; }

        [Outlet]
        AppKit.NSButton btnWarnNew { get; set; }

        [Outlet]
        AppKit.NSButton btnWarnPrint { get; set; }

        [Outlet]
        AppKit.NSButton btnWarnProceed { get; set; }

        [Outlet]
        WebKit.WKWebView WvErrorBottom { get; set; }

        [Outlet]
        WebKit.WKWebView WvErrorMiddle { get; set; }

        [Outlet]
        WebKit.WKWebView WvErrorTop { get; set; }

        [Outlet]
        WebKit.WKWebView WvFinished { get; set; }

        [Outlet]
        WebKit.WKWebView WvInstructions { get; set; }

        [Outlet]
        WebKit.WKWebView WvStep2 { get; set; }

        [Outlet]
        WebKit.WKWebView WvUpdateText { get; set; }

        [Outlet]
        WebKit.WKWebView WvWarnBottom { get; set; }

        [Outlet]
        WebKit.WKWebView WvWarnMiddle { get; set; }

        [Outlet]
        WebKit.WKWebView WvWarnPrint { get; set; }

        [Outlet]
        WebKit.WKWebView WvWarnTop { get; set; }

        void ReleaseDesignerOutlets()
        {
            if (btnErrorPrint != null)
            {
                btnErrorPrint.Dispose();
                btnErrorPrint = null;
            }

            if (btnErrorReturn != null)
            {
                btnErrorReturn.Dispose();
                btnErrorReturn = null;
            }

            if (btnExport != null)
            {
                btnExport.Dispose();
                btnExport = null;
            }

            if (btnImport != null)
            {
                btnImport.Dispose();
                btnImport = null;
            }

            if (btnOpen != null)
            {
                btnOpen.Dispose();
                btnOpen = null;
            }

            if (btnStep2Return != null)
            {
                btnStep2Return.Dispose();
                btnStep2Return = null;
            }

            if (btnVisualize != null)
            {
                btnVisualize.Dispose();
                btnVisualize = null;
            }

            if (btnWarnNew != null)
            {
                btnWarnNew.Dispose();
                btnWarnNew = null;
            }

            if (btnWarnPrint != null)
            {
                btnWarnPrint.Dispose();
                btnWarnPrint = null;
            }

            if (btnWarnProceed != null)
            {
                btnWarnProceed.Dispose();
                btnWarnProceed = null;
            }

            if (WvErrorBottom != null)
            {
                WvErrorBottom.Dispose();
                WvErrorBottom = null;
            }

            if (WvErrorMiddle != null)
            {
                WvErrorMiddle.Dispose();
                WvErrorMiddle = null;
            }

            if (WvErrorTop != null)
            {
                WvErrorTop.Dispose();
                WvErrorTop = null;
            }

            if (WvFinished != null)
            {
                WvFinished.Dispose();
                WvFinished = null;
            }

            if (WvInstructions != null)
            {
                WvInstructions.Dispose();
                WvInstructions = null;
            }

            if (WvStep2 != null)
            {
                WvStep2.Dispose();
                WvStep2 = null;
            }

            if (WvWarnBottom != null)
            {
                WvWarnBottom.Dispose();
                WvWarnBottom = null;
            }

            if (WvWarnMiddle != null)
            {
                WvWarnMiddle.Dispose();
                WvWarnMiddle = null;
            }

            if (WvWarnPrint != null)
            {
                WvWarnPrint.Dispose();
                WvWarnPrint = null;
            }

            if (WvWarnTop != null)
            {
                WvWarnTop.Dispose();
                WvWarnTop = null;
            }

            if (WvUpdateText != null)
            {
                WvUpdateText.Dispose();
                WvUpdateText = null;
            }

            if (btnDownloadUpdate != null)
            {
                btnDownloadUpdate.Dispose();
                btnDownloadUpdate = null;
            }
        }
    }
}
