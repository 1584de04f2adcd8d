/*
 * Tests support for a firmware series, Modbus type and version.
 */
namespace Dorrador.Lib.AdCompiler
{
    public interface ICheckIsImplemented {
        bool IsImplemented(string firmwareSeries, string modbusType, string firwmareVersion);
        string GetMinimumFirmware();
    }
}
