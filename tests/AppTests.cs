using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Sockets;
using SRTAPP2;
using Xunit;

namespace SRT.Tests
{
	// The app through its storyboard on the AppKit stand-in, as a person types at it
	public class AppTests
	{
		static readonly string strVersionPath = "/services.asmx/GetLatestYHDPSRTversion";

		static int FreePort()
		{
			TcpListener tcpListener = new TcpListener(IPAddress.Loopback, 0);
			tcpListener.Start();
			int intPort = ((IPEndPoint)tcpListener.LocalEndpoint).Port;
			tcpListener.Stop();
			return intPort;
		}

		// runs the program with these lines as its input, asking the version service at intVersionPort
		static string RunApp(int intVersionPort, params string[] astrInput)
		{
			TextReader trIn = Console.In;
			TextWriter twOut = Console.Out;
			StringWriter swOut = new StringWriter();
			Environment.SetEnvironmentVariable("SRT_VERSION_SERVICE_URL", "http://127.0.0.1:" + intVersionPort + strVersionPath);
			Console.SetIn(new StringReader(string.Join("\n", astrInput) + "\n"));
			Console.SetOut(swOut);
			try
			{
				typeof(ViewController).Assembly.EntryPoint.Invoke(null, new object[] { new string[0] });
			}
			finally
			{
				Console.SetIn(trIn);
				Console.SetOut(twOut);
				Environment.SetEnvironmentVariable("SRT_VERSION_SERVICE_URL", null);
			}
			return swOut.ToString();
		}

		[Fact]
		public void ImportThenExportWritesTheSupplementalZip()
		{
			string strHMISZip = new HMISZip().Client("P1", "2006-01-01", "White").Enrollment("E1", "P1", "2026-01-05", "H1", "1")
				.Exit("E1", "P1", "2026-03-01", "410").Add("YouthEducationStatus.csv", "Y1,E1,P1,2026-03-01,2,,,3").Write();
			string strExportZip = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".zip");

			// Open the SRT App, Import (the zip's path), Export (the export's path)
			string strOutput = RunApp(FreePort(), "1", "1", strHMISZip, "1", strExportZip);

			Assert.Contains("Data Imported Successfully", strOutput);
			Assert.Contains("Project: Youth TH\nOrganization: Youth Org\nProject Type: Transitional Housing\nReporting Period: 2025-10-01 - 2026-09-30\nCoC Code: XX-500\nTotal Youth: 1", strOutput);
			Assert.Contains("Export Report Finished", strOutput);
			Assert.Contains("1) Open Visualization Test Page", strOutput);
			Assert.Equal("\"Youth TH\",\"Youth Org\",\"XX-500\",\"2025-10-01\",\"2026-09-30\",\"2\",\"03/29/2026\"", ProjectCSV(strExportZip));
		}

		[Fact]
		public void ProjectWithoutOrganizationOrCoCExportsThemBlank()
		{
			string strHMISZip = new HMISZip().Add("Project.csv", "PR2,O2,Youth Outreach,4").Client("P1", "2006-01-01", "White")
				.Enrollment("E1", "P1", "2026-01-05", "H1", "1").Exit("E1", "P1", "2026-03-01", "410").Add("YouthEducationStatus.csv", "Y1,E1,P1,2026-03-01,2,,,3").Write();
			string strExportZip = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".zip");

			RunApp(FreePort(), "1", "1", strHMISZip, "1", strExportZip);

			Assert.Equal("\"Youth TH\",\"Youth Org\",\"XX-500\",\"2025-10-01\",\"2026-09-30\",\"2\",\"03/29/2026\"\n" +
				"\"Youth Outreach\",\"\",\"\",\"2025-10-01\",\"2026-09-30\",\"4\",\"03/29/2026\"\n", ProjectCSV(strExportZip));
		}

		static string ProjectCSV(string strExportZip)
		{
			using (ZipArchive zipExport = ZipFile.OpenRead(strExportZip))
			using (StreamReader srProject = new StreamReader(zipExport.GetEntry("Project.csv").Open()))
			{
				return srProject.ReadToEnd();
			}
		}

		[Fact]
		public void ErrorScreenShowsAndPrintsTheMessage()
		{
			string strHMISZip = new HMISZip().Client("P1", "2006-01-01", "White").Enrollment("", "P1", "2026-01-05", "H1", "1").Write();

			// Open the SRT App, Import (the zip's path), Print Message
			string strOutput = RunApp(FreePort(), "1", "1", strHMISZip, "1");

			Assert.Contains("Data Import has encountered errors", strOutput);
			Assert.Contains("ERROR: HMIS CSV CONTAINS ERRORS AND CANNOT BE PROCESSED", strOutput);
			Assert.Contains("----- printed page -----\nIn the Enrollment.csv there is an EnrollmentID that is blank.\n----- end of page -----", strOutput);
		}

		[Fact]
		public void NewerRevisionLeadsToTheDownloadPageAndCloses()
		{
			int intPort = FreePort();
			using (Process prcVersionService = Process.Start(new ProcessStartInfo("dotnet", new[] { Path.Combine(AppContext.BaseDirectory, "VersionService.dll"), intPort.ToString(), "3021" }) { RedirectStandardOutput = true }))
			{
				try
				{
					prcVersionService.StandardOutput.ReadLine();

					// Open the SRT App, Go to Download Page; the app has closed before the last line
					string strOutput = RunApp(intPort, "1", "1", "1");

					Assert.Contains("There is a newer version of the YHDP SRT App available.", strOutput);
					Assert.EndsWith("Opening in the browser: https://www.reportportal.example/secure/YHDPSRT.aspx", strOutput.Trim());
				}
				finally
				{
					prcVersionService.Kill();
				}
			}
		}
	}
}
