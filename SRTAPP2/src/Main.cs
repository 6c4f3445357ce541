using AppKit;

namespace SRTAPP2
{
    static class MainClass
    {
        static void Main(string[] args)
        {
            // Init must run before Main so AppKit is set up before the event loop starts.
            NSApplication.Init();
            NSApplication.Main(args);
        }
    }
}
