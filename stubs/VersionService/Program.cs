// Stand-in of the version service that the SRT app asks for the latest revision of the YHDP SRT.
// Serves GET /services.asmx/GetLatestYHDPSRTversion on 127.0.0.1 at the port it is given,
// answering, as plain text, the revision it is started with.
// Start: dotnet run --project stubs/VersionService -- PORT REVISION
using System;
using System.Net;
using System.Text;

HttpListener listener = new HttpListener();
listener.Prefixes.Add("http://127.0.0.1:" + args[0] + "/");
listener.Start();
Console.WriteLine("Version service stand-in listening on http://127.0.0.1:" + args[0] + "/, latest revision " + args[1]);
while (true)
{
	HttpListenerContext context = listener.GetContext();
	bool blnVersionRequest = context.Request.HttpMethod == "GET" && context.Request.Url.AbsolutePath == "/services.asmx/GetLatestYHDPSRTversion";
	byte[] abBody = Encoding.UTF8.GetBytes(blnVersionRequest ? args[1] : "");
	context.Response.StatusCode = blnVersionRequest ? 200 : 404;
	context.Response.ContentType = "text/plain";
	context.Response.OutputStream.Write(abBody, 0, abBody.Length);
	context.Response.Close();
}
