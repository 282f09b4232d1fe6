/// <summary>
/// Shared static settings: a fixed listen port, machine identifiers and a server address.
/// </summary>
public static class MachineDetails
{
    public const int LISTEN_PORT = 2012;

    public static string machineID = "";
    public static string machineName = "";

    public static string managementServer = "http://management.example/";
}
