// Stand-in for HS\vcredist_x64.exe, the installer of the C++ runtime that the HexSight controls need
// (there is nothing to install under Mono): it ends with exit code 0, as a finished installation does.
static class VCRedist
{
    static int Main() => 0;
}
