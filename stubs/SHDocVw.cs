// Stand-in for Windows' COM interop assembly of shdocvw, which this machine lacks: the two types
// that LiquidWindow declares fields of, and nothing else.
namespace SHDocVw
{
    public interface ShellWindows { }

    public interface InternetExplorer { }
}
