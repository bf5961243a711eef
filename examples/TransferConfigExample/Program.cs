/*
 * Command-line example. The first argument picks a full or a custom config reader, which validates
 * and reads the file against the given working directory. Each action it produces is printed and
 * then executed into new installer wrappers. The example then prints what the installer recorded
 * and logs the number of actions. It exits with 2 on bad usage, 1 when the reader raises its own
 * exception, and 0 otherwise.
 */
using System;
using System.IO;
using VALVINOR.AS.Base;
using VALVINOR.AS.Base.Logging;
using VALVINOR.AS.CPUInstaller;

// Reads a transfer configuration with SYMEDORNet, executes its actions into the CPU installer
// stand-in and prints what the installer was handed.
internal static class Program
{
    private static int Main(string[] args)
    {
        if (args.Length != 3 || (args[0] != "full" && args[0] != "custom"))
        {
            Console.Error.WriteLine("usage: TransferConfigExample.exe full|custom <transfer config file> <working directory>");
            return 2;
        }

        SYMEDORNet_TransferConfigReader reader = args[0] == "full"
            ? (SYMEDORNet_TransferConfigReader)new SYMEDORNet_FullTransferConfigReader()
            : new SYMEDORNet_CustomTransferConfigReader();
        try
        {
            reader.FileName = args[1];
            reader.WorkingDirectory = args[2];
            // Validate runs before Read, and only SYMEDORNet_Exception is caught, so any other
            // exception ends the program.
            reader.Validate();
            reader.Read();
        }
        catch (SYMEDORNet_Exception exception)
        {
            Console.Error.WriteLine(exception.Message);
            return 1;
        }

        var properties = new ProjectPropertiesWrapper();
        var information = new ProjectInformationWrapper();
        foreach (var action in reader.ListOfActions)
        {
            Console.WriteLine(action.GetDebugMessage());
            // The actions run in list order, so the recorded calls printed below come out in that
            // same order.
            action.Execute(properties, information, null);
        }

        Console.WriteLine("Installer received:");
        Console.WriteLine("  ArInstallDirectory=" + properties.TransferPaths.ArInstallDirectory);
        foreach (var recorded in information.GetTransferActions().RecordedActions)
        {
            Console.WriteLine("  " + recorded);
        }

        Logger.GetLogger().Write(reader.ListOfActions.Count + " actions read from " + args[1]);
        Console.WriteLine("Logged to " + Path.Combine(LoggerProvider.LogDirectory, "TransferConfigExample.log"));
        return 0;
    }
}
