/*
 * Drives a step-by-step macOS wizard in which one controller class backs every storyboard scene:
 * it checks a web service for a newer build, imports a zipped CSV into a YHDPDataSet, shows error
 * or warning pages, and exports a zip. Each scene's view connects only some outlets, so
 * ViewDidLoad null-checks every outlet to decide which buttons to style and which HTML page to
 * load into the WKWebViews. The imported data set is kept in one field and handed to the next
 * scene's controller in PrepareForSegue, before that controller's view is loaded.
 * ShouldPerformSegue runs the import, export and version check, and then lets a segue proceed,
 * cancels it, or starts a different one. The project, organization, CoC and date fields are filled
 * by the Step 2 or error page builders and are later read by the export when there is at most one
 * project.
 */
using System;
using AppKit;
using Foundation;
using Supplemental_Report_Tool;
using System.Linq;
using WebKit;
using System.Net.Http;
using System.Net;

namespace SRTAPP2
{
    [Register("ViewController")]
    public partial class ViewController : NSViewController
    {
        /// <summary>
        /// The imported data set for the current run. PrepareForSegue copies this reference into
        /// the destination controller. LoadStep2Text, LoadErrorText, LoadWarningText and DoExport
        /// all dereference it, so the scenes that use them need it assigned before their view
        /// loads.
        /// </summary>
        private YHDPDataSet ydsYHDPDataRecords;
        /// <summary>
        /// Holds values taken from the first record of each collection by LoadStep2Text or
        /// LoadErrorText. DoExport reads them to build the single-project row. Its multi-project
        /// loop overwrites OrganizationCSV and ProjectCoCCSV with each project's lookups, so those
        /// fields hold the last project's values afterwards.
        /// </summary>
        string ProjectCSV;
        string ProjectTypeCSV;
        /// <summary>
        /// Used only for display in the summary lists; it is never written to the exported text.
        /// </summary>
        string ProjectTypeLongName;
        string OrganizationCSV;
        string ReportStartDateCSV;
        string ReportEndDateCSV;
        string ProjectCoCCSV;
        /// <summary>
        /// Written as the last quoted column of every project row that DoExport builds.
        /// </summary>
        string YHDPVersionCSV = "03/29/2026";
        /// <summary>
        /// Compared against the integer returned by the version service in ShouldPerformSegue. Only
        /// a strictly larger service value sends the user to the update scene.
        /// </summary>
        int intMacVersionCheck = 3020;

        /// <summary>
        /// Called by the runtime with the native handle when the storyboard creates a scene backed
        /// by this class. All setup waits for ViewDidLoad, where the outlets are available.
        /// </summary>
        public ViewController(IntPtr handle) : base(handle)
        {
        }

        /// <summary>
        /// Shows a blocking informational alert. The message goes in the informative text and the
        /// title in the alert's main message line; the title defaults to "Message Box".
        /// </summary>
        private void MessageBox(String strMessageText, String strTitleText = "Message Box")
        {
            var msgBox = new NSAlert() { AlertStyle = NSAlertStyle.Informational, InformativeText = strMessageText, MessageText = strTitleText };
            msgBox.RunModal();
        }

        //this code will run before a segue is performed and will allow us to pass data
        public override void PrepareForSegue(NSStoryboardSegue segue, NSObject sender)
        {
            // The base call runs first. The data handover below must happen before the
            // destination's view is touched.
            base.PrepareForSegue(segue, sender);
            try
            {
                // Every scene is backed by this same class, so the destination is cast to it to
                // reach its private data field.
                ViewController VC = segue.DestinationController as ViewController;
                // A data set exists only once DoImport has run; until then, the destination keeps
                // its own null field.
                if (ydsYHDPDataRecords != null)
                {
                    VC.ydsYHDPDataRecords = ydsYHDPDataRecords;
                }
                // Reading VC.View forces the destination's view to load, which runs ViewDidLoad
                // there. Because the data reference was assigned just above, the Step 2, error and
                // warning builders can already read it. The finish scene is skipped, so its frame
                // is not copied from this view.
                if (segue.Identifier != "MoveToFinish")
                {
                    VC.View.Frame = View.Frame;
                }
            }
            catch (Exception ex)
            {
                // An exception while handing over the data or sizing the view appears as an alert,
                // with the exception message as its title and a fixed body text. This method
                // cannot cancel the segue.
                var msgBox = new NSAlert() { AlertStyle = NSAlertStyle.Informational, InformativeText = "Error in prepare", MessageText = ex.Message };
                msgBox.RunModal();
            }
        }

        //this will be called before the segue is performed.
        public override bool ShouldPerformSegue(string identifier, NSObject sender)
        {
            // Returning false cancels the segue that was requested. Several cases below cancel it
            // and start a different segue with PerformSegue instead.
            switch (identifier)
            {
                //import the data, then go to export, error or warning
                case ("ImporttoExportSeque"):
                    // DoImport shows the file panel and loads the data. It returns false when the
                    // user cancels or an exception occurs, which keeps the user on the current
                    // scene.
                    if (DoImport())
                    {
                        // Errors take priority over warnings, so a data set with both goes to the
                        // error scene. The requested segue is cancelled in either case because a
                        // different one has already been started.
                        if (ydsYHDPDataRecords.HasErrors || ydsYHDPDataRecords.HasWarnings)
                        {
                            if (ydsYHDPDataRecords.HasErrors)
                            {
                                PerformSegue("MoveToError", this);
                            }
                            else if (ydsYHDPDataRecords.HasWarnings)
                            {
                                PerformSegue("MoveToWarning", this);
                            }
                            return false;
                        }
                        else
                        {
                            // A clean import continues along the segue that was asked for.
                            return base.ShouldPerformSegue(identifier, sender);
                        }
                    }

                    else
                    {
                        return false;
                    }
                //progress to step 3 segue
                case ("MoveToFinish"):
                    // The finish scene is reached only after DoExport has written the zip.
                    // Cancelling the save panel keeps the user on the export step.
                    if (DoExport())
                    {
                        return base.ShouldPerformSegue(identifier, sender);
                    }
                    else
                    {
                        return false;
                    }
                //check for a newer version before showing step 1
                case ("ShowStep1"):
                    // The request is awaited synchronously on the thread that asks about the
                    // segue, so a slow reply delays the first scene.
                    try
                    {
                        var client = new HttpClient();
                        // The SRT_VERSION_SERVICE_URL environment variable can override the
                        // address; otherwise a built-in address is used.
                        var response = client.GetAsync(Environment.GetEnvironmentVariable("SRT_VERSION_SERVICE_URL") ?? "https://webservices.reportportal.example/services.asmx/GetLatestYHDPSRTversion").GetAwaiter().GetResult();
                        string strData = "";
                        // A non-success status leaves the body empty, which is handled like an
                        // empty reply below.
                        if (response.IsSuccessStatusCode)
                        {
                            strData = response.Content.ReadAsStringAsync().Result;
                        }
                        // An empty reply skips the comparison, so an unreachable or silent service
                        // never stops the user from reaching Step 1.
                        if (strData == null || String.IsNullOrEmpty(strData))
                        {
                            return base.ShouldPerformSegue(identifier, sender);
                        }

                        else
                        {
                            // The body must parse as an integer; anything else makes
                            // Convert.ToInt32 throw, and the catch below lets the segue proceed.
                            // For example, a reply of "3021" is greater than 3020, so the update
                            // scene opens. A reply of "3020" or lower shows Step 1.
                            int intSageRevisionNumber = Convert.ToInt32(strData);
                            if (intMacVersionCheck < intSageRevisionNumber)
                            {
                                PerformSegue("UpdateNeeded", this);
                                return false;
                            }
                            else
                            {
                                return base.ShouldPerformSegue(identifier, sender);
                            }
                        }
                    }
                    catch (Exception)
                    {
                        // Network failures and unparsable replies both fall through to showing
                        // Step 1.
                        return base.ShouldPerformSegue(identifier, sender);
                    }
                //generic, proceed
                default:
                    // Any other identifier proceeds with no checks.
                    return base.ShouldPerformSegue(identifier, sender);
            }
        }

        //this will happen after each time the page loads
        public override void ViewWillAppear()
        {
            // Only forwards to the base class. Scene content is built once in ViewDidLoad and is
            // not refreshed each time the view appears again.
            base.ViewWillAppear();
        }

        //this will happen after the window is loaded and all the controls are ready
        //We will use this to give the form a white background
        public override void ViewDidLoad()
        {
            //Color the background white
            this.View.WantsLayer = true;
            // Setting the layer color depends on WantsLayer having been switched on just above,
            // which gives the view a backing layer.
            View.Layer.BackgroundColor = NSColor.White.CGColor;
            //This is necessary to let the software run.   Do not remove it.
            base.ViewDidLoad();

            //Format the buttons and textboxes
            if (!(btnImport is null))
            {
                // Outlets are connected only in the scene that contains them, so each block runs
                // only where that control exists. The title is drawn in white Arial Bold 16 with a
                // background color behind the text.
                btnImport.AttributedTitle = new NSAttributedString("Import Hashed HMIS CSV", NSFont.FromFontName("Arial Bold", 16f),
                    NSColor.White, NSColor.FromDeviceRgba(83, 149, 54, 255), null, null, null, NSUnderlineStyle.None,
                    NSUnderlineStyle.None, null, 0f, null, null, false);
            }
            // The export title uses line breaks to stack its three lines, and it sets no
            // background color.
            if (!(btnExport is null))
            {
                btnExport.AttributedTitle = new NSAttributedString("Export YHDP\nSupplemental CSV\nfor Sage", NSFont.FromFontName("Arial Bold", 16f),
                    NSColor.White, null, null, null, null, NSUnderlineStyle.None,
                    NSUnderlineStyle.None, null, 0f, null, null, false);
            }
            // The cast to NSRoundedButton requires that this outlet be that button class in the
            // storyboard; any other class throws InvalidCastException here.
            if (!(btnErrorPrint is null))
            {
                btnErrorPrint.AttributedTitle = new NSAttributedString("Print Message", NSFont.FromFontName("Arial Bold", 16f),
                    NSColor.White, NSColor.FromDeviceRgba(51, 153, 255, 255), null, null, null, NSUnderlineStyle.None,
                    NSUnderlineStyle.None, null, 0f, null, null, false);
                ((NSRoundedButton)btnErrorPrint).SetBgColor = NSColor.FromDeviceRgba(51, 153, 255, 255);
            }
            if (!(btnOpen is null))
            {
                btnOpen.AttributedTitle = new NSAttributedString("Open the SRT App", NSFont.FromFontName("Arial Bold", 16f),
                    NSColor.White, NSColor.FromDeviceRgba(83, 149, 54, 255), null, null, null, NSUnderlineStyle.None,
                    NSUnderlineStyle.None, null, 0f, null, null, false);
            }

            // The HTML builders are triggered by their web view outlets in the same way.
            if (!(WvInstructions is null))
            {
                LoadStep1Text();
            }
            // LoadStep2Text dereferences ydsYHDPDataRecords, so this scene depends on
            // PrepareForSegue having passed the data set first.
            if (!(WvStep2 is null))
            {
                LoadStep2Text();
            }
            // LoadErrorText also needs the data set and fills the cached project fields that a
            // later export may read.
            if (!(WvErrorMiddle is null))
            {
                LoadErrorText();
            }
            if (!(btnErrorReturn is null))
            {
                btnErrorReturn.AttributedTitle = new NSAttributedString("Import New Hashed\nHMIS CSV", NSFont.FromFontName("Arial Bold", 16f),
                    NSColor.White, NSColor.FromDeviceRgba(112, 48, 160, 255), null, null, null, NSUnderlineStyle.None,
                    NSUnderlineStyle.None, null, 0f, null, null, false);
                ((NSRoundedButton)btnErrorReturn).SetBgColor = NSColor.FromDeviceRgba(112, 48, 160, 255);
            }
            if (!(btnStep2Return is null))
            {
                btnStep2Return.AttributedTitle = new NSAttributedString("Import New Hashed\nHMIS CSV", NSFont.FromFontName("Arial Bold", 16f),
                    NSColor.White, NSColor.FromDeviceRgba(112, 48, 160, 255), null, null, null, NSUnderlineStyle.None,
                    NSUnderlineStyle.None, null, 0f, null, null, false);
                ((NSRoundedButton)btnStep2Return).SetBgColor = NSColor.FromDeviceRgba(112, 48, 160, 255);
            }
            // LoadWarningText reads the data set's messages but leaves the cached project fields
            // as they were.
            if (!(WvWarnMiddle is null))
            {
                LoadWarningText();
            }
            if (!(btnWarnProceed is null))
            {
                btnWarnProceed.AttributedTitle = new NSAttributedString("Proceed to Export", NSFont.FromFontName("Arial Bold", 16f),
                    NSColor.White, NSColor.FromDeviceRgba(83, 149, 54, 255), null, null, null, NSUnderlineStyle.None,
                    NSUnderlineStyle.None, null, 0f, null, null, false);
            }
            if (!(btnWarnNew is null))
            {
                btnWarnNew.AttributedTitle = new NSAttributedString("Import New Hashed\nHMIS CSV", NSFont.FromFontName("Arial Bold", 16f),
                    NSColor.White, NSColor.FromDeviceRgba(112, 48, 160, 255), null, null, null, NSUnderlineStyle.None,
                    NSUnderlineStyle.None, null, 0f, null, null, false);
                ((NSRoundedButton)btnWarnNew).SetBgColor = NSColor.FromDeviceRgba(112, 48, 160, 255);
            }
            if (!(btnWarnPrint is null))
            {
                btnWarnPrint.AttributedTitle = new NSAttributedString("Print Message", NSFont.FromFontName("Arial Bold", 16f),
                    NSColor.White, NSColor.FromDeviceRgba(51, 153, 255, 255), null, null, null, NSUnderlineStyle.None,
                    NSUnderlineStyle.None, null, 0f, null, null, false);
                ((NSRoundedButton)btnWarnPrint).SetBgColor = NSColor.FromDeviceRgba(51, 153, 255, 255);
            }
            // The finish page is loaded from the visualize button's block instead of a check on
            // WvFinished, so it relies on both controls being in the same scene.
            if (!(btnVisualize is null))
            {
                LoadFinishedText();
                btnVisualize.AttributedTitle = new NSAttributedString("Open Visualization Test Page", NSFont.FromFontName("Arial Bold", 16f),
                    NSColor.White, NSColor.FromDeviceRgba(51, 153, 255, 255), null, null, null, NSUnderlineStyle.None,
                    NSUnderlineStyle.None, null, 0f, null, null, false);
                ((NSRoundedButton)btnVisualize).SetBgColor = NSColor.FromDeviceRgba(51, 153, 255, 255);
            }
            // Likewise, LoadUpdateText runs only in a scene that has btnDownloadUpdate, and it
            // writes into WvUpdateText.
            if (!(btnDownloadUpdate is null))
            {
                LoadUpdateText();
                btnDownloadUpdate.AttributedTitle = new NSAttributedString("Go to Download Page", NSFont.FromFontName("Arial Bold", 16f), NSColor.White, NSColor.FromDeviceRgba(51, 153, 255, 255), null, null, null, NSUnderlineStyle.None, NSUnderlineStyle.None, null, 0f, null, null, false);
                ((NSRoundedButton)btnDownloadUpdate).SetBgColor = NSColor.FromDeviceRgba(51, 153, 255, 255);
            }
        }

        /// <summary>
        /// Forwards both get and set to the base class with no extra behaviour.
        /// </summary>
        public override NSObject RepresentedObject
        {
            get
            {
                return base.RepresentedObject;
            }
            set
            {
                base.RepresentedObject = value;
            }
        }

        /// <summary>
        /// Lets the user pick one zip file, loads it into a fresh data set, runs the calculation
        /// step and reports the outcome in an alert. Returns true whenever a file was chosen and
        /// processed without an exception, even if the data set recorded errors. ShouldPerformSegue
        /// then uses HasErrors and HasWarnings to pick the next scene.
        /// </summary>
        public bool DoImport()
        {
            try
            {
                // A new data set replaces any earlier one before the panel opens, so cancelling
                // still discards a previous import.
                ydsYHDPDataRecords = new YHDPDataSet();
                NSOpenPanel open = NSOpenPanel.OpenPanel;
                open.Title = "Select file to process";
                open.CanChooseFiles = true;
                open.CanChooseDirectories = false;
                open.AllowsMultipleSelection = false;
                // Only .zip files can be selected; directories and multiple selection are turned
                // off above.
                open.AllowedFileTypes = new string[] { "zip" };
                nint result = open.RunModal();
                // RunModal blocks until the panel closes. Any response other than OK, such as
                // Cancel, falls through to return false.
                if (result == (int)NSModalResponse.OK)
                {
                    NSUrl url = open.Url;
                    if (url != null)
                    {
                        string path = url.Path;
                        // LoadData receives the new data set and returns the one to keep, which
                        // replaces the field.
                        ydsYHDPDataRecords = ydsYHDPDataRecords.LoadData(path, ydsYHDPDataRecords);
                        if (ydsYHDPDataRecords.HasErrors == false)
                        {
                            // testCalc runs only when loading reported no errors. HasErrors is
                            // read a second time afterwards, so the alert reflects the state after
                            // the calculation.
                            ydsYHDPDataRecords.testCalc();
                            if (ydsYHDPDataRecords.HasErrors == false)
                            {
                                var msgBox = new NSAlert() { AlertStyle = NSAlertStyle.Informational, InformativeText = "Data Imported Successfully", MessageText = "Process Complete" };
                                msgBox.RunModal();
                            }
                            else
                            {
                                var msgBox = new NSAlert() { AlertStyle = NSAlertStyle.Informational, InformativeText = "Data Import has encountered errors", MessageText = "Error" };
                                msgBox.RunModal();
                            }
                        }
                        else
                        {
                            var msgBox = new NSAlert() { AlertStyle = NSAlertStyle.Informational, InformativeText = "Data Import has encountered errors", MessageText = "Error" };
                            msgBox.RunModal();
                        }
                        // Reached whether or not the data had errors. The alert tells the user
                        // about the outcome, and the return value only signals that a file was
                        // processed.
                        return true;
                    }
                    else
                        return false;
                }
                return false;
            }
            catch (Exception ex)
            {
                // Exceptions from the panel, loading or calculation are shown with their message,
                // and false cancels the segue.
                var msgBox = new NSAlert() { AlertStyle = NSAlertStyle.Informational, InformativeText = ex.Message, MessageText = "Error" };
                msgBox.RunModal();
                return false;
            }
        }

        /// <summary>
        /// Asks for a save location, builds the project CSV text, and passes it with the data set's
        /// CSVFilesSummery and CSVFilesRHYElements to FileWorker.WriteZipWithStream. Returns false
        /// only when the save panel is not confirmed. It has no catch, so an exception while
        /// building or writing reaches ShouldPerformSegue.
        /// </summary>
        public bool DoExport()
        {
            NSSavePanel save = new NSSavePanel();
            save.Title = "Select location to save output";
            save.AllowedFileTypes = new string[] { "zip" };
            // This local string shadows the ProjectCSV field. The single-project branch reads the
            // field explicitly through this.ProjectCSV.
            String ProjectCSV = "";
            nint nSaveResult = save.RunModal();
            if (nSaveResult == (int)NSModalResponse.OK)
            {
                var url = save.Url;
                var path = url.Path;
                //code for export
                if (ydsYHDPDataRecords.ProjectRecords.Count <= 1)
                {
                    // With zero or one project, a single row without a trailing newline is built
                    // from the cached fields set when the Step 2 or error page loaded. Quotes in
                    // the project and organization names are doubled for CSV; for example, Al "B"
                    // becomes "Al ""B""". The CoC, dates, type and version are quoted but not
                    // escaped.
                    ProjectCSV = "\"" + this.ProjectCSV.Replace("\"", "\"\"") + "\",\"" + OrganizationCSV.Replace("\"", "\"\"") + "\",\"" + ProjectCoCCSV + "\",\"" + ReportStartDateCSV + "\",\"" + ReportEndDateCSV + "\",\"" + ProjectTypeCSV + "\",\"" + YHDPVersionCSV + "\"";
                }
                else
                {
                    // With several projects, one newline-terminated row is written per project
                    // record, in collection order.
                    foreach (ProjectHMIS Project in ydsYHDPDataRecords.ProjectRecords)
                    {
                        // Each project's organization and CoC are looked up by ID, taking the
                        // first match. A missing match gives null, which concatenates as an empty
                        // string, and the ?. before Replace avoids calling it on null for the
                        // organization.
                        OrganizationCSV = ydsYHDPDataRecords.OrganizationRecords.Where(t => t.OrganizationID == Project.OrganizationID).FirstOrDefault()?.OrganizationName;
                        ProjectCoCCSV = ydsYHDPDataRecords.ProjectCoCRecords.Where(t => t.ProjectID == Project.ProjectID).FirstOrDefault()?.CoCCode;
                        // Unlike the single-project row, this one uses each record's own name and
                        // project type, while the reporting dates still come from the cached first
                        // export record.
                        ProjectCSV = ProjectCSV + "\"" + Project.ProjectName.Replace("\"", "\"\"") + "\",\"" + OrganizationCSV?.Replace("\"", "\"\"") + "\",\"" + ProjectCoCCSV + "\",\"" + ReportStartDateCSV + "\",\"" + ReportEndDateCSV + "\",\"" + Project.ProjectType + "\",\"" + YHDPVersionCSV + "\"\n";
                    }
                }
                // The zip is written only after the user has confirmed a path, and the success
                // alert follows the write.
                FileWorker.WriteZipWithStream(path, ydsYHDPDataRecords.CSVFilesSummery, ydsYHDPDataRecords.CSVFilesRHYElements, ProjectCSV);
                var msgBox = new NSAlert() { AlertStyle = NSAlertStyle.Informational, InformativeText = "Export Report Finished", MessageText = "Process Complete" };
                msgBox.RunModal();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Prints the contents of the error message web view. Fit pagination on both axes scales
        /// the content to fit the page, with 5-point margins and no centering. The print and
        /// progress panels are shown, and the operation runs as a sheet on this view's window, with
        /// this controller as the target of the completion selector.
        /// </summary>
        [Action("ErrorPrint:")]
        private void ErrorPrint(NSButton sender)
        {
            NSPrintInfo printInfo = new NSPrintInfo();
            printInfo.HorizontalPagination = NSPrintingPaginationMode.Fit;
            printInfo.VerticalPagination = NSPrintingPaginationMode.Fit;
            printInfo.VerticallyCentered = false;
            printInfo.HorizontallyCentered = false;
            printInfo.LeftMargin = 5;
            printInfo.RightMargin = 5;
            printInfo.TopMargin = 5;
            printInfo.BottomMargin = 5;
            NSPrintOperation op = WvErrorMiddle.GetPrintOperation(printInfo);
            op.ShowsPrintPanel = true;
            op.ShowsProgressPanel = true;
            op.RunOperationModal(View.Window, this, new ObjCRuntime.Selector("printOperationDidRun:success:contextInfo:"), IntPtr.Zero);
        }

        /// <summary>
        /// Opens a fixed test page in the default browser. No imported data is sent; the query
        /// string is part of the built-in address.
        /// </summary>
        [Action("OpenVisualizer:")]
        private void OpenVisualizer(NSButton sender)
        {
            // The address is built from a literal, so changing the page means editing this string.
            NSUrl url = new NSUrl("https://tup.reportportal.example/us/csvtest.aspx?uc=YHDP+SRT&fy=2026");
            NSWorkspace.SharedWorkspace.OpenUrl(url);
        }

        public void LoadErrorText()
        {
            // All cached fields are reset to empty first, so values from an earlier import cannot
            // remain when the new data set has fewer records. Each field then takes index 0 of its
            // collection only.
            ProjectCSV = "";
            ProjectTypeCSV = "";
            ProjectTypeLongName = "";
            OrganizationCSV = "";
            ProjectCoCCSV = "";
            ReportStartDateCSV = "";
            ReportEndDateCSV = "";
            if (ydsYHDPDataRecords.ProjectRecords.Count > 0)
            {
                ProjectCSV = ydsYHDPDataRecords.ProjectRecords[0].ProjectName;
                ProjectTypeCSV = ydsYHDPDataRecords.ProjectRecords[0].ProjectType;
                ProjectTypeLongName = ydsYHDPDataRecords.ProjectRecords[0].strProjectTypeLongName();
            }
            if (ydsYHDPDataRecords.ProjectCoCRecords.Count > 0)
                ProjectCoCCSV = ydsYHDPDataRecords.ProjectCoCRecords[0].CoCCode;
            if (ydsYHDPDataRecords.OrganizationRecords.Count > 0)
            {
                OrganizationCSV = ydsYHDPDataRecords.OrganizationRecords[0].OrganizationName;
            }
            if (ydsYHDPDataRecords.ExportRecords.Count > 0)
            {
                ReportStartDateCSV = ydsYHDPDataRecords.ExportRecords[0].ExportStartDate;
                ReportEndDateCSV = ydsYHDPDataRecords.ExportRecords[0].ExportEndDate;
            }

            //code to style the error heading
            string strErrorTopInstructions = "";
            //Err instructions
            strErrorTopInstructions = "<!DOCTYPE html><html lang='en' xmlns='http://www.w3.org/1999/xhtml'><head><meta charset='utf-8' /><title></title></head><body style='font-family:Arial;font-size:medium;'>" +
                                "<h1 style=font-size:large;color:red;text-align:center;'>ERROR: HMIS CSV CONTAINS ERRORS AND CANNOT BE PROCESSED</h1></body></html>";

            //code to style the Error text
            string strErrorMiddleInstructions = "";
            //Start of Instructions
            strErrorMiddleInstructions = "<!DOCTYPE html><html lang='en' xmlns='http://www.w3.org/1999/xhtml'><head><meta charset='utf-8' /><title></title></head><body style='font-family:Arial;'>" +
                "<div style='bprder:sold 2px #FFFF0000; padding: 5px;'>";
            // ErrorMessages is inserted as is, so any markup it contains renders as HTML. The
            // summary values below are HTML-encoded instead, so an organization named A & B shows
            // literally.
            strErrorMiddleInstructions += ydsYHDPDataRecords.ErrorMessages;
            strErrorMiddleInstructions += "</div></body></html>";

            //code to style the Error text
            string strErrorBottomInstructions = "";
            //Start of Instructions
            strErrorBottomInstructions = "<!DOCTYPE html><html lang='en' xmlns='http://www.w3.org/1999/xhtml'><body style='font-family:Arial;font-size:medium;' scroll='auto'>" +
                "<p><ul style='list-style-type:none'>" +
                                                 "<li>Project: " + WebUtility.HtmlEncode(ProjectCSV) + "</li>" +
                                                 "<li>Organization: " + WebUtility.HtmlEncode(OrganizationCSV) + "</li>" +
                                                 "<li>Project Type: " + WebUtility.HtmlEncode(ProjectTypeLongName) + "</li>" +
                                                 "<li>Reporting Period: " + WebUtility.HtmlEncode(ReportStartDateCSV) + " - " + WebUtility.HtmlEncode(ReportEndDateCSV) + "</li>" +
                                                 "<li>CoC Code: " + WebUtility.HtmlEncode(ProjectCoCCSV) + "</li>" +
                                                 "<li>Total Youth: " + ydsYHDPDataRecords.TotalYouth.ToString() + "</li>" +

                                                 "</ul></p>" +
                                                 "<p>If you believe you have imported the wrong file, click \"<b><span style='color:#7030A0;'>Import New Hashed HMIS CSV</span></b>\" to begin again.</p>" +
                                                 "<p>The \"Print Message\" Button will allow you to print the message in the red box above to your printer or PDF to share with others</p>" +
                "</body></html>";

            //load the HTML text
            WvErrorTop.LoadHtmlString(strErrorTopInstructions, null);
            WvErrorTop.NavigationDelegate = new MyWebDelegate();
            // This middle view holds the text that ErrorPrint sends to the printer.
            WvErrorMiddle.LoadHtmlString(strErrorMiddleInstructions, null);
            WvErrorMiddle.NavigationDelegate = new MyWebDelegate();
            WvErrorBottom.LoadHtmlString(strErrorBottomInstructions, null);
            WvErrorBottom.NavigationDelegate = new MyWebDelegate();
            //set the border
            WvErrorMiddle.Layer.BorderWidth = 2;
            // The red border is drawn on the web view's layer around the message area, not by the
            // HTML inside it.
            WvErrorMiddle.Layer.BorderColor = NSColor.Red.CGColor;
        }

        //this will produce the warning text
        public void LoadWarningText()
        {
            //code to style the warn instructions
            string strWarnTopInstructions = "";
            //Warn instructions
            strWarnTopInstructions = "<!DOCTYPE html><html lang='en' xmlns='http://www.w3.org/1999/xhtml'><head><meta charset='utf-8' /><title></title></head><body style='font-family:Arial;font-size:medium;' scroll='no'>" +
                                "<h1 style=font-size:large;color:#7030A0;text-align:center;'>WARNING: Some expected data is missing, review before proceeding</h1></body></html>";
            //code to style the warning text
            string strWarnMiddleInstructions = "";
            //Start of Instructions
            strWarnMiddleInstructions = "<!DOCTYPE html><html lang='en' xmlns='http://www.w3.org/1999/xhtml'><head><meta charset='utf-8' /><title></title></head><body style='font-family:Arial;'>";
            // Warnings are read from the same ErrorMessages property used for errors and inserted
            // without encoding. Unlike LoadErrorText, this method does not refresh the cached
            // project fields.
            strWarnMiddleInstructions += ydsYHDPDataRecords.ErrorMessages;
            strWarnMiddleInstructions += "</body></html>";

            //code to style the warn text
            string strWarnBottomInstructions = "";
            //Start of Instructions
            strWarnBottomInstructions = "<!DOCTYPE html><html lang='en' xmlns='http://www.w3.org/1999/xhtml'><head><meta charset='utf-8' /><title></title></head><body style='font-family:Arial;font-size:medium;' scroll='no'>" +
                "<p>" +
                                "If the warning(s) above is not applicable to your data, you can ignore the message and click \"<b><span style='color:#539536;'>Proceed to Export</span></b>\".  " +
                                "If you believe the missing information should be in HMIS, check that you generated the CSV on the correct project and that your reporting dates are correct.  After making the required " +
                                "corrections to the report settings or data, run a new HMIS CSV.  Click \"<b><span style='color:#7030A0;'>Import New Hashed HMIS CSV</span></b>\" to begin again." +
                "</p>" +
                "</body></html>";

            //code to style the warn text
            string strWarnPrintInstructions = "";
            //Start of Instructions
            strWarnPrintInstructions = "<!DOCTYPE html><html lang='en' xmlns='http://www.w3.org/1999/xhtml'><head><meta charset='utf-8' /><title></title></head><body style='font-family:Arial;font-size:medium;' scroll='no'>" +
                "<p>" +
                                "The \"<b><span style='color:#3399ff;'>Print Message</span></b>\" Button will allow you to print the message in the purple box above to your printer or PDF to assist you with any corrections" +
                "</p>" +
                "</body></html>";


            WvWarnTop.LoadHtmlString(strWarnTopInstructions, null);
            WvWarnTop.NavigationDelegate = new MyWebDelegate();
            WvWarnMiddle.LoadHtmlString(strWarnMiddleInstructions, null);
            WvWarnMiddle.NavigationDelegate = new MyWebDelegate();
            WvWarnMiddle.Layer.BorderWidth = 2;
            // The border uses the same color as the background of the "Import New Hashed HMIS CSV"
            // buttons.
            WvWarnMiddle.Layer.BorderColor = NSColor.FromDeviceRgba(112, 48, 160, 255).CGColor;
            WvWarnBottom.LoadHtmlString(strWarnBottomInstructions, null);
            WvWarnBottom.NavigationDelegate = new MyWebDelegate();
            // This view shows only the note about the Print Message button; the text that actually
            // gets printed is in WvWarnMiddle, through PrintClick.
            WvWarnPrint.LoadHtmlString(strWarnPrintInstructions, null);
            WvWarnPrint.NavigationDelegate = new MyWebDelegate();
        }

        //this will produce the Step 1 text
        public void LoadStep1Text()
        {
            //code to style the step 1 text
            string strStep1Instructions = "";
            //Start of Instructions
            strStep1Instructions = "<!DOCTYPE html><html lang='en' xmlns='http://www.w3.org/1999/xhtml'><head><meta charset='utf-8' /><title></title></head><body style='font-family:Arial;font-size:medium;' scroll='auto'>" +
                            "<h1 style='font-size:large;color:#539536;'>Step 1 - Importing the Hashed HMIS CSV</h1>" +
                            "<div style='border:solid 2px #7030A0; padding: 5px;'><p>The SRT App uses the <b>Hashed HMIS CSV</b> which is an output of data about the clients in an unidentified format from the HMIS.  The client's first, middle, last name, " +
                            "and Social Security Number are replaced with unidentifiable markings.  The Hashed HMIS export, somethimes called the RHY or RHYHMIS  " +
                            "export is used by the SRT App.  If you cannot find this \"report\" in your HMIS, it may need to be generated and provided to you by your HMIS Lead Agency or System Administrator.</p></div>" +
                            "<p><ul style='list-style-type:none'>" +
                                " <li>1) Run the Hashed HMIS CSV for your HMIS or comparable database for the same date range as your reporting period.  This should provide data on the same number of clients that you will report on in the APR CSV upload in Q27a.</li>" +
                                "<li>2) Download and save the Hashed CSV to your local machine.  It should be a .zip file containing the full Hashed HMIS CSV.  Write down the location where you have saved the file.  If your file downloads and is not zipped, you can follow these instructions to zip the file (<a href='https://support.apple.com/guide/mac-help/zip-and-unzip-files-and-folders-on-mac-mchlp2528/mac'>macOS</a> or <a href='https://support.microsoft.com/en-us/windows/zip-and-unzip-files-8d28fa72-f2f9-712f-67df-f80cf89fd4e5'>Windows</a>).</li>" +
                                "<li>3) Click the <span style='color:#539536'><b>\"Import Hashed HMIS CSV\"</b></span> button.  A file navigation window will pop up.</li>" +
                                "<li>4) Navigate to the location where you saved your Hashed HMIS CSV zip file and select that file.  Double click on it or click the \"Open\" button.</li>" +
                                "<li>5) The SRT App will then read and process your Hashed HMIS CSV, this may take several minutes.  When it has finished, it will alert you.</li>" +
                                "</ul>" +
                                "<b><span style='color:red;'>Troubleshooting:</span></b> If you require further assistance, please submit an <a href='https://www.hudexchange.info/program-support/my-question/'>AAQ via the HUD Exchange</a> indicating your question is related to Sage in Step 2.&nbsp" +
                                "</p>" +

                "</body></html>";

            //load the HTML text
            WvInstructions.LoadHtmlString(strStep1Instructions, null);
            // The Step 1 page uses nothing from the data set, so it can be built while
            // ydsYHDPDataRecords is still null.
            WvInstructions.NavigationDelegate = new MyWebDelegate();
        }

        //this will produce the Step 2 text
        public void LoadStep2Text()
        {
            // Resets and refills the same cached fields as LoadErrorText. With two projects, only
            // the first project's name and type appear on this page, while DoExport writes one row
            // for each project.
            ProjectCSV = "";
            ProjectTypeCSV = "";
            ProjectTypeLongName = "";
            OrganizationCSV = "";
            ProjectCoCCSV = "";
            ReportStartDateCSV = "";
            ReportEndDateCSV = "";

            // Each collection is checked for at least one record before index 0 is read, so an
            // empty collection leaves its field empty.
            if (ydsYHDPDataRecords.ProjectRecords.Count > 0)
            {
                ProjectCSV = ydsYHDPDataRecords.ProjectRecords[0].ProjectName;
                ProjectTypeCSV = ydsYHDPDataRecords.ProjectRecords[0].ProjectType;
                ProjectTypeLongName = ydsYHDPDataRecords.ProjectRecords[0].strProjectTypeLongName();
            }
            if (ydsYHDPDataRecords.ProjectCoCRecords.Count > 0)
                ProjectCoCCSV = ydsYHDPDataRecords.ProjectCoCRecords[0].CoCCode;
            if (ydsYHDPDataRecords.OrganizationRecords.Count > 0)
            {
                OrganizationCSV = ydsYHDPDataRecords.OrganizationRecords[0].OrganizationName;
            }
            if (ydsYHDPDataRecords.ExportRecords.Count > 0)
            {
                ReportStartDateCSV = ydsYHDPDataRecords.ExportRecords[0].ExportStartDate;
                ReportEndDateCSV = ydsYHDPDataRecords.ExportRecords[0].ExportEndDate;
            }
            //code to style the step 2 text
            string strStep2Instructions = "";
            //Start of Instructions
            strStep2Instructions = "<!DOCTYPE html><html lang='en' xmlns='http://www.w3.org/1999/xhtml'><head><meta charset='utf-8' /><title></title></head><body style='font-family:Arial;font-size:medium;'><h1 style='font-size:large;color:#539536;'>Step 2- Generating a Supplemental CSV for upload to Sage</h1>" +
                                        "<p><ul style='list-style-type:none'>" +
                                    "<li>Project: " + WebUtility.HtmlEncode(ProjectCSV) + "</li>" +
                                    "<li>Organization: " + WebUtility.HtmlEncode(OrganizationCSV) + "</li>" +
                                    "<li>Project Type: " + WebUtility.HtmlEncode(ProjectTypeLongName) + "</li>" +
                                    "<li>Reporting Period: " + WebUtility.HtmlEncode(ReportStartDateCSV) + " - " + WebUtility.HtmlEncode(ReportEndDateCSV) + "</li>" +
                                    "<li>CoC Code: " + WebUtility.HtmlEncode(ProjectCoCCSV) + "</li>" +
                                    "<li>Total Youth: " + ydsYHDPDataRecords.TotalYouth.ToString() + "</li>" +
                                    "</ul></p>" +
                                    "<p>2) Click the \"<b><span style='color:#539536;'>Export YHDP Supplemental CSV for Sage.</span></b>\" this will open a file navigation window.<br/>" +
                                    "3) Select the destination for your Supplemental CSV for Sage.  Write down the location where you will save the exported YHDP Supplemental CSV for Sage.  Save the file<br/>" +
                                    "4) The app will now construct the YHDP Supplemental CSV zip file.  It will alert you when it has finished with the notification \"Export Report Finished\" and will redirect you to the closing screen</p>" +
                "</body></html>";

            //load the HTML text
            WvStep2.LoadHtmlString(strStep2Instructions, null);
            // Step 2 must have the data set by the time ViewDidLoad runs, since TotalYouth is read
            // while building the page above.
            WvStep2.NavigationDelegate = new MyWebDelegate();
        }

        //this will produce the Finished text
        public void LoadFinishedText()
        {
            //code to style the exit text
            string strFinishedInstructions = "";
            //Start of Instructions
            strFinishedInstructions = "<!DOCTYPE html><html lang='en' xmlns='http://www.w3.org/1999/xhtml'><head><meta charset='utf-8' /><title></title></head><body style='font-family:Arial;font-size:medium;'>" +
                            "<p style='text-align:center;'>Your Export is now ready for upload to Sage.  Upload the YHDP Supplemental CSV for Sage using the link on the Submission launchpad called " +
                "\"YHDP - Supplemental CSV Upload\" " +
                                "The file will be saved in the location you selected</p>" +
                            "<p style='text-align:center;fontsize:large;color:#7030A0;'><b>Thank you for using the YHDP Supplemental Reporting Tool Application!</b></p>" +
                            "<p style='text-align:center;'>If you would like to visualize your data before uploading it to your report in Sage, you can click the button below to be directed to a test site to view the visualizations.</p>" +

            "</body></html>";
            //load the HTML text
            WvFinished.LoadHtmlString(strFinishedInstructions, null);
            // The finish page is static text and does not read the data set.
            WvFinished.NavigationDelegate = new MyWebDelegate();
        }

        //this will produce the Update text
        public void LoadUpdateText()
        {
            //code to style the update text
            string strUpdateInstructions = "";
            //Start of Instructions
            strUpdateInstructions = "<!DOCTYPE html><html lang='en' xmlns='http://www.w3.org/1999/xhtml'><head><meta charset='utf-8' /><title></title></head><body style='font-family:Arial;font-size:medium;'>" +
                            "<p style='text-align:center;'>There is a newer version of the YHDP SRT App available.  You must have the current version of the application in order for Sage to accept your upload.</p>" +
                            "<p style='text-align:center;fontsize:large;color:#7030A0;'>Please click the button below to download the newest update. </p>" +
                            "<p style='text-align:center;'>Sage may require you to log in to have access to the download page. The application will close after directing you to the download page.</p>" +
"<p><span style:'font-size:small;'><b><span style='color:red;'>Troubleshooting:</span></b> If you require further assistance, please submit an <a href='https://www.hudexchange.info/program-support/my-question/'>AAQ via the HUD Exchange</a> indicating your question is related to Sage in Step 2.&nbsp</span></p>" +
            "</body></html>";
            //load the HTML text
            WvUpdateText.LoadHtmlString(strUpdateInstructions, null);
            // The update page is static text; it is shown only after the version check found a
            // larger service number.
            WvUpdateText.NavigationDelegate = new MyWebDelegate();
        }

        [Action("DownloadUpdateClose:")]
        private void DownloadUpdateClose(NSButton sender)
        {
            //Open the download page
            NSUrl url = new NSUrl("https://www.reportportal.example/secure/YHDPSRT.aspx");
            // The page is handed to the default browser before the app is asked to terminate, so
            // the user ends up on the download page after the window closes.
            NSWorkspace.SharedWorkspace.OpenUrl(url);
            //Close the App
            NSApplication.SharedApplication.Terminate(this);
        }

        /// <summary>
        /// Uses the same print settings and sheet presentation as ErrorPrint, but applies them to
        /// the warning message view.
        /// </summary>
        [Action("PrintClick:")]
        private void PrintClick(NSButton sender)
        {
            NSPrintInfo printInfo = new NSPrintInfo();
            printInfo.HorizontalPagination = NSPrintingPaginationMode.Fit;
            printInfo.VerticalPagination = NSPrintingPaginationMode.Fit;
            printInfo.VerticallyCentered = false;
            printInfo.HorizontallyCentered = false;
            printInfo.LeftMargin = 5;
            printInfo.RightMargin = 5;
            printInfo.TopMargin = 5;
            printInfo.BottomMargin = 5;
            NSPrintOperation op = WvWarnMiddle.GetPrintOperation(printInfo);
            op.ShowsPrintPanel = true;
            op.ShowsProgressPanel = true;
            op.RunOperationModal(View.Window, this, new ObjCRuntime.Selector("printOperationDidRun:success:contextInfo:"), IntPtr.Zero);
        }

    }
}
