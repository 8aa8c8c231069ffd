using System.Collections.Generic;
using System.Linq;
using ModuleHostProgram;

/// <summary>A touch panel on one module started by the host: sends commands, returns the output lines.</summary>
public class Panel
{
    private readonly List<string> _lines = new List<string>();
    private readonly ModuleHost _host;

    public Panel(string module)
    {
        _host = ModuleHost.Start(module, line => { lock (_lines) _lines.Add(line); });
    }

    public List<string> Started { get { lock (_lines) return _lines.ToList(); } }

    public List<string> Send(params string[] commands)
    {
        int start;
        lock (_lines) start = _lines.Count;
        foreach (var command in commands) _host.Execute(command);
        lock (_lines) return _lines.Skip(start).ToList();
    }
}
