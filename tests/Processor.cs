using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using QsysCoreStandIn;
using Xunit;

/// <summary>Tests that use the processor's root folder and the core run one at a time.</summary>
[CollectionDefinition("Processor")]
public class ProcessorCollection
{
}

/// <summary>
/// A fresh copy of stubs/processor as the working directory, and the core stand-in on 127.0.0.1
/// with the program's core address setting pointed at it.
/// </summary>
public static class Processor
{
    private static readonly List<string> CoreLines = new List<string>();
    public static readonly string Media = Path.Combine(Path.GetTempPath(), "core-media-" + Guid.NewGuid().ToString("N"));
    public static readonly QsysCore Core = new QsysCore(Media, line => { lock (CoreLines) CoreLines.Add(line); });
    public static string Root;

    /// <summary>This machine's first IPv4 address, which the program's image URLs use.</summary>
    public static readonly string Address = System.Net.Dns.GetHostEntry(System.Net.Dns.GetHostName()).AddressList
        .First(a => a.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork).ToString();
    private static int _mark;

    static Processor()
    {
        Environment.SetEnvironmentVariable("QSYS_CORE_ADDRESS", "127.0.0.1");
        Core.Start();
    }

    public static void Fresh()
    {
        var source = AppContext.BaseDirectory;
        while (!Directory.Exists(Path.Combine(source, "stubs", "processor"))) source = Path.GetDirectoryName(source);
        source = Path.Combine(source, "stubs", "processor");
        Root = Path.Combine(Path.GetTempPath(), "processor-" + Guid.NewGuid().ToString("N"));
        foreach (var file in Directory.GetFiles(source, "*", SearchOption.AllDirectories))
        {
            var target = Path.Combine(Root, Path.GetRelativePath(source, file));
            Directory.CreateDirectory(Path.GetDirectoryName(target));
            File.Copy(file, target);
        }
        Directory.SetCurrentDirectory(Root);
        lock (CoreLines) _mark = CoreLines.Count;
    }

    /// <summary>Button names of a theme folder's entries, in the order the file system lists them.</summary>
    public static string[] Listed(string folder, string contains = "")
    {
        return Directory.GetFileSystemEntries(Path.Combine(Root, "user", "AudioThemes", folder))
            .Select(Path.GetFileName).Where(n => n.Contains(contains)).Select(n => n.Split('_')[0]).ToArray();
    }

    /// <summary>XSig serial tokens for joins 1..n as the host prints them.</summary>
    public static string Serials(IEnumerable<string> names)
    {
        return string.Concat(names.Select((name, i) => string.Format("\\xC8\\x{0:X2}{1}\\xFF", i, name)));
    }

    /// <summary>Waits up to five seconds for the core to print, since Fresh, a line containing text.</summary>
    public static void AssertCoreReceived(string text)
    {
        for (int i = 0; i < 50; i++)
        {
            lock (CoreLines) if (CoreLines.Skip(_mark).Any(l => l.Contains(text))) return;
            Thread.Sleep(100);
        }
        Assert.Fail("The core did not receive " + text);
    }
}
