// Compiled into each test project that runs the designer's code: before each test, every server
// address of the designer points at this machine (port 9, where nothing listens).
using System.Net;
using System.Net.Sockets;
using System.Reflection;

[assembly: DesignerLoopback]

internal sealed class DesignerLoopbackAttribute : Xunit.Sdk.BeforeAfterTestAttribute
{
    public override void Before(MethodInfo methodUnderTest)
    {
        var settings = Dorrador.App.UnicView.AD.UnicViewAD.Properties.Settings.Default;
        foreach (var name in new[] { "LicensingServerBaseUrl", "SoftwareResourcesAddress", "PostExceptionUrl", "PostDebugUrl" })
            settings[name] = "http://127.0.0.1:9/";
    }
}

internal static class Loopback
{
    internal static int FreePort()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        var port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }
}
