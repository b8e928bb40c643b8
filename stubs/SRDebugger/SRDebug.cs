// Stand-in for SRDebugger: the debug panel is a line in the player's output.
using SRDebugger.Services;
using UnityEngine;

public static class SRDebug
{
    public static IDebugService Instance { get; private set; }

    public static void Init()
    {
        Instance = new DebugPanel();
    }

    class DebugPanel : IDebugService
    {
        public void ShowDebugPanel(bool requireEntryCode = true)
        {
            Debug.Log("SRDebugger: debug panel");
        }
    }
}

namespace SRDebugger.Services
{
    public interface IDebugService
    {
        void ShowDebugPanel(bool requireEntryCode = true);
    }
}
